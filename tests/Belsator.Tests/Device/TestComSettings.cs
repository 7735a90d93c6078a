/*
 * Communication settings for the device tests (the program's own settings class lives in 001):
 * the option dialog's defaults with short time-outs, and the file logger in a temporary folder.
 */
using System.IO;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Logging.Enums;
using Belsator.Logging.Interfaces;

namespace Belsator.Tests.Device
{
    public class TestComSettings : IComSettings, ILogSettings
    {
        public bool BusAdrEnable { get; set; }
        public int ExtendedTimeOut { get; set; } = 2000;
        public int MaxAsciiAdr { get; set; } = 3;
        public int MaxModbusAdr { get; set; } = 3;
        public int MinAsciiAdr { get; set; } = 1;
        public int MinModbusAdr { get; set; } = 1;
        public ModbusType ModbusSettings { get; set; } = ModbusType.Rtu;
        public int RepeatCounter { get; set; } = 1;
        public int RepeatDelay { get; set; } = 100;
        public int TimeOut { get; set; } = 500;
        public string AppLogPath { get; } = Path.Combine(Path.GetTempPath(), "belsator-device-tests");

        public static void InitLogger()
        {
            var settings = new TestComSettings();
            Directory.CreateDirectory(settings.AppLogPath);
            Logger.Init(LogTarget.File, settings);
        }
    }
}
