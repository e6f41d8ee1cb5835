// Stand-in for ACBrFramework.Validador.ACBrValidador (old ACBrFramework): checks a state registration (IE)
// against its state's check-digit rules, as each state's tax office publishes them.
using System;
using System.Linq;

namespace ACBrFramework.Validador
{
    public enum ValTipoDocto { docIE }

    public class ACBrValidador
    {
        public string Documento { get; set; } = "";
        /// <summary>For an IE, the state (UF) it belongs to.</summary>
        public string Complemento { get; set; } = "";
        public ValTipoDocto TipoDocto { get; set; }

        /// <summary>The IE as digits alone ("P" kept for a São Paulo rural producer; "ISENTO" as is).</summary>
        public string Formatar()
        {
            var d = (Documento ?? "").Trim().ToUpperInvariant();
            if (d == "ISENTO") return d;
            return (d.StartsWith("P") ? "P" : "") + new string(d.Where(char.IsDigit).ToArray());
        }

        public bool Validar()
        {
            var ie = Formatar();
            if (ie == "ISENTO") return true;
            if (ie.Length == 0 || ie.Trim('0', 'P').Length == 0) return false;
            var uf = (Complemento ?? "").Trim().ToUpperInvariant();
            // An IE that went through a number lost its leading zeros: it is also tried with them put back.
            return Enumerable.Range(ie.Length, 15 - ie.Length).Any(t => !(ie.StartsWith("P") && t > ie.Length) && Tenta(ie.PadLeft(t, '0'), uf));
        }

        static bool Tenta(string ie, string uf)
        {
            try { return Valida(ie, uf); }
            catch (IndexOutOfRangeException) { return false; }
        }

        static int[] D(string s) => s.Select(c => c - '0').ToArray();
        static int Soma(int[] d, params int[] pesos) { int s = 0; for (int i = 0; i < pesos.Length; i++) s += d[i] * pesos[i]; return s; }
        static int[] Pesos(int de, int ate) => Enumerable.Range(0, de - ate + 1).Select(i => de - i).ToArray();
        /// <summary>Mod 11: remainder 0 or 1 gives 0, otherwise 11 - remainder.</summary>
        static int M11(int soma) { int r = soma % 11; return r < 2 ? 0 : 11 - r; }
        /// <summary>11 - remainder, with 10 and 11 giving 0.</summary>
        static int M11b(int soma) { int r = 11 - soma % 11; return r >= 10 ? 0 : r; }
        static bool Tam(string ie, params int[] t) => t.Contains(ie.Length);

