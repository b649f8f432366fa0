namespace System.Collections.Generic
{
    /// <summary>
    /// Sort targets
    /// </summary>
    public enum PriorityTarget
    {
        /// <summary>
        /// Explicit values -2 and 0. The gap means casting 1 or -1 yields an unnamed value.
        /// </summary>
        MinimumFirst = -2,
        MaximumFirts = 0
    }
}
