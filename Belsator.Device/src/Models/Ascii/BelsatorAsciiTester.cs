/*
 * Adds nothing to AsciiCom; it only forwards the device item and settings to the base constructor.
 */
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models.Ascii
{
    public class BelsatorAsciiTester : AsciiCom
    {
        #region Constructor

        public BelsatorAsciiTester(BelsatorItem belsator, IComSettings settings) : base(belsator, settings)
        {
        }

        #endregion
    }
}
