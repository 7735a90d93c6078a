/*
 * Renders a view's table as semicolon-separated text: a header line of column names, then one line
 * per row.
 */
using System.Data;
using System.Text;

namespace Belsator.Logging.Utilities
{
    public static class DataViewExtensions
    {
        public static string TableToCSV(this DataView table)
        {
            var result = new StringBuilder();
            // The export works on a copy, so the view's own table keeps its hidden columns.
            table = new DataView(table.Table.Copy());

            // remove hidden columns
            for (int i = table.Table.Columns.Count - 1; i >= 0; i--)
            {
                // Walks backwards because RemoveAt shifts the later columns down.
                if (table.Table.Columns[i].ColumnMapping == MappingType.Hidden)
                    table.Table.Columns.RemoveAt(i);
            }

            // columns header row
            for (int i = 0; i < table.Table.Columns.Count; i++)
            {
                result.Append(table.Table.Columns[i]);
                if (i < table.Table.Columns.Count - 1)
                    result.Append(';');
            }
            result.AppendLine();

            // The rows
            for (int i = 0; i < table.Table.Rows.Count; i++)
            {
                // Example: values 3 and "ok" give the line "3;ok". Values are not quoted, so a
                // semicolon or line break inside a value splits it.
                result.Append((table.Table.Rows[i][0].ToString()));
                for (int j = 1; j < table.Table.Columns.Count; j++)
                {
                    result.Append(';');
                    result.Append(table.Table.Rows[i][j].ToString());
                }
                result.AppendLine();
            }
            return result.ToString();
        }
    }
}
