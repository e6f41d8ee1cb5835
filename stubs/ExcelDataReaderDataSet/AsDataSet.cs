// Stand-in for ExcelDataReader.DataSet: IExcelDataReader.AsDataSet() reads every sheet of the
// workbook into a DataTable named after the sheet; with UseHeaderRow the first row gives the
// column names (blank ones become ColumnN, repeats get _2, _3 ...). Cells keep the values the
// reader returns (columns of type object).
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            var ds = new DataSet();
            self.Reset();
            do
            {
                var cfg = configuration?.ConfigureDataTable?.Invoke(self) ?? new ExcelDataTableConfiguration();
                var table = new DataTable(self.Name);
                bool header = cfg.UseHeaderRow;
                while (self.Read())
                {
                    if (table.Columns.Count == 0 || header)
                        for (int i = table.Columns.Count; i < self.FieldCount; i++)
                        {
                            string name = header ? Convert.ToString(self.GetValue(i))?.Trim() : null;
                            if (string.IsNullOrEmpty(name)) name = "Column" + i;
                            string unico = name;
                            for (int n = 2; table.Columns.Contains(unico); n++) unico = name + "_" + n;
                            table.Columns.Add(unico, typeof(object));
                        }
                    if (header) { header = false; continue; }
                    var row = table.NewRow();
                    for (int i = 0; i < self.FieldCount && i < table.Columns.Count; i++) row[i] = self.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                ds.Tables.Add(table);
            } while (self.NextResult());
            return ds;
        }
    }
}
