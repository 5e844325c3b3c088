using System;

namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// Thrown when a message cannot be read as a VOEvent, or lacks the value asked for.
    /// </summary>
    public class VOEventFormatException : Exception
    {
        public VOEventFormatException(string message) : base(message)
        {
        }
    }
}
