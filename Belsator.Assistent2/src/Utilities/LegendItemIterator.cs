/*
 * Hands out legend items whose colour index cycles through 0 to 14, continuing from a start value.
 */
using Belsator.Device.Controls;
using Belsator.Device.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Assistent2.Utilities
{
    /// <summary>
    /// Enhanced List of AlgebraicLegendItems for iterating over index.
    /// </summary>
    internal class LegendItemIterator : List<AlgebraicLegendItem>
    {
        private readonly int startIndex;
        private int index;

        /// <summary>
        /// index holds the last index handed out, so the first GetAndAdd yields start modulo 15:
        /// start 1 gives 1, 2, 3 and so on.
        /// </summary>
        public LegendItemIterator(int start)
        {
            startIndex = start - 1;
            this.index = startIndex % 15;
        }

        /// <summary>
        /// Creates new AlgebraicLegendItem from AlgebraicChartLine and adds to underlying List.
        /// </summary>
        /// <returns>Newly Created AlgebraicLegendItem</returns>
        public AlgebraicLegendItem GetAndAdd(AlgebraicChartLine acl)
        {
            if (++index >= 15)
                this.index = 0;
            base.Add(new AlgebraicLegendItem(acl, this.index));

            return this.Last();
        }

        /// <summary>
        /// Removes corresponding AlgebraicLegendItem from underlying List.
        /// </summary>
        public bool Remove(AlgebraicLegendItem item)
        {
            // Hides List.Remove. After a removal the remaining items are renumbered by position
            // from the start value, and index steps back by one. With start 3, items 3, 4, 5 lose
            // the middle one, the rest become 3, 4, and the next item gets 5.
            bool success = base.Remove(item);
            if (success)
            {
                if (--index < 0)
                    index = 14;
                //Change index of all AlgebraicLegendItems in List to maintain colors
                for (int i = 0; i < Count; i++)
                {
                    base[i].UpdateIndex((startIndex + i + 1) % 15);
                }
            }
            return success;
        }
    }
}
