/*
 * Holds named durations ordered from shortest to longest, and both constructors seed a "main"
 * entry. Add and Remove use their return value to report whether the change happened at the front
 * of the list.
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

        public bool Add(KeyValuePair<string, TimeSpan> kvp)
        {
            bool success = true;
            int i;
            for (i = 0; i < Count; i++)
            {
                // The scan stops at the first strictly longer duration, so an equal duration is
                // placed after existing ones. Success turns false once any entry is passed, so
                // true means the new item became first.
                if (Compare(kvp, this[i]) == -1)
                    break;
                success = false;
            }
            Insert(i, kvp);
            return success;
        }

        public int Compare(KeyValuePair<string, TimeSpan> x, KeyValuePair<string, TimeSpan> y)
        {
            return x.Value.Ticks.CompareTo(y.Value.Ticks);
        }

        public bool Contains(string key)
        {
            int i;
            for (i = 0; i < Count; i++)
                if (this[i].Key == key)
                    break;
            return i < Count;
        }

        /// <summary>
        /// True when no key other than "main" is present, including when the list has no entries.
        /// </summary>
        public bool IsEmpty()
        {
            int i;
            for (i = 0; i < Count; i++)
                if(this[i].Key != "main" )
                    break;
            return i == Count;
        }

        /// <summary>
        /// Returns true only when key is found at position 0. milliSeconds receives the smallest
        /// remaining duration, or int.MaxValue once the list is empty.
        /// </summary>
        public bool Remove(string key, out int milliSeconds)
        {
            bool success = true;
            int i;
            for (i = 0; i < Count; i++)
            {
                if (this[i].Key == key)
                    break;
                success = false;
            }
            if (i < Count)
                RemoveAt(i);
            else
                success = false;
            if (Count == 0)
                milliSeconds = int.MaxValue;
            else
                milliSeconds = (int)this[0].Value.TotalMilliseconds;
            return success;
        }
    }
}
