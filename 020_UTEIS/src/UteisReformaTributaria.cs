/*
 * Computes a tax calculation base from item values and loads tabular data into SQL Server tables
 * by upsert, and lists and checks the tax benefits that apply to a product. For the upsert,
 * BuildDefaultMappingFor pairs file columns with destination columns through normalized aliases.
 * UpsertAsync then reads the destination schema and creates a session temp staging table whose
 * columns are all text. It bulk copies the rows as strings, deletes rows whose key values cannot
 * be converted, and merges the rest with TRY_CONVERT to each destination type before dropping the
 * staging table. Every step uses the one open connection, because a # table is visible only to the
 * session that created it. BeneficioProdutoService unions the benefits found by NCM, by CST and by
 * CST plus cClassTrib, and ValidarBeneficioParaProduto checks a chosen id against that list.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.Windows.Forms;
using static UTEIS.UteisReformaTributaria.SqlBulkUpserter;

namespace UTEIS
{
    /// <summary>
    /// Static holder for the base calculation, the upsert pipeline and its private helpers, and the
    /// nested mapping and benefit classes.
    /// </summary>
    public static class UteisReformaTributaria
    {
        /// <summary>
        /// Adds the charges, subtracts the deductions, floors the result at zero, applies both
        /// percentage reductions one after the other, subtracts the flat discount, floors at zero
        /// again and rounds. Example: 1000 products plus 50 freight, minus 100 discount and 10 PIS,
        /// gives 940. A 20% pred gives 752, a further 10% reduction gives 676.8, and a discount of
        /// 6.8 gives 670.00. The two percentages compound, so 20% and 10% remove 28% in total, not
        /// 30%.
        /// </summary>
        public static decimal CalcularBaseCalculo(
            decimal valorProdutos,
            decimal frete = 0m,
            decimal seguro = 0m,
            decimal outrasDespesas = 0m,
            decimal vImpostoSeletivo = 0m,
            decimal descontoIncond = 0m,
            decimal vPis = 0m,
            decimal vCofins = 0m,
            decimal vICMS = 0m,
            decimal vICMSMono = 0m,
            decimal vFCP = 0m,
            decimal predPercent = 0m,
            decimal reducaoBasePercent = 0m,
            decimal descontoSobreBase = 0m,
            int casasDecimais = 2)
        {
            // Acréscimos menos deduções
            decimal somaMais = valorProdutos + frete + seguro + outrasDespesas + vImpostoSeletivo;
            // All deductions are summed before subtraction, so their order does not matter.
            // Passing them as negative numbers would add them instead.
            decimal somaMenos = descontoIncond + vPis + vCofins + vICMS + vICMSMono + vFCP;

            decimal baseCalc = somaMais - somaMenos;
            // The first floor keeps a negative intermediate from being scaled by the reduction
            // factors.
            if (baseCalc < 0m) baseCalc = 0m;

            // Aplica % de redução de base
            if (predPercent != 0m)
                baseCalc *= (1m - ClampPercent(predPercent) / 100m);

            // Applied to the already reduced base. With a clamped percent above 100 the factor
            // becomes negative, and the floor at 54 then returns 0.
            if (reducaoBasePercent != 0m)
                baseCalc *= (1m - ClampPercent(reducaoBasePercent) / 100m);

            // Desconto sobre a base
            if (descontoSobreBase != 0m)
                baseCalc -= descontoSobreBase;

            // The flat discount can exceed the reduced base, so the result is floored again. The
            // method never returns a negative value.
            if (baseCalc < 0m) baseCalc = 0m;

            // AwayFromZero rounds 2.345 to 2.35, where the default banker's rounding would give
            // 2.34. Math.Round throws ArgumentOutOfRangeException if casasDecimais is outside 0 to
            // 28.
            return Math.Round(baseCalc, casasDecimais, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Negative percentages become 0, so the factor stays 1. Values are capped at 100000, not
        /// at 100.
        /// </summary>
        private static decimal ClampPercent(decimal p)
        {
            if (p < 0m) return 0m;
            if (p > 100000m) return 100000m; // limite razoável de sanidade
            return p;
        }
        /// <summary>
        /// Tries the aliases in array order and maps the first one whose normalized form is among
        /// the file's columns. The map key is the column name as written in the file. Aliases are
        /// normalized the same way as the file columns, so "cst_codigo" and "cstcodigo" match the
        /// same column.
        /// </summary>
        private static void TryAddByAlias(
            Dictionary<string, string> map,
            HashSet<string> srcColsNorm,
            Dictionary<string, string> srcOriginalByNorm,
            string[] aliasesSource,
            string destName)
        {
            // The array order is the priority: an earlier alias wins even if a later alias would
            // also match.
            foreach (var a in aliasesSource)
            {
                // Normalizing the alias here lets alias lists keep underscores or accents that the
                // comparison ignores.
                var n = Normalize(a);
                // srcColsNorm and srcOriginalByNorm are filled in the same loop, so a hit here
                // guarantees the lookup on the next line succeeds.
                if (srcColsNorm.Contains(n))
                {
                    // pega o nome ORIGINAL da coluna do arquivo
                    var original = srcOriginalByNorm[n];
                    // If an earlier TryAddByAlias call already claimed this file column for
                    // another destination, the first claim stays. The loop still stops, so this
                    // destination gets no column at all.
                    if (!map.ContainsKey(original))
                        map[original] = destName;
                    // Only one file column is mapped per destination name.
                    break;
                }
            }
        }

        /// <summary>
        /// Requires an open connection and a destination table. It maps the source columns to the
        /// destination schema, stages the rows as text, deletes rows with unusable keys, merges the
        /// remainder and reports inserted, updated and ignored counts. The keys come from
        /// GetDefaultKeysFor and must be among the mapped destination columns, because the staging
        /// SQL refers to them by name.
        /// </summary>
        public static async Task<SqlBulkUpserter.UpsertResult> UpsertAsync(
       SqlConnection conn,
       string destinoTable,
       System.Data.DataTable source,
       Dictionary<string, string> sourceToDestMap
        )
        {
            // The connection is checked before anything else because every later step issues
            // commands on it.
            if (conn == null) throw new ArgumentNullException(nameof(conn));
            // The method never opens the connection itself. The temp table created below lives
            // only in this connection's session.
            if (conn.State != ConnectionState.Open) throw new InvalidOperationException("Conexão SQL deve estar aberta.");
            // A null, empty or whitespace table name is reported with ArgumentNullException in
            // each case.
            if (string.IsNullOrWhiteSpace(destinoTable)) throw new ArgumentNullException(nameof(destinoTable));
            // A null or empty source returns zero counts without touching the database, so no
            // staging table is created.
            if (source == null || source.Rows.Count == 0) return new SqlBulkUpserter.UpsertResult { Inserted = 0, Updated = 0 };

            // === validações básicas ===
            var destCols = LoadDestinationColumns(conn, destinoTable);
            // Keeps only pairs whose file column exists in the DataTable and whose destination
            // column exists in the schema, both compared case-insensitively. If the table does not
            // exist, OBJECT_ID yields NULL, destCols is empty and every pair is dropped.
            var validMap = sourceToDestMap
                            .Where(kv => source.Columns.Contains(kv.Key) &&
                                         destCols.Any(dc => dc.Name.Equals(kv.Value, StringComparison.OrdinalIgnoreCase)))
                            .ToDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);
            // An empty map means nothing can be loaded. Both column lists go into the message so
            // the mismatch can be seen.
            if (validMap.Count == 0)
            {
                // Lists the file's column names as read from the DataTable, in column order.
                var colsArquivo = string.Join(", ", source.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Empty when the destination table was not found.
                var colsDestino = string.Join(", ", destCols.Select(dc => dc.Name));
                // A plain Exception is thrown, so callers cannot catch this case by a specific
                // type.
                throw new Exception(
                    "Nenhuma coluna do arquivo corresponde às colunas do destino.\n" +
                    $"Arquivo: {colsArquivo}\n" +
                    $"Destino ({destinoTable}): {colsDestino}");
            }

            // === STAGING ===
            var stgName = $"#stg_{Guid.NewGuid():N}"; // temp por sessão
                                                      // Monta staging com as colunas de destino mapeadas (na ordem)
            var stgCols = destCols.Where(dc => validMap.Values.Contains(dc.Name, StringComparer.OrdinalIgnoreCase)).ToList();

            // Cria staging com as colunas de destino (todas como texto; conversão ocorre no MERGE)
            CreateStagingTable(conn, stgName, stgCols);

            // Monta DataTable para bulk com colunas REAIS do staging (todas como string por robustez)
            var dt = new DataTable();
            // The staging columns follow the destination column order and use the destination's
            // own spelling of each name.
            foreach (var c in stgCols)
            {
                // bulk de string é mais tolerante; conversão ocorre no MERGE (TRY_CONVERT)
                dt.Columns.Add(c.Name, typeof(string)).AllowDBNull = true;
            }

            // Popula staging a partir do source renomeando pelos nomes de destino
            foreach (DataRow r in source.Rows)
            {
                // One staging row is built per source row. Unmapped source columns are left out.
                var row = dt.NewRow();
                // If two file columns map to the same destination, the one enumerated later
                // overwrites the earlier value.
                foreach (var kv in validMap) // kv.Key = coluna do arquivo, kv.Value = coluna destino
                {
                    // The file column name as accepted by validMap.
                    var srcCol = kv.Key;
                    // Lookups on the DataTable are case-insensitive, so a mapping value that
                    // differs only in case from the schema name still finds its column.
                    var dstCol = kv.Value;
                    // Guards against a mapped destination column that is not among the staging
                    // columns.
                    if (!dt.Columns.Contains(dstCol)) continue;
                    // Reads the raw value from the source row.
                    var v = r[srcCol];
                    // Null and DBNull stay DBNull. Any other value becomes its Convert.ToString
                    // text, and typing is left to TRY_CONVERT in SQL.
                    row[dstCol] = (v == null || v == DBNull.Value) ? (object)DBNull.Value : Convert.ToString(v);
                }
                // Adds the row even when every mapped value is DBNull.
                dt.Rows.Add(row);
            }

            // Bulk Copy: arquivo -> staging
            using (var bulk = new SqlBulkCopy(conn, SqlBulkCopyOptions.TableLock, null))
            {
                // The bulk copy runs on the same connection, which is what makes the
                // session-scoped # table reachable.
                bulk.DestinationTableName = stgName;
                // Mapeia 1:1 as colunas da dt (já no nome do staging/destino)
                foreach (DataColumn dc in dt.Columns)
                    bulk.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);

                // Only this step is asynchronous. The schema reads, the prune and the merge run
                // synchronously on the same connection.
                await bulk.WriteToServerAsync(dt);
            }

            // Compares the table name exactly as passed, so a schema-qualified name such as
            // "dbo.trib_cst" gets the fallback key "codigo".
            var keys = GetDefaultKeysFor(destinoTable);
            // Runs before the merge so that rows whose keys are blank or do not convert cannot
            // reach the ON clause. Their count is reported as Ignored.
            var ignored = PruneStagingInvalidKeys(conn, stgName, destinoTable, keys);

            // MERGE do staging -> destino
            var result = MergeFromStaging(conn, destinoTable, stgName, stgCols.Select(c => c.Name).ToList(), keys);

            // MergeFromStaging always returns Ignored as 0, so the prune count is set here.
            result.Ignored = ignored;

            // limpa staging
            using (var cmd = conn.CreateCommand())
            {
                // If any earlier step throws, this line is not reached, and SQL Server drops the #
                // table only when the session ends.
                cmd.CommandText = $"DROP TABLE {stgName};";
                cmd.ExecuteNonQuery();
            }

            // Inserted and Updated come from the MERGE output. Ignored comes from the prune.
            return result;
        }



        #region ===== Estrutura de destino =====

        /// <summary>
        /// One column of the destination table as read from sys.columns. TypeSpec turns it into a
        /// conversion type.
        /// </summary>
        private class DestCol
        {
            /// <summary>
            /// The name as stored in the schema, used for bracketed identifiers in the generated
            /// SQL.
            /// </summary>
            public string Name;
            /// <summary>
            /// The system or user type name from sys.types.
            /// </summary>
            public string TypeName;
            /// <summary>
            /// Read from the schema for each column.
            /// </summary>
            public bool IsNullable;
            /// <summary>
            /// sys.columns reports -1 here for MAX types. Both the -1 case and the halving for
            /// Unicode types are handled in TypeSpec.
            /// </summary>
            public short MaxLength;   // bytes; nvarchar usa *2
            /// <summary>
            /// Read for every column. It is 0 for types that have no precision.
            /// </summary>
            public byte Precision;    // para decimal/numeric
            /// <summary>
            /// Holds the decimal scale and also the fractional-seconds precision of datetime2 and
            /// time.
            /// </summary>
            public byte Scale;
        }

        /// <summary>
        /// Reads the columns of a table in column_id order. It returns an empty list when OBJECT_ID
        /// does not resolve the name, and never returns null.
        /// </summary>
        private static List<DestCol> LoadDestinationColumns(SqlConnection conn, string table)
        {
            // Stays empty when no column rows come back.
            var list = new List<DestCol>();
            // Runs on the caller's open connection.
            using (var cmd = conn.CreateCommand())
            {
                // The join is on user_type_id, so an alias type reports its alias name, which
                // TypeSpec then uppercases in its default branch.
                cmd.CommandText = @"
                    SELECT c.name       AS Name,
                           t.name       AS TypeName,
                           c.is_nullable AS IsNullable,
                           c.max_length  AS MaxLength,
                           c.precision   AS Precision,
                           c.scale       AS Scale
                    FROM sys.columns c
                    JOIN sys.types   t ON t.user_type_id = c.user_type_id
                    WHERE c.object_id = OBJECT_ID(@tbl)
                    ORDER BY c.column_id;";
                // The name is passed as a parameter to OBJECT_ID, so it is resolved and not
                // spliced into the SQL text.
                cmd.Parameters.Add("@tbl", SqlDbType.NVarChar, 256).Value = table;
                // The reader is closed before the method returns, which leaves the connection free
                // for the next command.
                using (var rd = cmd.ExecuteReader())
                {
                    // Reads one row per column.
                    while (rd.Read())
                    {
                        // The getters match the catalog types: max_length is smallint, precision
                        // and scale are tinyint, and is_nullable is bit.
                        list.Add(new DestCol
                        {
                            Name = rd.GetString(0),
                            TypeName = rd.GetString(1),
                            IsNullable = rd.GetBoolean(2),
                            MaxLength = rd.GetInt16(3),
                            Precision = rd.GetByte(4),
                            Scale = rd.GetByte(5)
                        });
                    }
                }
            }
            // The list is in column_id order.
            return list;
        }

        /// <summary>
        /// Builds the type used in TRY_CONVERT. For example, nvarchar with max_length 100 gives
        /// NVARCHAR(50), -1 gives NVARCHAR(MAX), decimal 10/2 gives DECIMAL(10,2), and int gives
        /// INT.
        /// </summary>
        private static string TypeSpec(DestCol c)
        {
            // Gera spec para CONVERT(valor, <spec>)
            switch (c.TypeName.ToLowerInvariant())
            {
                // Halved because max_length counts bytes and each nvarchar character takes two.
                case "nvarchar":
                    // A negative length maps to MAX. Otherwise the byte count is halved to get
                    // characters.
                    return c.MaxLength < 0 ? "NVARCHAR(MAX)" : $"NVARCHAR({c.MaxLength / 2})";
                // One byte per character, so the length is used as is.
                case "varchar":
                    // A negative length maps to MAX.
                    return c.MaxLength < 0 ? "VARCHAR(MAX)" : $"VARCHAR({c.MaxLength})";
                // Fixed-length Unicode is halved like nvarchar.
                case "nchar":
                    // Halves the byte length to get characters.
                    return $"NCHAR({c.MaxLength / 2})";
                // One byte per character.
                case "char":
                    // Uses the byte length directly.
                    return $"CHAR({c.MaxLength})";
                // Binary lengths are in bytes already.
                case "varbinary":
                    // A negative length maps to MAX.
                    return c.MaxLength < 0 ? "VARBINARY(MAX)" : $"VARBINARY({c.MaxLength})";
                // Binary lengths are in bytes.
                case "binary":
                    // Uses the byte length directly.
                    return $"BINARY({c.MaxLength})";

                // Both names convert to DECIMAL.
                case "decimal":
                // Shares the decimal branch.
                case "numeric":
                    // evita precisão zero e usa default seguro
                    var p = (c.Precision == 0 ? (byte)18 : c.Precision);
                    // The scale is used unchanged.
                    var s = c.Scale;
                    // Both numeric and decimal columns produce DECIMAL(p,s).
                    return $"DECIMAL({p},{s})";

                // Uses the column's scale as the fractional precision.
                case "datetime2":
                    // A scale of 0 emits the bare type name.
                    return c.Scale > 0 ? $"DATETIME2({c.Scale})" : "DATETIME2";
                // Handled the same way as datetime2.
                case "time":
                    // A scale of 0 emits the bare type name.
                    return c.Scale > 0 ? $"TIME({c.Scale})" : "TIME";

                // Demais tipos simples
                default:
                    // usa o próprio nome do tipo; atenção: para date/smallint etc
                    return c.TypeName.ToUpper();
            }
        }

        #endregion
        #region ===== Normalizações e mapeamentos default =====

        /// <summary>
        /// Reduces a column name to a comparison key. Example: "Descrição CST_IBS/CBS" loses its
        /// accents to become "Descricao CST_IBS/CBS", and then lowercase with spaces, underscores
        /// and slashes removed gives "descricaocstibscbs". Null, empty or whitespace input gives
        /// "".
        /// </summary>
        private static string Normalize(string s)
        {
            // Every blank name collapses to the same empty key.
            if (string.IsNullOrWhiteSpace(s)) return "";

            // Quotes are stripped so that a quoted header matches its alias.
            s = s.Trim().Replace("\"", "").Replace("'", "");

            // remove acentos
            var normFormD = s.Normalize(NormalizationForm.FormD);
            // Collects every character except combining marks.
            var sb = new StringBuilder();
            // Walks the decomposed string one char at a time.
            foreach (var ch in normFormD)
            {
                // Classifies each char so the marks split off by decomposition can be found.
                var cat = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch);
                // Form D splits "ç" into "c" plus a combining cedilla. Dropping the NonSpacingMark
                // characters leaves the base letter.
                if (cat != System.Globalization.UnicodeCategory.NonSpacingMark)
                    sb.Append(ch);
            }
            // Recomposes whatever is left.
            s = sb.ToString().Normalize(NormalizationForm.FormC);

            // minúsculas + remove separadores comuns
            s = s.ToLowerInvariant()
                 .Replace(" ", "")
                 .Replace("-", "")
                 .Replace("_", "")
                 .Replace("/", "")
                 .Replace("\\", "")
                 .Replace(".", "");
            // Only the characters listed above are removed. Other punctuation, such as
            // parentheses, stays in the key.
            return s;
        }
        /// <summary>
        /// Strips surrounding whitespace and outer brackets and keeps the text after the last dot.
        /// For example, "dbo.trib_cst" gives "trib_cst". A trailing dot, as in "abc.", leaves the
        /// text unchanged.
        /// </summary>
        private static string NormalizeTableName(string t)
        {
            // Blank input gives "".
            if (string.IsNullOrWhiteSpace(t)) return "";
            // aceita "trib_cst", "dbo.trib_cst", "[trib_cst]", "[dbo].[trib_cst]"
            t = t.Trim().Trim('[', ']');
            // The last dot is used, so only the final segment is kept.
            var dot = t.LastIndexOf('.');
            // The second condition skips a dot in the last position, which would otherwise leave
            // an empty name.
            if (dot >= 0 && dot < t.Length - 1) t = t.Substring(dot + 1);
            // Returns the trimmed final segment.
            return t;
        }

        /// <summary>
        /// Mapeamentos padrão (arquivo → tabela destino).
        /// </summary>
        public static class SqlBulkUpserter
        {
            /// <summary>
            /// A value type, so new UpsertResult() means all three counts are zero.
            /// </summary>
            public struct UpsertResult
            {
                /// <summary>
                /// Rows the MERGE reported as INSERT.
                /// </summary>
                public int Inserted;
                /// <summary>
                /// Rows the MERGE reported as UPDATE.
                /// </summary>
                public int Updated;
                /// <summary>
                /// Staging rows deleted because a key was blank or did not convert.
                /// </summary>
                public int Ignored;
            }
            /// <summary>
            /// Cria um mapping padrão para uma tabela conhecida, usando as colunas do arquivo.
            /// </summary>
            public static Dictionary<string, string> BuildDefaultMappingFor(string destino, IEnumerable<string> sourceCols)
            {
                // Case-insensitive, so later checks such as source.Columns.Contains line up with
                // the keys.
                var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                // guarda nomes originais por chave normalizada
                var srcOriginalByNorm = new Dictionary<string, string>();
                // Holds the normalized keys for the membership tests in TryAddByAlias.
                var srcColsNorm = new HashSet<string>();
                // Columns whose names normalize to the same key, such as "CST" and "c.s.t", share
                // one entry.
                foreach (var c in sourceCols)
                {
                    // The same normalization is applied to the aliases inside TryAddByAlias.
                    var n = Normalize(c);
                    // The first column seen for a key is the one that gets mapped.
                    if (!srcOriginalByNorm.ContainsKey(n))
                        srcOriginalByNorm[n] = c;
                    // Added for every column, including ones whose key was already seen.
                    srcColsNorm.Add(n);
                }

                // tenta casar por alias e adiciona ao mapa usando o "original"

                if (destino.Equals("trib_cst", StringComparison.OrdinalIgnoreCase))
                {
                    // The order of the calls matters only when one file column matches aliases for
                    // two destinations, because the first call claims it.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cst", "cst_codigo", "cst_ibscbs", "cstibscbs" }, "cst_codigo");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "descricao", "descricaocst", "descricaocst_ibscbs", "descricaocstibscbs", "descricaocst_ibs_cbs", "descricaocstibs" }, "cst_descricao");

                    // The short alias "nfe" also lets a bare "NFe" header map to indNFe.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indnfe", "aplicavelnfe", "nfe" }, "indNFe");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indnfce", "aplicavelnfce", "nfce" }, "indNFCe");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indcte" }, "indCTe");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indcteos" }, "indCteOS");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indbpe" }, "indBPe");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indbpetm" }, "indBPeTM");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indnf3e" }, "indNF3e");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indnfcom" }, "indNFCom");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indnfse" }, "indNFSe");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indgibscbs" }, "ind_gIBSCBS");
                    // "monofasico" appears only in this list for this table, so the claim order
                    // does not affect it here.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indgibscbsmono", "monofasico" }, "ind_gIBSCBSMono");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indgred" }, "ind_gRed");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indgdif" }, "ind_gDif");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "indgtransfcred" }, "ind_gTransfCred");
                }
                else if (destino.Equals("trib_cclasstrib", StringComparison.OrdinalIgnoreCase))
                {
                    // The key columns for trib_cclasstrib are cst_codigo and cclasstrib_codigo, so
                    // both must be matched for the upsert to work.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cst", "cst_codigo", "cst_ibscbs", "cstibscbs" }, "cst_codigo");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cclasstrib_codigo", "cclasstrib", "cclass", "cclasstrip" }, "cclasstrib_codigo");

                    // This call runs after the cst_codigo call, so a plain "cst" header is already
                    // taken and cannot land here.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cst_descricao", "descricaocst_ibs", "descricaocst_ibscbs", "descricaocst" }, "cst_descricao");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cclasstrib_nome", "nomecclasstrib", "nomeclassetributaria" }, "cclasstrib_nome");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cclasstrib_desc", "descricaocclasstrib", "descricaoclassetributaria" }, "cclasstrib_desc");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "lc_referencia", "lcredacao", "lc21425" }, "lc_referencia");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "tipo_aliquota", "tipodealiquota", "aliquotatipo" }, "tipo_aliquota");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "pred_ibs", "predibs", "predibsp", "pred_ibsp" }, "pred_ibs");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "pred_cbs", "predcbs", "predcbsp", "pred_cbsp" }, "pred_cbs");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_trib_regular", "indgtribregular", "tribregular" }, "ind_trib_regular");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_credito_pres", "indcredpres", "ind_creditopresumido" }, "ind_credito_pres");

                    // "monofasico" maps to ind_mono for this table, while the same header maps to
                    // ind_gIBSCBSMono for trib_cst.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_mono", "indmono", "monofasico" }, "ind_mono");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_mono_reten", "indmonoreten", "monoretencao" }, "ind_mono_reten");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_mono_ret", "indmonoret", "monoret" }, "ind_mono_ret");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "ind_mono_dif", "indmonodif", "monodif" }, "ind_mono_dif");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "creditopara", "credito_para" }, "credito_para");

                    // vigencia_inicio and vigencia_fim are mapped like any other column. For this
                    // table they play no part in the merge key.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "vigencia_inicio", "dinig", "dininvig", "datainicio" }, "vigencia_inicio");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "vigencia_fim", "dfimvig", "datafim" }, "vigencia_fim");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "data_atualizacao", "atualizacao", "dataatualizacao" }, "data_atualizacao");
                }
                else if (destino.Equals("trib_credito_presumido", StringComparison.OrdinalIgnoreCase))
                {
                    // "codigo" is the first of the two merge keys for this table.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "codigo", "ccredpres" }, "codigo");
                    // "descrição" normalizes to "descricao", so both aliases match the same
                    // headers.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "descricao", "descrição" }, "descricao");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "apropriadfe", "apropriavianf" }, "apropria_dfe");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "apropriaevento", "apropriaviaevento" }, "apropria_evento");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "deduzcredito", "inddeduzcredpres" }, "deduz_credito");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "aplicaibs", "indcredpresibs" }, "aplica_ibs");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "aplicacbs", "indcredprescbs" }, "aplica_cbs");

                    // vigencia_inicio is part of this table's merge key, so a file without a
                    // matching column has no staging column for it and the prune SQL cannot run.
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "vigenciainicio", "dinivig" }, "vigencia_inicio");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "vigenciafim", "dfimvig" }, "vigencia_fim");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "lc2142025", "lc_referencia" }, "lc_referencia");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "cclassnotareferenc", "cclasstrib_ref_codigo" }, "cclasstrib_ref_codigo");

                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "percentibs", "pibs" }, "percent_ibs");
                    TryAddByAlias(map, srcColsNorm, srcOriginalByNorm, new[] { "percentcbs", "pcbs" }, "percent_cbs");
                }
                else
                {
                    // fallback 1:1, preserva o nome original do arquivo
                    foreach (var c in sourceCols)
                        map[c] = c;
                }

                // For any other table every file column maps to itself, and UpsertAsync later
                // keeps only the names that exist in the destination.
                return map;
            }

        }
        #endregion
        /* ---------------------------------------------------------------------
         *  Staging e MERGE (tipos)
         * ------------------------------------------------------------------ */


        private static void CreateStagingTable(SqlConnection conn, string stgName, List<DestCol> cols)
        {
            // Força tudo para NVARCHAR(4000) (compatível com o DataTable)
            var sb = new StringBuilder();
            // Produces, for example, "CREATE TABLE #stg_<guid> ([cst_codigo] NVARCHAR(4000) NULL,
            // [cst_descricao] NVARCHAR(4000) NULL);". Column names are bracketed as they come from
            // the schema.
            sb.Append("CREATE TABLE ").Append(stgName).Append(" (");
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                sb.Append("[").Append(c.Name).Append("] ")
                  .Append(SqlTypeAsText(c.TypeName))
                  .Append(" NULL");
                // A separator is added between columns, with none after the last one.
                if (i < cols.Count - 1) sb.Append(", ");
            }
            // Closes the column list.
            sb.Append(");");

            // The table is created on the caller's connection, so it lives in that session.
            using (var cmd = conn.CreateCommand())
            {
                // The statement text built above.
                cmd.CommandText = sb.ToString();
                // The # table created here exists only while this connection's session lasts.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every staging column is the same text type whatever the destination type. This matches
        /// the string columns of the bulk DataTable, so conversion happens only in TRY_CONVERT.
        /// </summary>
        private static string SqlTypeAsText(string type)
        {
            // no staging, SEMPRE NVARCHAR
            var t = type.ToLowerInvariant();
            // The returned type does not depend on the argument.
            return "NVARCHAR(4000)";
        }


        /// <summary>
        /// Deletes staging rows where any key, once trimmed, is empty or fails TRY_CONVERT to the
        /// destination type, and returns how many were deleted. Example: a cst_codigo of "   "
        /// trims to '', becomes NULL through NULLIF and is deleted. So is "abc" for an INT key.
        /// Each key must exist in the destination, or dByName throws KeyNotFoundException.
        /// </summary>
        private static int PruneStagingInvalidKeys(SqlConnection conn, string stg, string dest, string[] keys)
        {
            // Reloads the schema on the same connection to get each key's type.
            var destCols = LoadDestinationColumns(conn, dest);
            // A case-insensitive lookup, so the key names need not match the schema's casing.
            var dByName = destCols.ToDictionary(d => d.Name, d => d, StringComparer.OrdinalIgnoreCase);

            // The conditions are joined with OR, so one bad key is enough to delete the row.
            var whereExpr = string.Join(" OR ", keys.Select(k =>
            {
                // Throws KeyNotFoundException if the key is not a destination column.
                var d = dByName[k];
                // The staging column is referenced without an alias, since it is the only table in
                // the DELETE.
                return $"TRY_CONVERT({TypeSpec(d)}, NULLIF(LTRIM(RTRIM([{k}])), '')) IS NULL";
            }));

            // @@ROWCOUNT right after the DELETE is the number of rows it removed.
            var sql = $"DECLARE @n INT=0; DELETE FROM {stg} WHERE {whereExpr}; SELECT @@ROWCOUNT;";
            // Runs on the same session, where the staging table is visible.
            using (var cmd = conn.CreateCommand())
            {
                // The batch built above.
                cmd.CommandText = sql;
                // The SELECT returns a single number, which is read through ExecuteScalar.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Builds and runs one MERGE from staging into the destination. Rows are matched on all
        /// keys after conversion. Matched rows get every non-key column, and unmatched rows are
        /// inserted with every mapped column. Duplicate keys within the staging rows that hit the
        /// same target row make SQL Server reject the MERGE.
        /// </summary>
        private static UpsertResult MergeFromStaging(SqlConnection conn, string dest, string stg, List<string> cols, string[] keys)
        {
            // Loads the schema again to get each column's conversion type.
            var destCols = LoadDestinationColumns(conn, dest);
            // Case-insensitive lookup of each column's schema entry by name.
            var dByName = destCols.ToDictionary(d => d.Name, d => d, StringComparer.OrdinalIgnoreCase);

            // ON d.[ChaveA]=TRY_CONVERT(TYPE, s.[ChaveA]) AND ...
            string onClause = string.Join(" AND ", keys.Select(k =>
            {
                // Each key needs its destination type for the conversion.
                var d = dByName[k];
                // Example: "d.[cst_codigo] = TRY_CONVERT(VARCHAR(3),
                // NULLIF(LTRIM(RTRIM(s.[cst_codigo])), ''))". Blank keys have already been pruned,
                // so this comparison does not meet NULL keys from staging.
                return $"d.[{k}] = TRY_CONVERT({TypeSpec(d)}, {bb(k)})";
            }));

            // The comparison is case-insensitive, so a key spelled with different casing is still
            // left out of the SET list.
            var nonKeys = cols.Where(c => !keys.Contains(c, StringComparer.OrdinalIgnoreCase)).ToList();

            // Stays empty when every mapped column is a key. The branch below then emits a
            // different WHEN MATCHED clause.
            string updateSet = nonKeys.Count == 0
                ? ""
                : "SET " + string.Join(", ", nonKeys.Select(c =>
                {
                    // Each updated column is converted to its own destination type.
                    var d = dByName[c];
                    // A value that fails conversion becomes NULL and overwrites the existing
                    // value.
                    return $"d.[{c}] = TRY_CONVERT({TypeSpec(d)}, {bb(c)})";
                }));

            // Keys are included in the insert, since new rows need them.
            string insertCols = string.Join(", ", cols.Select(c => $"[{c}]"));
            // The same conversion used for updates, so a value that fails conversion is inserted
            // as NULL.
            string insertVals = string.Join(", ", cols.Select(c =>
            {
                // Looks up each column's destination type.
                var d = dByName[c];
                // Uses bb for the staging side, so blank text becomes NULL before conversion.
                return $"TRY_CONVERT({TypeSpec(d)}, {bb(c)})";
            }));


            // Assembles the MERGE batch line by line.
            var sb = new StringBuilder();
            // A table variable that receives one row per affected target row with the MERGE
            // action.
            sb.AppendLine("DECLARE @out TABLE(act NVARCHAR(10));");
            // The destination name is inserted exactly as the caller gave it.
            sb.AppendLine($"MERGE {dest} AS d");
            // Reads from the session's staging table.
            sb.AppendLine($"USING {stg} AS s");
            // All keys must match for a row to count as matched.
            sb.AppendLine($"ON {onClause}");
            // True only when no non-key column was mapped.
            if (string.IsNullOrEmpty(updateSet))
            {
                // Used only when there is no non-key column to update.
                sb.AppendLine($"WHEN MATCHED THEN UPDATE SET [__noop__]=[__noop__]");
            }
            else
            {
                // Updates every non-key column on matched rows.
                sb.AppendLine($"WHEN MATCHED THEN UPDATE {updateSet}");
            }
            // There is no WHEN NOT MATCHED BY SOURCE clause, so destination rows absent from the
            // file are left untouched.
            sb.AppendLine("WHEN NOT MATCHED BY TARGET THEN");
            // New rows receive every mapped column, keys included.
            sb.AppendLine($"  INSERT ({insertCols}) VALUES ({insertVals})");
            // $action yields 'INSERT' or 'UPDATE' for each affected row.
            sb.AppendLine("OUTPUT $action INTO @out(act);");
            // The final SELECT turns the captured actions into the two counts.
            sb.AppendLine("SELECT");
            // SUM over an empty @out returns NULL, which is why the reader checks IsDBNull.
            sb.AppendLine("  SUM(CASE WHEN act = 'INSERT' THEN 1 ELSE 0 END) AS Inserted,");
            // Counts the rows the MERGE updated.
            sb.AppendLine("  SUM(CASE WHEN act = 'UPDATE' THEN 1 ELSE 0 END) AS Updated");
            // Reads back from the table variable filled by OUTPUT.
            sb.AppendLine("FROM @out;");


            // Executes the whole batch as a single command.
            using (var cmd = conn.CreateCommand())
            {
                // The full MERGE batch text.
                cmd.CommandText = sb.ToString();
                // The MERGE returns no result set, so the reader's first row comes from the final
                // SELECT.
                using (var rd = cmd.ExecuteReader())
                {
                    // Nulls from the empty SUM become 0.
                    if (rd.Read())
                        return new UpsertResult
                        {
                            Inserted = rd.IsDBNull(0) ? 0 : Convert.ToInt32(rd[0]),
                            Updated = rd.IsDBNull(1) ? 0 : Convert.ToInt32(rd[1]),
                            Ignored = 0
                        };
                }
            }
            // Reached only if the final SELECT returned no row.
            return new UpsertResult();
        }

        /// <summary>
        /// Picks the merge keys by exact table name, ignoring case. Any other name, including a
        /// schema-qualified one, gets the single key "codigo".
        /// </summary>
        private static string[] GetDefaultKeysFor(string destino)
        {
            // A composite key, so both columns must match for a row to be updated.
            if (destino.Equals("trib_cclasstrib", StringComparison.OrdinalIgnoreCase)) return new[] { "cst_codigo", "cclasstrib_codigo" };
            // A single-column key.
            if (destino.Equals("trib_cst", StringComparison.OrdinalIgnoreCase)) return new[] { "cst_codigo" };
            // A composite key of code plus start date, so the same code with another start date is
            // inserted as a new row.
            if (destino.Equals("trib_credito_presumido", StringComparison.OrdinalIgnoreCase)) return new[] { "codigo", "vigencia_inicio" };
            // fallback razoável:
            return new[] { "codigo" };
        }

        /// <summary>
        /// Example: bb("cst_codigo") gives "NULLIF(LTRIM(RTRIM(s.[cst_codigo])), '')", so blank or
        /// whitespace-only staging text becomes NULL and TRY_CONVERT returns NULL.
        /// </summary>
        internal static string bb(string c) => $"NULLIF(LTRIM(RTRIM(s.[{c}])), '')";














        /// <summary>
        /// Lists the benefits a product can use on a reference date, and checks whether a chosen
        /// benefit is among them.
        /// </summary>
        public static class BeneficioProdutoService
        {
            // coloque true após criar a função v3
            private const bool USE_UDF_V3 = true;

            /// <summary>
            /// Unions three sources: NCM rules resolved by fn_trib_ncm_resolver_v3, links by CST,
            /// and links by CST plus cClassTrib. An ativo of NULL counts as active, and NULL
            /// validity bounds are treated as open. UNION removes rows repeated across branches,
            /// the column names come from the first SELECT, and ORDER BY applies to the whole
            /// result.
            /// </summary>
            private const string SqlCandidatos_Udf = @"
                                        -- (a) por NCM usando a função v3 (respeita a vigência da regra)
                                        SELECT DISTINCT 
                                            b.beneficio_id  AS Id,
                                            b.codigo        AS Codigo,
                                            b.descricao     AS Descricao,
                                            b.tipo          AS Tipo,
                                            b.lc_referencia AS BaseLegal
                                        FROM dbo.fn_trib_ncm_resolver_v3(@ncm, @dt, 0) r
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = r.beneficio_id
                                        WHERE r.beneficio_id IS NOT NULL
                                          AND COALESCE(b.ativo,1) = 1

                                        UNION

                                        -- (b) por CST (vigência no VÍNCULO, não no benefício)
                                        SELECT 
                                            b.beneficio_id, b.codigo, b.descricao, b.tipo, b.lc_referencia
                                        FROM dbo.trib_beneficio_cst bc
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = bc.beneficio_id
                                        WHERE bc.cst_codigo = @cst
                                          AND COALESCE(bc.ativo,1) = 1
                                          AND @dt BETWEEN ISNULL(bc.vigencia_inicio,'0001-01-01') AND ISNULL(bc.vigencia_fim,'9999-12-31')
                                          AND COALESCE(b.ativo,1) = 1

                                        UNION

                                        -- (c) por CST + cClass (vigência no VÍNCULO)
                                        SELECT 
                                            b.beneficio_id, b.codigo, b.descricao, b.tipo, b.lc_referencia
                                        FROM dbo.trib_beneficio_cclass bc
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = bc.beneficio_id
                                        WHERE bc.cst_codigo = @cst
                                          AND bc.cclasstrib_codigo = @cclass
                                          AND COALESCE(bc.ativo,1) = 1
                                          AND @dt BETWEEN ISNULL(bc.vigencia_inicio,'0001-01-01') AND ISNULL(bc.vigencia_fim,'9999-12-31')
                                          AND COALESCE(b.ativo,1) = 1

                                        ORDER BY Descricao;";

            // fallback de regex/vigência direto na tabela (quando a UDF v3 não existir ainda)
            private const string SqlCandidatos_SemUdf = @"
                                        DECLARE @ncm_norm VARCHAR(20) = REPLACE(REPLACE(REPLACE(REPLACE(ISNULL(@ncm,''),'.',''),'-',''),'/',''),' ','');

                                        ;WITH R AS (
                                          SELECT
                                            r.ncm_expr, r.expr_tipo,
                                            ISNULL(r.eh_excecao,0) AS eh_excecao,
                                            r.beneficio_id, r.tratamento, r.perc_reducao, r.base_legal,
                                            r.vigencia_inicio, r.vigencia_fim,
                                            REPLACE(REPLACE(REPLACE(REPLACE(r.ncm_expr,'.',''),'-',''),'/',''),' ','') AS expr_dig,
                                            CASE 
                                              WHEN UPPER(r.expr_tipo) COLLATE Latin1_General_CI_AI LIKE 'POSIC%'  THEN 4
                                              WHEN UPPER(r.expr_tipo) COLLATE Latin1_General_CI_AI LIKE 'SUBPOS%' THEN 6
                                              WHEN UPPER(r.expr_tipo) COLLATE Latin1_General_CI_AI LIKE 'CODIG%'  THEN 8
                                              ELSE CASE 
                                                     WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(r.ncm_expr,'.',''),'-',''),'/',''),' ','')) <= 4 THEN 4
                                                     WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(r.ncm_expr,'.',''),'-',''),'/',''),' ','')) <= 6 THEN 6
                                                     ELSE 8
                                                   END
                                            END AS tgt_len
                                          FROM dbo.trib_ncm_regra r
                                          WHERE @dt BETWEEN r.vigencia_inicio AND ISNULL(r.vigencia_fim,'9999-12-31')
                                        ), M AS (
                                          SELECT
                                            R.*,
                                            RIGHT(REPLICATE('0', R.tgt_len) + R.expr_dig, R.tgt_len) AS expr_norm,
                                            RIGHT(REPLICATE('0', R.tgt_len) + @ncm_norm,   R.tgt_len) AS ncm_match
                                          FROM R
                                        ), C AS (
                                          SELECT M.*
                                          FROM M
                                          WHERE LEFT(M.ncm_match, M.tgt_len) = LEFT(M.expr_norm, M.tgt_len)
                                            AND M.eh_excecao = 0
                                            AND NOT EXISTS(  -- bloqueia se houver exceção equivalente/mais específica
                                                SELECT 1 FROM M e
                                                WHERE LEFT(e.ncm_match, e.tgt_len) = LEFT(e.expr_norm, e.tgt_len)
                                                  AND e.eh_excecao = 1
                                                  AND e.tgt_len >= M.tgt_len
                                            )
                                        )
                                        -- (a) por NCM (vigência na própria regra)
                                        SELECT DISTINCT 
                                            b.beneficio_id  AS Id,
                                            b.codigo        AS Codigo,
                                            b.descricao     AS Descricao,
                                            b.tipo          AS Tipo,
                                            b.lc_referencia AS BaseLegal
                                        FROM C
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = C.beneficio_id
                                        WHERE C.beneficio_id IS NOT NULL
                                          AND COALESCE(b.ativo,1) = 1

                                        UNION
                                        -- (b) por CST (vigência no vínculo)
                                        SELECT 
                                            b.beneficio_id, b.codigo, b.descricao, b.tipo, b.lc_referencia
                                        FROM dbo.trib_beneficio_cst bc
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = bc.beneficio_id
                                        WHERE bc.cst_codigo = @cst
                                          AND COALESCE(bc.ativo,1) = 1
                                          AND @dt BETWEEN ISNULL(bc.vigencia_inicio,'0001-01-01') AND ISNULL(bc.vigencia_fim,'9999-12-31')
                                          AND COALESCE(b.ativo,1) = 1

                                        UNION
                                        -- (c) por CST + cClass (vigência no vínculo)
                                        SELECT 
                                            b.beneficio_id, b.codigo, b.descricao, b.tipo, b.lc_referencia
                                        FROM dbo.trib_beneficio_cclass bc
                                        JOIN dbo.trib_beneficio b ON b.beneficio_id = bc.beneficio_id
                                        WHERE bc.cst_codigo = @cst
                                          AND bc.cclasstrib_codigo = @cclass
                                          AND COALESCE(bc.ativo,1) = 1
                                          AND @dt BETWEEN ISNULL(bc.vigencia_inicio,'0001-01-01') AND ISNULL(bc.vigencia_fim,'9999-12-31')
                                          AND COALESCE(b.ativo,1) = 1

                                        ORDER BY Descricao;";

            /// <summary>
            /// Lista benefícios candidatos para o produto levando em conta NCM (via UDF v3 quando disponível),
            /// vigência (no benefício e nos vínculos) e o par CST + cClassTrib (por CST e por CST+cClass).
            /// Produto vence: TODOS os benefícios elegíveis aparecem na lista para escolha do cliente.
            /// </summary>
            public static List<BeneficioDto> ListarBeneficiosCandidatosParaProduto(
                SqlConnection cn,
                string ncm,
                string cst,           // 3 dígitos (ou null/empty para ignorar)
                string cclass,        // até 10 dígitos (ou null/empty para ignorar)
                DateTime dataRef)     // data de referência (use hoje)
            {
                // Both checks run before any SQL is issued.
                if (cn == null) throw new ArgumentNullException(nameof(cn));
                // The method uses the caller's open connection and never opens it itself.
                if (cn.State != ConnectionState.Open) throw new InvalidOperationException("Conexão SQL deve estar aberta.");

                // The constant is true, so the UDF query is used. The other query reads
                // trib_ncm_regra directly, compares digit-only NCM strings at a target length of
                // 4, 6 or 8, and drops a match when an exception rule of equal or greater length
                // also matches.
                var sql = USE_UDF_V3 ? SqlCandidatos_Udf : SqlCandidatos_SemUdf;

                // The catch only rethrows, so any SQL error reaches the caller unchanged.
                try
                {
                    // One command carries all four parameters.
                    using (var cmd = cn.CreateCommand())
                    {
                        // The SQL is sent as plain text.
                        cmd.CommandType = CommandType.Text;
                        // The constant chosen above.
                        cmd.CommandText = sql;

                        // Null becomes SQL NULL. An empty string is sent as ''.
                        cmd.Parameters.Add("@ncm", SqlDbType.VarChar, 20).Value = (ncm == null ? (object)DBNull.Value : ncm);
                        // default(DateTime) is replaced with today. SqlDbType.Date drops the time
                        // of day, so any time on the reference date gives the same result.
                        cmd.Parameters.Add("@dt", SqlDbType.Date).Value = (dataRef == default(DateTime)) ? DateTime.Today : dataRef;
                        // With a NULL @cst the comparison "bc.cst_codigo = @cst" is never true, so
                        // branches (b) and (c) return nothing and only the NCM branch contributes.
                        cmd.Parameters.Add("@cst", SqlDbType.VarChar, 10).Value = (cst == null ? (object)DBNull.Value : cst);
                        // A NULL @cclass empties only branch (c).
                        cmd.Parameters.Add("@cclass", SqlDbType.VarChar, 20).Value = (cclass == null ? (object)DBNull.Value : cclass);

                        // Stays empty when no benefit applies.
                        var lista = new List<BeneficioDto>();

                        // Rows come back already sorted by Descricao.
                        using (var rd = cmd.ExecuteReader())
                        {
                            // Reads one benefit per row.
                            while (rd.Read())
                            {
                                // Id is read without a null check, so beneficio_id must be a
                                // non-null int. The text columns map NULL to null.
                                lista.Add(new BeneficioDto
                                {
                                    Id = rd.GetInt32(0),
                                    Codigo = rd.IsDBNull(1) ? null : rd.GetString(1),
                                    Descricao = rd.IsDBNull(2) ? null : rd.GetString(2),
                                    Tipo = rd.IsDBNull(3) ? null : rd.GetString(3),
                                    BaseLegal = rd.IsDBNull(4) ? null : rd.GetString(4)
                                });
                            }
                        }

                        // Returned in the query's Descricao order.
                        return lista;
                    }
                }
                catch
                {
                    // Se a UDF não existir (USE_UDF_V3 = true) mas o erro for exatamente a UDF ausente,
                    // o ideal é você apenas ajustar a flag para false. Para não mascarar outros erros,
                    // deixo o throw aqui.
                    throw;
                }
            }

            /// <summary>
            /// Valida se o benefício escolhido (Id) está entre os candidatos para o produto.
            /// </summary>
            public static BeneficioValidacao ValidarBeneficioParaProduto(
                SqlConnection cn,
                int? beneficioIdEscolhido,
                string ncm,
                string cst,
                string cclass,
                DateTime dataRef)
            {
                // Starts as valid, so a missing choice needs no database call.
                var result = new BeneficioValidacao { Ok = true, Mensagem = null };

                // A null choice returns Ok without querying candidates.
                if (!beneficioIdEscolhido.HasValue) return result; // sem benefício, ok

                // Uses exactly the same filters as the list shown for selection, so validation
                // agrees with what was offered.
                var candidatos = ListarBeneficiosCandidatosParaProduto(cn, ncm, cst, cclass, dataRef);
                // Set when the chosen id appears in the candidate list.
                bool achou = false;
                // A linear scan that stops at the first matching Id.
                for (int i = 0; i < candidatos.Count; i++)
                {
                    // Compares only the Id, not the code or description.
                    if (candidatos[i].Id == beneficioIdEscolhido.Value)
                    {
                        // Stops at the first hit.
                        achou = true; break;
                    }
                }

                // Any id not in the list fails, including inactive benefits or links outside their
                // validity dates.
                if (!achou)
                {
                    // Marks the choice as invalid.
                    result.Ok = false;
                    // A fixed message shown whatever filter excluded the benefit.
                    result.Mensagem = "Benefício selecionado não é compatível com o NCM/CST/cClass e vigência informados para o produto.";
                }

                // Ok with a null message, or not Ok with the compatibility message.
                return result;
            }
        }

    }
}
