/*
 * Reads a temperature or edge log that the program wrote as Excel workbook (ExcelLogger).
 */
namespace Belsator.IO.Import
{
    public class AppTempExcelImport : ExcelImport
    {
        public AppTempExcelImport(string filePath) : base(filePath)
        {
        }
    }
}
