/*
 * Feeds an AlgebraicChannel into a live chart as a named series, adding one point per Push, and
 * keeps the name registered in NamesDictionary from construction until disposal.
 */
using Belsator.Utilities;

namespace Belsator.Device.Utilities;

/// <summary>
///     Class for live charts of a calculated channel
/// </summary>
public class AlgebraicChartLine : LiveChartLineBase
{
    private readonly AlgebraicChannel channel;
    private bool disposed;

    /// <summary>
    ///     Creates a new instance of the <see cref="AlgebraicChartLine" /> class
    /// </summary>
    /// <param name="name">Name for the channel (used for adding to graph)</param>
    /// <param name="channel">channel to display</param>
    public AlgebraicChartLine(string name, AlgebraicChannel channel)
    {
        this.channel = channel;
        Name = name;
        NamesDictionary.AddName(name, typeof(AlgebraicChartLine));
    }

    /// <summary>
    ///     Formula of the calculated channel
    /// </summary>
    public string Formula => channel.ParseFormula();

    /// <inheritdoc />
    public override void Push(double timestamp)
    {
        // No point is added while the channel has no value; a value of 315 is plotted as 31.5.
        if (channel.Temperatur != null)
        {
            Points.AddXY(timestamp, (double)channel.Temperatur / 10d);
        }
    }

    ~AlgebraicChartLine()
    {
        Dispose(false);
    }

    /// <summary>
    /// The channel is disposed only on an explicit Dispose, but the name is removed once on either
    /// that path or the finalizer path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            channel.Dispose();
        }

        NamesDictionary.RemoveName(Name);
        disposed = true;
        base.Dispose(disposing);
    }
}
