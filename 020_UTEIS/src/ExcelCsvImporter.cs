/*
 * Loads a CSV file or one Excel sheet, from a local path or an http(s) URL, into a DataTable.
 * ReadToDataTable picks the route by extension: a remote CSV is downloaded into memory, a remote
 * Excel file goes to a temp file that is deleted afterwards, and local files are opened directly.
 * CSV goes through TextFieldParser into string columns, while Excel goes through ExcelDataReader,
 * which loads every sheet before one is picked by name or index. Shared helpers make column names
 * unique and, when asked, strip spaces and invalid file-name characters from them.
 */
using ExcelDataReader;
using Microsoft.VisualBasic.FileIO; // TextFieldParser
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;

namespace UTEIS
{
    public static class ExcelCsvImporter
    {
        public static DataTable ReadToDataTable(
            string pathOrUrl,
            bool hasHeader,
            string sheetName = null,
            int sheetIndex = 0,
            bool sanitizeHeaders = true)
        {
            if (string.IsNullOrWhiteSpace(pathOrUrl))
                throw new ArgumentNullException(nameof(pathOrUrl));

            // A URL is recognised by scheme prefix only, and its format is chosen from the last
            // characters of the whole string, so anything after the extension, such as a query
            // string, leads to NotSupportedException.
            bool isUrl = pathOrUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                         pathOrUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase);

            // A missing extension is rejected up front only for local paths; a URL without one
            // falls through to the NotSupportedException branch.
            var ext = Path.GetExtension(pathOrUrl);
            if (string.IsNullOrEmpty(ext) && !isUrl)
                throw new ArgumentException("Não foi possível determinar a extensão do arquivo.");

            if (isUrl)
            {
                // Baixa para memória (CSV) ou temp (Excel)
                if (pathOrUrl.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    using (var wc = new WebClient())
                    {
                        var bytes = wc.DownloadData(pathOrUrl);
                        return ReadCsvBytesToDataTable(bytes, hasHeader, sanitizeHeaders);
                    }
                }
                else if (pathOrUrl.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ||
                         pathOrUrl.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    // A random GUID in "N" form makes the temp name unique, so parallel imports do
                    // not overwrite each other's downloads.
                    var tmp = Path.Combine(Path.GetTempPath(), "imp_" + Guid.NewGuid().ToString("N") + Path.GetExtension(pathOrUrl));
                    using (var wc = new WebClient())
                    {
                        wc.DownloadFile(pathOrUrl, tmp);
                    }
                    try
                    {
                        return ReadExcelToDataTable(tmp, hasHeader, sheetName, sheetIndex, sanitizeHeaders);
                    }
                    finally
                    {
                        // A failed delete is swallowed so it cannot replace the returned table or
                        // an exception thrown while reading.
                        try { File.Delete(tmp); } catch { /* ignore */ }
                    }
                }
                else
                {
                    throw new NotSupportedException("Somente CSV/Excel são suportados.");
                }
            }
            else
            {
                // Arquivo local
                if (ext.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    return ReadCsvToDataTable(pathOrUrl, hasHeader, sanitizeHeaders);
                }
                else if (ext.Equals(".xlsx", StringComparison.OrdinalIgnoreCase) ||
                         ext.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                {
                    return ReadExcelToDataTable(pathOrUrl, hasHeader, sheetName, sheetIndex, sanitizeHeaders);
                }
                else
                {
                    throw new NotSupportedException("Extensão não suportada: " + ext);
                }
            }
        }

        public static DataTable ReadExcelToDataTable(string filePath, bool useHeaderRow, string sheetName, int sheetIndex, bool sanitizeHeaders)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentNullException(nameof(filePath));

            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                // The lambda ignores its sheet argument, so the same header setting applies to
                // every sheet.
                var cfg = new ExcelDataSetConfiguration
                {
                    ConfigureDataTable = _ => new ExcelDataTableConfiguration
                    {
                        UseHeaderRow = useHeaderRow
                    }
                };

                var ds = reader.AsDataSet(cfg);
                if (ds == null || ds.Tables.Count == 0)
                    throw new Exception("Nenhuma planilha encontrada no arquivo Excel.");

                DataTable table = null;
                // A sheet name takes precedence over sheetIndex and is matched case-insensitively;
                // the first match wins, and no match throws.
                if (!string.IsNullOrEmpty(sheetName))
                {
                    foreach (DataTable t in ds.Tables)
                    {
                        if (string.Equals(t.TableName, sheetName, StringComparison.OrdinalIgnoreCase))
                        {
                            table = t;
                            break;
                        }
                    }
                    if (table == null)
                        throw new Exception("Aba não encontrada: " + sheetName);
                }
                else
                {
                    // An out-of-range index falls back to the first sheet, so sheetIndex 5 on a
                    // two-sheet workbook returns sheet 0.
                    if (sheetIndex < 0 || sheetIndex >= ds.Tables.Count)
                        sheetIndex = 0;
                    table = ds.Tables[sheetIndex];
                }

                if (sanitizeHeaders)
                {
                    // Excel column names come from the reader, so they are cleaned and made unique
                    // after loading.
                    EnsureUniqueSanitizedHeaders(table);
                }

