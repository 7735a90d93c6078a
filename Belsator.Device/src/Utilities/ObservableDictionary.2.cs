/*
 * Keeps a thread-safe map from a port name to a PortDeviceBase and raises CollectionChanged
 * whenever entries are added, removed or swapped. RefreshDictionary brings the keys in line with a
 * list of port names, adding bare PortDeviceBase entries for new names and dropping names no
 * longer listed. AddOrUpdate, Update, Remove and Clear swap an entry between a bare PortDeviceBase
 * and an object carrying devices, and report each swap as Replace.
 */
using Belsator.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belsator.Device.Utilities
{
    public class ObservableDictionary : INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        readonly ConcurrentDictionary<string, PortDeviceBase> dict;

        public ObservableDictionary()
        {
            dict = new ConcurrentDictionary<string, PortDeviceBase>();
        }
        public ICollection<PortDeviceBase> Values => dict.Values;

        public void AddOrUpdate(string key, ComType comType, Interfaces.ITarget ct)
        {
            // Does nothing when the key is absent.
            if (dict.TryGetValue(key, out PortDeviceBase value))
            {
                // Exact type match, so a subclass of PortMultiDevice falls through to the other
                // branches.
                if (value.GetType() == typeof(PortMultiDevice))
                {
                    ((PortMultiDevice)value).Add(ct);
                }
                else if(ct.ModelNumber == 0)
                {
                    Update(key, new PortSingleDevice(ct));
                }
                else
                {
                    var psd = new PortMultiDevice(ct, comType);
                    Update(key, psd);
                }
            }
        }

        /// <summary>
        /// Resets each entry of the given Type to a bare entry keyed by its SerialPort, which
        /// assumes the key equals SerialPort.
        /// </summary>
        public void Clear(PortUsingType type)
        {
            var query = from o in dict.Values
                        where o.Type == type
                        select o;
            foreach (var o in query)
            {
                var portDevice = new PortDeviceBase(o.SerialPort);
                // Only replaces if the entry is still the one read by the query, so an entry
                // changed concurrently is skipped without an event.
                if(dict.TryUpdate(o.SerialPort, portDevice, o))
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, portDevice, o));
                }
            }
        }
        public bool ContainsKey(string key)
        {
            return dict.ContainsKey(key);
        }

        /// <summary>
        /// True both for an unknown key and for an entry whose Type is Free.
        /// </summary>
        public bool NotInitialized(string key)
        {
            if (dict.TryGetValue(key, out PortDeviceBase value))
            {
                if(value.Type == PortUsingType.Free)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public void RefreshDictionary(string[] keys)
        {
            if (keys == null)
            {
                return;
            }

            if (keys.Length == 0)
            {
                return;
            }

            string temp;
            var tl = new List<string>(keys.Length);
            var newItems = new List<PortDeviceBase>();

            for (int i = 0; i < keys.Length; i++)
            {
                temp = keys[i];
                if (temp.Length >= 7)
                {
                    // Keeps the first six characters; "COM12:x" becomes "COM12:", and the regex
                    // below then gives "COM12".
                    temp = temp.Remove(6);
                }

                temp = Regex.Replace(temp, "[^0-9A-Za-z]", "");
                tl.Add(temp);
                if (!dict.ContainsKey(temp))
                {
                    newItems.Add(dict.GetOrAdd(temp, new PortDeviceBase(temp)));
                }
            }

            // Raised even when no names were new, with an empty list.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems));
            newItems.Clear();
            foreach (var key in dict.Keys)
            {
                // Any key not in the cleaned list is removed, including ones added by other calls.
                if (!tl.Contains(key))
                {
                    dict.TryRemove(key, out PortDeviceBase value);
                    newItems.Add(value);
                }
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, newItems));
        }

        public void Update(string key, PortDeviceBase newValue)
        {
            PortDeviceBase comparisonItem = new PortDeviceBase(key);
            // Succeeds only if the stored value equals a fresh bare entry under PortDeviceBase's
            // equality, so an entry that already holds devices is left as is.
            if (dict.TryUpdate(key, newValue, comparisonItem))
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, comparisonItem));
            }
        }

        public void Remove(string key)
        {
            var newValue = new PortDeviceBase(key);
            // First throws InvalidOperationException when no entry has this SerialPort.
            var v = dict.Values.First(x => x.SerialPort == key);

            if (dict.TryUpdate(key, newValue, v))
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, v));
            }
        }

        void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Handlers run synchronously on the calling thread.
            CollectionChanged?.Invoke(this, e);
        }
    }
}