        static bool Valida(string ie, string uf)
        {
            if (uf != "SP" && ie.StartsWith("P")) return false;
            var d = D(ie.TrimStart('P'));
            int n = d.Length;
            switch (uf)
            {
                case "AC":
                case "DF":
                    return Tam(ie, 13) && ie.StartsWith(uf == "AC" ? "01" : "07") && d[11] == M11b(Soma(d, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)) && d[12] == M11b(Soma(d, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2));
                case "AL":
                    { int r = Soma(d, Pesos(9, 2)) * 10 % 11; return Tam(ie, 9) && ie.StartsWith("24") && d[8] == (r == 10 ? 0 : r); }
                case "AP":
                    {
                        if (!Tam(ie, 9) || !ie.StartsWith("03")) return false;
                        long num = long.Parse(ie.Substring(0, 8));
                        int p = num <= 3017000 ? 5 : num <= 3019022 ? 9 : 0, dd = num > 3017000 && num <= 3019022 ? 1 : 0;
                        int r = 11 - (p + Soma(d, Pesos(9, 2))) % 11;
                        return d[8] == (r == 10 ? 0 : r == 11 ? dd : r);
                    }
                case "AM":
                    { int s = Soma(d, Pesos(9, 2)); return Tam(ie, 9) && d[8] == (s < 11 ? 11 - s : M11(s)); }
                case "BA":
                    {
                        if (!Tam(ie, 8, 9)) return false;
                        bool mod10 = "0123458".Contains(ie[n == 8 ? 0 : 1]);
                        Func<int, int> dv = s => mod10 ? (10 - s % 10) % 10 : M11(s);
                        int k = n - 2;
                        int dv2 = dv(Soma(d, Pesos(k + 1, 2)));
                        var comDv2 = d.Take(k).Concat(new[] { dv2 }).ToArray();
                        return d[n - 1] == dv2 && d[n - 2] == dv(Soma(comDv2, Pesos(k + 2, 2)));
                    }
                case "CE": case "PB": case "PI": case "SE":
                    return Tam(ie, 9) && d[8] == M11b(Soma(d, Pesos(9, 2)));
                case "ES": case "SC":
                    return Tam(ie, 9) && d[8] == M11(Soma(d, Pesos(9, 2)));
                case "MA": case "PA":
                    return Tam(ie, 9) && ie.StartsWith(uf == "MA" ? "12" : "15") && d[8] == M11(Soma(d, Pesos(9, 2)));
                case "TO":
                    if (Tam(ie, 11)) { if (!new[] { "01", "02", "03", "99" }.Contains(ie.Substring(2, 2))) return false; d = D(ie.Remove(2, 2)); }
                    else if (!Tam(ie, 9)) return false;
                    return d[8] == M11(Soma(d, Pesos(9, 2)));
                case "GO":
                    {
                        if (!Tam(ie, 9) || !new[] { "10", "11", "15" }.Contains(ie.Substring(0, 2)) && !(ie[0] == '2')) return false;
                        long num = long.Parse(ie.Substring(0, 8));
                        if (num == 11094402) return d[8] == 0 || d[8] == 1;
                        int r = Soma(d, Pesos(9, 2)) % 11;
                        return d[8] == (r == 0 ? 0 : r == 1 ? (num >= 10103105 && num <= 10119997 ? 1 : 0) : 11 - r);
                    }
                case "MT":
                    { if (n > 11) return false; d = D(ie.PadLeft(11, '0')); return d[10] == M11(Soma(d, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)); }
                case "MS":
                    { int r = Soma(d, Pesos(9, 2)) % 11, t = r == 0 ? 0 : 11 - r; return Tam(ie, 9) && ie.StartsWith("28") && d[8] == (t > 9 ? 0 : t); }
                case "MG":
                    {
                        if (!Tam(ie, 13)) return false;
                        var z = D(ie.Substring(0, 3) + "0" + ie.Substring(3, 8));
                        int s = 0;
                        for (int i = 0; i < 12; i++) { int p = z[i] * (i % 2 == 0 ? 1 : 2); s += p / 10 + p % 10; }
                        int dv1 = (10 - s % 10) % 10;
                        return d[11] == dv1 && d[12] == M11(Soma(d, 3, 2, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2));
                    }
                case "PR":
                    return Tam(ie, 10) && d[8] == M11(Soma(d, 3, 2, 7, 6, 5, 4, 3, 2)) && d[9] == M11(Soma(d, 4, 3, 2, 7, 6, 5, 4, 3, 2));
                case "PE":
                    if (Tam(ie, 9)) return d[7] == M11(Soma(d, Pesos(8, 2))) && d[8] == M11(Soma(d, Pesos(9, 2)));
                    { int r = 11 - Soma(d, 5, 4, 3, 2, 1, 9, 8, 7, 6, 5, 4, 3, 2) % 11; return Tam(ie, 14) && d[13] == (r > 9 ? r - 10 : r); }
                case "RJ":
                    return Tam(ie, 8) && d[7] == M11(Soma(d, 2, 7, 6, 5, 4, 3, 2));
                case "RN":
                    {
                        if (!Tam(ie, 9, 10) || !ie.StartsWith("20")) return false;
                        int r = Soma(d, Pesos(n, 2)) * 10 % 11;
                        return d[n - 1] == (r == 10 ? 0 : r);
                    }
                case "RS":
                    return Tam(ie, 10) && d[9] == M11b(Soma(d, 2, 9, 8, 7, 6, 5, 4, 3, 2));
                case "RO":
                    {
                        if (Tam(ie, 9)) { int r9 = 11 - Soma(d.Skip(3).ToArray(), 6, 5, 4, 3, 2) % 11; return d[8] == (r9 > 9 ? r9 - 10 : r9); }
                        int r = 11 - Soma(d, 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2) % 11;
                        return Tam(ie, 14) && d[13] == (r > 9 ? r - 10 : r);
                    }
                case "RR":
                    return Tam(ie, 9) && ie.StartsWith("24") && d[8] == Soma(d, 1, 2, 3, 4, 5, 6, 7, 8) % 9;
                case "SP":
                    if (ie.StartsWith("P"))
                        return ie.Length == 13 && d[8] == Soma(d, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10;
                    return Tam(ie, 12) && d[8] == Soma(d, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10 && d[11] == Soma(d, 3, 2, 10, 9, 8, 7, 6, 5, 4, 3, 2) % 11 % 10;
                default:
                    return false;
            }
        }
    }
}
