/*
 * Names the origin of log entries: the task a class works on (shown with each message) and, per
 * call, the class and method that writes it.
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class Source : ISource
    {
        private readonly string className;

        public Source(string className, string task)
        {
            this.className = className;
            Task = task;
        }

        public string Task { get; }

        /// <summary>
        /// ("AsciiCom", "COM3") with "Open" gives "AsciiCom.Open".
        /// </summary>
        public string Stack(string method)
        {
            return className + "." + method;
        }
    }
}
