/*
 * Sends one ASCII command to the device given to the constructor and reports only the response
 * state.
 */
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models
{
    public class BelsatorAsciiTester : AsciiCom
    {
        #region Constructors
        public BelsatorAsciiTester(BelsaTorItem belsator, IComSettings settings) :
            base(belsator, settings)
        { }
        #endregion

        public RspState TestCommand(Command cmd)
        {
            // Stays NAK when the command is in neither table; if it is in both, both delegates run
            // and the second result is returned.
            var state = RspState.NAK;

            if (EmptyAsciiReadCommands.TryGetValue(cmd, out System.Delegate deleg))
            {
                var objVal = new object[] { cmd, BusAddr, null };
                state = (RspState)deleg.DynamicInvoke(objVal);
            }

            if (SingleAsciiReadCommands.TryGetValue(cmd, out System.Delegate del))
            {
                var objVal = new object[] { cmd, BusAddr, 1, null };
                state = (RspState)del.DynamicInvoke(objVal);
            }
            return state;
        }
    }
}
