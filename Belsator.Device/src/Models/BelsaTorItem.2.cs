/*
 * Holds one found device's identity, bus address, channel count, firmware release and hardware
 * configuration, and converts it to and from a nine-column list view row. ToItem writes the
 * columns in the same order the row constructor reads them, so both must change together.
 * ToFileString and ToString format the same fields and add the address only when it is above zero.
 */
using System;
using System.Windows.Forms;
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models
{
    /// <summary>
    /// Item for the search dictionary, to show the driver dev details
    /// </summary>
    public class BelsaTorItem
    {
        /// <summary>
        /// Starts an empty entry for the given connection type; Address 0 means no bus address is
        /// added to the formatted strings.
        /// </summary>
        public BelsaTorItem(ComType comType)
        {
            Address = 0;
            ChannelCnt = 0;
            Release = new ReleaseInformation();
            Hardware = new HardwareConfiguration();
            Name = null;
            PortName = null;
            SerialNum = null;
            ComType = comType;
        }

        /// <summary>
        /// Rebuilds an entry from a row made by ToItem; Convert.ToByte throws on text that is not a
        /// number from 0 to 255, and an unparseable connection type leaves the enum's default
        /// value.
        /// </summary>
        public BelsaTorItem(ListViewItem.ListViewSubItemCollection Items)
        {
            Name = Items[0].Text;
            SerialNum = Items[1].Text;
            PortName = Items[2].Text;
            Address = Convert.ToByte(Items[3].Text);
            ChannelCnt = Convert.ToByte(Items[4].Text);
            Release = new ReleaseInformation();
            // The firmware release is parsed first because it can set the hand-held flag, after
            // which SetFWLibRelease returns without changing the library numbers.
            Release.SetFWRelease(Items[5].Text);
            Release.SetFWLibRelease(Items[6].Text);
            Hardware = new HardwareConfiguration();
            // The hardware configuration is built only after Release is filled, because it is
            // given that release.
            Hardware.SetHardwareConfiguration(Items[7].Text, Release);
            Enum.TryParse(Items[8].Text, out ComType c);
            ComType = c;
        }

        public byte Address
        {
            get;
            set;
        }

        public byte ChannelCnt
        {
            get;
            set;
        }


        public ComType ComType
        {
            get;
            set;
        }


        public HardwareConfiguration Hardware
        {
            get;
            set;
        }


        public string Name
        {
            get;
            set;
        }

        public string PortName
        {
            get;
            set;
        }


        public ReleaseInformation Release
        {
            get;
            set;
        }
        public string SerialNum
        {
            get;
            set;
        }

        /// <summary>
        /// Creates string for creating file path
        /// </summary>
        /// <returns>File string</returns>
        public string ToFileString()
        {
            // For example, name X, serial 123, two channels, port COM3 and address 5 give
            // X_123_Ch2_COM3_5, while address 0 gives X_123_Ch2_COM3.
            string Description = (Address > 0) ? string.Format("{0}_{1}_Ch{2}_{3}_{4}", Name, SerialNum, ChannelCnt, PortName, Address)
                                                : string.Format("{0}_{1}_Ch{2}_{3}", Name, SerialNum, ChannelCnt, PortName);

            return Description;
        }

        /// <summary>
        /// Converts items as <see cref="ListViewItem"/>
        /// </summary>
        /// <returns><see cref="ListViewItem"/></returns>
        public ListViewItem ToItem()
        {
            return new ListViewItem(new string[]
                {
                   Name,
                   SerialNum,
                   PortName,
                   Convert.ToString(Address),
                   Convert.ToString(ChannelCnt),
                   Release.FWRelease,
                   Release.FWLibRelease,
                   Hardware.Config,
                   ComType.ToString()
                 });
        }
        /// <summary>
        /// Convert properties as string
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string Description = (Address > 0) ? string.Format("{0} {1} Ch{2} {3} {4}", Name, SerialNum, ChannelCnt, PortName, Address)
                                                : string.Format("{0} {1} Ch{2} {3}", Name, SerialNum, ChannelCnt, PortName);

            return Description;
        }
    }
}
