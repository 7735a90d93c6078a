using Belsator.Interfaces;

namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Wykres liniowy dla IChannel.
  /// </summary>
  public class ChannelChartLine : ChartLineBase
  {
    /// <summary>
    /// Kanał fikcyjny.
    /// </summary>
    private readonly IChannel channel;


    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="channel">Kanał fikcyjny.</param>
    public ChannelChartLine(IChannel channel)
    {
      this.channel = channel;
    }


    /// <summary>
    /// Nazwa.
    /// </summary>
    public override string Name
    {
      get { return channel.Name; }
    }


    /// <summary>
    /// Dodanie nowego pomiaru do wykresu.
    /// </summary>
    /// <param name="timestamp">Timestamp.</param>
    public override void Push(double timestamp)
    {
      if (channel.Temperatur.HasValue)
      {
        this.Points.AddXY(timestamp, channel.Temperatur.Value / 10.0);
      }
    }
  } //public class ChannelChartLine : ChartLineBase
} //namespace Belsator.Device.Utilities
