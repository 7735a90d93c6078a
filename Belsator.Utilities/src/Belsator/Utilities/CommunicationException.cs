/*
 * Exception for failed device communication. Message is built from an RspState or AtcRspState
 * text, while the caller's own text goes into Label.
 */
using Belsator.Enums;
using System;
using System.Runtime.Serialization;

namespace Belsator.Utilities
{
    /// <summary>
    /// Kommunikations-Ausnahme.
    /// </summary>
    [Serializable]
    public class CommunicationException : Exception
    {
        public CommunicationException(string msg, RspState rspState) : base(String.Format("Communication response: {0}", StateToString.RspStateToString(rspState)))
        { 
            Label = msg;
        }

        public CommunicationException(string msg, AtcRspState rspState) : base(String.Format("Communication response: {0}", StateToString.AtcRspStateToString(rspState)))
        {
            Label = msg;
        }

        /// <summary>
        /// A [Serializable] exception needs this constructor to be deserialized; it restores only
        /// what the base class stores.
        /// </summary>
        protected CommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        public string Label { get; }
    }
}
