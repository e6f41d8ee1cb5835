/*
 * Reads a semicolon-separated product tax CSV into ProdutoTribCsvRow objects. Importar scans lines
 * until one looks like the header, meaning it contains "código", "cod.barra" or "cod barra", and
 * "ncm". While HeaderSeemsBroken still reports an odd quote count or a lone "cst", it glues
 * following lines onto that header. The header cells then become a map from canonical name to
 * column index through NormalizeHeader and Aliases. Each later non-blank line is split by
 * ParseCsvLine, its cells are fetched by name through Get, and it is kept only if it has a code or
 * description, with rate cells parsed by ParseDecimalFlexible.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// One product line from the CSV. Text properties hold the trimmed cell, or null when the header
/// has no such column or the line has fewer cells than that column's index.
/// </summary>
public class ProdutoTribCsvRow
{
    public string Codigo { get; set; }
    public string CodBarra { get; set; }

    public string Ncm { get; set; }
    public string Cest { get; set; }
    public string Descricao { get; set; }

    // inputs
    public string CSTIcms { get; set; }        // 000
    public string Icms { get; set; }           // 12%
    public string PisCofins { get; set; }      // 1
    public string NRec { get; set; }           // 530003

    public string CstIbsCbs { get; set; }      // 000
    public string CClassTrib { get; set; }     // 410118

    /// <summary>
    /// Null when the cell is blank or every parse attempt in ParseDecimalFlexible fails, so a
    /// missing value stays distinct from zero.
    /// </summary>
    public decimal? AliqCbs { get; set; }      // 0,90 -> 0.90
    public decimal? RedCbs { get; set; }       // 60,00 -> 60.00
    public decimal? AliqIbs { get; set; }      // 0,10
    public decimal? RedIbs { get; set; }       // 60,00

    /// <summary>
    /// 1-based physical line in the file, counting blank lines, lines before the header and lines
    /// joined into the header.
    /// </summary>
    public int LineNumber { get; set; }
}

/// <summary>
/// Lê o CSV de tributação de produtos a partir do cabeçalho do arquivo.
/// </summary>
public static class ImportadorCsvTrib
{
    /// <summary>
    /// Keys are header text after NormalizeHeader (trimmed, single-spaced, lowercased), and lookups
    /// ignore case. A header absent from this table keeps its normalized text as its key in the
    /// column map.
    /// </summary>
    private static readonly Dictionary<string, string> Aliases =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "codigo", "codigo" }, { "código", "codigo" },
            { "cod.barra", "codbarra" }, { "cod barra", "codbarra" }, { "codbarra", "codbarra" },
            { "ncm", "ncm" },
            { "cest", "cest" },
            { "descrição", "descricao" }, { "descricao", "descricao" },

            { "CSTicms", "csticms" },
            { "icms", "icms" },
            { "pis/cofins", "piscofins" }, { "pis cofins", "piscofins" },
            { "n.rec", "nrec" }, { "n rec", "nrec" }, { "nat rec", "nrec" },

            { "cst ibs/cbs", "cstibscbs" }, { "cstibs/cbs", "cstibscbs" }, { "cst ibs cbs", "cstibscbs" },
            { "cclasstrib", "cclasstrib" },

            { "aliq.cbs", "aliqcbs" },
            { "red.cbs", "redcbs" },
            { "aliq.ibs", "aliqibs" },
            { "red.ibs", "redibs" },
        };

    /// <summary>
    /// Returns rows in file order. It throws ArgumentException for a blank path,
    /// FileNotFoundException for a missing file and InvalidDataException when no header candidate
    /// exists. An empty list means the header was found but no later line had a code or
    /// description.
    /// </summary>
    public static List<ProdutoTribCsvRow> Importar(string caminhoCsv, Encoding encoding = null)
    {
        if (string.IsNullOrWhiteSpace(caminhoCsv))
            throw new ArgumentException("Caminho inválido.");

        if (!File.Exists(caminhoCsv))
            throw new FileNotFoundException("CSV não encontrado.", caminhoCsv);

        if (encoding == null)
            encoding = Encoding.UTF8;

        var saida = new List<ProdutoTribCsvRow>();

        try
        {
            using (var sr = new StreamReader(caminhoCsv, encoding))
            {
                // lineNo is advanced for every line read in both loops, which keeps LineNumber
                // aligned with the file.
                int lineNo = 0;
                string headerLine = null;

                // 1) ACHAR o cabeçalho (robusto)
                while (!sr.EndOfStream)
                {
                    var raw = sr.ReadLine();
                    lineNo++;

                    if (raw == null) break;
                    if (string.IsNullOrWhiteSpace(raw)) continue;

                    // Heurística: tem "Código", ("Cod.Barra" ou "Cod Barra") e "NCM"
                    if (!IsHeaderCandidate(raw))
                        continue;

                    headerLine = raw;

                    // Cabeçalho pode estar quebrado em 2 linhas se tiver 2 aspas no texto (cenário 2).
                    if (HeaderSeemsBroken(headerLine))
                    {
                        // tenta juntar até 3 linhas seguintes (ex.: final com n.rec)
                        int safety = 0;
                        // At most three more lines are appended. Each is joined with "\n", so
                        // ParseCsvLine can keep it inside a still-open quoted cell. Joining stops
                        // once the text no longer looks broken, and lines taken here are never
                        // read as data rows.
                        while (!sr.EndOfStream && safety < 3)
                        {
                            var next = sr.ReadLine();
                            lineNo++;
                            if (next == null) break;

                            headerLine = headerLine + "\n" + next;
                            if (!HeaderSeemsBroken(headerLine)) break;
                            safety++;
                        }
                    }

                    // Only the first candidate is used; later lines that also look like headers go
                    // through the data loop.
                    break;
                }

                if (headerLine == null)
                    throw new InvalidDataException("Não encontrei o cabeçalho (linha com 'Código' e 'Cod.Barra').");

                // The header is split with the same quote rules as data, so a quoted header cell
                // holding ';' or a line break stays one column.
                var headerCols = ParseCsvLine(headerLine, ';');
                var colIndex = BuildHeaderIndex(headerCols);

                // 2) Ler as linhas seguintes (CSV real de produto)
                while (!sr.EndOfStream)
                {
                    var raw = sr.ReadLine();
                    lineNo++;

                    // Blank lines are skipped here but were already counted in lineNo.
                    if (string.IsNullOrWhiteSpace(raw)) continue;

                    var cols = ParseCsvLine(raw, ';');

                    string codigo = Get(cols, colIndex, "codigo");
                    string codBarra = Get(cols, colIndex, "codbarra");
                    string ncm = Get(cols, colIndex, "ncm");
                    string cest = Get(cols, colIndex, "cest");
                    string descricao = Get(cols, colIndex, "descricao");

                    string csticms = Get(cols, colIndex, "CST");
                    string icms = Get(cols, colIndex, "icms");
                    string pis = Get(cols, colIndex, "piscofins");
                    string nrec = Get(cols, colIndex, "nrec");

                    string cstibscbs = Get(cols, colIndex, "cstibscbs");
                    string classtrib = Get(cols, colIndex, "cclasstrib");

                    string aliqcbsStr = Get(cols, colIndex, "aliqcbs");
                    string redcbsStr = Get(cols, colIndex, "redcbs");
                    string aliqibsStr = Get(cols, colIndex, "aliqibs");
                    string redibsStr = Get(cols, colIndex, "redibs");

                    // Linha é produto? (pelo menos código ou descrição)
                    if (string.IsNullOrWhiteSpace(codigo) && string.IsNullOrWhiteSpace(descricao))
                        continue;

                    // Reached only when code or description is non-blank. For example, a line
                    // whose code and description cells are empty but which has a barcode is
                    // dropped.
                    var row = new ProdutoTribCsvRow
                    {
                        LineNumber = lineNo,
                        Codigo = codigo?.Trim(),
                        CodBarra = codBarra?.Trim(),

                        Ncm = ncm?.Trim(),
                        Cest = cest?.Trim(),
                        Descricao = descricao?.Trim(),

                        CSTIcms = csticms?.Trim(),
                        Icms = icms?.Trim(),
                        PisCofins = pis?.Trim(),
                        NRec = nrec?.Trim(),

                        CstIbsCbs = cstibscbs?.Trim(),
                        CClassTrib = classtrib?.Trim(),

                        AliqCbs = ParseDecimalFlexible(aliqcbsStr),
                        RedCbs = ParseDecimalFlexible(redcbsStr),
                        AliqIbs = ParseDecimalFlexible(aliqibsStr),
                        RedIbs = ParseDecimalFlexible(redibsStr),
                    };

                    saida.Add(row);
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        

        return saida;
    }

    // -------------------- Header helpers --------------------

    private static bool IsHeaderCandidate(string line)
    {
        // Lowercasing keeps accents, so the line must contain "código" with the accent; "codigo"
        // alone does not make a candidate.
        var l = (line ?? "").ToLowerInvariant();
        return l.Contains("código") && (l.Contains("cod.barra") || l.Contains("cod barra")) && l.Contains("ncm");
    }

    private static bool HeaderSeemsBroken(string headerLine)
    {
        // Heurística para o cenário 2: cabeçalho com CST sem "IBS/CBS" e aspas desbalanceadas
        if (string.IsNullOrEmpty(headerLine)) return false;

        // Example: 'Código;Cod.Barra;NCM;"CST' has one quote, so it is broken. After joining
        // 'IBS/CBS";cClassTrib' the count is two and "ibs/cbs" is present, so it is complete.
        int quotes = 0;
        foreach (var ch in headerLine)
            if (ch == '"') quotes++;

        // Aspas em número ímpar indicam célula ainda aberta.
        // Se "cst" aparece mas CST IBS/CBS não aparece no texto, tende a estar incompleto.
        var l = headerLine.ToLowerInvariant();
        // Any text with "cst" but no "ibs/cbs" counts as broken, including a header whose only CST
        // column is CSTicms.
        bool hasCstAlone = l.Contains("cst") && !l.Contains("ibs/cbs");

        return (quotes % 2) == 1 || hasCstAlone;
    }

    /// <summary>
    /// Blank header cells are skipped. For a duplicated key the first column's index wins.
    /// </summary>
    private static Dictionary<string, int> BuildHeaderIndex(List<string> headerCols)
    {
        var map = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        for (int i = 0; i < headerCols.Count; i++)
        {
            string raw = headerCols[i] ?? "";
            string key = NormalizeHeader(raw);

            if (string.IsNullOrWhiteSpace(key)) continue;

            // aplica alias
            if (Aliases.TryGetValue(key, out var aliased))
                key = aliased;

            if (!map.ContainsKey(key))
                map[key] = i;
        }

        return map;
    }

    /// <summary>
    /// Cells are returned untrimmed. Null comes back when the name is not in the map or the line is
    /// shorter than the mapped index.
    /// </summary>
    private static string Get(List<string> cols, Dictionary<string, int> colIndex, string canonicalName)
    {
        if (!colIndex.TryGetValue(canonicalName, out var idx))
            return null;

        if (idx < 0 || idx >= cols.Count)
            return null;

        return cols[idx];
    }

    /// <summary>
    /// Example: ' CST\nIBS/CBS ' becomes "cst ibs/cbs", which the Aliases table then maps to
    /// "cstibscbs".
    /// </summary>
    private static string NormalizeHeader(string s)
    {
        if (s == null) return "";

        // Remove quebras de linha ocasionais (o caso 2)
        s = s.Trim();
        s = s.Replace("\r", " ").Replace("\n", " ");

        // colapsa espaços duplicados
        while (s.Contains("  "))
            s = s.Replace("  ", " ");

        // remove aspas do header se vier assim: "CST IBS/CBS"
        if (s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\""))
            s = s.Substring(1, s.Length - 2);

        return s.Trim().ToLowerInvariant();
    }

    // -------------------- CSV parsing --------------------

    /// <summary>
    /// Lê uma linha CSV respeitando aspas.
    /// </summary>
    private static List<string> ParseCsvLine(string line, char sep)
    {
        // Example: 'a;"b;c";"d""e"' gives a, b;c and d"e. A null line gives an empty list, and an
        // empty string gives one empty cell.
        var result = new List<string>();
        if (line == null) return result;

        var sb = new StringBuilder();
        bool inQuotes = false;

        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];

            // Quote characters are never copied except for a doubled quote inside a quoted cell. A
            // quote outside quotes opens quoting even in mid-cell.
            if (c == '"')
            {
                // "" dentro de aspas = aspas literal
                if (inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                {
                    sb.Append('"');
                    i++;
                }
                else
                {
                    inQuotes = !inQuotes;
                }
                continue;
            }

            // A separator inside quotes is kept as text.
            if (c == sep && !inQuotes)
            {
                result.Add(sb.ToString());
                sb.Clear();
                continue;
            }

            sb.Append(c);
        }

        // The last cell is always added, so a trailing ';' yields a trailing empty cell.
        result.Add(sb.ToString());
        return result;
    }

    // -------------------- Number helpers --------------------

    private static decimal? ParseDecimalFlexible(string s)
    {
        // Example traces: "0,90" has a comma and parses as pt-BR to 0.90. "12%" loses the sign,
        // has no dot, and pt-BR gives 12. "0.90" has a dot and no comma, so it skips pt-BR and
        // invariant gives 0.90. "1.234,56" parses as pt-BR with a group separator to 1234.56.
        if (string.IsNullOrWhiteSpace(s)) return null;

        // remove símbolo de porcento se vier
        s = s.Trim().Replace("%", "").Trim();

        // Formato pt-BR: 0,90 / 60,00
        if ((s.Contains(",") || !s.Contains(".")) &&
            decimal.TryParse(s, NumberStyles.Number, new CultureInfo("pt-BR"), out var brl))
            return brl;

        // Formato inv: 0.90
        if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var inv))
            return inv;

        // fallback: troca vírgula por ponto e tenta invariant
        if (decimal.TryParse(s.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out var fb))
            return fb;

        // Null when none of the three attempts parse, for example with letters in the cell.
        return null;
    }

    private static bool IsDigitsOnly(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return false;

        s = s.Trim();
        for (int i = 0; i < s.Length; i++)
            if (s[i] < '0' || s[i] > '9')
                return false;

        return true;
    }
}
