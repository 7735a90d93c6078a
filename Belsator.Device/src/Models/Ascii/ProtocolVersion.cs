using System;

namespace Belsator.Device.Models.Ascii
{
    /// <summary>
    /// Protokoll-Version für ASCII-Kommunikation.
    /// V1: Standard-Protokoll ohne CRC
    /// V2: Robustes Protokoll mit CRC16, Sequenznummern und Heartbeats
    /// </summary>
    public enum ProtocolVersion
    {
        /// <summary>
        /// Version 1: Standard-Protokoll ohne CRC
        /// </summary>
        V1,
        
        /// <summary>
        /// Version 2: Robustes Protokoll mit CRC16, Retry-Mechanismus und Heartbeats
        /// </summary>
        V2
    }
}
