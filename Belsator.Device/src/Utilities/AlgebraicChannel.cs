/*
 * Computes a derived reading as the signed sum of channel values, averaged channel values, a
 * constant and an optional preceding averaging channel, and renders the same terms as formula
 * text. The Add methods only collect terms, and Temperatur evaluates them on each read. Each group
 * is summed with NullableSum, so missing readings are skipped rather than voiding the result.
 * Values are in tenths, as the formula divides the constant by 10.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Belsator.Interfaces;

namespace Belsator.Device.Utilities;

/// <summary>
///     Extensions for `AlgebraicChannel`
/// </summary>
public static class AlgebraicChannelExtensions
{
    /// <summary>
    ///     nullable sum
    /// </summary>
    public static short? NullableSum(this IEnumerable<short?> values)
    {
        // Starts from null and adds only non-null values, so the result is null only for empty or
        // all-null input: {null, 5, -3} gives 2, while {null} gives null.
        return values.Aggregate((short?)null,
            (sum, value) => value == null ? sum : (short?)((sum ?? 0) + value));
    }
}

/// <inheritdoc cref="System.IDisposable" />
/// <inheritdoc cref="System.ICloneable" />
/// <summary>
///     Algebraic channel representing a sum of different values taken from different channels
/// </summary>
public class AlgebraicChannel: IDisposable, ICloneable
{
    /// <summary>
    /// Factor that negates subtracted terms; averaged subtrahends receive it at construction
    /// instead.
    /// </summary>
    private const short Sign = -1;
    /// <summary>
    /// One slot per term group, overwritten on every read of Temperatur.
    /// </summary>
    private readonly short?[] erg;
    /// <summary>
    /// Optional averaging channel whose result is added as the sixth term and whose formula is
    /// written first.
    /// </summary>
    private readonly AverageAlgebraicChannel preChannel;
    private List<AverageChannel> AverageSubtrahends;
    private List<AverageChannel> AverageSummands;
    /// <summary>
    /// Sum of all added constants in tenths; null until AddConstant is first called.
    /// </summary>
    private short? ConstantValue;
    private List<IChannel> Subtrahends;

    private List<IChannel> Summands;
    private bool disposedValue;

    /// <summary>
    /// Initializes a new algebraic channel
    /// </summary>
    public AlgebraicChannel()
    {
        Summands = new List<IChannel>();
        Subtrahends = new List<IChannel>();
        AverageSummands = new List<AverageChannel>();
        AverageSubtrahends = new List<AverageChannel>();
        erg = new short?[6];
    }

    /// <summary>
    /// Initializes a new averaging algebraic channel
    /// </summary>
    /// <param name="channel">source channel to calculate from</param>
    public AlgebraicChannel(AverageAlgebraicChannel channel)
    {
        preChannel = channel;
        Summands = new List<IChannel>();
        Subtrahends = new List<IChannel>();
        AverageSummands = new List<AverageChannel>();
        AverageSubtrahends = new List<AverageChannel>();
        erg = new short?[6];
    }

    /// <summary>
    ///     For cloning
    /// </summary>
    /// <param name="old"></param>
    protected AlgebraicChannel(AlgebraicChannel old)
    {
        if (old.preChannel != null)
        {
            preChannel = old.preChannel;
        }

        // The lists are copied, but the channels in them and preChannel are shared with the
        // original; only erg is new.
        Summands = new List<IChannel>(old.Summands);
        Subtrahends = new List<IChannel>(old.Subtrahends);
        AverageSummands = new List<AverageChannel>(old.AverageSummands);
        AverageSubtrahends = new List<AverageChannel>(old.AverageSubtrahends);
        erg = new short?[6];
        ConstantValue = old.ConstantValue;
    }

    /// <summary>
    /// Calculate the difference of values taken from the channels.
    /// </summary>
    public short? Temperatur
    {
        get
        {
            erg[0] = Summands.Select(x => x.Value).NullableSum();
            erg[1] = AverageSummands.Select(x => x.Temperatur).NullableSum();
            // Example: summands 215 and 200, subtrahend 100 and constant -5 give 215 + 200 - 100 -
            // 5 = 310. A null subtrahend stays null and is skipped.
            erg[2] = Subtrahends.Select(x => (short?)(x.Value * Sign)).NullableSum();
            // Averaged subtrahends are not multiplied by Sign here, since they were created with
            // Sign as their factor.
            erg[3] = AverageSubtrahends.Select(x => x.Temperatur).NullableSum();
            erg[4] = ConstantValue;
            erg[5] = preChannel?.Temperatur;

            return erg.NullableSum();
        }
    }

    /// <summary>
    /// Add an averaging value to subtract from the result.
    /// </summary>
    public void AddAverageSubtrahend(IChannel channel, int capacity)
    {
        AverageSubtrahends.Add(new AverageChannel(channel, capacity, (sbyte)Sign));
    }

    /// <summary>
    /// Add an averaging value to be added to the result
    /// </summary>
    public void AddAverageSummand(IChannel channel, int capacity)
    {
        AverageSummands.Add(new AverageChannel(channel, capacity, 1));
    }

    /// <summary>
    /// Add a constant value to the result
    /// </summary>
    public void AddConstant(short constant)
    {
        // Repeated constants merge into one value: adding 20 and then -35 stores -15.
        if (ConstantValue != null)
        {
            ConstantValue += constant;
        }
        else
        {
            ConstantValue = constant;
        }
    }

    /// <summary>
    /// Add a channel to subtract from the result.
    /// </summary>
    public void AddSubtrahend(IChannel channel)
    {
        Subtrahends.Add(channel);
    }

    /// <summary>
    /// Add a channel to add from the result
    /// </summary>
    /// <param name="channel"></param>
    public void AddSummand(IChannel channel)
    {
        Summands.Add(channel);
    }

    /// <inheritdoc />
    public object Clone()
    {
        return new AlgebraicChannel(this);
    }

    /// <summary>
    ///     get equation string
    /// </summary>
    public string ParseFormula(bool inner = false)
    {
        var builder = new StringBuilder();

        if (preChannel != null)
        {
            builder.Append(preChannel.ParseFormula());
        }

        if (ConstantValue != null)
        {
            // The constant is shown with one decimal: -25 becomes " - 2.5" and 30 becomes " +
            // 3.0".
            var val = ConstantValue >= 0
                ? string.Format(CultureInfo.InvariantCulture, " + {0:F1}", Math.Abs((float)(ConstantValue / 10d)))
                : string.Format(CultureInfo.InvariantCulture, " - {0:F1}", Math.Abs((float)(ConstantValue / 10d)));

            builder.Append(val);
        }

        Summands.ForEach(x => builder.Append(" + " + x.Name));
        Subtrahends.ForEach(x => builder.Append(" - " + x.Name));

        AverageSummands.ForEach(x => builder.Append(" + AVG(" + x.Name + ")"));
        AverageSubtrahends.ForEach(x => builder.Append(" - AVG(" + x.Name + ")"));

        var result = builder.ToString();
        // A leading " + " is dropped: summands A and B with subtrahend C give " = A + B - C", or
        // "A + B - C" when inner is true. A leading minus is kept, as in " = - 2.5 + A", and a
        // channel with no terms gives " =" or "".
        if (result.StartsWith(" + "))
        {
            if (inner)
            {
                result = result.Substring(3);
            }
            else
            {
                result = " = " + result.Substring(3);
            }
        }
        else
        {
            if (!inner)
            {
                result = " =" + result;
            }
        }

        return result;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Only the term lists are released, so Temperatur, ParseFormula and Clone must not be
            // called afterwards.
            Summands = null;
            Subtrahends = null;

            AverageSummands = null;
            AverageSubtrahends = null;

            disposedValue = true;
        }
    }
}
