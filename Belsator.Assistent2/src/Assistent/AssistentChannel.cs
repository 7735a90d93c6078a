/*
 * Models one numbered channel of a BelsatorItem, with a display name, an active flag, a ReadType
 * and a nullable current reading. Each name is registered in NamesDictionary, and renames go
 * through its UpdateName. Active and Value raise property-change notifications. Name, measure-time
 * and read-type-lock events are static, so one handler hears every instance and the sender is
 * null. NameSet is the only per-instance event.
 */
using Belsator.Device.Models;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Assistent2.Assistent
{
    public class AssistentChannel : NotifyPropertyChangedBase, IChannel
    {
        public static event EventHandler<KeyValuePair<string, TimeSpan>> MeasureTimeAdded;

        public static event EventHandler<string> MeasureTimeRemoved;

        public static event EventHandler NameChanged;

        public event EventHandler<string> NameSet;

        public static event EventHandler<Tuple<string, ReadType, bool>> ReadTypeLockUpdated;

        /// <summary>
        /// Changing the flag also notifies Value, so listeners re-read the reading whenever the
        /// channel's active state changes.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                if (active != value)
                {
                    active = value;

                    OnPropertyChanged(nameof(Active));
                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(Temperatur));
                }
            }
        }

        public string Name
        {
            get; private set;
        }

        public int Number
        {
            get;
        }

        public ReadType ReadType
        {
            get; set;
        }

        public string SerialNum
        {
            get { return belsator.SerialNum; }
        }

        /// <summary>
        /// Raises a notification only on a real change; null counts as a distinct value.
        /// </summary>
        public short? Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;

                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(Temperatur));
                }
            }
        }

        /// <summary>
        /// The reading under the other version's name, which UCChannelclass binds to; it is
        /// announced together with Value.
        /// </summary>
        public short? Temperatur
        {
            get { return value; }
        }

        private readonly BelsatorItem belsator;

        private bool active = true;

        private short? value;

        /// <summary>
        /// The default name comes from the item's ToChannelString for this number, and ReadType
        /// starts as Temperature.
        /// </summary>
        public AssistentChannel(int number, BelsatorItem item)
        {
            belsator = item;

            Number = number;
            Name = belsator.ToChannelString(Number);
            ReadType = ReadType.Temperature;

            NamesDictionary.AddName(Name, GetType());
        }

        public AssistentChannel(int number, BelsatorItem item, string name)
        {
            belsator = item;

            Number = number;
            Name = name;
            ReadType = ReadType.Temperature;

            NamesDictionary.AddName(Name, GetType());
        }

        /// <summary>
        /// The new name is assigned whatever UpdateName returns, and listeners are notified through
        /// the static NameChanged event.
        /// </summary>
        public void ChangeName(string newName)
        {
            string oldName = Name;

            Name = newName;

            NamesDictionary.UpdateName(newName, oldName);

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

        /// <summary>
        /// Uses SetName, so a default name that UpdateName refuses leaves the current name in place
        /// and returns false.
        /// </summary>
        public bool ResetName()
        {
            return SetName(belsator.ToChannelString(Number));
        }

        /// <summary>
        /// Number is 1-based: channel 3 reads bitArray[2], so the array needs at least Number bits.
        /// </summary>
        public void SetChannelEnabled(BitArray bitArray)
        {
            Active = bitArray[Number - 1];
        }

        /// <summary>
        /// The name changes, and NameSet fires, only when UpdateName accepts the rename.
        /// </summary>
        public bool SetName(string newName)
        {
            if (NamesDictionary.UpdateName(newName, Name))
            {
                Name = newName;
                OnNameSet(new Belsator.Utilities.EventArgs<string>(Name));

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

        protected virtual void OnNameSet(Belsator.Utilities.EventArgs<string> e)
        {
            NameSet?.Invoke(this, e.Value);
        }

        /// <summary>
        /// Sends the item's serial number, this channel's ReadType and the lock flag as one tuple.
        /// </summary>
        public virtual void OnReadTypeLockUpdated(bool e)
        {
            ReadTypeLockUpdated?.Invoke(null, new Tuple<string, ReadType, bool>(belsator.SerialNum, ReadType, e));
        }
    }
}
