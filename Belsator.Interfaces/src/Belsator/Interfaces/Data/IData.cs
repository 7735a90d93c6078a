/*
 * Loaded measurement data shown in a chart: a name, its length and its chart lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Interfaces.Data
{
    public interface IData : IDisposable
    {
        int Length { get; }
        string Name { get; }

        IEnumerable<Series> GetChartLines();
    }
}
