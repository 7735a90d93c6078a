/*
 * Mutable relay switching setting: a logic type, a set of channel bits, AND or OR combination and
 * an inversion flag, with a text form for display.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections;

namespace Belsator.Utilities
{
    public class RelayLogic : IRelayLogic
    {
        public RelayLogic(LogicRelayType logic, BitArray channel, bool isAnd, bool inverted)
        {
            Logic = logic;
            Channel = channel;
            IsAnd = isAnd;
            Inverted = inverted;
        }

        public RelayLogic(LogicRelayType logic)
        {
            Logic = logic;
            // The short constructor defaults to eight cleared channels, OR combination and no
            // inversion.
            Channel = new BitArray(8, false);
            IsAnd = false;
            Inverted = false;
        }

        public BitArray Channel { get; set; }
        public LogicRelayType Logic { get; set; }
        public bool Inverted { get; set; }
        public bool IsAnd { get; set; }

        public override string ToString()
        {
            int dec = 0;
            // Only the first eight channel bits count, so a longer array is cut off and a shorter
            // one leaves the high bits zero; with channels 0 and 3 set, dec is 9 and the hex text
            // is "09".
            for (int i = 0; i < Channel.Count && i < 8; i++)
            {
                if (Channel[i])
                    dec |= 1 << i;  // setzt das i-te Bit im Byte
            }

            string hex = dec.ToString("X2"); // "X2" → 2-stellig hexadezimal, groß geschrieben
            return string.Format("{0} ({1}, {2}, {3})", Logic, Inverted ? "Invertiert" : "Normal", IsAnd ? "AND" : "OR", hex);
        }

    }
}
