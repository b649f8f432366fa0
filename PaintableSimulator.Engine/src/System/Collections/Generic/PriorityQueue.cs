namespace System.Collections.Generic
{
    /// <summary>
    /// Hands out values by priority, in the order the PriorityTarget names; values of equal
    /// priority leave in the order they were pushed.
    /// </summary>
    public class PriorityQueue<TPriority, TValue>
    {
        private List<KeyValuePair<TPriority, TValue>> items = new List<KeyValuePair<TPriority, TValue>>();
        private PriorityTarget target;

        public PriorityQueue(PriorityTarget target)
        {
            this.target = target;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Push(TPriority priority, TValue value)
        {
            int i = items.Count;
            // Moves in front of every value that leaves after the new one, and behind its equals.
            while (i > 0 && LeavesBefore(priority, items[i - 1].Key))
            {
                i--;
            }
            items.Insert(i, new KeyValuePair<TPriority, TValue>(priority, value));
        }

        public TValue Pop()
        {
            TValue value = Peek();
            items.RemoveAt(0);
            return value;
        }

        public TValue Peek()
        {
            if (items.Count == 0)
            {
                throw new InvalidOperationException("The queue is empty");
            }
            return items[0].Value;
        }

        private bool LeavesBefore(TPriority priority, TPriority other)
        {
            int comparison = Comparer<TPriority>.Default.Compare(priority, other);
            return target == PriorityTarget.MaximumFirts ? comparison > 0 : comparison < 0;
        }
    }
}
