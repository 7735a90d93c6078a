/*
 * The log texts the dictionaries build as their callers use them: channel 0 (sync mode) writes to
 * all channels, channel masks show as hex with the channel counted from one, times as mm:ss:fff.
 */
using Belsator.Dictionaries;
using System;
using System.Collections;
using Xunit;

namespace Belsator.Tests.Dictionaries
{
    public class DictionaryTests
    {
        [Theory]
        [InlineData(0, "Device SN=A1: Schreibe Relaygrenzen in alle Kanäle: 10.0 - 20.0")]
        [InlineData(2, "Device SN=A1: Schreibe Relaygrenzen in Kanal 2: 10.0 - 20.0")]
        public void ChannelTexts_ChannelZeroMeansAllChannels(int channel, string expected)
        {
            Assert.Equal(expected, ChannelDict.WriteRelayLimits("A1", channel, "10.0 - 20.0"));
        }

        [Fact]
        public void DeviceTexts_ShowMaskAsHexAndChannelFromOne()
        {
            var mask = new BitArray(8, false);
            mask[2] = true;

            Assert.Equal("Device SN=A1: Setze Kanal 3 aktiv: 04", DeviceDict.SetUniqueChannel("A1", mask));
            Assert.Equal("Device SN=A1: Maximale Gerätemesszeit: 02:03:004",
                DeviceDict.CalibrationTimeOut("A1", new TimeSpan(0, 1, 2, 3, 4)));
        }
    }
}
