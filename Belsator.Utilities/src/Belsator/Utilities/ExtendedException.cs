/*
 * An error report for the error server: a caught exception, or a source and an error text. A
 * failure met while reporting can be attached as Exception.
 */
using System;

namespace Belsator.Utilities
{
    public class ExtendedException : Exception
    {
        public ExtendedException(Exception exception) : base(exception.Message, exception)
        {
            Exception = exception;
        }

        public ExtendedException(string source, string error) : base(error)
        {
            Source = source;
        }

        public Exception Exception { get; set; }
    }
}
