/*
 * Charts drawn by the program's own views through the charting stand-in (stubs/DataVisualization):
 * the picture the export writes must show the loaded data.
 */
using Belsator.Device.Views;
using Belsator.Interfaces;
using Belsator.IO.Calib;
using Belsator.Tests.Logging;
using Belsator.Utilities;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Belsator.Tests.Charts
{
    [Collection("WinForms")]
    public class ChartTests
    {
        private class ExportSettings : IExportSettings
        {
            public string CustomDataPath { get; set; }
            public string DataPath { get; set; }
            public char Seperator { get; set; } = ';';
            public bool ShowCertLostInfo { get; set; }
        }

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        /// <summary>Pixels that are neither white, black nor grey: the drawn series.</summary>
        private static int ColouredPixels(string png)
        {
            using var image = new Bitmap(png);
            int count = 0;
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                {
                    Color c = image.GetPixel(x, y);
                    if (new[] { c.R, c.G, c.B }.Max() - new[] { c.R, c.G, c.B }.Min() > 60)
                        count++;
                }
            return count;
        }

        /// <summary>
        /// a spectrum log written as the spectrum list logs it (SpecFile), loaded as the spectrum
        /// view's "load" command does (file -> AppSpecCsvImport -> SetNewData), saved as its image export does.
        /// </summary>
        [Fact]
        public void SpectrumView_SavedImageShowsTheLoadedSpectra()
        {
            string dir = LoggingTests.NewFolder();
            var settings = new ExportSettings { CustomDataPath = dir, DataPath = dir };
            var spectrum = Enumerable.Range(0, 256).Select(i => new Point(i, 1000 + 8 * i)).ToList();
            var specFile = new SpecFile("A1", 1, settings);
            Assert.True(specFile.WriteSpec(new CalibPoint(12345, 235), spectrum, 80));
            Assert.True(specFile.WriteSpec(new CalibPoint(12000, 240), spectrum.Select(p => new Point(p.X, 3000 - 4 * p.X)).ToList(), 80));
            string spt = Directory.GetFiles(dir, "*.spt").Single();
            string png = Path.Combine(dir, "spectra.png");

            using (var form = new FormSpectrumView(settings))
            {
                Call(form, "SetNewData", Call(form, "LoadAppSpecData", spt));
                var chart = (Chart)typeof(FormSpectrumView).GetField("chart1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(2, chart.Series.Count);
                chart.SaveImage(png, ChartImageFormat.Png);
            }

            Assert.True(ColouredPixels(png) > 200);
        }
    }
}
