/*
 * Stand-in for the framework's charting assembly (System.Windows.Forms.DataVisualization), written for Mono.
 * A chart area with its X and Y axis. An axis limit set to NaN is automatic: drawing the chart (or
 * RecalculateAxesScale) computes it from the data, rounded outward to the label interval, and the
 * property then returns the computed value until the code sets a fixed one.
 */
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
        }

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        public string Name { get; set; } = "";

        /// <summary>The chart that holds this area; set by <see cref="Chart.ChartAreas"/>.</summary>
        internal Chart Chart { get; set; }

        /// <summary>Computes the automatic axis limits now, from the series drawn in this area.</summary>
        public void RecalculateAxesScale()
        {
            if (Chart == null)
                return;

            var points = Chart.SeriesOf(this).Where(s => s.Enabled).SelectMany(s => s.Points).ToList();
            var xs = points.Select(p => p.XValue).Where(IsFinite).ToList();
            var ys = points.Where(p => p.YValues.Length > 0).Select(p => p.YValues[0]).Where(IsFinite).ToList();

            AxisX.Scale(xs, Chart.SeriesOf(this).Any(s => s.XValueType == ChartValueType.DateTime));
            AxisY.Scale(ys, false);
        }

        private static bool IsFinite(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
    }

    public class Axis
    {
        private const double SecondsPerDay = 86400;

        /// <summary>Label steps of a date axis, in seconds.</summary>
        private static readonly double[] DateSteps =
        {
            1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, SecondsPerDay
        };

        private readonly ChartArea area;
        private readonly bool isY;
        private bool autoMaximum = true;
        private bool autoMinimum = true;
        private double maximum = double.NaN;
        private double minimum = double.NaN;

        internal Axis(ChartArea area, bool isY)
        {
            this.area = area;
            this.isY = isY;
        }

        /// <summary>Stored only: a date axis always steps in seconds, minutes, hours or days.</summary>
        public DateTimeIntervalType IntervalType { get; set; }

        /// <summary>An automatic Y scale includes zero. The X axis ignores it.</summary>
        public bool IsStartedFromZero { get; set; } = true;

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public double Maximum
        {
            get => maximum;
            set
            {
                maximum = value;
                autoMaximum = double.IsNaN(value);
                area.Chart?.Invalidate();
            }
        }

        public double Minimum
        {
            get => minimum;
            set
            {
                minimum = value;
                autoMinimum = double.IsNaN(value);
                area.Chart?.Invalidate();
            }
        }

        /// <summary>Distance between labels and grid lines, from the last scaling.</summary>
        internal double Interval { get; private set; } = 1;

        /// <summary>Whether the axis shows dates (OLE Automation values), from the last scaling.</summary>
        internal bool IsDate { get; private set; }

        /// <summary>Limits used for drawing; equal to Minimum/Maximum unless those are unusable.</summary>
        internal double ViewMaximum { get; private set; }

        internal double ViewMinimum { get; private set; }

        internal string FormatLabel(double value)
        {
            if (IsDate)
                return DateTime.FromOADate(value).ToString(LabelStyle.Format.Length > 0 ? LabelStyle.Format
                    : Interval < 1 ? "T" : "d");

            // Removes the rest of rounding errors, e.g. 0.1 * 3.
            if (Math.Abs(value) < Interval * 1e-6)
                value = 0;
            return value.ToString(LabelStyle.Format.Length > 0 ? LabelStyle.Format : "G");
        }

        /// <summary>The label positions: multiples of the interval between the limits.</summary>
        internal double[] LabelValues()
        {
            double first = Math.Ceiling(ViewMinimum / Interval - 1e-6) * Interval;
            int count = (int)Math.Floor((ViewMaximum - first) / Interval + 1e-6) + 1;
            return Enumerable.Range(0, Math.Max(0, Math.Min(count, 100))).Select(i => first + i * Interval).ToArray();
        }

        internal void Scale(System.Collections.Generic.IList<double> values, bool isDate)
        {
            IsDate = isDate;
            double min = autoMinimum ? (values.Count > 0 ? values.Min() : 0) : minimum;
            double max = autoMaximum ? (values.Count > 0 ? values.Max() : 0) : maximum;

            if (isY && IsStartedFromZero)
            {
                if (autoMinimum && min > 0)
                    min = 0;
                if (autoMaximum && max < 0)
                    max = 0;
            }

            if (!(max > min))
            {
                double pad = isDate ? 1 / SecondsPerDay : 1;
                if (autoMinimum && autoMaximum)
                {
                    min -= pad;
                    max += pad;
                }
                else if (autoMaximum)
                    max = min + pad;
                else
                    min = max - pad;
            }

            Interval = isDate ? DateStep(max - min) : NiceStep(max - min);
            if (autoMinimum)
                min = minimum = Math.Floor(min / Interval + 1e-6) * Interval;
            if (autoMaximum)
                max = maximum = Math.Ceiling(max / Interval - 1e-6) * Interval;

            ViewMinimum = min;
            ViewMaximum = max;
        }

        /// <summary>A step of 1, 2 or 5 times a power of ten giving about five intervals.</summary>
        private static double NiceStep(double range)
        {
            double raw = range / 5;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / magnitude;
            return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * magnitude;
        }

        /// <summary>A clock step (in days) giving at most about six intervals.</summary>
        private static double DateStep(double range)
        {
            double seconds = range * SecondsPerDay / 6;
            foreach (double step in DateSteps)
            {
                if (step >= seconds)
                    return step / SecondsPerDay;
            }

            return Math.Ceiling(NiceStep(range));
        }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;

        /// <summary>.NET format string of the labels, e.g. "HH:mm:ss" on a date axis.</summary>
        public string Format { get; set; } = "";
    }
}
