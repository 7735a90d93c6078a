/*
 * Builds German log lines for operations on a whole device: scanning ports, reading parameters,
 * spectra and integration times, and setting channel masks, debug flags, relay configurations and
 * the serial number. The fixed texts are readonly fields. The builders take the serial first and
 * mostly prefix it with "Device SN=". Channel masks arrive as a BitArray and are shown through the
 * ConvertToHexadecimal extension from Belsator.Utilities.
 */
using Belsator.Utilities;
using System;
using System.Collections;

namespace Belsator.Dictionaries
{
    public static class DeviceDict
    {
        /// <summary>
        /// The custom format mm\:ss\:fff shows minutes, seconds and milliseconds separated by
        /// literal colons. Hours and days are dropped, so 1 h 2 min 3.004 s prints "02:03:004".
        /// </summary>
        public static string CalibrationTimeOut(string serial, TimeSpan span)
        {
            return $"Device SN={serial}: Maximale Gerätemesszeit: {span:mm\\:ss\\:fff}";
        }

        /// <summary>
        /// Uses the same format as CalibrationTimeOut, so a channel time of 75.5 s prints
        /// "01:15:500".
        /// </summary>
        public static string ChannelTimeOut(string serial, TimeSpan span)
        {
            return $"Device SN={serial}: Maximale Kanalmesszeit: {span:mm\\:ss\\:fff}";
        }

        public static readonly string FinishDatabaseLog = "Beende Datenbankschreiben";

        public static string FinishReadSpectrum(string serial)
        {
            return $"Device SN={serial}: Beende Spektrumlesen";
        }

        public static string FinishReadTemps(string serial)
        {
            return $"Device SN={serial}: Beende Temperaturlesen";
        }

        /// <summary>
        /// The byte address prints in decimal, so 247 appears as "247". The serial follows after
        /// "SN=", so one line ties port, bus address and serial together.
        /// </summary>
        public static string FoundDevice(string port, byte adress, string serial)
        {
            return $"Port {port}: Gerät gefunden auf {adress}: SN={serial}";
        }

        public static string ReadAllChannel(string serial)
        {
            return $"Device SN={serial}: Lese alle Kanäle";
        }

        /// <summary>
        /// ReadActivChannels and the fixed texts below carry no serial, so those log lines do not
        /// name a device.
        /// </summary>
        public static readonly string ReadActivChannels = "Lese Channelstatus";
        public static readonly string ReadAutoInt = "Lese AutoIntFlag";
        public static readonly string ReadChannelSwitch = "Lese Kanalumschaltzeit";

        public static string ReadDeviceParameter(string serial)
        {
            return $"Device SN={serial}: Lese Geräteparameter";
        }

        public static readonly string ReadDebugMode = "Lese DebugModus";

        public static string ReadIntTimes(string serial)
        {
            return $"Device SN={serial}: Lese Integrationszeiten";
        }

        public static readonly string ReadModbusID = "Lese Modbusadresse";

        /// <summary>
        /// Unlike in FoundDevice, the address arrives as a string and is inserted unchanged.
        /// </summary>
        public static string ReadPortAt(string port, string adress)
        {
            return $"Port {port}: Lese Gerät auf {adress}";
        }

        public static readonly string ReadSpecSmooth = "Lese Spektrumglättung";

        public static string ReadSpecAvg(string serial)
        {
            return $"Device SN={serial}: Lese Spektrummittelung";
        }

        public static readonly string ReadSpectrum = "Lese Spektrum";

        /// <summary>
        /// array.Count is read directly, so a null array throws NullReferenceException before any
        /// text is built. A 16-bit mask prints "alle 16 Kanäle".
        /// </summary>
        public static string SetAllChannel(string serial, BitArray array)
        {
            return $"Device SN={serial}: Setze alle {array.Count} Kanäle aktiv: {array.ConvertToHexadecimal()}";
        }

        public static string SetChannelSetup(string serial, BitArray array)
        {
            return $"Device SN={serial}: Setze Kanalsetup aktiv: {array.ConvertToHexadecimal()}";
        }

        /// <summary>
        /// The channel number comes from the FindSingle extension on the same mask and is shown
        /// next to the hexadecimal form of the whole mask.
        /// </summary>
        public static string SetUniqueChannel(string serial, BitArray array)
        {
            return $"Device SN={serial}: Setze Kanal {array.FindSingle()} aktiv: {array.ConvertToHexadecimal()}";
        }

        public static string WriteAnalogForm(string serial, string form)
        {
            return $"Device SN={serial}: Schreibe Analogform: {form}";
        }

        public static string WriteChannelChangeDelay(string serial, string delay)
        {
            return $"Device SN={serial}: Schreibe Kanalumschaltzeit: {delay}";
        }

        public static string WriteDebugFlag(string serial, BitArray array)
        {
            return $"Device SN={serial}: Schreibe Debugflags: {array.ConvertToHexadecimal()}";
        }

        /// <summary>
        /// True logs debug mode as switched on and false as switched off.
        /// </summary>
        public static string WriteDebugMode(string serial, bool isEnabled)
        {
            if (isEnabled)
            {
                return $"Device SN={serial}: Debugmodus eingeschaltet";
            }
            else
            {
                return $"Device SN={serial}: Debugmodus ausgeschaltet";
            }
        }

        public static string WriteDeviceTime(string serial, string time)
        {
            return $"Device SN={serial}: Schreibe Gerätezeit: {time}";
        }

        public static string WriteLogConf(string serial, string conf)
        {
            return $"Device SN={serial}: Schreibe Loggingkonfiguration: {conf}";
        }

        public static string WriteModbusID(string serial, string id)
        {
            return $"Device SN={serial}: Schreibe Modbusadresse: {id}";
        }

        public static string WriteRelay3Conf(string serial, BitArray array)
        {
            return $"Device SN={serial}: Schreibe Relay3Config: {array.ConvertToHexadecimal()}";
        }

        public static string WriteRelay4Conf(string serial, BitArray array)
        {
            return $"Device SN={serial}: Schreibe Relay4Config: {array.ConvertToHexadecimal()}";
        }

        public static string WriteSpecAvg(string serial, string avg)
        {
            return $"Device SN={serial}: Schreibe Spektrummittelung: {avg}";
        }

        public static string WriteSpecImage(string serial)
        {
            return $"Device SN={serial}: Schreibe Spektrum in Datei";
        }

        /// <summary>
        /// The prefix carries the old serial and the new one follows after the colon, so both
        /// appear in one line.
        /// </summary>
        public static string WriteSerialNumber(string oldSerial, string newSerial)
        {
            return $"Device SN={oldSerial}: Schreibe neue Seriennummer: {newSerial}";
        }

        public static string WriteSpecSmooth(string serial, string smooth)
        {
            return $"Device SN={serial}: Schreibe Spektrumglättung: {smooth}";
        }

        /// <summary>
        /// Ends at the colon with neither serial nor value, unlike ReadIntTimes above, so the
        /// caller appends the rest.
        /// </summary>
        public static readonly string WriteIntTimes = "Schreibe Integrationszeit:";

        public static readonly string SetIntercom = "Setze Intercom:";
        public static readonly string SetMasterID = "Setze Master Modbus ID:";
        public static readonly string SetMasterSerial = "Setze Master Serial:";
        public static readonly string SetSlaveID = "Setze Slave Modbus ID:";
        public static readonly string SetSlaveSerial = "Setze Slave Serial:";
        public static readonly string StartScan = "Starte Suche nach Geräten";
    }
}
