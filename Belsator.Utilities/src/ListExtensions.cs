/*
 * Extension methods that average or sum a list of ushort readings with an indexed loop; both throw
 * ArgumentNullException on a null list and InvalidOperationException on an empty one.
 */
using System;
using System.Collections.Generic;

public static class ListExtensions
{
    /// <summary>
    /// Berechnet den Durchschnitt der Werte.
    /// </summary>
    /// <param name="source">Quelle (Liste).</param>
    /// <returns>Durchschnitt der Werte.</returns>
    public static double AverageUShort(this List<ushort> source)
    {
        if (source is null)
            throw new ArgumentNullException(nameof(source));

        if (source.Count == 0)
            throw new InvalidOperationException("Die Liste darf nicht leer sein.");

        // A ulong accumulator cannot overflow here, because even int.MaxValue entries of 65535
        // stay far below its range.
        ulong result = 0;
        for (int i = 0; i < source.Count; i++)
        {
            result += source[i];
        }

        // The cast comes before the division, so {1, 2} gives 1.5 rather than 1.
        return ((double)result) / source.Count;
    }

    /// <summary>
    /// Berechnet die Summe der Werte.
    /// </summary>
    /// <param name="source">Quelle (Liste).</param>
    /// <returns>Summe der Werte.</returns>
    public static int SumUShort(this List<ushort> source)
    {
        if (source is null)
            throw new ArgumentNullException(nameof(source));

        if (source.Count == 0)
            throw new InvalidOperationException("Die Liste darf nicht leer sein.");

        int result = 0;
        for (int i = 0; i < source.Count; i++)
        {
            result += source[i];
        }

        return result;
    }
}
