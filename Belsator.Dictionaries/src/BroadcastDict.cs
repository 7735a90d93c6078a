/*
 * Builds German log lines for broadcast commands that set master and slave serials, Modbus IDs and
 * the intercom mode. IDs arrive as strings and are inserted unchanged.
 */
namespace Belsator.Dictionaries
{
    public static class BroadcastDict
    {
        /// <summary>
        /// True logs the intercom as "Active" and false as "Remote"; there is no third state.
        /// </summary>
        public static string SetIntercom(bool isEnabled)
        {
            if (isEnabled)
            {
                return $"Broadcast: Setze Intercom: Active";
            }
            else
            {
                return $"Broadcast: Setze Intercom: Remote";
            }
        }

        public static string SetMasterID(string id)
        {
            return $"Broadcast: Setze Master Modbus ID: {id}";
        }

        public static string SetMasterSerial(string newSerial)
        {
            return $"Broadcast: Setze Master Serial: {newSerial}";
        }

        public static string SetSlaveID(string id)
        {
            return $"Broadcast: Setze Slave Modbus ID: {id}";
        }

        public static string SetSlaveSerial(string newSerial)
        {
            return $"Broadcast: Setze Slave Serial: {newSerial}";
        }
    }
}
