/*
 * Two shared flags; a new instance is neither finishing nor running, so it starts paused.
 */
namespace PaintableSimulator.Engine
{
    public class ThreadSynchronization
    {
        public bool DoFinish;
        public bool NotPaused;

        public ThreadSynchronization()
        {
            DoFinish = false; NotPaused = false;
        }
    }
}
