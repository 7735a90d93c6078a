/*
 * Direction as a sign: Clockwise is 1 and CounterClockwise is -1. The default value 0 matches no
 * member.
 */
namespace Belsator.Enums
{
    public enum RotationType
    {
        Clockwise = 1,
        CounterClockwise = -1
    }
}
