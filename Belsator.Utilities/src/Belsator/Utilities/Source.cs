/*
 * Names the origin of log entries: the task a class works on, shown with each message, and the
 * trace of the class and method that write it. new Source("AsciiCom", "COM3").Stack("Open") has
 * the trace "AsciiCom.Open" and the task "COM3".
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class Source : ISource
    {
        public Source(string trace, string task)
        {
            Trace = trace;
            Task = task;
        }

        public string Task { get; }
        public string Trace { get; }

        public ISource Stack(string method)
        {
            return new Source(Trace + "." + method, Task);
        }
    }
}
