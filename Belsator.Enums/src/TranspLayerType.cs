/*
 * Transport layer: TCPIP, which is 0 and the default, or COM, which is 1.
 */
namespace Belsator.Enums
{
    public enum TranspLayerType
    {
        TCPIP,
        COM
    }
}
