/*
 * Serializable log record whose timestamp is the local time at which the constructor ran.
 */
using System;

namespace PaintableSimulator.Engine
{
    [Serializable]
    public class LogEntry
    {
        public DateTime TimeStamp;
        public string Message;

        public LogEntry(string message)
        {
            TimeStamp = DateTime.Now;
            Message = message;
        }
    }
}
