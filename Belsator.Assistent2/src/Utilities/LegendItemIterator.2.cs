/*
 * Gives each added chart legend item a slot index that cycles through 0 to 14. For a non-negative
 * start, the item at position i gets slot (start + i) mod 15.
 */
using System.Collections.Generic;
using System.Linq;
using Belsator.Device.Controls;
using Belsator.Device.Utilities;

namespace Belsator.Assistent2.Utilities
{
    internal class LegendItemIterator : List<AlgebraicLegendItem>
    {
        private readonly int startIndex;
        private int index;

        public LegendItemIterator(int start)
        {
            // With start 3, startIndex is 2 and index is 2, so the first GetAndAdd increments to
            // slot 3.
            startIndex = start - 1;
            index = startIndex % 15;
        }

        public AlgebraicLegendItem GetAndAdd(AlgebraicChartLine acl)
        {
            index++;
            if (index >= 15)
                index = 0;
            Add(new AlgebraicLegendItem(acl, index));
            return this.Last();
        }

        /// <summary>
        /// Removal shifts later items forward, so every remaining item is renumbered from the start
        /// slot. The running index also steps back one, so the next add continues the sequence.
        /// </summary>
        public new bool Remove(AlgebraicLegendItem item)
        {
            bool success = base.Remove(item);
            if (success)
            {
                if (--index < 0)
                    index = 14;
                for (int i = 0; i < Count; i++)
                    this[i].UpdateIndex((startIndex + i + 1) % 15);
            }
            return success;
        }
    }
}
