// Stand-in for ACBrLib: the configuration API every ACBrLib class shares (ConfigLer, ConfigGravar,
// ConfigLerValor, ConfigGravarValor) over one INI file per instance.
using System;
using System.Globalization;
using System.IO;

namespace ACBrLib.Core
{
    public abstract class ACBrLibBase : IDisposable
    {
        string arquivoConfig;
        ACBrIniFile config = new ACBrIniFile();

        /// <summary>An empty file name means the class's own file beside the program (e.g. ACBrNFe.ini).
        /// The encryption key the real library uses for passwords has no use here.</summary>
        protected ACBrLibBase(string eArqConfig, string eChaveCrypt)
        {
            ConfigLer(eArqConfig);
        }

        internal static string Caminho(string p) =>
            string.IsNullOrEmpty(p) || Path.DirectorySeparatorChar == '\\' ? p : p.Replace('\\', Path.DirectorySeparatorChar);

        internal string ArquivoConfig => arquivoConfig;

        /// <summary>Reads the configuration again from the file (a new file when a name is given), dropping unsaved values.</summary>
        public void ConfigLer(string eArqConfig = "")
        {
            if (!string.IsNullOrEmpty(eArqConfig)) arquivoConfig = Path.GetFullPath(Caminho(eArqConfig));
            else if (arquivoConfig == null) arquivoConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GetType().Name + ".ini");
            config = ACBrIniFile.Load(arquivoConfig);
        }

        /// <summary>Writes the configuration held in memory to its file (to a new file when a name is given).</summary>
        public void ConfigGravar(string eArqConfig = "")
        {
            if (!string.IsNullOrEmpty(eArqConfig)) arquivoConfig = Path.GetFullPath(Caminho(eArqConfig));
            config.Save(arquivoConfig);
        }

        /// <summary>A key never written reads as the type's default (0, false, "" or the enum's first member).</summary>
        public T ConfigLerValor<T>(ACBrSessao eSessao, string eChave)
        {
            var t = typeof(T);
            var s = Ler(eSessao, eChave).Trim();
            if (t == typeof(string)) return (T)(object)Ler(eSessao, eChave);
            if (s.Length == 0) return default(T);
            if (t == typeof(bool)) return (T)(object)(s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("S", StringComparison.OrdinalIgnoreCase));
            if (t.IsEnum)
            {
                int n;
                return (T)(int.TryParse(s, out n) ? Enum.ToObject(t, n) : Enum.Parse(t, s, true));
            }
            return (T)Convert.ChangeType(Numero(s), t, CultureInfo.InvariantCulture);
        }

        public void ConfigGravarValor(ACBrSessao eSessao, string eChave, object value)
        {
            string s;
            if (value == null) s = "";
            else if (value is bool b) s = b ? "1" : "0";
            else if (value is Enum) s = Convert.ToInt32(value).ToString();
            else s = Convert.ToString(value, CultureInfo.InvariantCulture);
            config[eSessao.ToString()][eChave] = s;
        }

        internal string Ler(ACBrSessao sessao, string chave) => Ler(sessao.ToString(), chave);

        /// <summary>A section the ACBrSessao enum does not name (e.g. the SAT's).</summary>
        internal string Ler(string secao, string chave) => config.Secao(secao)?[chave] ?? "";

        internal bool LerBool(ACBrSessao sessao, string chave) => ConfigLerValor<bool>(sessao, chave);

        /// <summary>Accepts "1234,56" and "1234.56" alike.</summary>
        internal static string Numero(string s) => s.Contains(",") && !s.Contains(".") ? s.Replace(',', '.') : s.Replace(",", "");

        internal static decimal Dec(string s)
        {
            decimal d;
            return decimal.TryParse(Numero((s ?? "").Trim()), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        public virtual void Dispose() { }
    }
}
