/*
 * Keeps name/interval pairs in ascending order of interval, seeded with a pair named "main", so
 * the first entry is the shortest interval. Add reports when a pair becomes the new shortest, and
 * Remove hands back the shortest interval that remains, in milliseconds.
 */
using System;
using System.Collections.Generic;

namespace Belsator.Assistent2.Utilities
{
    internal class ValueSortedList : List<KeyValuePair<string, TimeSpan>>, IComparer<KeyValuePair<string, TimeSpan>>
    {
        public ValueSortedList(TimeSpan ts)
        {
            Add(new KeyValuePair<string, TimeSpan>("main", ts));
        }

        public ValueSortedList(int milliSeconds)
        {
            Add(new KeyValuePair<string, TimeSpan>("main", TimeSpan.FromMilliseconds(milliSeconds)));
        }

        /// <summary>
        /// Inserts the pair sorted by its value.
        /// </summary>
        /// <param name="kvp"></param>
        /// <returns>True if inserted as first value.</returns>
        public new bool Add(KeyValuePair<string, TimeSpan> kvp)
        {
            bool ret = true;
            int i = 0;
            for (; i < Count; i++)
            {
                if (Compare(kvp, this[i]) == -1)
                    break;
                ret = false;
            }
            Insert(i, kvp);
            return ret;
        }

        public int Compare(KeyValuePair<string, TimeSpan> x, KeyValuePair<string, TimeSpan> y)
        {
            return x.Value.Ticks.CompareTo(y.Value.Ticks);
        }

        public bool Contains(string key)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Key == key)
                    return true;
            }
            return false;
        }

        public bool IsEmpty()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Key != "main")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Removes only the first pair with that key. The out value is the smallest remaining
        /// interval truncated to whole milliseconds, or int.MaxValue when the list is empty.
        /// </summary>
        public bool Remove(string key, out int milliSeconds)
        {
            bool found = false;
            int i = 0;
            for (; i < Count; i++)
            {
                if (this[i].Key == key)
                {
                    found = true;
                    break;
                }
            }
            if (found)
                RemoveAt(i);
            if (Count == 0)
                milliSeconds = int.MaxValue;
            else
                milliSeconds = (int)this[0].Value.TotalMilliseconds;
            return found;
        }
    }
}
