/*
 * Rules of the shared Belsator.Utilities types that the jobs rest on: unique names for channels,
 * series, diagrams and log jobs; raw device values shown with their decimal places; undo/redo of
 * the series formula; channel masks in their wire and log forms.
 */
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Belsator.Tests.Utilities
{
    /// <summary>
    /// The names live in the static NamesDictionary and stay there between tests, so each test
    /// removes the names it adds.
    /// </summary>
    public class UtilitiesTests
    {
        [Fact]
        public void NamesDictionary_RefusesTakenNameAndFreesOldNameOnRename()
        {
            string first = NamesDictionary.GetNextSeriesName();
            NamesDictionary.AddName(first, typeof(UtilitiesTests));
            string second = NamesDictionary.GetNextSeriesName();
            NamesDictionary.AddName(second, typeof(UtilitiesTests));
            Assert.NotEqual(first, second);

            // UpdateName takes the new name first and the old one second; it refuses a new name
            // that is already taken, even when it is the old name itself.
            Assert.False(NamesDictionary.UpdateName(second, first));
            Assert.False(NamesDictionary.UpdateName(first, first));
            Assert.True(NamesDictionary.NameExist(first));

            string renamed = first + " neu";
            Assert.True(NamesDictionary.UpdateName(renamed, first));
            Assert.False(NamesDictionary.NameExist(first));
            Assert.True(NamesDictionary.NameExist(renamed));
            // The rename frees the first name, so the next name handed out is that one again.
            Assert.Equal(first, NamesDictionary.GetNextSeriesName());

            // Removing both names keeps later tests from finding them taken.
            NamesDictionary.RemoveName(renamed);
            NamesDictionary.RemoveName(second);
        }

        /// <summary>
        /// With Tenth, raw 20971 shows as 2097.1; with Hundredth, raw 5 shows as 0.05.
        /// </summary>
        [Theory]
        [InlineData(NumericDepth.Int, 255, "255")]
        [InlineData(NumericDepth.Tenth, 20971, "2097.1")]
        [InlineData(NumericDepth.Hundredth, 5, "0.05")]
        public void NumericOptions_ShowsRawValueWithItsPlaces(NumericDepth depth, int raw, string shown)
        {
            var options = new NumericOptions(0, 65535, depth);
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // The invariant culture fixes the decimal point as '.', which the expected strings
                // use.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                Assert.Equal(shown, options.FormatString((ushort)raw));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(decimal.Parse(shown, CultureInfo.InvariantCulture), options.GetDecimal((ushort)raw));
            // Increment is the value of one raw step, so 0.1 for Tenth.
            Assert.Equal(options.GetDecimal(1), options.Increment);
        }

        [Fact]
        public void Memento_UndoRedoOfSeriesFormulaKeepsStatesApartFromFurtherEdits()
        {
            // As NewSeries uses it: the state is recorded after each edit of the channel.
            var memento = new Memento<AlgebraicChannel>();
            var changed = new List<string>();
            memento.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            var channel = new AlgebraicChannel();
            memento.SetState(channel);
            Assert.False(memento.IsAncestor);

            // The states now hold null, 20 and then 20 - 35 = -15.
            channel.AddConstant(20);
            memento.SetState(channel);
            channel.AddConstant(-35);
            memento.SetState(channel);
            Assert.Contains(nameof(memento.IsAncestor), changed);

            channel = memento.GetAncestor();
            Assert.Equal((short?)20, channel.Temperatur);
            // Editing the channel that undo returned leaves the stored -15 state as it was.
            channel.AddConstant(100);
            Assert.Equal((short?)-15, memento.GetSuccessor().Temperatur);
            Assert.False(memento.IsSuccessor);

            memento.GetAncestor();
            channel = memento.GetAncestor();
            Assert.Null(channel.Temperatur);
            // Undo from the oldest state, the empty channel, throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => memento.GetAncestor());

            channel.AddConstant(7);
            // Recording at the oldest state drops the newer states, so redo is no longer possible
            // and undo returns the empty start state.
            memento.SetState(channel);
            Assert.False(memento.IsSuccessor);
            Assert.Null(memento.GetAncestor().Temperatur);
        }

        [Theory]
        [InlineData("1001", "09", 0x09, 1, 2)]
        [InlineData("0000000010000000", "0100", 0x00, 9, 1)]
        [InlineData("0000", "00", 0x00, 0, 0)]
        public void BitArray_MaskForms(string bits, string hex, int firstByte, int single, int numTrue)
        {
            // Character i of the string becomes bit i, so "1001" sets bits 0 and 3, giving byte 1
            // + 8 = 0x09.
            var mask = new BitArray(bits.Select(c => c == '1').ToArray());

            Assert.Equal(hex, mask.ConvertToHexadecimal());
            Assert.Equal(firstByte, mask.ConvertToByteArray()[0]);
            Assert.Equal(bits, mask.ToBitString());
            // In these rows FindSingle gives the one-based position of the first set bit: bit 0
            // gives 1, bit 8 gives 9, and no set bit gives 0.
            Assert.Equal(single, mask.FindSingle());
            Assert.Equal(numTrue, mask.NumTrue());
            Assert.Equal(numTrue > 0, mask.OrAll());
        }
    }
}
