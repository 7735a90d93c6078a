namespace Belsator.Logging.Utilities
{
    using System.Data;
    using System.Text;

    /// <summary>
    /// Exports a view as semicolon-separated text with a header row.
    /// </summary>
    public static class DataViewExtensions
    {
        public static string TableToCSV(this DataView table)
        {
            StringBuilder bld = new StringBuilder();
            // The export works on a copy, so the view's own table keeps its hidden columns.
            table = new DataView(table.Table.Copy());

            // Runs backwards so that removing a column does not shift the indexes still to be
            // visited.
            for (int i = table.Table.Columns.Count - 1; i >= 0; i--)
            {
                if (table.Table.Columns[i].ColumnMapping == MappingType.Hidden)
                {
                    table.Table.Columns.RemoveAt(i);
                }
            }

            for (int i = 0; i < table.Table.Columns.Count; i++)
            {
                bld.Append(table.Table.Columns[i]);
                if (i < table.Table.Columns.Count - 1)
                    bld.Append(';');
            }

            bld.AppendLine();

            // Reads the rows of the underlying table, so any sort or filter on the view is
            // ignored.
            foreach (var row in table.Table.Rows)
            {
                // Assumes at least one column remains after the hidden columns are removed; a
                // table with none throws here. Values are not quoted, so a semicolon inside a
                // value shifts the fields that follow.
                bld.Append(((DataRow)row)[0].ToString());
                for (int i = 1; i < table.Table.Columns.Count; i++)
                {
                    bld.Append(';');
                    bld.Append(((DataRow)row)[i].ToString());
                }
                bld.AppendLine();
            }

            return bld.ToString();
        }
    }
}
