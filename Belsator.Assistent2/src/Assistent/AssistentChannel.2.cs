/*
 * Represents one numbered channel of a device and keeps its display name, active flag and latest
 * temperature, raising property-change notices when the flag or temperature changes. Each name is
 * registered in NamesDictionary on construction. SetName and ResetName adopt a new name only when
 * NamesDictionary.UpdateName accepts it, while ChangeName adopts it regardless of that result. The
 * measure-time and name-changed events are static, so subscribers hear from every channel at once
 * and receive a null sender.
 */
using Belsator.Device.Models;
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Assistent2.Assistent
{
    public class AssistentChannel : NotifyPropertyChangedBase, IChannel
    {
        #region Fields

        private readonly BelsaTorItem belsator;
        private bool active = true;
        private short? temperatur;

        #endregion Fields

        #region Constructors

        public AssistentChannel(int number, BelsaTorItem item)
        {
            belsator = item;
            Number = number;
            Name = StdName();
            NamesDictionary.AddName(Name, GetType());
         }

        public AssistentChannel(int number, BelsaTorItem item, String name)
        {
            belsator = item;
            Number = number;
            Name = name;
            NamesDictionary.AddName(Name, GetType());
        }

        #endregion Constructors

        #region Events

        public static event EventHandler<KeyValuePair<string, TimeSpan>> MeasureTimeAdded;
        public static event EventHandler<string> MeasureTimeRemoved;
        public static event EventHandler NameChanged;
        public event EventHandler<string> NameSet;

        #endregion Events

        #region Properties

        public bool Active
        {
            get { return active; }
            set
            {
                if (active != value)
                {
                    active = value;
                    OnPropertyChanged(nameof(Active));
                    // Temperatur is announced too, so anything showing a channel's temperature
                    // re-reads it when the channel is switched on or off, even though the stored
                    // value is unchanged.
                    OnPropertyChanged(nameof(Temperatur));
                }
            }
        }

        public string Name { get; private set; }

        public int Number { get; }

        public short? Temperatur
        {
            get { return temperatur; }
            set
            {
                if (temperatur != value)
                {
                    temperatur = value;
                    OnPropertyChanged(nameof(Temperatur));
                }
            }
        }

        #endregion Properties

        #region Methods

        public void ChangeName(string newName)
        {
            string old = Name;
            Name = newName;
            NamesDictionary.UpdateName(newName, old);
            OnNameChanged(EventArgs.Empty);
        }

        public virtual void OnMeasureTimeAdded(KeyValuePair<string, TimeSpan> kvp)
        {
            MeasureTimeAdded?.Invoke(null, kvp);
        }

        public virtual void OnMeasureTimeRemoved(string job)
        {
            MeasureTimeRemoved?.Invoke(null, job);
        }

        public bool ResetName()
        {
           return SetName(StdName());
        }

        public void SetChannelEnabled(BitArray bitArray)
        {
            // Number is 1-based while the bit array is 0-based, so channel 1 reads bit 0; an array
            // shorter than Number throws.
            Active = bitArray[Number - 1];
        }

        public bool SetName(string newName)
        {
            // The rename goes ahead only if NamesDictionary accepts it. On false, Name stays as it
            // was and NameSet is not raised; the return value lets callers collect whether any
            // name changed.
            if (NamesDictionary.UpdateName(newName, Name))
            {
                Name = newName;
                OnNameSet(new EventArgs<string>(Name));
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return Name;
        }

        protected virtual void OnNameChanged(EventArgs e)
        {
            NameChanged?.Invoke(null, e);
        }

        protected virtual void OnNameSet(EventArgs<string> e)
        {
            NameSet?.Invoke(this, e.Value);
        }

        private string StdName()
        {
            // Drops the first three characters of the port name and appends the address and
            // channel number, e.g. port COM4, address 2, channel 3 gives C4M2_Ch3. A port name
            // shorter than three characters makes Substring throw.
            return "C" + belsator.PortName.Substring(3) + "M" + belsator.Address.ToString("D1") + "_Ch" + Number.ToString();
        }

        #endregion Methods
    }
}
