// Stand-in for ACBrLib.Core.ACBrIniFile: an INI document (sections in order, names and keys compared
// without case, as Windows INI files are) that the fiscal classes read and write and the program parses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ACBrLib.Core
{
    public class ACBrIniSection
    {
        internal readonly List<string> Chaves = new List<string>();
        readonly Dictionary<string, string> valores = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ACBrIniSection(string nome) { Name = nome; }

        public string Name { get; }

        /// <summary>A missing key reads as "".</summary>
        public string this[string chave]
        {
            get { string v; return valores.TryGetValue(chave, out v) ? v : ""; }
            set
            {
                if (!valores.ContainsKey(chave)) Chaves.Add(chave);
                valores[chave] = value ?? "";
            }
        }

        public bool Contem(string chave) => valores.ContainsKey(chave);

        internal IEnumerable<KeyValuePair<string, string>> Itens => Chaves.Select(c => new KeyValuePair<string, string>(c, valores[c]));
    }

    public class ACBrIniFile
    {
        readonly List<ACBrIniSection> secoes = new List<ACBrIniSection>();

        /// <summary>A section read by name is created when missing, so it can be written at once.</summary>
        public ACBrIniSection this[string secao]
        {
            get
            {
                var s = Secao(secao);
                if (s == null) { s = new ACBrIniSection(secao); secoes.Add(s); }
                return s;
            }
        }

        /// <summary>Sections by position; a position past the last one throws.</summary>
        public ACBrIniSection this[int indice] => secoes[indice];

        public int SectionCount => secoes.Count;

        internal IEnumerable<ACBrIniSection> Secoes => secoes;

        internal ACBrIniSection Secao(string nome) => secoes.FirstOrDefault(s => string.Equals(s.Name, nome, StringComparison.OrdinalIgnoreCase));

        internal void Remover(string nome) => secoes.RemoveAll(s => string.Equals(s.Name, nome, StringComparison.OrdinalIgnoreCase));

        /// <summary>Reads INI text: "[Section]" lines, "key=value" lines (value up to the line end), ';' comments.</summary>
        public static ACBrIniFile Parse(string conteudo, Encoding encoding = null)
        {
            var ini = new ACBrIniFile();
            ACBrIniSection atual = null;
            foreach (var bruta in (conteudo ?? "").Split('\n'))
            {
                var linha = bruta.TrimEnd('\r');
                var t = linha.Trim();
                if (t.Length == 0 || t.StartsWith(";")) continue;
                if (t.StartsWith("[") && t.EndsWith("]")) { atual = ini[t.Substring(1, t.Length - 2).Trim()]; continue; }
                int i = linha.IndexOf('=');
                if (i <= 0 || atual == null) continue;
                atual[linha.Substring(0, i).Trim()] = linha.Substring(i + 1).Trim();
            }
            return ini;
        }

        public static ACBrIniFile Load(string arquivo) => File.Exists(arquivo) ? Parse(File.ReadAllText(arquivo, Encoding.UTF8)) : new ACBrIniFile();

        public void Save(string arquivo)
        {
            var pasta = Path.GetDirectoryName(Path.GetFullPath(arquivo));
            Directory.CreateDirectory(pasta);
            File.WriteAllText(arquivo, ToString(), new UTF8Encoding(false));
        }

        /// <summary>The INI text; line breaks inside a value are written as spaces so the text reads back.</summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var s in secoes)
            {
                sb.Append('[').Append(s.Name).Append("]\r\n");
                foreach (var kv in s.Itens)
                    sb.Append(kv.Key).Append('=').Append(kv.Value.Replace("\r", "").Replace('\n', ' ')).Append("\r\n");
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
