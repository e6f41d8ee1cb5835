// Stand-in for the SEFAZ web services (authorization, query, events, voiding of numbers, service status) and the
// national environment's (recipient manifestation, DF-e distribution) that the ACBrLib fiscal classes talk to.
// It always answers as the homologation (test) environment, from what it is sent: a document that passes the
// checks is authorized under a new protocol number, one that fails is rejected with the reason; a cancellation
// or closing is accepted only for a document it authorized and did not cancel; an NF-e naming another CNPJ as
// recipient is distributed to that CNPJ under the next NSU. What it authorized is kept in SefazHomologacao.ini
// beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ACBrLib.Core
{
    internal static class Sefaz
    {
        public const string VerAplic = "SEFAZ-HOMOLOGACAO-1.0";
        static readonly object trava = new object();
        static readonly string[] ufs = { "11RO", "12AC", "13AM", "14RR", "15PA", "16AP", "17TO", "21MA", "22PI", "23CE", "24RN", "25PB", "26PE", "27AL",
            "28SE", "29BA", "31MG", "32ES", "33RJ", "35SP", "41PR", "42SC", "43RS", "50MS", "51MT", "52GO", "53DF" };

        internal static string Arquivo => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SefazHomologacao.ini");

        internal sealed class Retorno
        {
            public int CStat;
            public string XMotivo = "", NProt = "", Chave = "", DigVal = "", Xml = "", DhRecbto = Agora(), NRec = "";
        }

        internal static string Agora() => DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss") + "-03:00";

        internal static string CodigoUF(string uf) => ufs.FirstOrDefault(u => u.Substring(2).Equals(uf ?? "", StringComparison.OrdinalIgnoreCase))?.Substring(0, 2) ?? "";

        static T Base<T>(Func<ACBrIniFile, T> f) => Base(Arquivo, f);

        /// <summary>Reads the INI file, lets f change it and writes it back (also the SAT stand-in's memory).</summary>
        internal static T Base<T>(string arquivo, Func<ACBrIniFile, T> f)
        {
            lock (trava)
            using (Trancar(arquivo))
            {
                var b = ACBrIniFile.Load(arquivo);
                var r = f(b);
                b.Save(arquivo);
                return r;
            }
        }

        /// <summary>Several programs may share the file: each holds a lock file while it reads and writes it.</summary>
        static FileStream Trancar(string arquivo)
        {
            for (int i = 0; ; i++)
            {
                try { return new FileStream(arquivo + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 1, FileOptions.DeleteOnClose); }
                catch (IOException) when (i < 200) { System.Threading.Thread.Sleep(50); }
            }
        }

        /// <summary>15 digits: kind (1 protocol, 2 receipt), cUF, year, sequence.</summary>
        internal static string Numero(ACBrIniFile b, string cUF, char tipo)
        {
            var s = b["Sefaz"];
            long n = (s["Sequencia"] == "" ? 0 : long.Parse(s["Sequencia"])) + 1;
            s["Sequencia"] = n.ToString();
            return tipo + cUF.PadLeft(2, '0').Substring(0, 2) + DateTime.Now.ToString("yy") + n.ToString("D10");
        }

        internal static string NovoRecibo(string cUF) => Base(b => Numero(b, cUF, '2'));

        /// <summary>Authorizes or rejects one signed document sent in a batch with the receipt nRec.</summary>
        internal static Retorno Autorizar(ModeloDFe m, string xml, string nRec)
        {
            var r = new Retorno { NRec = nRec };
            XElement raiz = null;
            try { raiz = XElement.Parse(xml); } catch (Exception ex) { r.CStat = 225; r.XMotivo = "Rejeicao: Falha no Schema XML [" + ex.Message + "]"; }
            var inf = raiz == null ? null : m.InfDe(raiz);
            if (raiz != null && inf == null) { r.CStat = 225; r.XMotivo = "Rejeicao: Falha no Schema XML [" + m.Inf + " ausente]"; }
            if (inf == null) return Gravar(r, nRec, m);
            string nome = m.NomeDoc(ModeloDFe.V(inf, m.Chave[3]));
            r.Chave = ModeloDFe.Digitos((string)inf.Attribute("Id"));
            var faltando = new List<string>();
            var calculada = m.CalcularChave(inf, faltando);
            var erros = m.Verificar(inf);
            var assinatura = raiz.Elements().FirstOrDefault(e => e.Name.LocalName == "Signature");
            DateTime dh;
            ModeloDFe.Data(ModeloDFe.V(inf, m.Chave[1]), out dh);
            Action<int, string> rejeita = (c, t) => { if (r.CStat == 0) { r.CStat = c; r.XMotivo = "Rejeicao: " + t; } };
            if (ModeloDFe.V(inf, "ide/tpAmb") != "2") rejeita(252, "Ambiente informado diverge do Ambiente de recebimento");
            if (erros.Count > 0) { r.CStat = erros[0].Key; r.XMotivo = erros[0].Value; }
            // Only the DigestValue is compared with the digest of the inf element; the signature
            // value and the signer's certificate are not checked, though the real service
            // validates both.
            if (assinatura == null) rejeita(298, "Assinatura difere do padrao do Sistema");
            else if (assinatura.Descendants().FirstOrDefault(e => e.Name.LocalName == "DigestValue")?.Value != ModeloDFe.Digest(inf))
                rejeita(297, "Assinatura difere do calculado");
            if (calculada != null && r.Chave != calculada)
            {
                if (r.Chave.Length == 44 && r.Chave.Substring(0, 43) == calculada.Substring(0, 43)) rejeita(253, "Digito Verificador da chave de acesso composta invalida");
                else rejeita(502, "Erro na Chave de Acesso - Campo Id nao corresponde a concatenacao dos campos correspondentes");
            }
            if (dh > DateTime.Now.AddMinutes(5)) rejeita(703, "Data-Hora de Emissao posterior ao horario de recebimento");
            if (r.CStat != 0) return Gravar(r, nRec, m);
            var digest = assinatura.Descendants().First(e => e.Name.LocalName == "DigestValue").Value;
            return Base(b =>
            {
                var mesma = b.Secao(r.Chave);
                string cnpj = r.Chave.Substring(6, 14), mod = r.Chave.Substring(20, 2), serie = r.Chave.Substring(22, 3), num = r.Chave.Substring(25, 9);
                var outra = b.Secoes.FirstOrDefault(s => s["Tipo"] == m.Tipo && s.Name != r.Chave && s.Name.Length == 44
                    && s.Name.Substring(6, 14) == cnpj && s.Name.Substring(20, 14) == mod + serie + num);
                string ch = m.Tipo == "NFe" ? "chNFe:" : m.Tipo == "CTe" ? "chCTe: " : "chMDFe: ";
                if (mesma != null) { r.CStat = 204; r.XMotivo = "Rejeicao: Duplicidade de " + nome + " [nProt:" + mesma["NProt"] + "][dhAut:" + mesma["DhRecbto"] + "]"; }
                else if (outra != null)
                {
                    r.CStat = 539;
                    r.XMotivo = "Rejeicao: Duplicidade de " + nome + ", com diferenca na Chave de Acesso [" + ch + outra.Name + "]"
                        + (m.Tipo == "NFe" ? "[nRec:" + outra["NRec"] + "]" : "[nProt:" + outra["NProt"] + "]");
                }
                else if (m.Tipo == "NFe" && Inutilizado(b, cnpj, mod, serie, long.Parse(num), long.Parse(num)))
                { r.CStat = 206; r.XMotivo = "Rejeicao: " + nome + " ja esta inutilizada na Base de dados da SEFAZ"; }
                else
                {
                    r.CStat = 100;
                    r.XMotivo = "Autorizado o uso " + (m.Tipo == "NFe" ? "da " : "do ") + nome;
                    r.NProt = Numero(b, r.Chave.Substring(0, 2), '1');
                    r.DigVal = digest;
                    var s = b[r.Chave];
                    s["Tipo"] = m.Tipo; s["Situacao"] = "100"; s["NProt"] = r.NProt; s["DhRecbto"] = r.DhRecbto; s["NRec"] = nRec; s["DigVal"] = r.DigVal;
                    var dest = ModeloDFe.Digitos(ModeloDFe.V(inf, "dest/CNPJ|dest/CPF"));
                    if (m.Tipo == "NFe" && mod == "55" && dest != "" && dest.PadLeft(14, '0') != cnpj)
                    {
                        // Kept for the distribution (DF-e) to the recipient: a note issued against another CNPJ gets the next NSU.
                        var sq = b["Sefaz"];
                        sq["NSU"] = ((sq["NSU"] == "" ? 0 : long.Parse(sq["NSU"])) + 1).ToString();
                        s["NSU"] = sq["NSU"]; s["Dest"] = dest.PadLeft(14, '0'); s["XNome"] = ModeloDFe.V(inf, "emit/xNome"); s["IE"] = ModeloDFe.V(inf, "emit/IE");
                        s["DhEmi"] = ModeloDFe.V(inf, "ide/dhEmi|ide/dEmi"); s["TpNF"] = ModeloDFe.V(inf, "ide/tpNF"); s["VNF"] = ModeloDFe.V(inf, "total/ICMSTot/vNF"); s["Xml"] = xml;
                    }
                }
                GravarRecibo(b, r, nRec);
                return r;
            });
        }

        static Retorno Gravar(Retorno r, string nRec, ModeloDFe m) => Base(b => { GravarRecibo(b, r, nRec); return r; });

        static void GravarRecibo(ACBrIniFile b, Retorno r, string nRec)
        {
            var s = b["Recibo" + nRec];
            s["Doc" + (s.Chaves.Count + 1).ToString("D3")] = string.Join("|", r.Chave, r.CStat, r.NProt, r.DhRecbto, r.DigVal, r.XMotivo);
        }

        /// <summary>What the receipt's batch gave for each document; null for an unknown receipt.</summary>
        internal static List<Retorno> ConsultarRecibo(string nRec) => Base(b =>
        {
            var s = b.Secao("Recibo" + nRec);
            return s?.Itens.Select(kv => kv.Value.Split(new[] { '|' }, 6))
                .Select(p => new Retorno { Chave = p[0], CStat = int.Parse(p[1]), NProt = p[2], DhRecbto = p[3], DigVal = p[4], XMotivo = p[5], NRec = nRec }).ToList();
        });

        internal static Retorno Consultar(ModeloDFe m, string chave) => Base(b =>
        {
            var r = new Retorno { Chave = ModeloDFe.Digitos(chave) };
            var s = ChaveValida(r) ? b.Secao(r.Chave) : null;
            if (r.CStat != 0) return r;
            string nome = m.NomeDoc(r.Chave.Substring(20, 2));
            if (s == null || s["Tipo"] != m.Tipo) { r.CStat = 217; r.XMotivo = "Rejeicao: " + nome + " nao consta na base de dados da SEFAZ"; return r; }
            r.CStat = int.Parse(s["Situacao"]);
            r.NProt = s["NProt"]; r.DigVal = s["DigVal"]; r.DhRecbto = s["DhRecbto"];
            r.XMotivo = r.CStat == 100 ? "Autorizado o uso " + (m.Tipo == "NFe" ? "da " : "do ") + nome
                : r.CStat == 101 ? "Cancelamento de " + nome + " homologado" : "Encerramento de " + nome + " homologado";
            return r;
        });

        static bool ChaveValida(Retorno r)
        {
            if (r.Chave.Length == 44 && ModeloDFe.DigitoChave(r.Chave.Substring(0, 43)) == r.Chave[43] - '0') return true;
            r.CStat = 236; r.XMotivo = "Rejeicao: Chave de Acesso com digito verificador invalido";
            return false;
        }

        /// <summary>Cancellation (110111) or, for an MDF-e, closing (110112) of a document it authorized.</summary>
        internal static Retorno Evento(ModeloDFe m, string chave, string tpEvento, string cnpj, string xJust, string nProtInformado, Func<XNamespace, string, object[]> detalhe) => Base(b =>
        {
            var r = new Retorno { Chave = ModeloDFe.Digitos(chave) };
            var s = ChaveValida(r) ? b.Secao(r.Chave) : null;
            if (r.CStat != 0) return r;
            string nome = m.NomeDoc(r.Chave.Substring(20, 2));
            bool cancela = tpEvento == "110111";
            Action<int, string> rejeita = (c, t) => { if (r.CStat == 0) { r.CStat = c; r.XMotivo = "Rejeicao: " + t; } };
            if (s == null || s["Tipo"] != m.Tipo) rejeita(217, nome + " nao consta na base de dados da SEFAZ");
            else
            {
                if (ModeloDFe.Digitos(cnpj).PadLeft(14, '0') != r.Chave.Substring(6, 14))
                    rejeita(574, "O autor do evento diverge do emissor do " + nome);
                // Only the lower bound of xJust is checked here. A justification longer than 255
                // characters passes in this stub, where the real schema rejects it; the same holds
                // for the checks in Manifestacao and Inutilizar.
                if (cancela && (xJust ?? "").Trim().Length < 15) rejeita(225, "Falha no Schema XML [xJust deve ter de 15 a 255 caracteres]");
                if (!cancela && nProtInformado != "" && nProtInformado != s["NProt"]) rejeita(218, "Protocolo de autorizacao informado difere do protocolo do " + nome);
                if (s["Situacao"] == "101") rejeita(cancela ? 573 : 218, cancela ? "Duplicidade de evento" : nome + " ja esta cancelado");
                if (s["Situacao"] == "132") rejeita(cancela ? 609 : 573, cancela ? nome + " ja encerrado" : "Duplicidade de evento");
            }
            // No cancellation deadline is checked before the event is registered, where the real
            // service refuses a cancellation sent after the legal term.
            if (r.CStat == 0)
            {
                r.CStat = 135;
                r.XMotivo = "Evento registrado e vinculado a " + nome;
                r.NProt = Numero(b, r.Chave.Substring(0, 2), '1');
                s["Situacao"] = cancela ? "101" : "132";
                s["NProt" + tpEvento] = r.NProt;
            }
            r.Xml = XmlEvento(m, r, r.Chave.Substring(0, 2), tpEvento, cnpj, r.DhRecbto, cancela ? "Cancelamento" : "Encerramento", detalhe(m.Ns, s?["NProt"] ?? ""));
            return r;
        });

        /// <summary>The event with its answer (procEvento{Tipo}).</summary>
        static string XmlEvento(ModeloDFe m, Retorno r, string cOrgao, string tpEvento, string autor, string dhEvento, string desc, object[] detalhe)
        {
            XNamespace ns = m.Ns;
            string ch = "ch" + m.Tipo;
            var inf = new XElement(ns + "infEvento", new XAttribute("Id", "ID" + tpEvento + r.Chave + "01"),
                new XElement(ns + "cOrgao", cOrgao), new XElement(ns + "tpAmb", "2"), new XElement(ns + (ModeloDFe.Digitos(autor).Length == 11 ? "CPF" : "CNPJ"), ModeloDFe.Digitos(autor)),
                new XElement(ns + ch, r.Chave), new XElement(ns + "dhEvento", dhEvento), new XElement(ns + "tpEvento", tpEvento),
                new XElement(ns + "nSeqEvento", "1"), new XElement(ns + "detEvento", new XElement(ns + "descEvento", desc), detalhe));
            return new XElement(ns + m.Evento, new XAttribute("versao", m.Versao), new XElement(ns + "evento", inf),
                new XElement(ns + "retEvento", new XElement(ns + "infEvento", new XElement(ns + "tpAmb", "2"), new XElement(ns + "verAplic", VerAplic),
                    new XElement(ns + "cStat", r.CStat), new XElement(ns + "xMotivo", r.XMotivo), new XElement(ns + ch, r.Chave),
                    new XElement(ns + "tpEvento", tpEvento), new XElement(ns + "dhRegEvento", r.DhRecbto), new XElement(ns + "nProt", r.NProt))))
                .ToString(SaveOptions.DisableFormatting);
        }

        internal static string DescricaoManifestacao(string tpEvento) =>
            tpEvento == "210200" ? "Confirmacao da Operacao" : tpEvento == "210210" ? "Ciencia da Operacao"
            : tpEvento == "210220" ? "Desconhecimento da Operacao" : tpEvento == "210240" ? "Operacao nao Realizada" : null;

        /// <summary>Recipient manifestation (210200, 210210, 210220, 210240), sent to the national environment (cOrgao 91) by the
        /// note's recipient. A key it does not know is registered without a note (136), as the national environment does
        /// for a note it has not received yet.</summary>
        internal static Retorno Manifestacao(string chave, string tpEvento, string cnpj, string xJust, string dhEvento, string cOrgao) => Base(b =>
        {
            var m = ModeloDFe.NFe;
            var r = new Retorno { Chave = ModeloDFe.Digitos(chave) };
            Action<int, string> rejeita = (c, t) => { if (r.CStat == 0) { r.CStat = c; r.XMotivo = "Rejeicao: " + t; } };
            var desc = DescricaoManifestacao(tpEvento);
            if (!ChaveValida(r)) return r;
            var s = b.Secao(r.Chave);
            if (s != null && s["Tipo"] != "NFe") s = null;
            var evs = b["Evento" + r.Chave];
            if (desc == null) rejeita(491, "O tpEvento informado invalido");
            if (cOrgao != "91") rejeita(250, "UF diverge da UF autorizadora (manifestacao do destinatario: cOrgao 91)");
            if (tpEvento == "210240" && (xJust ?? "").Trim().Length < 15) rejeita(225, "Falha no Schema XML [xJust deve ter de 15 a 255 caracteres]");
            if (s != null && s["Dest"] != ModeloDFe.Digitos(cnpj).PadLeft(14, '0')) rejeita(574, "O autor do evento diverge do destinatario da NF-e");
            if (s != null && s["Situacao"] == "101") rejeita(650, "Evento de manifestacao do destinatario para NF-e cancelada");
            if (evs[tpEvento] != "") rejeita(573, "Duplicidade de evento");
            if (r.CStat == 0)
            {
                r.CStat = s != null ? 135 : 136;
                r.XMotivo = s != null ? "Evento registrado e vinculado a NF-e" : "Evento registrado, mas nao vinculado a NF-e";
                r.NProt = Numero(b, "91", '1');
                evs[tpEvento] = r.NProt;
            }
            if (evs.Chaves.Count == 0) b.Remover(evs.Name);
            XNamespace ns = m.Ns;
            r.Xml = XmlEvento(m, r, cOrgao, tpEvento, cnpj, dhEvento, desc ?? "", new object[] { tpEvento == "210240" ? new XElement(ns + "xJust", xJust) : null });
            return r;
        });

        /// <summary>Whether numbers voided for the issuer, model and series meet the range ini..fin.</summary>
        static bool Inutilizado(ACBrIniFile b, string cnpj, string mod, string serie, long ini, long fin) => b.Secoes.Any(s => s["Tipo"] == "Inut"
            && s["CNPJ"] == cnpj && s["Mod"] == mod && s["Serie"] == serie && long.Parse(s["NNFIni"]) <= fin && ini <= long.Parse(s["NNFFin"]));

        /// <summary>Voiding of unused numbers (102); refused when a number of the range was authorized (241) or voided (256).</summary>
        internal static Retorno Inutilizar(string cUF, string cnpj, string xJust, int ano, int mod, int serie, int ini, int fin) => Base(b =>
        {
            var r = new Retorno();
            Action<int, string> rejeita = (c, t) => { if (r.CStat == 0) { r.CStat = c; r.XMotivo = "Rejeicao: " + t; } };
            cnpj = ModeloDFe.Digitos(cnpj).PadLeft(14, '0');
            string sMod = mod.ToString("D2"), sSerie = serie.ToString("D3"), aa = (ano % 100).ToString("D2");
            if (cUF == "") rejeita(226, "Codigo da UF do Emitente diverge da UF autorizadora");
            if ((xJust ?? "").Trim().Length < 15) rejeita(225, "Falha no Schema XML [xJust deve ter de 15 a 255 caracteres]");
            if (ini < 1 || fin < ini) rejeita(225, "Falha no Schema XML [faixa " + ini + " a " + fin + " invalida]");
            if (!ModeloDFe.CnpjValido(cnpj)) rejeita(207, "CNPJ do emitente invalido");
            if (b.Secoes.Any(s => s["Tipo"] == "NFe" && s.Name.Length == 44 && s.Name.Substring(6, 16) == cnpj + sMod && s.Name.Substring(22, 3) == sSerie
                && int.Parse(s.Name.Substring(25, 9)) >= ini && int.Parse(s.Name.Substring(25, 9)) <= fin))
                rejeita(241, "Um numero da faixa ja foi utilizado");
            if (Inutilizado(b, cnpj, sMod, sSerie, ini, fin)) rejeita(256, "Uma NF-e da faixa ja esta inutilizada na Base de dados da SEFAZ");
            string id = "ID" + cUF + aa + cnpj + sMod + sSerie + ini.ToString("D9") + fin.ToString("D9");
            if (r.CStat == 0)
            {
                r.CStat = 102; r.XMotivo = "Inutilizacao de numero homologado";
                r.NProt = Numero(b, cUF, '1');
                var s = b["Inut" + id];
                s["Tipo"] = "Inut"; s["CNPJ"] = cnpj; s["Mod"] = sMod; s["Serie"] = sSerie; s["NNFIni"] = ini.ToString(); s["NNFFin"] = fin.ToString();
                s["NProt"] = r.NProt; s["DhRecbto"] = r.DhRecbto;
            }
            XNamespace ns = ModeloDFe.NFe.Ns;
            Func<string, object[]> campos = o => new object[] { new XElement(ns + "tpAmb", "2"), o == null ? null : new XElement(ns + "xServ", "INUTILIZAR"),
                new XElement(ns + "cUF", cUF), new XElement(ns + "ano", aa), new XElement(ns + "CNPJ", cnpj), new XElement(ns + "mod", sMod),
                new XElement(ns + "serie", serie), new XElement(ns + "nNFIni", ini), new XElement(ns + "nNFFin", fin) };
            r.Xml = new XElement(ns + "ProcInutNFe", new XAttribute("versao", "4.00"),
                new XElement(ns + "inutNFe", new XAttribute("versao", "4.00"), new XElement(ns + "infInut", new XAttribute("Id", id), campos(""), new XElement(ns + "xJust", xJust))),
                new XElement(ns + "retInutNFe", new XAttribute("versao", "4.00"), new XElement(ns + "infInut", new XElement(ns + "tpAmb", "2"), new XElement(ns + "verAplic", VerAplic),
                    new XElement(ns + "cStat", r.CStat), new XElement(ns + "xMotivo", r.XMotivo), campos(null).Skip(2), new XElement(ns + "dhRecbto", r.DhRecbto),
                    r.NProt == "" ? null : new XElement(ns + "nProt", r.NProt)))).ToString(SaveOptions.DisableFormatting);
            return r;
        });

        /// <summary>The authorized document joined to its authorization ({tipo}Proc).</summary>
        internal static string Proc(ModeloDFe m, XElement raiz, Retorno r)
        {
            XNamespace ns = m.Ns;
            return new XElement(ns + (m.Tipo.ToLower() + "Proc"), new XAttribute("versao", m.Versao), raiz,
                new XElement(ns + ("prot" + m.Tipo), new XAttribute("versao", m.Versao), new XElement(ns + "infProt", new XAttribute("Id", "ID" + r.NProt),
                    new XElement(ns + "tpAmb", "2"), new XElement(ns + "verAplic", VerAplic), new XElement(ns + ("ch" + m.Tipo), r.Chave),
                    new XElement(ns + "dhRecbto", r.DhRecbto), new XElement(ns + "nProt", r.NProt), new XElement(ns + "digVal", r.DigVal),
                    new XElement(ns + "cStat", r.CStat), new XElement(ns + "xMotivo", r.XMotivo)))).ToString(SaveOptions.DisableFormatting);
        }

        internal sealed class Distribuicao
        {
            public int CStat;
            public string XMotivo, UltNSU, MaxNSU;
            public List<KeyValuePair<string, string>> Documentos = new List<KeyValuePair<string, string>>();
        }

        /// <summary>DF-e distribution to the interested CNPJ/CPF: the NF-e of other issuers naming it as recipient, after an NSU
        /// (up to 50), at one NSU or by key. A note comes whole (procNFe) once the recipient registered 210200 or 210210, as a
        /// summary (resNFe) before. Asking again after NSU within an hour of being told there was nothing more is refused (656).</summary>
        internal static Distribuicao Distribuir(string cnpjCpf, string ultNSU, string nsu, string chave) => Base(b =>
        {
            var d = new Distribuicao();
            var interessado = ModeloDFe.Digitos(cnpjCpf).PadLeft(14, '0');
            var docs = b.Secoes.Where(s => s["Tipo"] == "NFe" && s["NSU"] != "" && s["Dest"] == interessado).OrderBy(s => long.Parse(s["NSU"])).ToList();
            long max = docs.Count == 0 ? 0 : long.Parse(docs.Last()["NSU"]), ult = ultNSU == null ? 0 : long.Parse("0" + ModeloDFe.Digitos(ultNSU));
            var controle = b["DistDFe" + interessado];
            IEnumerable<ACBrIniSection> achados;
            if (chave != null)
            {
                var s = b.Secao(ModeloDFe.Digitos(chave));
                if (s != null && s["Tipo"] == "NFe" && s["NSU"] != "" && s["Dest"] != interessado) { d.CStat = 640; d.XMotivo = "Rejeicao: CNPJ/CPF do interessado nao possui permissao para consultar esta NF-e"; }
                achados = docs.Where(x => x == s);
            }
            else if (nsu != null) achados = docs.Where(x => x["NSU"] == long.Parse("0" + ModeloDFe.Digitos(nsu)).ToString());
            else
            {
                DateTime nada;
                achados = docs.Where(x => long.Parse(x["NSU"]) > ult).Take(50).ToList();
                if (ult > max) { d.CStat = 589; d.XMotivo = "Rejeicao: Numero do NSU informado superior ao maior NSU da base de dados do Ambiente Nacional"; }
                else if (!achados.Any() && DateTime.TryParse(controle["Nada"], CultureInfo.InvariantCulture, DateTimeStyles.None, out nada) && nada > DateTime.Now.AddHours(-1))
                { d.CStat = 656; d.XMotivo = "Rejeicao: Consumo Indevido (Deve ser aguardado 1 hora para efetuar nova solicitacao caso nao existam mais documentos a serem pesquisados)"; }
            }
            foreach (var s in d.CStat == 0 ? achados : new ACBrIniSection[0])
            {
                var evs = b.Secao("Evento" + s.Name);
                var r = new Retorno { Chave = s.Name, CStat = 100, XMotivo = "Autorizado o uso da NF-e", NProt = s["NProt"], DhRecbto = s["DhRecbto"], DigVal = s["DigVal"] };
                XNamespace ns = ModeloDFe.NFe.Ns;
                var xml = evs != null && (evs["210200"] != "" || evs["210210"] != "") ? Proc(ModeloDFe.NFe, XElement.Parse(s["Xml"]), r)
                    : new XElement(ns + "resNFe", new XAttribute("versao", "1.01"), new XElement(ns + "chNFe", s.Name),
                        new XElement(ns + (s.Name.Substring(6, 3) == "000" && ModeloDFe.CnpjValido(s.Name.Substring(9, 11)) ? "CPF" : "CNPJ"), s.Name.Substring(6, 14)),
                        new XElement(ns + "xNome", s["XNome"]), new XElement(ns + "IE", s["IE"]), new XElement(ns + "dhEmi", s["DhEmi"]), new XElement(ns + "tpNF", s["TpNF"]),
                        new XElement(ns + "vNF", s["VNF"]), new XElement(ns + "digVal", s["DigVal"]), new XElement(ns + "dhRecbto", s["DhRecbto"]),
                        new XElement(ns + "nProt", s["NProt"]), new XElement(ns + "cSitNFe", s["Situacao"] == "101" ? "3" : "1")).ToString(SaveOptions.DisableFormatting);
                d.Documentos.Add(new KeyValuePair<string, string>(s["NSU"], xml));
            }
            if (d.CStat == 0)
            {
                d.CStat = d.Documentos.Count > 0 ? 138 : 137;
                d.XMotivo = d.Documentos.Count > 0 ? "Documento localizado" : "Nenhum documento localizado";
            }
            bool porUlt = chave == null && nsu == null;
            if (porUlt && d.CStat != 656) controle["Nada"] = d.CStat == 137 ? DateTime.Now.ToString("s", CultureInfo.InvariantCulture) : "";
            if (controle["Nada"] == "") b.Remover(controle.Name);
            d.UltNSU = (d.Documentos.Count > 0 ? long.Parse(d.Documentos.Last().Key) : porUlt ? Math.Min(ult, max) : 0).ToString("D15");
            d.MaxNSU = max.ToString("D15");
            return d;
        });

        /// <summary>Keys and protocols of the authorized MDF-e of an issuer that were neither closed nor cancelled.</summary>
        internal static List<KeyValuePair<string, string>> NaoEncerrados(string cnpj) => Base(b => b.Secoes
            .Where(s => s["Tipo"] == "MDFe" && s["Situacao"] == "100" && s.Name.Substring(6, 14) == ModeloDFe.Digitos(cnpj).PadLeft(14, '0'))
            .Select(s => new KeyValuePair<string, string>(s.Name, s["NProt"])).ToList());
    }
}
