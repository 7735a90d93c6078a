namespace Belsator.Enums
{
    /// <summary>
    /// Transportschichttyp des Ports.
    /// </summary>
    public enum TranspLayerType
    {
        /// <summary>
        /// TCP/IP Portvariante.
        /// </summary>
        TCPIP = 0,

        /// <summary>
        /// COM Portvatiante.
        /// </summary>
        COM = 1,
    }
}
