/*
 * The enum rules the protocol classes and their callers rest on: what one side sets under one name
 * the other side reads under another (success states, protocols, port states), and the texts the
 * program builds from enum members (wire codes, file extensions, display and log texts).
 */
using Belsator.Enums;
using Belsator.Enums.Communication;
using System;
using Xunit;

namespace Belsator.Tests.Enums
{
    public class EnumTests
    {
        [Theory]
        // AsciiCom.Send returns Ok; BelsatorAsciiV2 and AsciiFinder test Ack before parsing.
        [InlineData(typeof(RspState), "Ok", "Ack", true)]
        // The read handlers return Value; AssistentTarget, BackgroundFinderBase and the forms test these.
        [InlineData(typeof(RspState), "Value", "Ok", true)]
        [InlineData(typeof(RspState), "Value", "OKNoNewValue", true)]
        [InlineData(typeof(RspState), "Value", "TRUE", true)]
        [InlineData(typeof(RspState), "Value", "AnswerData", true)]
        // ModbusCom returns DataDone/OK; BelsatorModbusV2 tests RspOK and RspWriteOK, V1 Valid and Ok.
        [InlineData(typeof(RspState), "DataDone", "RspOK", true)]
        [InlineData(typeof(RspState), "OK", "RspWriteOK", true)]
        [InlineData(typeof(RspState), "DataDone", "Valid", true)]
        // Failures stay failures.
        [InlineData(typeof(RspState), "Ok", "Nothing", false)]
        [InlineData(typeof(RspState), "Ok", "DataErr", false)]
        [InlineData(typeof(RspState), "Ok", "NoDevice", false)]
        [InlineData(typeof(RspState), "Ok", "ReqTimeout", false)]
        [InlineData(typeof(RspState), "Ok", "UnSupportedCommand", false)]
        // The finders stamp Ascii/Modbus; AssistentTarget picks its protocol class by ModbusASCII/ModbusRTU.
        [InlineData(typeof(ComType), "Ascii", "ModbusASCII", true)]
        [InlineData(typeof(ComType), "Modbus", "ModbusRTU", true)]
        [InlineData(typeof(ComType), "Ascii", "ModbusRTU", false)]
        // The spectrum list accepts Serial only (ASCII-only commands).
        [InlineData(typeof(ComType), "Ascii", "Serial", true)]
        // PortDeviceBase sets NotUsed/MultiCom/Modbus; FormMain and the finders read these names.
        [InlineData(typeof(PortUsingType), "NotUsed", "Free", true)]
        [InlineData(typeof(PortUsingType), "NotUsed", "AsciiSimple", true)]
        [InlineData(typeof(PortUsingType), "NotUsed", "Normal", true)]
        [InlineData(typeof(PortUsingType), "NotUsed", "NoReuse", true)]
        [InlineData(typeof(PortUsingType), "MultiCom", "Optima", true)]
        [InlineData(typeof(PortUsingType), "MultiCom", "AsciiSplitter", true)]
        [InlineData(typeof(PortUsingType), "Modbus", "PcbTC", true)]
        [InlineData(typeof(PortUsingType), "Modbus", "Multineric", true)]
        [InlineData(typeof(PortUsingType), "NotUsed", "Optima", false)]
        [InlineData(typeof(PortUsingType), "Single", "Free", false)]
        public void NameSetByOneSide_IsReadByTheOther(Type enumType, string set, string read, bool same)
        {
            object setValue = Enum.Parse(enumType, set);
            object readValue = Enum.Parse(enumType, read);

            Assert.Equal(same, setValue.Equals(readValue));
        }

        [Theory]
        // Wire codes: an alias sends the code of the member it stands for.
        [InlineData(AsciiCommandV2.ReadEdge, "76")]
        [InlineData(AsciiCommandV1.GetAverageTemps, "01")]
        [InlineData(AsciiBaseReadCommand.ModelName, "40")]
        [InlineData(AnalogOutputRegisterV2.LogConfig, "323")]
        // File extensions (calibration files, profiles).
        [InlineData(CalibFileType.EdgeFile, ".edg")]
        [InlineData(LoggingFileType.ProfileFile, ".profile")]
        // No description, or a flag combination that names no member.
        [InlineData(CalibType.Omega, "unknown")]
        [InlineData((ReadType)0x0C, "unknown")]
        public void Description_GivesTheAttributeText(Enum value, string expected)
        {
            Assert.Equal(expected, value.Description());
        }

        [Theory]
        [InlineData(DeviceLogMode.Timer, "Zeitgesteuert")]
        [InlineData(DeviceLogMode.Off, "Keine")]
        [InlineData(AnalogOutputType.Current_0_20mA, "Strom")]
        [InlineData(AutoSearchType.Modbus, "Modbus")]
        [InlineData(CcdType.S8378, "unknown")]
        public void GetDisplayDescription_ReadsTheResourceText(Enum value, string expected)
        {
            Assert.Equal(expected, value.GetDisplayDescription());
        }

        [Theory]
        [InlineData(RspState.Ok, "AckOK")]
        [InlineData(RspState.ReqTimeout, "Timeout")]
        [InlineData(RspState.InvOp, "InvOp-Timeout")]
        [InlineData(RspState.Error, "")]
        public void RspStateToString_GivesTheLogCode(RspState state, string expected)
        {
            Assert.Equal(expected, StateToString.RspStateToString(state));
        }

        [Fact]
        public void EdgeAndSpectrumStates_GiveTheirGermanTexts()
        {
            Assert.Equal("Fehler beim Lesen des Temperaturwertes", EdgesRspState.Faulty2.RspStateToString());
            Assert.Equal("Spektrum gelesen", SpectrumRspState.OK.RspStateToString());
        }

        [Theory]
        [InlineData(3, "A03 ?04")]
        [InlineData(0, "?04")]
        public void CommandGetString_PrefixesAPositiveAddress(int addr, string expected)
        {
            Assert.Equal(expected, Command.GET_TMP.GetString(addr));
        }

        [Fact]
        public void CommandSetStrings_WriteHexOrDecimal()
        {
            Assert.Equal("A01 :70 05", Command.SET_DEB_FLG.SetHexString(1, 5));
            Assert.Equal(":23 500", Command.SET_CH_INT_TIME.SetString(0, 500));
        }

        [Fact]
        public void EnumLookup_MapsModelNamesIgnoringCase()
        {
            Assert.Equal(DeviceType.MINI, EnumLookup.ParseEnum("ftm2"));
            Assert.Equal(DeviceType.UNKNOWN, EnumLookup.ParseEnum(" FTM2"));
        }
    }
}
