/*
 * Stand-in for the framework's charting assembly (System.Windows.Forms.DataVisualization), written for Mono.
 * A series with its points. Every change of the points or of Enabled tells the charts that show the series,
 * so they repaint; one series may be shown by several charts at once.
 */
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : IDisposable
    {
        private bool enabled = true;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        /// <summary>Name of the chart area the series is drawn in; empty means the first one.</summary>
        public string ChartArea { get; set; } = "";

        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;

        /// <summary>A disabled series is neither drawn nor counted for the axis scale.</summary>
        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                OnChanged();
            }
        }

        /// <summary>Stored only: markers are not drawn (no marker style is set).</summary>
        public int MarkerSize { get; set; } = 5;

        public virtual string Name { get; set; } = "";

        public DataPointCollection Points { get; }

        /// <summary>Property of the data source's items that <see cref="Chart.DataBind"/> reads as X value.</summary>
        public string XValueMember { get; set; } = "";

        public ChartValueType XValueType { get; set; }

        /// <summary>Properties of the data source's items (comma separated) read as Y values.</summary>
        public string YValueMembers { get; set; } = "";

        public ChartValueType YValueType { get; set; }

        internal event EventHandler Changed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>
        /// Takes numbers or DateTime values; a DateTime X value turns an Auto X value type into DateTime.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            if (xValue is DateTime && series.XValueType == ChartValueType.Auto)
                series.XValueType = ChartValueType.DateTime;

            var point = new DataPoint(ToDouble(xValue), 0) { YValues = new double[yValue.Length] };
            for (int i = 0; i < yValue.Length; i++)
                point.YValues[i] = ToDouble(yValue[i]);

            Add(point);
            return Count - 1;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.OnChanged();
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.OnChanged();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item);
            series.OnChanged();
        }

        private static double ToDouble(object value) =>
            value is DateTime date ? date.ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }
}
