/*
 * Reads a temperature or edge log that the program wrote as CSV (TextLogger).
 */
namespace Belsator.IO.Import
{
    public class AppTempCsvImport : TextImport
    {
        public AppTempCsvImport(string filePath) : base(filePath)
        {
        }
    }
}
