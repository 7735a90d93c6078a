/*
 * Adds nothing to AsciiCom; it only forwards the device item and settings to the base constructor.
 */
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models.Ascii
{
    public class BelsaTorAsciiTester : AsciiCom
    {
        #region Constructor

        public BelsaTorAsciiTester(BelsatorItem belsaTor, IComSettings settings) : base(belsaTor, settings)
        {
        }

        #endregion
    }
}
