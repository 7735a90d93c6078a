/*
 * Channel setting bits. All (0x3F) is the union of the six single flags, and None is 0.
 */
using System;

namespace Belsator.Enums
{
    [Flags]
    public enum ReadChannelFlag
    {
        None = 0x00,
        IntTime = 0x01,
        Offset = 0x02,
        Average = 0x04,
        Analog = 0x08,
        Relay = 0x10,
        Config = 0x20,
        All = 0x3F,

        TempGet = 0x40,

        // The same flags under the names of the channel controls
        Inttime = IntTime, TempOffset = Offset, TempAvgCnt = Average, Temp_Avg_Count = Average,
        AnalogOut = Analog, Analog_Temp = Analog, RelayOut = Relay, Relay_Temp = Relay,
        RelayConfig = Config, Relay_Config = Config, AllFlags = All
    }
}
