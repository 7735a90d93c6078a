using Belsator.Interfaces;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Linia na wykresie.
  /// </summary>
  public class ChartLineBase : Series, IChartLine
  {
    /// <summary>
    /// Konstruktor.
    /// </summary>
    public ChartLineBase()
    {
      this.ChartType = SeriesChartType.Line;
      this.MarkerSize = 4;
      this.XValueType = ChartValueType.DateTime;
    }


    /// <summary>
    /// Dodanie nowego pomiaru do wykresu.
    /// </summary>
    /// <param name="timestamp">Timestamp.</param>
    public virtual void Push(double timestamp)
    {
      this.Points.AddXY(timestamp, default(double));
    }
  } // public class ChartLineBase : Series, IChartLine
} //namespace Belsator.Device.Utilities
