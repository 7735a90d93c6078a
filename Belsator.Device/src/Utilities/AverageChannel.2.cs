using Belsator.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Kanał uśredniający zwykły kanał (zasadniczy lub fikcyjny).
  /// </summary>
  internal class AverageChannel
  {
    private readonly int capacity;

    private readonly sbyte sign;

    private readonly IChannel channel;

    private readonly List<int?> values;


    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="channel">Kanał.</param>
    /// <param name="capacity">Ilość wartości obliczanych w średniej arytmetycznej.</param>
    /// <param name="sign">-1 jeżeli wartość w średniej arytmetycznej ma być przemnożona przez -1.</param>
    public AverageChannel(IChannel channel, int capacity, sbyte sign)
    {
      this.channel = channel;
      this.capacity = capacity;
      this.sign = sign;

      this.values = new List<int?>();
    }


    /// <summary>
    /// Nazwa.
    /// </summary>
    public string Name
    {
      get { return channel.Name; }
    }


    /// <summary>
    /// Średnia arytmetyczna wartości kanału.
    /// </summary>
    public short? Temperatur
    {
      get
      {
        this.values.Add((int?)this.channel.Temperatur);

        if (this.values.Count > this.capacity)
        {
          this.values.RemoveAt(0);
        }

        return (short?)(sign == -1 ? this.values.Average() * -1 : this.values.Average());
      } // get
    } //public short? Temperatur
  } // class AverageChannel
} // namespace Belsator.Device.Utilities
