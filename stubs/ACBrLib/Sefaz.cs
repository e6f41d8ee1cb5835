// Stand-in for the SEFAZ web services (authorization, query, events, service status) that the ACBrLib
// fiscal classes talk to. It always answers as the homologation (test) environment, from what it is sent:
// a document that passes the checks is authorized under a new protocol number, one that fails is rejected
// with the reason; a cancellation or closing is accepted only for a document it authorized and did not
// cancel. What it authorized is kept in SefazHomologacao.ini beside the program.
using System;
using System.Collections.Generic;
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

        static T Base<T>(Func<ACBrIniFile, T> f)
        {
            lock (trava)
            using (Trancar())
            {
                var b = ACBrIniFile.Load(Arquivo);
                var r = f(b);
                b.Save(Arquivo);
                return r;
            }
        }

        /// <summary>Several programs may share the file: each holds a lock file while it reads and writes it.</summary>
        static FileStream Trancar()
        {
            for (int i = 0; ; i++)
            {
                try { return new FileStream(Arquivo + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 1, FileOptions.DeleteOnClose); }
                catch (IOException) when (i < 200) { System.Threading.Thread.Sleep(50); }
            }
        }

        /// <summary>15 digits: kind (1 protocol, 2 receipt), cUF, year, sequence.</summary>
        static string Numero(ACBrIniFile b, string cUF, char tipo)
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
                else
                {
                    r.CStat = 100;
                    r.XMotivo = "Autorizado o uso " + (m.Tipo == "NFe" ? "da " : "do ") + nome;
                    r.NProt = Numero(b, r.Chave.Substring(0, 2), '1');
                    r.DigVal = digest;
                    var s = b[r.Chave];
                    s["Tipo"] = m.Tipo; s["Situacao"] = "100"; s["NProt"] = r.NProt; s["DhRecbto"] = r.DhRecbto; s["NRec"] = nRec; s["DigVal"] = r.DigVal;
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
                if (cancela && (xJust ?? "").Trim().Length < 15) rejeita(225, "Falha no Schema XML [xJust deve ter de 15 a 255 caracteres]");
                if (!cancela && nProtInformado != "" && nProtInformado != s["NProt"]) rejeita(218, "Protocolo de autorizacao informado difere do protocolo do " + nome);
                if (s["Situacao"] == "101") rejeita(cancela ? 573 : 218, cancela ? "Duplicidade de evento" : nome + " ja esta cancelado");
                if (s["Situacao"] == "132") rejeita(cancela ? 609 : 573, cancela ? nome + " ja encerrado" : "Duplicidade de evento");
            }
            if (r.CStat == 0)
            {
                r.CStat = 135;
                r.XMotivo = "Evento registrado e vinculado a " + nome;
                r.NProt = Numero(b, r.Chave.Substring(0, 2), '1');
                s["Situacao"] = cancela ? "101" : "132";
                s["NProt" + tpEvento] = r.NProt;
            }
            XNamespace ns = m.Ns;
            string ch = "ch" + m.Tipo;
            var inf = new XElement(ns + "infEvento", new XAttribute("Id", "ID" + tpEvento + r.Chave + "01"),
                new XElement(ns + "cOrgao", r.Chave.Substring(0, 2)), new XElement(ns + "tpAmb", "2"), new XElement(ns + (ModeloDFe.Digitos(cnpj).Length == 11 ? "CPF" : "CNPJ"), ModeloDFe.Digitos(cnpj)),
                new XElement(ns + ch, r.Chave), new XElement(ns + "dhEvento", r.DhRecbto), new XElement(ns + "tpEvento", tpEvento),
                new XElement(ns + "nSeqEvento", "1"), new XElement(ns + "detEvento", new XElement(ns + "descEvento", cancela ? "Cancelamento" : "Encerramento"), detalhe(ns, s?["NProt"] ?? "")));
            r.Xml = new XElement(ns + m.Evento, new XAttribute("versao", m.Versao), new XElement(ns + "evento", inf),
                new XElement(ns + "retEvento", new XElement(ns + "infEvento", new XElement(ns + "tpAmb", "2"), new XElement(ns + "verAplic", VerAplic),
                    new XElement(ns + "cStat", r.CStat), new XElement(ns + "xMotivo", r.XMotivo), new XElement(ns + ch, r.Chave),
                    new XElement(ns + "tpEvento", tpEvento), new XElement(ns + "dhRegEvento", r.DhRecbto), new XElement(ns + "nProt", r.NProt))))
                .ToString(SaveOptions.DisableFormatting);
            return r;
        });

        /// <summary>Keys and protocols of the authorized MDF-e of an issuer that were neither closed nor cancelled.</summary>
        internal static List<KeyValuePair<string, string>> NaoEncerrados(string cnpj) => Base(b => b.Secoes
            .Where(s => s["Tipo"] == "MDFe" && s["Situacao"] == "100" && s.Name.Substring(6, 14) == ModeloDFe.Digitos(cnpj).PadLeft(14, '0'))
            .Select(s => new KeyValuePair<string, string>(s.Name, s["NProt"])).ToList());
    }
}
