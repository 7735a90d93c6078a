/*
 * Tracks known ports by name, each mapped to a PortDeviceBase that records how the port is used,
 * and raises CollectionChanged for every addition, removal or replacement so that views can
 * follow. RefreshDictionary syncs the key set with the ports currently present and adds unused
 * placeholders for new ones. AddOrUpdate turns a placeholder into a single or multi device once a
 * target answers, and Clear or Remove put placeholders back. Replacement relies on
 * PortDeviceBase.Equals, which compares port name and Type.
 */
using Belsator.Enums;
using Belsator.Interfaces;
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
        #region Fields

        private readonly ConcurrentDictionary<string, PortDeviceBase> dict;

        #endregion Fields

        #region Constructors

        public ObservableDictionary()
        {
            this.dict = new ConcurrentDictionary<string, PortDeviceBase>();
        }

        #endregion Constructors

        #region Events

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion Events

        #region Properties

        public ICollection<PortDeviceBase> Values
        {
            get
            {
                return dict.Values;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Nothing happens for a port that is not yet in the dictionary, so RefreshDictionary must
        /// add it first. An existing multi device gains another module. Otherwise, module address 0
        /// creates a single device and any other address a multi device, each stored via Update.
        /// </summary>
        public void AddOrUpdate(string key, ComType comType, ITarget ct)
        {
            //Versucht den bestehenden Wert mit dem angegebenen Schlüssel abzurufen
            if (dict.TryGetValue(key, out PortDeviceBase oldValue))
            {
                //wir haben einen Wert
                //ist es Multi oder Single device
                if (oldValue.GetType() == typeof(PortMultiDevice))
                {
                    ((PortMultiDevice)oldValue).Add(ct);
                }
                else
                if (ct.ModuleAddress == 0)
                {
                    var newValue = new PortSingleDevice(ct);
                    Update(key, newValue);
                }
                else
                {
                    var newValue = new PortMultiDevice(ct, comType);
                    Update(key, newValue);
                }
            }
        }

        /// <summary>
        /// Resets every entry of the given use type to an unused placeholder. Each TryUpdate
        /// succeeds only if that entry has not changed in the meantime.
        /// </summary>
        public void Clear(PortUsingType type)
        {
            foreach (PortDeviceBase item in dict.Values.Where(x => x.Type == type))
            {
                var newValue = new PortDeviceBase(item.SerialPort);
                if (dict.TryUpdate(item.SerialPort, newValue, item))
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, item));
                }
            }
        }

        public bool ContainsKey(string key)
        {
            return dict.ContainsKey(key);
        }

        /// <summary>
        /// Returns true when the port is unknown or is still an unused placeholder.
        /// </summary>
        public bool NotInitialized(string key)
        {
            if (dict.TryGetValue(key, out PortDeviceBase value))
            {
                if (value.Type == PortUsingType.NotUsed)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Null or empty input returns at once, leaving every entry in place.
        /// </summary>
        public void RefreshDictionary(string[] keys)
        {
            if (keys == null)
                return;
            if (keys.Length == 0)
                return;

            List<string> activeKeys = new List<string>(keys.Length);
            var nv = new List<PortDeviceBase>();
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];// z.B. FTAD03
                // A Unix device path such as /dev/ttyUSB0 is the port name as it stands.
                bool devicePath = key.StartsWith("/");
                if (key.Length >= 7 && !devicePath)//COMOX synthezied string FTAD03A3AF82
                {
                    key = key.Remove(6);
                }
                // Example: "COM3" stays "COM3", while the nine-character "COM3-ABCD" is cut to
                // "COM3-A" and then becomes "COM3A".
                if (!devicePath) key = Regex.Replace(key, @"[^0-9A-Za-z]", "");

                activeKeys.Add(key);

                if (!dict.ContainsKey(key))
                {
                    nv.Add(dict.GetOrAdd(key, new PortDeviceBase(key)));
                }
            }
            // An Add event is raised even when no key was new, and the Remove event below likewise
            // fires with an empty list.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, nv));
            nv.Clear();
            foreach (var key in dict.Keys)
            {
                if (!activeKeys.Contains(key))
                {
                    dict.TryRemove(key, out PortDeviceBase item);
                    nv.Add(item);
                }
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, nv));
        }

        /// <summary>
        /// The compare value is a fresh placeholder, so the swap happens only while the stored
        /// entry is an unused placeholder for that port. The event reports that placeholder as the
        /// old item.
        /// </summary>
        public void Update(string key, PortDeviceBase newValue)
        {
            var nv = new PortDeviceBase(key);
            if (dict.TryUpdate(key, newValue, nv))
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, nv));
            }
        }

        public void Remove(string key)
        {
            var nv = new PortDeviceBase(key);
            // First throws InvalidOperationException when no entry has this port name.
            var item = dict.Values.First(x => x.SerialPort == key);
            if (dict.TryUpdate(key, nv, item))
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, nv, item));
            }
        }

        //Sobald ein Objekt im Observable ConcurrentDictionary abändert wird OnCollectionChanged aufgerufen.
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        #endregion Methods
    }
}
