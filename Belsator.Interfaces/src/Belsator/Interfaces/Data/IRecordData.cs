/*
 * Loaded time-series data: IData with its time span and a copy of its points per line.
 */
using System;
using System.Collections.Generic;

namespace Belsator.Interfaces.Data
{
    public interface IRecordData : IData
    {
        DateTime EndDate { get; }
        DateTime StartDate { get; }

        List<Dictionary<double, double>> Dequeue();
    }
}
