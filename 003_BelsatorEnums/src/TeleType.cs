/*
 * Kinds of telegram: ATC, REF or Device, numbered 0 to 2.
 */
namespace Belsator.Enums
{
    public enum TeleType
    {
        ATC,
        REF,
        Device
    }
}
