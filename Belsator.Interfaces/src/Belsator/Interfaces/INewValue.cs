/*
 * A reading together with the module's flag telling whether it is a new (valid) one.
 */
namespace Belsator.Interfaces
{
    public interface INewValue<T>
    {
        bool Flag { get; }
        T Value { get; }
    }
}
