/*
 * Stand-in for the framework's charting assembly (System.Windows.Forms.DataVisualization), written for Mono.
 * The enumerations, with only the members the program uses; the first member is the framework's default.
 */
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn: columns (the default) or a line through its points.</summary>
    public enum SeriesChartType
    {
        Column,
        Line
    }

    /// <summary>Type of the X or Y values of a series; DateTime values are OLE Automation dates.</summary>
    public enum ChartValueType
    {
        Auto,
        DateTime,
        UInt32
    }

    /// <summary>Unit of the interval between the labels of a date axis.</summary>
    public enum DateTimeIntervalType
    {
        Auto,
        Seconds
    }

    /// <summary>File format of <see cref="Chart.SaveImage"/>.</summary>
    public enum ChartImageFormat
    {
        Jpeg,
        Png,
        Bmp
    }
}