                return table;
            }
        }

        public static DataTable ReadCsvToDataTable(string path, bool hasHeader, bool sanitizeHeaders)
        {
            using (var fs = File.OpenRead(path))
            {
                return ReadCsvStreamToDataTable(fs, hasHeader, sanitizeHeaders);
            }
        }

        public static DataTable ReadCsvBytesToDataTable(byte[] bytes, bool hasHeader, bool sanitizeHeaders)
        {
            using (var ms = new MemoryStream(bytes))
            {
                return ReadCsvStreamToDataTable(ms, hasHeader, sanitizeHeaders);
            }
        }

        private static DataTable ReadCsvStreamToDataTable(Stream stream, bool hasHeader, bool sanitizeHeaders)
        {
            var dt = new DataTable("CSV");
            // Rewinding needs a seekable stream; both callers pass a FileStream or a MemoryStream.
            stream.Position = 0;

            using (var parser = new TextFieldParser(stream))
            {
                // Comma and semicolon both split every line, so the unquoted text a;b,c yields the
                // three fields a, b and c.
                parser.SetDelimiters(",", ";");
                parser.HasFieldsEnclosedInQuotes = true;

                string[] headers = null;

                if (!parser.EndOfData)
                {
                    // The first record is read separately because it becomes either the header or
                    // the first data row.
                    string[] first = parser.ReadFields();
                    if (hasHeader)
                    {
                        headers = first ?? Array.Empty<string>();
                        if (headers.Length == 0)
                            throw new Exception("CSV vazio.");

                        for (int i = 0; i < headers.Length; i++)
                        {
                            // A null header cell gets a positional name, so a null third cell
                            // becomes Coluna3 before sanitising.
                            var raw = headers[i] ?? ("Coluna" + (i + 1));
                            var col = sanitizeHeaders ? SanitizeColumnName(raw) : raw;
                            // Repeated names get numeric suffixes, so the headers Nome,Nome become
                            // the columns Nome and Nome_2.
                            AddUniqueColumn(dt, col);
                        }
                    }
                    else
                    {
                        if (first == null) throw new Exception("CSV vazio.");
                        // Without a header, the columns are named C1..Cn and their count is fixed
                        // by the width of the first record.
                        for (int i = 0; i < first.Length; i++)
                            AddUniqueColumn(dt, "C" + (i + 1));

                        var row0 = dt.NewRow();
                        for (int i = 0; i < first.Length; i++)
                            row0[i] = first[i];
                        dt.Rows.Add(row0);
                    }
                }

                // Each later row is fitted to the column count: with 3 columns, a 5-field row
                // keeps its first 3 fields, and a 2-field row leaves the third cell DBNull.
                while (!parser.EndOfData)
                {
                    string[] frow = parser.ReadFields();
                    var row = dt.NewRow();
                    int cols = Math.Min(frow?.Length ?? 0, dt.Columns.Count);
                    for (int i = 0; i < cols; i++)
                        row[i] = frow[i];
                    dt.Rows.Add(row);
                }
            }

            return dt;
        }

        /// <summary>
        /// Renames columns in place. The dictionary counts occurrences of each sanitised name
        /// case-insensitively, so the headers "Valor Total" and "ValorTotal" become ValorTotal and
        /// ValorTotal_2.
        /// </summary>
        private static void EnsureUniqueSanitizedHeaders(DataTable table)
        {
            var seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                var col = table.Columns[i];
                var raw = SanitizeColumnName(col.ColumnName);
                if (!seen.ContainsKey(raw))
                {
                    seen[raw] = 1;
                    col.ColumnName = raw;
                }
                else
                {
                    int k = ++seen[raw];
                    string newName = raw + "_" + k;
                    // The loop skips suffixed names that another column already holds, bumping k
                    // until the name is free.
                    while (table.Columns.Contains(newName))
                    {
                        k++;
                        newName = raw + "_" + k;
                    }
                    col.ColumnName = newName;
                }
            }
        }

        /// <summary>
        /// The base name is used as is when free, and the first clash gets _2, then _3 and so on;
        /// every column is a nullable string.
        /// </summary>
        private static void AddUniqueColumn(DataTable dt, string baseName)
        {
            string name = baseName;
            int k = 1;
            while (dt.Columns.Contains(name))
            {
                k++;
                name = baseName + "_" + k;
            }
            var c = dt.Columns.Add(name, typeof(string));
            c.AllowDBNull = true;
        }

        private static string SanitizeColumnName(string raw)
        {
            // A blank or null name becomes the fixed text Coluna, and the callers make any repeats
            // unique.
            if (string.IsNullOrWhiteSpace(raw)) return "Coluna";
            var safe = raw.Trim();
            foreach (var ch in Path.GetInvalidFileNameChars())
                safe = safe.Replace(ch.ToString(), "");
            // Spaces are removed, and hyphens and slashes become underscores, so " Data-Venda "
            // turns into Data_Venda.
            safe = safe.Replace(" ", "").Replace("-", "_").Replace("/", "_");
            return safe;
        }
    }
}
