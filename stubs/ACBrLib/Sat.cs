// Stand-in for ACBrLib.Sat.ACBrSat and the SAT device it drives (CF-e-SAT, model 59). No device is attached:
// the stand-in device keeps its memory (serial number, activation code and signAC bound at its first use, numbering,
// the CF-e it issued) in SatEquipamento.ini beside the program and answers from what it is sent, always as the test
// environment: a sale that passes its checks becomes a CF-e under a new key (6000), one that fails gets the reason
// (6010); only the last sale, less than 30 minutes old and not cancelled yet, can be cancelled (7000).
// Settings read: [SAT] CodigoDeAtivacao, SignAC; [SATConfig] ide_CNPJ, ide_numeroCaixa, ide_cUF, emit_CNPJ, emit_IE,
// emit_indRatISSQN (each used where the sale's INI leaves it out); [Extrato] PathPDF (folder of the printed extract).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ACBrLib.Core;
using ACBrLib.Core.DFe;

namespace ACBrLib.Sat
{
    public class ACBrSat : ACBrLibBase
    {
        bool inicializado;
        static readonly Random sorteio = new Random();

        public ACBrSat(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }

        static string Memoria => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SatEquipamento.ini");

        public void Inicializar() => inicializado = true;

        public void DesInicializar() => inicializado = false;

        static string D(decimal v) => v.ToString("0.00", CultureInfo.InvariantCulture);

        /// <summary>Runs f on the device's memory after checking the activation code (8 to 32 characters, the one bound at
        /// first use) and, when asked, the signAC; a failed check gives its code (base + 1 or base + 4) and reason.</summary>
        T Equipamento<T>(int codigoBase, bool assinatura, Func<ACBrIniFile, ACBrIniSection, T> f, Func<int, string, T> erro)
        {
            if (!inicializado) throw new Exception("SAT nao inicializado");
            string codigo = Ler("SAT", "CodigoDeAtivacao"), sign = Ler("SAT", "SignAC");
            return Sefaz.Base(Memoria, b =>
            {
                var eq = b["SAT"];
                if (eq["NumeroSerie"] == "") lock (sorteio) eq["NumeroSerie"] = sorteio.Next(100000000, 999999999).ToString();
                if (codigo.Length < 8 || codigo.Length > 32 || (eq["CodigoDeAtivacao"] != "" && eq["CodigoDeAtivacao"] != codigo))
                    return erro(codigoBase + 1, "Codigo de ativacao invalido");
                eq["CodigoDeAtivacao"] = codigo;
                if (assinatura && (sign == "" || (eq["SignAC"] != "" && eq["SignAC"] != sign))) return erro(codigoBase + 4, "Vinculacao do AC nao confere");
                if (assinatura) eq["SignAC"] = sign;
                return f(b, eq);
            });
        }

