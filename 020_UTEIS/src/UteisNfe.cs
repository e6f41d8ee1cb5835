using DAO;
using DB;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace UTEIS
{
    /// <summary>
    /// Text helpers for building fiscal documents: separators, masks, dates and rounded values in
    /// the form the NF-e INI takes, GTIN/EAN check digits and the IBPT tax share of an NCM.
    /// </summary>
    public class UteisNfe
    {
        /// <summary>Replaces every occurrence of de with para, e.g. the decimal comma by a dot.</summary>
        public static string trocaCaracter(string texto, string de, string para)
        {
            return (texto ?? "").Replace(de, para);
        }

        /// <summary>Keeps only letters and digits: "01.234-567" gives "01234567".</summary>
        public static string removerMascara(string texto)
        {
            return new string((texto ?? "").Where(char.IsLetterOrDigit).ToArray());
        }

        /// <summary>
        /// True when the last digit of a GTIN-8, -12, -13 or -14 is its check digit (weights 3 and
        /// 1 from the right, modulo 10). Anything not made of 8, 12, 13 or 14 digits is false.
        /// </summary>
        public static bool verificaDigito(string codigo)
        {
            codigo = (codigo ?? "").Trim();
            if (!(codigo.Length == 8 || codigo.Length == 12 || codigo.Length == 13 || codigo.Length == 14) || !codigo.All(char.IsDigit))
                return false;
            int soma = 0;
            for (int i = codigo.Length - 2, peso = 3; i >= 0; i--, peso = 4 - peso)
                soma += (codigo[i] - '0') * peso;
            return (10 - soma % 10) % 10 == codigo[codigo.Length - 1] - '0';
        }

        /// <summary>True when the text is a valid EAN/GTIN (see verificaDigito).</summary>
        public static bool ValidaEAN(string codigo)
        {
            return verificaDigito(codigo);
        }

        /// <summary>The date part as dd/MM/yyyy; text that is not a date gives "".</summary>
        public static string FormataData(string data)
        {
            DateTime d;
            return DateTime.TryParse(data, out d) ? d.ToString("dd/MM/yyyy") : "";
        }

        /// <summary>
        /// The value rounded to the given number of decimals (half away from zero) and written with
        /// exactly that many, in the current culture: "10,005" with 2 gives "10,01".
        /// </summary>
        public static string Arredonda(string valor, int casas)
        {
            decimal v;
            if (!decimal.TryParse(valor, out v)) v = 0;
            return Math.Round(v, casas, MidpointRounding.AwayFromZero).ToString("F" + casas);
        }

        /// <summary>The approximate tax share (IBPT table, federal + state) of the NCM, in percent.</summary>
        public static decimal RetornaTributos(string ncm)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
                return new IbptDAO(conn).RetornaTributos(ncm);
        }
    }
}
