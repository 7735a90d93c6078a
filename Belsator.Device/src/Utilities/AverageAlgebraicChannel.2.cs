using Belsator.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Utilities
{
  /// <summary>
  /// Kanał uśredniający kanał algebraiczny.
  /// </summary>
  public class AverageAlgebraicChannel
  {
    private readonly int capacity;

    private readonly sbyte sign;

    private readonly AlgebraicChannel channel;

    private readonly List<int?> values;


    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="channel">Kanał algebraiczny.</param>
    /// <param name="capacity">Ilość wartości obliczanych w średniej arytmetycznej.</param>
    /// <param name="sign">-1 jeżeli wartość w średniej arytmetycznej ma być przemnożona przez -1.</param>
    public AverageAlgebraicChannel(AlgebraicChannel channel, int capacity, sbyte sign)
    {
      this.channel = channel;
      this.capacity = capacity;
      this.sign = sign;

      this.values = new List<int?>();
    }
    
    /// <summary>
    /// Średnia arytmetyczna wartości algebraicznej.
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

    public string ParseFormula()
    {
      string result = string.Empty;

      if (this.sign == -1) { result += " - "; }

      result += "AVG(";
      result += this.channel.ParseFormula(true);
      result += ")";

      return result;
    }
  } //public class AverageAlgebraicChannel
} //namespace Belsator.Device.Utilities