        static RetornoResposta Resposta(string secao, int codigo, string texto, Action<ACBrIniSection> mais = null)
        {
            var ini = new ACBrIniFile();
            var s = ini[secao];
            s["CodigoDeRetorno"] = codigo.ToString(); s["RetornoStr"] = texto;
            lock (sorteio) s["NumeroSessao"] = sorteio.Next(100000, 999999).ToString();
            s["TimeStamp"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            mais?.Invoke(s);
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>[Resposta] 10000, then [STATUSSAT] with the device's serial number, clock and numbering.</summary>
        public RetornoResposta ConsultarStatusOperacional() => Equipamento(10000, false, (b, eq) =>
        {
            var r = Resposta("Resposta", 10000, "Resposta com Sucesso");
            var ini = ACBrIniFile.Parse(r.Resposta);
            var s = ini["STATUSSAT"];
            var emitidos = b.Secoes.Where(x => x.Name.StartsWith("CFe")).Select(x => x.Name.Substring(3)).ToList();
            // The network mode, battery level, software and layout versions and operating state
            // are fixed values in this stub, where a real SAT reports its own.
            s["NSERIE"] = eq["NumeroSerie"]; s["TIPO_LAN"] = "DHCP"; s["NIVEL_BATERIA"] = "ALTO"; s["DH_ATUAL"] = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
            s["VER_SB"] = "01.00.00"; s["VER_LAYOUT"] = "00.08"; s["ULTIMO_CFe"] = eq["Ultimo"]; s["LISTA_INICIAL"] = emitidos.FirstOrDefault() ?? "";
            s["LISTA_FINAL"] = emitidos.LastOrDefault() ?? ""; s["ESTADO_OPERACAO"] = "0"; s["TpAmb"] = "2";
            return new RetornoResposta { Resposta = ini.ToString() };
        }, (c, t) => Resposta("Resposta", c, t));

        /// <summary>Takes the next number and draws the code; the key: cUF AAMM CNPJ 59 serial(9) nCFe(6) cNF(6) DV.</summary>
        static string NovaChave(ACBrIniSection eq, string cUF, string cnpj, DateTime dh, out string nCFe, out string cNF)
        {
            eq["Sequencia"] = ((eq["Sequencia"] == "" ? 0 : int.Parse(eq["Sequencia"])) % 999999 + 1).ToString();
            nCFe = int.Parse(eq["Sequencia"]).ToString("D6");
            lock (sorteio) cNF = sorteio.Next(100000, 999999).ToString();
            var c43 = cUF + dh.ToString("yyMM") + cnpj + "59" + eq["NumeroSerie"] + nCFe + cNF;
            return c43 + ModeloDFe.DigitoChave(c43);
        }

        /// <summary>
        /// The signature holds only a Reference to the CF-e's Id with a digest of infCFe. It has no
        /// SignatureValue or certificate, unlike a real SAT, which signs the CF-e with its own
        /// certificate.
        /// </summary>
        static XElement Assinado(XElement raiz, string chave)
        {
            var inf = raiz.Element("infCFe");
            XNamespace ds = "http://www.w3.org/2000/09/xmldsig#";
            raiz.Add(new XElement(ds + "Signature", new XElement(ds + "SignedInfo", new XElement(ds + "Reference",
                new XAttribute("URI", "#CFe" + chave), new XElement(ds + "DigestValue", ModeloDFe.Digest(inf))))));
            return raiz;
        }

        static string Valor(ACBrIniFile ini, string secao, string chave) => ini.Secao(secao)?[chave] ?? "";

        /// <summary>[ENVIO]: the CF-e made from the sale's INI ([Identificacao], [Emitente], [Destinatario], [ProdutoNNN] with
        /// [ICMSNNN]/[PISNNN]/[COFINSNNN], [PagtoNNN]); 6000 with chaveConsulta and XML, or 6010 with the reason.</summary>
        public RetornoResposta CriarEnviarCFe(string eArquivoIni)
        {
            var ini = ACBrIniFile.Parse(ACBrDFeBase.Conteudo(eArquivoIni));
            string Cfg(string secao, string chave, string cfg) { var v = Valor(ini, secao, chave); return v != "" ? v : Ler("SATConfig", cfg); }
            string cnpjSw = ModeloDFe.Digitos(Cfg("Identificacao", "CNPJ", "ide_CNPJ")), caixa = Cfg("Identificacao", "numeroCaixa", "ide_numeroCaixa");
            string cnpj = ModeloDFe.Digitos(Cfg("Emitente", "CNPJ", "emit_CNPJ")), ie = ModeloDFe.Digitos(Cfg("Emitente", "IE", "emit_IE"));
            string cUF = ModeloDFe.Digitos(Ler("SATConfig", "ide_cUF")), doc = ModeloDFe.Digitos(Valor(ini, "Destinatario", "CNPJCPF"));
            var erros = new List<string>();
            if (!ModeloDFe.CnpjValido(cnpj)) erros.Add("CNPJ do emitente invalido");
            if (ie == "") erros.Add("IE do emitente nao informada");
            if (cnpjSw.Length != 14 || !ModeloDFe.CnpjValido(cnpjSw)) erros.Add("CNPJ da software house invalido (ide_CNPJ)");
            if (doc != "" && !ModeloDFe.CnpjValido(doc)) erros.Add("CPF/CNPJ do destinatario invalido");
            XElement E(string n, object v) => new XElement(n, v);
            var dets = new List<XElement>();
            decimal vProdT = 0, vDescT = 0, vOutroT = 0, vICMST = 0, vPIST = 0, vCOFINST = 0, vCFe = 0;
            foreach (var p in ini.Secoes.Where(s => Regex.IsMatch(s.Name, @"^Produto\d{3}$", RegexOptions.IgnoreCase)))
            {
                var n = p.Name.Substring(7);
                foreach (var c in new[] { "cProd", "xProd", "CFOP", "uCom", "qCom", "vUnCom", "indRegra" })
                    if (p[c].Trim() == "") erros.Add("Item " + n + ": " + c + " nao informado");
                decimal q = Dec(p["qCom"]), vUn = Dec(p["vUnCom"]), vProd = Math.Round(q * vUn, 2), vDesc = Dec(p["vDesc"]), vOutro = Dec(p["vOutro"]);
                decimal vItem = vProd - vDesc + vOutro;
                if (q <= 0) erros.Add("Item " + n + ": quantidade deve ser maior que zero");
                if (vDesc > vProd) erros.Add("Item " + n + ": desconto maior que o valor do produto");
                var prod = new XElement("prod", p.Itens.Where(kv => kv.Value.Trim() != "" && kv.Key != "vProd" && kv.Key != "vItem").Select(kv => E(kv.Key, kv.Value.Trim())),
                    E("vProd", D(vProd)), E("vItem", D(vItem)));
                var icms = ini.Secao("ICMS" + n);
                string cst = icms?["CST"] ?? "", csosn = icms?["CSOSN"] ?? "";
                decimal vICMS = cst == "00" || cst == "20" || cst == "90" ? Math.Round(vItem * Dec(icms["pICMS"]) / 100, 2) : 0;
                var grupoIcms = new XElement(csosn != "" ? (csosn == "900" ? "ICMSSN900" : "ICMSSN102") : vICMS > 0 || cst == "00" ? "ICMS00" : "ICMS40",
                    E("Orig", icms?["Orig"] ?? "0"), csosn != "" ? E("CSOSN", csosn) : E("CST", cst),
                    icms != null && icms["pICMS"] != "" && csosn == "" ? new[] { E("pICMS", icms["pICMS"]), E("vICMS", D(vICMS)) } : null);
                Func<string, XElement> contrib = t =>
                {
                    var sec = ini.Secao(t + n);
                    string c = sec?["CST"] ?? "";
                    decimal pc = Dec(sec?["p" + t]), v = Math.Round(vItem * pc / 100, 2);
                    if (t == "PIS") vPIST += v; else vCOFINST += v;
                    var nome = t + (c == "01" || c == "02" ? "Aliq" : c == "49" ? "SN" : Regex.IsMatch(c, "^0[4-9]$") ? "NT" : "Outr");
                    return new XElement(t, new XElement(nome, E("CST", c), pc > 0 ? new[] { E("vBC", D(vItem)), E("p" + t, sec["p" + t]), E("v" + t, D(v)) } : null));
                };
                dets.Add(new XElement("det", new XAttribute("nItem", int.Parse(n)), prod, new XElement("imposto", new XElement("ICMS", grupoIcms), contrib("PIS"), contrib("COFINS"))));
                vProdT += vProd; vDescT += vDesc; vOutroT += vOutro; vICMST += vICMS; vCFe += vItem;
            }
            if (dets.Count == 0) erros.Add("Nenhum item informado");
            var pags = ini.Secoes.Where(s => Regex.IsMatch(s.Name, @"^Pagto\d{3}$", RegexOptions.IgnoreCase)).ToList();
            decimal pago = pags.Sum(s => Dec(s["vMP"]));
            if (pags.Count == 0 || pago < vCFe) erros.Add("Total pago (" + D(pago) + ") menor que o total do CF-e (" + D(vCFe) + ")");
            return Equipamento(6000, true, (b, eq) =>
            {
                if (erros.Count > 0) return Resposta("ENVIO", 6010, "Erro de validacao do conteudo: " + string.Join("; ", erros));
                var dh = DateTime.Now;
                string nCFe, cNF, uf = cUF.Length == 2 ? cUF : "35";
                var chave = NovaChave(eq, uf, cnpj, dh, out nCFe, out cNF);
                // assinaturaQRCODE is filled below with a digest of these joined fields, not with
                // the signature a real SAT makes over them with its private key.
                var qr = string.Join("|", chave, dh.ToString("yyyyMMddHHmmss"), D(vCFe), doc);
                var cfe = Assinado(new XElement("CFe", new XElement("infCFe", new XAttribute("Id", "CFe" + chave), new XAttribute("versao", "0.08"),
                    new XAttribute("versaoDadosEnt", "0.08"), new XAttribute("versaoSB", "010000"),
                    new XElement("ide", E("cUF", uf), E("cNF", cNF), E("mod", "59"), E("nserieSAT", eq["NumeroSerie"]), E("nCFe", nCFe),
                        E("dEmi", dh.ToString("yyyyMMdd")), E("hEmi", dh.ToString("HHmmss")), E("cDV", chave.Substring(43)), E("tpAmb", "2"), E("CNPJ", cnpjSw),
                        E("signAC", eq["SignAC"]), E("assinaturaQRCODE", ModeloDFe.Digest(new XElement("qr", qr))), E("numeroCaixa", ModeloDFe.Digitos(caixa).PadLeft(3, '0'))),
                    new XElement("emit", E("CNPJ", cnpj), E("IE", ie), E("indRatISSQN", Cfg("Emitente", "indRatISSQN", "emit_indRatISSQN") is var r && r != "" ? r : "N")),
                    new XElement("dest", doc == "" ? null : new[] { E(doc.Length == 11 ? "CPF" : "CNPJ", doc), Valor(ini, "Destinatario", "xNome") is var xn && xn != "" ? E("xNome", xn) : null }),
                    dets,
                    new XElement("total", new XElement("ICMSTot", E("vICMS", D(vICMST)), E("vProd", D(vProdT)), E("vDesc", D(vDescT)), E("vPIS", D(vPIST)),
                        E("vCOFINS", D(vCOFINST)), E("vPISST", "0.00"), E("vCOFINSST", "0.00"), E("vOutro", D(vOutroT))), E("vCFe", D(vCFe))),
                    new XElement("pgto", pags.Select(s => new XElement("MP", E("cMP", s["cMP"].PadLeft(2, '0')), E("vMP", D(Dec(s["vMP"]))))), E("vTroco", D(pago - vCFe))))), chave);
                var m = b["CFe" + chave];
                m["Situacao"] = "emitido"; m["DhEmi"] = dh.ToString("s", CultureInfo.InvariantCulture); m["VCFe"] = D(vCFe);
                m["Digest"] = ModeloDFe.Digest(cfe.Element("infCFe"));
                eq["Ultimo"] = chave;
                var xml = cfe.ToString(SaveOptions.DisableFormatting);
                return Resposta("ENVIO", 6000, "Emitido com sucesso", s => { s["chaveConsulta"] = "CFe" + chave; s["valorTotalCFe"] = D(vCFe); s["XML"] = xml; });
            }, (c, t) => Resposta("ENVIO", c, t));
        }

        /// <summary>[CANCELAMENTO]: 7000 with the cancellation CF-e (its own key, chCanc the sale's) when the XML is the last
        /// sale this device issued, unchanged, not cancelled and less than 30 minutes old; 7002 for a CF-e it did not issue, 7007 otherwise.</summary>
        public RetornoResposta CancelarCFe(string eArquivoXml)
        {
            XElement venda;
            try { venda = XElement.Parse(ACBrDFeBase.Conteudo(eArquivoXml)); }
            catch (Exception ex) { return Resposta("CANCELAMENTO", 7007, "Erro de validacao do conteudo: XML invalido (" + ex.Message + ")"); }
            var inf = venda.DescendantsAndSelf("infCFe").FirstOrDefault();
            var chave = ModeloDFe.Digitos((string)inf?.Attribute("Id"));
            return Equipamento(7000, true, (b, eq) =>
            {
                var m = chave.Length == 44 ? b.Secao("CFe" + chave) : null;
                DateTime dh;
                if (m == null || venda.Name.LocalName != "CFe") return Resposta("CANCELAMENTO", 7002, "Cupom invalido: CF-e nao emitido por este equipamento");
                if (m["Digest"] != ModeloDFe.Digest(inf)) return Resposta("CANCELAMENTO", 7007, "Erro de validacao do conteudo: XML difere do CF-e emitido");
                if (m["Situacao"] == "cancelado") return Resposta("CANCELAMENTO", 7007, "Erro de validacao do conteudo: CF-e ja cancelado");
                if (eq["Ultimo"] != chave) return Resposta("CANCELAMENTO", 7007, "Erro de validacao do conteudo: so a ultima venda pode ser cancelada");
                DateTime.TryParse(m["DhEmi"], CultureInfo.InvariantCulture, DateTimeStyles.None, out dh);
                if (dh < DateTime.Now.AddMinutes(-30)) return Resposta("CANCELAMENTO", 7007, "Erro de validacao do conteudo: prazo de 30 minutos para cancelamento excedido");
                var agora = DateTime.Now;
                string nCFe, cNF;
                string ide(string n) => inf.Element("ide")?.Element(n)?.Value ?? "";
                var nova = NovaChave(eq, chave.Substring(0, 2), chave.Substring(6, 14), agora, out nCFe, out cNF);
                XElement E(string n, object v) => new XElement(n, v);
                var canc = Assinado(new XElement("CFeCanc", new XElement("infCFe", new XAttribute("Id", "CFe" + nova), new XAttribute("chCanc", "CFe" + chave),
                    new XAttribute("versao", "0.08"), E("dEmi", ide("dEmi")), E("hEmi", ide("hEmi")),
                    new XElement("ide", E("cUF", nova.Substring(0, 2)), E("cNF", cNF), E("mod", "59"), E("nserieSAT", eq["NumeroSerie"]), E("nCFe", nCFe),
                        E("dEmi", agora.ToString("yyyyMMdd")), E("hEmi", agora.ToString("HHmmss")), E("cDV", nova.Substring(43)), E("tpAmb", "2"),
                        E("CNPJ", ide("CNPJ")), E("signAC", ide("signAC")), E("assinaturaQRCODE", ModeloDFe.Digest(new XElement("qr", nova + "|" + chave))),
                        E("numeroCaixa", ide("numeroCaixa"))),
                    new XElement(inf.Element("emit")), new XElement(inf.Element("dest") ?? new XElement("dest")),
                    new XElement("total", E("vCFe", inf.Element("total")?.Element("vCFe")?.Value ?? "0.00")))), nova);
                m["Situacao"] = "cancelado"; m["Cancelamento"] = nova;
                var xml = canc.ToString(SaveOptions.DisableFormatting);
                return Resposta("CANCELAMENTO", 7000, "Cupom cancelado com sucesso", s => { s["chaveConsulta"] = "CFe" + nova; s["XML"] = xml; });
            }, (c, t) => Resposta("CANCELAMENTO", c, t));
        }

        /// <summary>The sale's extract as plain text, written to [Extrato] PathPDF (else beside the program) as {key}-extrato.txt;
        /// no printer is attached, so the printer name is not used.</summary>
        public void ImprimirExtratoVenda(string eArquivoXml, string eNomeImpressora = "")
        {
            if (!inicializado) throw new Exception("SAT nao inicializado");
            var cfe = XElement.Parse(ACBrDFeBase.Conteudo(eArquivoXml));
            var inf = cfe.DescendantsAndSelf("infCFe").FirstOrDefault() ?? throw new Exception("XML nao contem um CF-e");
            string V(XElement e, string caminho) => caminho.Split('/').Aggregate(e, (x, n) => x?.Element(n))?.Value ?? "";
            var chave = ModeloDFe.Digitos((string)inf.Attribute("Id"));
            var sb = new StringBuilder();
            sb.Append("CNPJ ").Append(V(inf, "emit/CNPJ")).Append("  IE ").Append(V(inf, "emit/IE")).Append("\r\n");
            sb.Append("Extrato No. ").Append(V(inf, "ide/nCFe")).Append("\r\nCUPOM FISCAL ELETRONICO - SAT\r\n");
            var doc = V(inf, "dest/CNPJ") + V(inf, "dest/CPF");
            if (doc != "") sb.Append("CPF/CNPJ do Consumidor: ").Append(doc).Append(' ').Append(V(inf, "dest/xNome")).Append("\r\n");
            sb.Append("#  COD  DESC  QTD UN  VL UN R$  VL ITEM R$\r\n");
            foreach (var det in inf.Elements("det"))
                sb.Append((string)det.Attribute("nItem")).Append("  ").Append(V(det, "prod/cProd")).Append("  ").Append(V(det, "prod/xProd")).Append("  ")
                  .Append(V(det, "prod/qCom")).Append(' ').Append(V(det, "prod/uCom")).Append(" X ").Append(V(det, "prod/vUnCom")).Append("  ").Append(V(det, "prod/vItem"))
                  .Append(V(det, "prod/vDesc") is var vd && Dec(vd) > 0 ? "\r\n   desconto -" + vd : "").Append("\r\n");
            sb.Append("TOTAL R$ ").Append(V(inf, "total/vCFe")).Append("\r\n");
            foreach (var mp in inf.Element("pgto")?.Elements("MP") ?? Enumerable.Empty<XElement>())
                sb.Append("Meio de pagamento ").Append(V(mp, "cMP")).Append("  ").Append(V(mp, "vMP")).Append("\r\n");
            sb.Append("Troco R$ ").Append(V(inf, "pgto/vTroco")).Append("\r\n");
            sb.Append("SAT No. ").Append(V(inf, "ide/nserieSAT")).Append("  ").Append(V(inf, "ide/dEmi")).Append(' ').Append(V(inf, "ide/hEmi")).Append("\r\n");
            sb.Append(Regex.Replace(chave, ".{4}", "$0 ").Trim()).Append("\r\n");
            sb.Append("QR Code: ").Append(string.Join("|", chave, V(inf, "ide/dEmi") + V(inf, "ide/hEmi"), V(inf, "total/vCFe"), doc, V(inf, "ide/assinaturaQRCODE"))).Append("\r\n");
            if (V(inf, "ide/tpAmb") == "2") sb.Append("EMITIDO EM AMBIENTE DE TESTES - SEM VALOR FISCAL\r\n");
            var pasta = Ler("Extrato", "PathPDF");
            pasta = pasta != "" ? Caminho(pasta) : AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, chave + "-extrato.txt"), sb.ToString(), Encoding.UTF8);
        }
    }
}
