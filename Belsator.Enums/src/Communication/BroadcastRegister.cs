/*
 * Numbers the broadcast registers for master and slave address, master and slave serial number,
 * and the intercom setting. Each Description is the register number in decimal, equal to its
 * value.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Registres de broadcast : adresses et numéros de série maître/esclave, intercom.
    /// </summary>
    public enum BroadcastRegister
    {
        [Description("1")] MASTER_ADDRESS = 1,
        [Description("2")] MASTER_SERIAL = 2,
        [Description("3")] SLAVE_ADDRESS = 3,
        [Description("4")] SLAVE_SERIAL = 4,
        [Description("5")] INTERCOM = 5,

        // Names the broadcast dialogs and FormMain use for the same registers
        [Description("1")] MasterID = MASTER_ADDRESS, [Description("1")] MasterId = MASTER_ADDRESS, [Description("1")] Set_MasterID = MASTER_ADDRESS,
        [Description("2")] MasterSerial = MASTER_SERIAL,
        [Description("3")] SlaveID = SLAVE_ADDRESS, [Description("3")] SlaveId = SLAVE_ADDRESS, [Description("3")] Set_SlaveID = SLAVE_ADDRESS,
        [Description("4")] SlaveSerial = SLAVE_SERIAL,
        [Description("5")] Intercom = INTERCOM, [Description("5")] Broadcast_No = INTERCOM,
    }
}
