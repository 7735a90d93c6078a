using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Kanał algebraiczny dla wykresu.
  /// </summary>
  public class AlgebraicChartLine : ChartLineBase
  {
    /// <summary>
    /// Kanał algebraiczny.
    /// </summary>
    private readonly AlgebraicChannel channel;

    /// <summary>
    /// Zmienna informująca czy obiekt był już zwolniony (disposed).
    /// </summary>
    private bool disposed;


    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="name">Nazwa.</param>
    /// <param name="channel">Kanał algebraiczny.</param>
    public AlgebraicChartLine(string name, AlgebraicChannel channel)
    {
      this.channel = channel;
      this.Name = name;
      NamesDictionary.AddName(name, typeof(AlgebraicChartLine));
    }


    /// <summary>
    /// Formuła algebraiczna.
    /// </summary>
    public string Formula
    {
      get { return this.channel.ParseFormula(false); }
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


    /// <summary>
    /// Finalizator.
    /// </summary>
    ~AlgebraicChartLine()
    {
      this.Dispose(false);
    }


    /// <summary>
    /// Dispose.
    /// </summary>
    /// <param name="disposing">Czy wszystkie obiekty zarządzane mają być zwolnione.</param>
    protected override void Dispose(bool disposing)
    {
      if (this.disposed)
      {
        return;
      }

      if (disposing)
      {
        this.channel.Dispose();
      }

      NamesDictionary.RemoveName(this.Name);

      this.disposed = true;

      base.Dispose(disposing);
    }
  } // public class AlgebraicChartLine : ChartLineBase
} // namespace Belsator.Device.Utilities
