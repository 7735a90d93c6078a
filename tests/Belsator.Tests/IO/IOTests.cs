/*
 * The program's files read back by the program's own readers: log jobs as CSV and Excel (TextLogger
 * and ExcelLogger -> the data view's importers), spectrum logs (.spt, SpecFile -> spectrum view),
 * calibration tables (.cal, CalibFiles -> the calibration list's "edge temp" lines), and a
 * module's own temperature log.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Interfaces.Data;
using Belsator.IO.Calib;
using Belsator.IO.Export;
using Belsator.IO.Import;
using Belsator.Tests.Logging;
using Belsator.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Belsator.Tests.IO
{
    public class IOTests
    {
        /// <summary>
        /// Implements both settings interfaces so one object can feed the loggers, SpecFile and
        /// CalibFiles. DataPath and CustomDataPath name the same folder, and
        /// GetOrUpdateCalibrationDataPath returns DataPath, so the .cal search below looks in the
        /// folder the tables were written to.
        /// </summary>
        private class ExportSettings : IExportSettings, ICalibSettings
        {
            public string CustomDataPath { get; set; }
            public string DataPath { get; set; }
            public char Seperator { get; set; } = ';';
            public bool ShowCertLostInfo { get; set; }
            public bool AverageCertTempEnable => false;
            public int AverageEdgeCounter => 1;
            public int RepeatCounter => 1;
            public string GetOrUpdateCalibrationDataPath() => DataPath;
        }

        /// <summary>
        /// Values are tenths of a degree as short?, so 235 reads back as 23.5 and -5 as -0.5, while
        /// null stands for a channel without a value.
        /// </summary>
        private class Row : ILogRow
        {
            public int RowNumber { get; set; }
            public DateTime Timestamp { get; set; }
            public List<short?> Values { get; set; }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so the logger backend is set before any code
        /// under test writes a log line.
        /// </summary>
        public IOTests()
        {
            LoggingTests.InitLogger();
        }

        /// <summary>
        /// Every call gets a new empty folder, which lets Directory.GetFiles(...).Single() see only
        /// the files of the running test.
        /// </summary>
        private static ExportSettings NewSettings(char seperator = ';')
        {
            string dir = LoggingTests.NewFolder();
            return new ExportSettings { DataPath = dir, CustomDataPath = dir, Seperator = seperator };
        }

        /// <summary>
        /// The 250 ms part shows that the importers keep milliseconds on the round trip.
        /// </summary>
        private static readonly DateTime t0 = new DateTime(2024, 3, 5, 14, 7, 0, 250);

        /// <summary>
        /// Shared by the CSV and Excel round trips: the tenths written as 235, -5 and 240, null
        /// must come back as 23.5, -0.5 and 24.0, null, and StartDate and EndDate must be the first
        /// and last row timestamps.
        /// </summary>
        private static void AssertReadsBack(IDataImport import)
        {
            Assert.Equal(new[] { "K1", "K2" }, import.ReadHeader());
            List<IDataRow> rows = import.ReadData().ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal(t0, rows[0].Timestamp);
            Assert.Equal(new double?[] { 23.5, -0.5 }, rows[0].Values);
            Assert.Equal(new double?[] { 24.0, null }, rows[1].Values);
            Assert.Equal(t0, import.StartDate);
            Assert.Equal(t0.AddSeconds(1), import.EndDate);
        }

        /// <summary>
        /// Each separator is tried once; the importer gets only the file path, so it has to find
        /// the logger's separator in the file itself.
        /// </summary>
        [Theory]
        [InlineData(';')]
        [InlineData(',')]
        [InlineData('\t')]
        public void TextLogger_CsvReadsBackThroughTheDataViewImport(char seperator)
        {
            ExportSettings settings = NewSettings(seperator);
            var logger = new TextLogger(settings, "Job");
            Assert.True(logger.CreateLogFile("Job", new List<string> { "K1", "K2" }));
            logger.WriteLine(new Row { Timestamp = t0, Values = new List<short?> { 235, -5 } });
            logger.WriteLine(new Row { Timestamp = t0.AddSeconds(1), Values = new List<short?> { 240, null } });

            Assert.Equal(".csv", Path.GetExtension(logger.FilePath));
            using (IDataImport import = new AppTempCsvImport(logger.FilePath))
            {
                AssertReadsBack(import);
            }
        }

        [Fact]
        public void ExcelLogger_WorkbookReadsBackThroughTheDataViewImport()
        {
            var logger = new ExcelLogger(NewSettings(), "Job");
            Assert.True(logger.CreateLogFile("Job", new List<string> { "K1", "K2" }));
            // The test counts a return value of 0 from WriteLine as a row written.
            Assert.Equal(0, logger.WriteLine(new Row { Timestamp = t0, Values = new List<short?> { 235, -5 } }));
            Assert.Equal(0, logger.WriteLine(new Row { Timestamp = t0.AddSeconds(1), Values = new List<short?> { 240, null } }));

            Assert.Equal(".xlsx", Path.GetExtension(logger.FilePath));
            using (IDataImport import = new AppTempExcelImport(logger.FilePath))
            {
                AssertReadsBack(import);
            }
        }

        [Fact]
        public void SpecFile_SpectrumLogReadsBackThroughTheSpectrumViewImport()
        {
            ExportSettings settings = NewSettings();
            var file = new SpecFile("A1", 2, settings);
            // Edge 12345 and integration time 80 must appear in the row name, and the points' Y
            // values become the row values. The second call, with no point and no spectrum, must
            // still succeed and adds a row without values.
            Assert.True(file.WriteSpec(new CalibPoint(12345, 235), new List<Point> { new Point(0, 10), new Point(1, 2000) }, 80));
            Assert.True(file.WriteSpec(null, null, 80));

            // The file name ends in the serial and channel given to the constructor, here A1 and
            // 2.
            string spt = Directory.GetFiles(settings.CustomDataPath, "*_A1_2.spt").Single();
            List<SpecRow> rows;
            using (var import = new AppSpecCsvImport(spt))
            {
                rows = import.ReadData().ToList();
            }

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { 10, 2000 }, rows[0].Values);
            Assert.Contains("E:12345", rows[0].Name);
            Assert.Contains("tᵢ:80", rows[0].Name);
            Assert.Empty(rows[1].Values);
        }

        [Fact]
        public void CalibFiles_CalTableReadsBackSortedAndNewNamesOnClash()
        {
            ExportSettings settings = NewSettings();
            var files = new CalibFiles("A1", 2, settings);
            files.CreateCalibFileNames(CalibType.ATC);
            var points = new List<ICalibPoint> { new CalibPoint(30000, 500), new CalibPoint(10000, -200) };
            // The points are handed over with the higher edge first; reading back expects them
            // ascending by edge (10000, then 30000).
            files.OverrideCalibPoint2File(2, points);

            string cal = Directory.GetFiles(settings.DataPath, "*.cal").Single();
            Assert.EndsWith("_A1_K2_ATC.cal", cal);
            // The calibration list reads each line as "edge temp".
            List<CalibPoint> read = File.ReadAllLines(cal).Select(l => l.Split()).Select(s => new CalibPoint(s[0], s[1])).ToList();
            Assert.Equal(new ushort[] { 10000, 30000 }, read.Select(p => p.Edge));
            Assert.Equal(new short[] { -200, 500 }, read.Select(p => p.Temp));

            // A second table on the same day gets new names for every channel.
            files.CreateCalibFileNames(CalibType.ATC);
            files.WriteCalibPoint2File(1, new CalibPoint(100, 10));
            Assert.Equal(2, Directory.GetFiles(settings.DataPath, "*.cal").Length);
        }

        /// <summary>
        /// Two-digit channels must each produce their own file; sorted by name, K10 comes before
        /// K11.
        /// </summary>
        [Fact]
        public void CalibFiles_ChannelsTenAndElevenGetTablesOfTheirOwn()
        {
            ExportSettings settings = NewSettings();
            var files = new CalibFiles("A1", 11, settings);
            files.CreateCalibFileNames(CalibType.ATC);
            files.WriteCalibPoint2File(10, new CalibPoint(100, 10));
            files.WriteCalibPoint2File(11, new CalibPoint(200, 20));

            string[] cals = Directory.GetFiles(settings.DataPath, "*.cal").OrderBy(f => f).ToArray();
            Assert.Equal(2, cals.Length);
            Assert.EndsWith("_A1_K10_ATC.cal", cals[0]);
        }

        [Theory]
        [InlineData("12a45 235", typeof(FormatException))]
        [InlineData("70000 235", typeof(OverflowException))]
        [InlineData("12345 40000", typeof(OverflowException))]
        [InlineData("12345", typeof(IndexOutOfRangeException))]
        public void CalFile_BrokenLineIsRefused(string line, Type error)
        {
            // The string constructor refuses a non-digit edge with FormatException, an edge above
            // the ushort range (70000) or a temperature above the short range (40000) with
            // OverflowException, and a line with one field fails when s[1] is read.
            Assert.Throws(error, () => { var s = line.Split(); return new CalibPoint(s[0], s[1]); });
        }

        [Fact]
        public void BelsatorTempImport_ModuleLogGivesOnePointPerChannelAndNoValueFor9999()
        {
            // The header names only the first value column, so the second channel is named K2.
            // 9999 becomes null, and tenths convert as 235 to 23.5 and -12 to -1.2.
            string csv = Path.Combine(LoggingTests.NewFolder(), "modul.csv");
            File.WriteAllLines(csv, new[] { "Datum;Vorlauf", "05.03.2024 14:07:00;235;9999", "05.03.2024 14:07:10;240;-12" });

            List<KeyValuePair<string, DataPoint>> points;
            using (var import = new BelsatorTempImport(csv))
            {
                points = import.ReadData().ToList();
                Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 0), import.StartDate);
                Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 10), import.EndDate);
            }

            // Points come row by row, one per channel, so the names alternate.
            Assert.Equal(new[] { "Vorlauf", "K2", "Vorlauf", "K2" }, points.Select(p => p.Key));
            Assert.Equal(new double?[] { 23.5, null, 24.0, -1.2 }, points.Select(p => p.Value.Value));
        }
    }
}
