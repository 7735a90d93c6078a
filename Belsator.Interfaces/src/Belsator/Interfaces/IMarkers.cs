/*
 * Interfaces that the code names only as a base: nothing is called through them.
 */
namespace Belsator.Interfaces
{
    public interface IReadGenericResult { }

    public interface IChartLine { }

    public interface ILiveChartLine { }

    public interface IProcessReport { }
}
