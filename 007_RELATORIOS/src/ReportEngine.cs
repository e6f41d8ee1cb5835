/*
 * Turns a DataTable into a rendered report in three steps, each taking the previous step's result.
 * GenerateRdlc passes the column, grouping and option settings to RdlcBuilder and returns RDLC XML
 * text. BuildLocalReport loads that XML into a LocalReport, binds the table and sets parameters.
 * Export renders the report to bytes, finding a Render overload by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Reflection;

namespace RELATORIOS
{
    public sealed class ReportEngine
    {
        /// <summary>
        /// Pure delegation; incluirLogo and grandTotals are optional, so callers may omit them.
        /// </summary>
        public string GenerateRdlc(
                   DataTable data,
                   IList<ColumnConfig> columns,
                   GroupConfig group,
                   ReportOptions options,
                   IDictionary<string, string> parametersMeta,
            bool incluirLogo = false,
            IList<GroupTotal> grandTotals = null)
    =>
                    RdlcBuilder.BuildRdlc(data, columns, group, options, parametersMeta, incluirLogo, grandTotals);

        /// <summary>
        /// The returned LocalReport is new on each call and nothing here keeps a reference to it.
        /// </summary>
        public LocalReport BuildLocalReport(string rdlcXml, DataTable data, string dataSetName = "Data", IDictionary<string, object> parameters = null)
        {
            if (string.IsNullOrWhiteSpace(rdlcXml)) throw new ArgumentNullException(nameof(rdlcXml));
            if (data == null) throw new ArgumentNullException(nameof(data));

            // The definition is read completely from the StringReader, which is disposed right
            // after loading.
            var lr = new LocalReport();
            using (var sr = new StringReader(rdlcXml))
            {
                lr.LoadReportDefinition(sr);
            }

            // Clearing first leaves exactly one data source. Its name must match a DataSet
            // declared in the RDLC, so the default "Data" only works if the builder used that
            // name.
            lr.DataSources.Clear();
            lr.DataSources.Add(new ReportDataSource(dataSetName, data));

            if (parameters != null)
            {
                var rps = new List<ReportParameter>();
                foreach (var kv in parameters)
                    rps.Add(new ReportParameter(kv.Key, kv.Value?.ToString() ?? string.Empty));
                lr.SetParameters(rps);
            }

            return lr;
        }

        /// <summary>
        /// Overloads are tried from most to fewest out parameters: seven, then six without the
        /// stream ids, then five. The first one found renders and returns the bytes.
        /// </summary>
        public byte[] Export(LocalReport report, string format = "PDF")
        {
            if (report == null) throw new ArgumentNullException(nameof(report));

            string mimeType = null, encoding = null, fileNameExtension = null;
            Warning[] warnings = null;
            string[] streamIds = null;

            var methodWithIds = typeof(LocalReport).GetMethod(
                "Render",
                new Type[] {
            typeof(string),
            typeof(string),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType(),
            typeof(string[]).MakeByRefType(),
            typeof(Warning[]).MakeByRefType()
                }
            );

            if (methodWithIds != null)
            {
                // Slot order follows the Render signature. The null second slot is deviceInfo, so
                // default device settings are used. The out slots start null and are filled by
                // Invoke.
                object[] args = new object[] {
            format,
            null,
            mimeType,
            encoding,
            fileNameExtension,
            streamIds,
            warnings
        };

                // Invoke writes by-ref results back into the same args array, which is why the
                // values are read from it afterwards.
                byte[] result = (byte[])methodWithIds.Invoke(report, args);

                // recupera out params
                mimeType = (string)args[2];
                encoding = (string)args[3];
                fileNameExtension = (string)args[4];
                streamIds = (string[])args[5];
                warnings = (Warning[])args[6];

                return result;
            }

            var methodWithoutIds = typeof(LocalReport).GetMethod(
                "Render",
                new Type[] {
            typeof(string),
            typeof(string),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType(),
            typeof(Warning[]).MakeByRefType()
                }
            );

            if (methodWithoutIds != null)
            {
                object[] args = new object[] {
            format,
            null,
            mimeType,
            encoding,
            fileNameExtension,
            warnings
        };

                // Same pattern as above, but warnings are in slot 5 because there is no stream-id
                // slot.
                byte[] result = (byte[])methodWithoutIds.Invoke(report, args);

                mimeType = (string)args[2];
                encoding = (string)args[3];
                fileNameExtension = (string)args[4];
                warnings = (Warning[])args[5];

                return result;
            }

            var methodSimple = typeof(LocalReport).GetMethod(
                "Render",
                new Type[] {
            typeof(string),
            typeof(string),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType(),
            typeof(string).MakeByRefType()
                }
            );

            if (methodSimple != null)
            {
                object[] args = new object[] {
            format,
            null,
            mimeType,
            encoding,
            fileNameExtension
        };

                // Last fallback: only the mime type, encoding and extension come back.
                byte[] result = (byte[])methodSimple.Invoke(report, args);

                mimeType = (string)args[2];
                encoding = (string)args[3];
                fileNameExtension = (string)args[4];

                return result;
            }

            // Reached only when none of the three Render signatures exists on LocalReport.
            throw new MissingMethodException("Nenhum overload compatível de LocalReport.Render foi encontrado.");
        }

    }
    /// <summary>
    /// Three horizontal alignment values, declared alongside the engine.
    /// </summary>
    public enum TextAlign { Left, Center, Right }

}
