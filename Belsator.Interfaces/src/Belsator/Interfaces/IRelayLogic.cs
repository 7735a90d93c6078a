/*
 * How a relay switches: logic type, the channels it watches, AND/OR and inversion.
 */
using Belsator.Enums;
using System.Collections;

namespace Belsator.Interfaces
{
    public interface IRelayLogic
    {
        BitArray Channel { get; }
        bool Inverted { get; }
        bool IsAnd { get; }
        LogicRelayType Logic { get; }
    }
}
