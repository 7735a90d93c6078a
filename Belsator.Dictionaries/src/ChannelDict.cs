/*
 * Builds German log lines for single channels: calibration and certification values, spectrum
 * reads, and writes of limits, offsets, averaging, relay configuration and integration times.
 * Several write builders treat channel 0 as all channels and switch to different wording, while
 * the rest print channel 0 as a plain number. The fixed texts end in a colon or in "von Kanal"
 * without a number, so callers append the rest.
 */
using Belsator.Utilities;
using System.Collections;

namespace Belsator.Dictionaries
{
    public static class ChannelDict
    {
        /// <summary>
        /// Ends with ": " so the channel name the caller appends follows directly.
        /// </summary>
        public static readonly string AddChannel = "Neuen Kanal hinzufügen: ";

        /// <summary>
        /// Under the current culture, edge prints with F0 and refTemp with F1: edge 1234.56 and
        /// refTemp 25.04 give "1235 25.0".
        /// </summary>
        public static string CalibValue(string serial, int channel, double edge, double refTemp)
        {
            return $"Device SN={serial}: Kalibrationswerte von Kanal {channel}: {edge:F0} {refTemp:F1}";
        }

        /// <summary>
        /// temp is also shown with F0 here, so a certification temperature of 24.96 prints as "25"
        /// next to a reference shown to one decimal.
        /// </summary>
        public static string CertValue(string serial, int channel, double temp, double refTemp)
        {
            return $"Device SN={serial}: Zertifizierungswerte von Kanal {channel}: {temp:F0} {refTemp:F1}";
        }

        public static string ReadCalib(string serial, int channel)
        {
            return $"Device SN={serial}: Lese Kalibrationspunkte von Kanal {channel}";
        }

        public static string ReadCalibValues(string serial, int channel)
        {
            return $"Device SN={serial}: Ermittele Kalibrationswerte von Kanal {channel}";
        }

        public static string ReadCertValues(string serial, int channel)
        {
            return $"Device SN={serial}: Ermittele Zertifizierungswerte von Kanal {channel}";
        }

        /// <summary>
        /// These end at "von Kanal" with no number or serial, so the caller adds the channel.
        /// </summary>
        public static readonly string ReadAnalog = "Lese Analoggrenzen von Kanal";
        public static readonly string ReadRelay = "Lese Relaygrenzen von Kanal";
        public static readonly string ReadRelayConf = "Lese Relaykonfiguration von Kanal";
        public static readonly string ReadTempAvgCnt = "Lese Temperaturmittelung von Kanal";
        public static readonly string ReadTempOffset = "Lese Offset von Kanal";

        public static string ReadSpecParams(string serial, int channel)
        {
            return $"Device SN={serial}: Lese Spektrumparameter von Kanal {channel}";
        }

        public static string ReadSpectrum(string serial, int channel)
        {
            return $"Device SN={serial}: Lese Spektrum von Kanal {channel}";
        }

        /// <summary>
        /// Channel 0 selects the all-channels wording. Any other value, including a negative one,
        /// is printed as the channel number, and the limits string is inserted as given.
        /// </summary>
        public static string WriteAnalogLimits(string serial, int channel, string limits)
        {
            if (channel == 0)
            {
                return $"Device SN={serial}: Schreibe Analoggrenzen in alle Kanäle: {limits}";
            }
            else
            {
                return $"Device SN={serial}: Schreibe Analoggrenzen in Kanal {channel}: {limits}";
            }
        }

        public static string WriteCalib(string serial, int channel)
        {
            return $"Device SN={serial}: Schreibe Kalibrationspunkte von Kanal {channel}";
        }

        /// <summary>
        /// There is no channel-0 branch here, so channel 0 prints as "Kanal 0". The ushort time
        /// prints as a whole number from 0 to 65535.
        /// </summary>
        public static string WriteIntTime(string serial, int channel, ushort time)
        {
            return $"Device SN={serial}: Schreibe Integrationszeit in Kanal {channel}: {time}";
        }

        /// <summary>
        /// Follows the same channel-0 rule as WriteAnalogLimits, and both branches render the mask
        /// through ConvertToHexadecimal from Belsator.Utilities.
        /// </summary>
        public static string WriteRelayConf(string serial, int channel, BitArray array)
        {
            if (channel == 0)
            {
                return $"Device SN={serial}: Schreibe RelayConfig in alle Kanäle: {array.ConvertToHexadecimal()}";
            }
            else
            {
                return $"Device SN={serial}: Schreibe RelayConfig in Kanal {channel}: {array.ConvertToHexadecimal()}";
            }
        }

        public static string WriteRelayLimits(string serial, int channel, string limits)
        {
            if (channel == 0)
            {
                return $"Device SN={serial}: Schreibe Relaygrenzen in alle Kanäle: {limits}";
            }
            else
            {
                return $"Device SN={serial}: Schreibe Relaygrenzen in Kanal {channel}: {limits}";
            }
        }

        /// <summary>
        /// The byte avg prints as 0 to 255, and channel 0 again means all channels.
        /// </summary>
        public static string WriteTempAvgCnt(string serial, int channel, byte avg)
        {
            if (channel == 0)
            {
                return $"Device SN={serial}: Schreibe Temperaturmittelung in alle Kanäle: {avg}";
            }
            else
            {
                return $"Device SN={serial}: Schreibe Temperaturmittelung in Kanal {channel}: {avg}";
            }
        }

        public static string WriteTempOffset(string serial, int channel, string offset)
        {
            if (channel == 0)
            {
                return $"Device SN={serial}: Schreibe Offset in alle Kanäle: {offset}";
            }
            else
            {
                return $"Device SN={serial}: Schreibe Offset in Kanal {channel}: {offset}";
            }
        }
    }
}
