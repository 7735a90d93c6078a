/*
 * Kinds of telegram: ATC, REF or Device, numbered 0 to 2.
 */
namespace Belsator.Enums
{
    public enum TeleType
    {
        ATC,
        REF,
        Device,

        // the module traffic under the names of the protocol classes and FileTeleLogger
        Belsator = Device, Modbus = Device, Com = Device
    }
}
