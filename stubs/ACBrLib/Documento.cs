// Stand-in for ACBrLib: the fiscal document itself (NF-e/NFC-e, CT-e, MDF-e) as the ACBr classes hold it:
// built from the program's INI into the document's XML, its 44-digit access key with the mod-11 check
// digit, the checks run before signing or sending, and the digest that marks it signed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ACBrLib.Core
{
    /// <summary>What differs between the three kinds of document.</summary>
    internal sealed class ModeloDFe
    {
        public string Tipo, Nome, Raiz, Inf, Ns, Versao, ModPadrao, Sufixo, Evento;
        /// <summary>XML paths (alternatives split by '|') of cUF, dhEmi, CNPJ, mod, serie, number, tpEmis and code.</summary>
        public string[] Chave;
        public string[] Obrigatorios, ObrigatoriosItem = new string[0];

        public static readonly ModeloDFe NFe = new ModeloDFe
        {
            Tipo = "NFe", Nome = "NF-e", Raiz = "NFe", Inf = "infNFe", Ns = "http://www.portalfiscal.inf.br/nfe", Versao = "4.00",
            ModPadrao = "55", Sufixo = "-nfe.xml", Evento = "procEventoNFe",
            Chave = new[] { "ide/cUF|emit/cUF", "ide/dhEmi|ide/dEmi", "emit/CNPJ|emit/CPF", "ide/mod", "ide/serie", "ide/nNF", "ide/tpEmis", "ide/cNF" },
            Obrigatorios = new[] { "ide/natOp", "ide/tpNF", "ide/tpAmb", "emit/xNome", "emit/IE", "emit/enderEmit/xLgr", "emit/enderEmit/nro",
                "emit/enderEmit/xBairro", "emit/enderEmit/cMun", "emit/enderEmit/xMun", "emit/enderEmit/UF", "emit/enderEmit/CEP",
                "det", "total/ICMSTot/vProd", "total/ICMSTot/vNF" },
            ObrigatoriosItem = new[] { "prod/cProd", "prod/xProd", "prod/NCM", "prod/CFOP", "prod/uCom", "prod/qCom", "prod/vUnCom", "prod/vProd" },
        };
        public static readonly ModeloDFe CTe = new ModeloDFe
        {
            Tipo = "CTe", Nome = "CT-e", Raiz = "CTe", Inf = "infCte", Ns = "http://www.portalfiscal.inf.br/cte", Versao = "4.00",
            ModPadrao = "57", Sufixo = "-cte.xml", Evento = "procEventoCTe",
            Chave = new[] { "ide/cUF", "ide/dhEmi", "emit/CNPJ|emit/CPF", "ide/mod", "ide/serie", "ide/nCT", "ide/tpEmis", "ide/cCT" },
            Obrigatorios = new[] { "ide/CFOP", "ide/natOp", "ide/tpAmb", "ide/cMunIni", "ide/UFIni", "ide/cMunFim", "ide/UFFim",
                "emit/IE", "emit/xNome", "emit/UF", "vPrest/vTPrest", "vPrest/vRec" },
        };
        public static readonly ModeloDFe MDFe = new ModeloDFe
        {
            Tipo = "MDFe", Nome = "MDF-e", Raiz = "MDFe", Inf = "infMDFe", Ns = "http://www.portalfiscal.inf.br/mdfe", Versao = "3.00",
            ModPadrao = "58", Sufixo = "-mdfe.xml", Evento = "procEventoMDFe",
            Chave = new[] { "ide/cUF", "ide/dhEmi", "emit/CNPJ|emit/CPF", "ide/mod", "ide/serie", "ide/nMDF", "ide/tpEmis", "ide/cMDF" },
            Obrigatorios = new[] { "ide/tpAmb", "ide/tpEmit", "ide/modal", "ide/UFIni", "ide/UFFim", "emit/IE", "emit/xNome", "emit/UF",
                "tot/vCarga", "tot/cUnid", "tot/qCarga" },
        };

        /// <summary>Model folder name, as the configuration's "separate by model" uses it.</summary>
        public string Pasta(string mod) => Tipo == "NFe" && mod == "65" ? "NFCe" : Tipo;
        public string NomeDoc(string mod) => Tipo == "NFe" && mod == "65" ? "NFC-e" : Nome;

        // NF-e INI sections and where they go in the XML ("#" is the item's det element).
        static readonly Dictionary<string, string> secoesNFe = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"Identificacao","ide"},{"NFRef","ide/NFref"},{"Emitente","emit"},{"Avulsa","avulsa"},{"Destinatario","dest"},
            {"Retirada","retirada"},{"Entrega","entrega"},{"autXML","autXML"},{"Produto","#/prod"},{"ICMS","#/imposto/ICMS"},
            {"IPI","#/imposto/IPI"},{"II","#/imposto/II"},{"PIS","#/imposto/PIS"},{"COFINS","#/imposto/COFINS"},
            {"ICMSUFDEST","#/imposto/ICMSUFDest"},{"ISSQN","#/imposto/ISSQN"},{"Total","total/ICMSTot"},{"ISSQNtot","total/ISSQNtot"},
            {"Transportador","transp"},{"Volume","transp/vol"},{"Fatura","cobr/fat"},{"Duplicata","cobr/dup"},{"pag","pag/detPag"},
            {"DadosAdicionais","infAdic"},
        };
        static readonly string[] ordemNFe = { "ide", "emit", "avulsa", "dest", "retirada", "entrega", "autXML", "det", "total", "transp", "cobr", "pag", "infAdic" };
        static readonly HashSet<string> endereco = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "xLgr", "nro", "xCpl", "xBairro", "cMun", "xMun", "UF", "CEP", "cPais", "xPais", "Fone" };
        static readonly string[] nomes = { "cUF", "dhEmi", "CNPJ", "mod", "serie", "nNF", "nCT", "nMDF", "tpEmis", "cNF", "cCT", "cMDF", "tpAmb", "cDV" };

        /// <summary>The document's XML from the program's INI: every section a group, every non-empty key an element.</summary>
        public XElement MontarXml(ACBrIniFile ini)
        {
            XNamespace ns = Ns;
            var inf = new XElement(ns + Inf, new XAttribute("versao", Versao));
            foreach (var s in ini.Secoes)
            {
                if (s.Name.Equals(Inf, StringComparison.OrdinalIgnoreCase)) { if (s["versao"] != "") inf.SetAttributeValue("versao", s["versao"]); continue; }
                var m = Regex.Match(s.Name, @"^(.*?)((\d{3})+)$");
                string nome = m.Success ? m.Groups[1].Value : s.Name;
                int item = m.Success ? int.Parse(m.Groups[3].Value) : 0;
                string caminho;
                if (Tipo != "NFe" || !secoesNFe.TryGetValue(nome, out caminho)) caminho = nome;
                XElement pai = inf;
                var partes = caminho.Split('/');
                for (int i = 0; i < partes.Length - 1; i++)
                {
                    if (partes[i] == "#")
                    {
                        pai = inf.Elements(ns + "det").FirstOrDefault(d => (string)d.Attribute("nItem") == item.ToString())
                            ?? Novo(inf, new XElement(ns + "det", new XAttribute("nItem", item)));
                    }
                    else pai = pai.Element(ns + partes[i]) ?? Novo(pai, new XElement(ns + partes[i]));
                }
                string folha = partes[partes.Length - 1];
                var grupo = (m.Success && partes[0] != "#") ? null : pai.Element(ns + folha);
                if (grupo == null) grupo = Novo(pai, new XElement(ns + folha));
                string ender = Tipo == "NFe" && folha == "emit" ? "enderEmit" : Tipo == "NFe" && folha == "dest" ? "enderDest" : null;
                foreach (var kv in s.Itens)
                {
                    if (kv.Value.Trim() == "") continue;
                    var alvo = ender != null && endereco.Contains(kv.Key) ? (grupo.Element(ns + ender) ?? Novo(grupo, new XElement(ns + ender))) : grupo;
                    alvo.Add(new XElement(ns + NomeElemento(kv.Key, kv.Value), Valor(kv.Key, kv.Value.Trim())));
                }
            }
            if (Tipo == "NFe")
            {
                // Only the top-level groups of an NF-e are put in schema order. Elements inside
                // each group, and every group of a CT-e or MDF-e, keep the order of the INI,
                // whereas the library writes each element in the schema's sequence.
                var ordenados = inf.Elements().OrderBy(e => { int i = Array.IndexOf(ordemNFe, e.Name.LocalName); return i < 0 ? 99 : i; }).ToList();
                inf.RemoveNodes();
                inf.Add(ordenados);
            }
            return new XElement(ns + Raiz, inf);
        }

        static XElement Novo(XElement pai, XElement filho) { pai.Add(filho); return filho; }

        static string NomeElemento(string chave, string valor)
        {
            if (chave.Equals("CNPJCPF", StringComparison.OrdinalIgnoreCase)) return Digitos(valor).Length == 11 ? "CPF" : "CNPJ";
            return nomes.FirstOrDefault(n => n.Equals(chave, StringComparison.OrdinalIgnoreCase)) ?? chave;
        }

        /// <summary>Dates as the XML writes them (dh*: date, time and offset; others: date); "12,50" as "12.50".</summary>
        static string Valor(string chave, string v)
        {
            if (Regex.IsMatch(v, @"^-?\d+,\d+$")) return v.Replace(',', '.');
            DateTime d;
            // Every dh* value is written with the fixed offset -03:00, whatever the state or the
            // date, whereas the library writes the UTC offset of the issuer's state for that date,
            // which differs in states west of Brasília's time zone.
            if (v.Contains("/") && Regex.IsMatch(chave, "^d[A-Z]|^dh", RegexOptions.IgnoreCase) && Data(v, out d))
                return chave.StartsWith("dh", StringComparison.OrdinalIgnoreCase) ? d.ToString("yyyy-MM-dd'T'HH:mm:ss") + "-03:00" : d.ToString("yyyy-MM-dd");
            return v;
        }

        internal static bool Data(string v, out DateTime d)
        {
            v = (v ?? "").Trim();
            if (Regex.IsMatch(v, @"[+-]\d\d:\d\d$") && v.Contains("T")) v = v.Substring(0, v.Length - 6);
            return DateTime.TryParse(v, new CultureInfo("pt-BR"), DateTimeStyles.None, out d)
                || DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        internal static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        /// <summary>First non-empty value among the '|' alternatives; each path step matches element names without case.</summary>
        internal static string V(XElement e, string caminhos)
        {
            foreach (var c in caminhos.Split('|'))
            {
                var atual = e;
                foreach (var p in c.Split('/'))
                {
                    atual = atual?.Elements().FirstOrDefault(x => x.Name.LocalName.Equals(p, StringComparison.OrdinalIgnoreCase));
                }
                if (atual != null && (atual.HasElements || atual.Value.Trim() != "")) return atual.HasElements ? "*" : atual.Value.Trim();
            }
            return "";
        }

        internal XElement InfDe(XElement raiz) => raiz.Elements().FirstOrDefault(e => e.Name.LocalName == Inf);

        /// <summary>Mod-11 check digit of the first 43 digits: weights 2..9 from the right; remainders 0 and 1 give 0.</summary>
        internal static int DigitoChave(string chave43)
        {
            int soma = 0, peso = 2;
            for (int i = chave43.Length - 1; i >= 0; i--) { soma += (chave43[i] - '0') * peso; peso = peso == 9 ? 2 : peso + 1; }
            int r = soma % 11;
            return r < 2 ? 0 : 11 - r;
        }

        /// <summary>cUF(2) AAMM(4) CNPJ(14) mod(2) serie(3) number(9) tpEmis(1) code(8) DV(1), or null with the missing fields.</summary>
        internal string CalcularChave(XElement inf, List<string> faltando)
        {
            var v = Chave.Select(c => V(inf, c)).ToArray();
            DateTime dh;
            string[] nomesCampo = { "cUF", "dhEmi", "CNPJ", "mod", "serie", "numero", "tpEmis", "codigo" };
            for (int i = 0; i < 8; i++)
                if (i != 3 && i != 6 && (v[i] == "" || (i != 1 && Digitos(v[i]) == "") || (i == 1 && !Data(v[i], out dh))))
                    faltando.Add(Chave[i].Split('|')[0]);
            if (faltando.Count > 0) return null;
            Data(v[1], out dh);
            string c43 = Digitos(v[0]).PadLeft(2, '0') + dh.ToString("yyMM") + Digitos(v[2]).PadLeft(14, '0')
                + (Digitos(v[3]) == "" ? ModPadrao : Digitos(v[3])).PadLeft(2, '0') + Digitos(v[4]).PadLeft(3, '0')
                + Digitos(v[5]).PadLeft(9, '0') + (Digitos(v[6]) == "" ? "1" : Digitos(v[6]).Substring(0, 1)) + Digitos(v[7]).PadLeft(8, '0');
            if (c43.Length != 43) { faltando.Add("chave de acesso com " + c43.Length + " digitos"); return null; }
            return c43 + DigitoChave(c43);
        }

        /// <summary>
        /// The library's signature digests the canonicalized (C14N) inf element under the
        /// enveloped-signature transform. Here the SHA-1 is taken of the element's plain
        /// serialization, which keeps versao before Id and is not canonicalized, so it need not
        /// equal the DigestValue a real signature would carry for the same XML.
        /// </summary>
        internal static string Digest(XElement inf) =>
            Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(inf.ToString(SaveOptions.DisableFormatting))));

        internal static bool CnpjValido(string c)
        {
            if (c.Length == 11) return CpfValido(c);
            if (c.Length != 14 || c.Distinct().Count() == 1) return false;
            int[] p = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            for (int n = 12; n <= 13; n++)
            {
                int s = 0;
                for (int i = 0; i < n; i++) s += (c[i] - '0') * p[i + 13 - n];
                int r = s % 11, dv = r < 2 ? 0 : 11 - r;
                if (c[n] - '0' != dv) return false;
            }
            return true;
        }

        static bool CpfValido(string c)
        {
            if (c.Distinct().Count() == 1) return false;
            for (int n = 9; n <= 10; n++)
            {
                int s = 0;
                for (int i = 0; i < n; i++) s += (c[i] - '0') * (n + 1 - i);
                int dv = s * 10 % 11 % 10;
                if (c[n] - '0' != dv) return false;
            }
            return true;
        }

        /// <summary>The checks a document passes before it is signed or authorized, as (status, reason) pairs:
        /// required fields (225), then the totals; an empty list means none failed.</summary>
        internal List<KeyValuePair<int, string>> Verificar(XElement inf)
        {
            // The library validates the whole XML against the official XSD schemas. Here only the
            // access-key fields and the paths in Obrigatorios and ObrigatoriosItem are checked,
            // and for presence only, except that the key fields must also hold digits or a date. A
            // malformed value anywhere else passes.
            var erros = new List<KeyValuePair<int, string>>();
            Action<int, string> erro = (c, m) => erros.Add(new KeyValuePair<int, string>(c, "Rejeicao: " + m));
            var faltando = new List<string>();
            CalcularChave(inf, faltando);
            faltando.AddRange(Obrigatorios.Where(o => V(inf, o) == ""));
            foreach (var det in inf.Elements().Where(e => e.Name.LocalName == "det"))
                faltando.AddRange(ObrigatoriosItem.Where(o => V(det, o) == "").Select(o => "det[" + (string)det.Attribute("nItem") + "]/" + o));
            foreach (var f in faltando) erro(225, "Falha no Schema XML [" + f + " ausente ou invalido]");
            if (faltando.Count > 0) return erros;
            var cnpj = Digitos(V(inf, "emit/CNPJ|emit/CPF"));
            if (!CnpjValido(cnpj)) erro(207, "CNPJ do emitente invalido");
            Func<XElement, string, decimal> d = (e, c) => ACBrLibBase.Dec(V(e, c));
            if (Tipo == "NFe")
            {
                var dets = inf.Elements().Where(e => e.Name.LocalName == "det").ToList();
                foreach (var det in dets)
                    if (Math.Abs(d(det, "prod/qCom") * d(det, "prod/vUnCom") - d(det, "prod/vProd")) > 0.01m)
                        erro(629, "Valor do Produto difere do produto Valor Unitario de Comercializacao e Quantidade Comercial [nItem:" + (string)det.Attribute("nItem") + "]");
                // the ICMS group follows the issuer's regime: CSOSN (and only its codes) under CRT 1, CST otherwise
                bool simples = V(inf, "emit/CRT") == "1";
                foreach (var det in dets)
                {
                    string n = " [nItem:" + (string)det.Attribute("nItem") + "]", csosn = V(det, "imposto/ICMS/CSOSN");
                    if (simples && V(det, "imposto/ICMS/CST") != "") erro(590, "Informado CST para emissor do Simples Nacional (CRT=1)" + n);
                    if (!simples && csosn != "") erro(591, "Informado CSOSN para emissor que nao e do Simples Nacional (CRT diferente de 1)" + n);
                    if (csosn != "" && !new[] { "101", "102", "103", "201", "202", "203", "300", "400", "500", "900" }.Contains(csosn))
                        erro(225, "Falha no Schema XML [det[" + (string)det.Attribute("nItem") + "]/imposto/ICMS/CSOSN invalido: " + csosn + "]");
                }
                var tot = "total/ICMSTot/";
                decimal somaProd = dets.Where(x => V(x, "prod/indTot") != "0").Sum(x => d(x, "prod/vProd"));
                if (Math.Abs(somaProd - d(inf, tot + "vProd")) > 0.01m) erro(564, "Total do Produto / Servico difere do somatorio dos itens");
                decimal vnf = d(inf, tot + "vProd") - d(inf, tot + "vDesc") - d(inf, tot + "vICMSDeson") + d(inf, tot + "vST") + d(inf, tot + "vFCPST")
                    + d(inf, tot + "vFrete") + d(inf, tot + "vSeg") + d(inf, tot + "vOutro") + d(inf, tot + "vII") + d(inf, tot + "vIPI") + d(inf, tot + "vIPIDevol");
                if (Math.Abs(vnf - d(inf, tot + "vNF")) > 0.01m) erro(610, "Total da NF difere do somatorio dos Valores compoe o valor Total da NF");
                if (V(inf, "ide/mod") == "65")
                {
                    var pags = inf.Elements().Where(e => e.Name.LocalName == "pag").SelectMany(p => p.Elements().Where(e => e.Name.LocalName == "detPag")).ToList();
                    if (pags.Count == 0 || pags.Sum(p => d(p, "vPag")) < d(inf, tot + "vNF"))
                        erro(865, "Total dos pagamentos menor que o total da nota");
                }
            }
            else if (Tipo == "CTe")
            {
                if (d(inf, "vPrest/vRec") > d(inf, "vPrest/vTPrest")) erro(531, "Valor a receber maior que o valor total da prestacao");
            }
            else
            {
                int nfe = inf.Elements().Count(e => e.Name.LocalName == "infNFe"), cte = inf.Elements().Count(e => e.Name.LocalName == "infCTe");
                if (ACBrLibBase.Dec(V(inf, "tot/qNFe")) != nfe || ACBrLibBase.Dec(V(inf, "tot/qCTe")) != cte)
                    erro(458, "Quantidade de documentos informados difere do total (qNFe/qCTe)");
            }
            return erros;
        }
    }

    /// <summary>One document in a fiscal class's list.</summary>
    internal sealed class DocumentoDFe
    {
        public ModeloDFe Modelo;
        public XElement Raiz;
        public string Chave;
        public string XmlProc, Protocolo;

        public XElement Inf => Modelo.InfDe(Raiz);
        public string Mod => ModeloDFe.V(Inf, Modelo.Chave[3]) is var m && m != "" ? m : Modelo.ModPadrao;
        public string Cnpj => ModeloDFe.Digitos(ModeloDFe.V(Inf, Modelo.Chave[2]));
        public bool Assinado => Raiz.Elements().Any(e => e.Name.LocalName == "Signature");

        /// <summary>Builds the document from the INI; a missing code (cNF, cCT, cMDF) is drawn as the library does.</summary>
        public static DocumentoDFe DeIni(ModeloDFe m, ACBrIniFile ini)
        {
            var doc = new DocumentoDFe { Modelo = m, Raiz = m.MontarXml(ini) };
            var inf = doc.Inf;
            var campoCodigo = m.Chave[7].Split('/');
            var ide = inf.Elements().FirstOrDefault(e => e.Name.LocalName == "ide");
            if (ide != null && ModeloDFe.V(inf, m.Chave[7]) == "")
                ide.Add(new XElement(inf.Name.Namespace + campoCodigo[1], new Random().Next(10000000, 99999999).ToString()));
            doc.AtualizarChave();
            return doc;
        }

        /// <summary>Sets the Id attribute and cDV from the fields; returns the missing fields when the key can't be made.</summary>
        public List<string> AtualizarChave()
        {
            var faltando = new List<string>();
            Chave = Modelo.CalcularChave(Inf, faltando);
            if (Chave == null) return faltando;
            Inf.SetAttributeValue("Id", Modelo.Tipo + Chave);
            var ide = Inf.Elements().FirstOrDefault(e => e.Name.LocalName == "ide");
            var cdv = ide.Elements().FirstOrDefault(e => e.Name.LocalName == "cDV");
            if (cdv != null) cdv.Value = Chave.Substring(43); else ide.Add(new XElement(Inf.Name.Namespace + "cDV", Chave.Substring(43)));
            return faltando;
        }

        /// <summary>No certificate signs here: the document gets the digest of its content, which the SEFAZ stand-in checks.</summary>
        public void Assinar()
        {
            var faltando = AtualizarChave();
            if (Chave == null) throw new Exception("Erro ao assinar " + Modelo.Nome + ": chave de acesso nao pode ser montada, campos ausentes: " + string.Join(", ", faltando));
            Raiz.Elements().Where(e => e.Name.LocalName == "Signature").Remove();
            XNamespace ds = "http://www.w3.org/2000/09/xmldsig#";
            // The element holds only a Reference with its DigestValue. A signature made by the
            // library also carries CanonicalizationMethod, SignatureMethod, Transforms, a
            // SignatureValue made with the certificate's private key, and the certificate in
            // KeyInfo.
            Raiz.Add(new XElement(ds + "Signature", new XElement(ds + "SignedInfo", new XElement(ds + "Reference",
                new XAttribute("URI", "#" + Modelo.Tipo + Chave), new XElement(ds + "DigestValue", ModeloDFe.Digest(Inf))))));
        }

        public string Xml => XmlProc ?? Raiz.ToString(SaveOptions.DisableFormatting);
    }
}
