/*
 * One point of a certificate: reference temperature and measured temperature.
 */
namespace Belsator.Interfaces
{
    public interface ICertPoint
    {
        double RefTemp { get; }
        double Temp { get; }
    }
}
