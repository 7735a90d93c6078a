namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Linia dla DirectChannel na wykresie.
  /// </summary>
  public class DirectChartLine : ChartLineBase
  {
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="portName">Nazwa portu.</param>
    /// <param name="addr">Numer rejestru adresowego.</param>
    /// <param name="number">Numer kanału.</param>
    public DirectChartLine(string portName, ushort addr, int number)
    {
      if (addr > 0)
      {
        this.Name = portName + " A" + addr.ToString("X2") + "- Channel " + (number + 1).ToString();
      }
      else
      {
        this.Name = portName + " - Channel " + (number + 1).ToString();
      }
    }


    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="channelName">Nazwa kanału bezpośredniego.</param>
    public DirectChartLine(string channelName)
    {
      this.Name = channelName;
    }
    

    /// <summary>
    /// Zaczytana wartość analogowa przechowywana w miejscu zwolnionym przez ostatni pomiar.
    /// </summary>
    public short? Temperatur { get; set; }


    /// <summary>
    /// Dodanie nowego pomiaru do wykresu.
    /// </summary>
    /// <param name="timestamp">Timestamp.</param>
    public override void Push(double timestamp)
    {
      if (this.Temperatur.HasValue)
      {
        this.Points.AddXY(timestamp, this.Temperatur.Value / 10.0);
      }
    }
  } // public class DirectChartLine : ChartLineBase
} //namespace Belsator.Device.Utilities
