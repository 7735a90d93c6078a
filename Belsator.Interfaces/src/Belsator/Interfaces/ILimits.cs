/*
 * A lower and an upper limit (analog output range, relay switching points).
 */
namespace Belsator.Interfaces
{
    public interface ILimits<T>
    {
        T Max { get; }
        T Min { get; }
    }
}
