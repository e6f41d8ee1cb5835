// Stand-in for ACBrLib: what the document classes ACBrNFe, ACBrCTe and ACBrMDFe share: the list of loaded
// documents, loading from INI or XML, signing, sending to the SEFAZ stand-in and its answers in INI form,
// the plain-text DANFE/DACTE/DAMDFE and e-mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Xml.Linq;
using ACBrLib.Core.DFe;

namespace ACBrLib.Core
{
    public abstract class ACBrDFeBase : ACBrLibBase
    {
        internal readonly List<DocumentoDFe> Documentos = new List<DocumentoDFe>();

        protected ACBrDFeBase(string eArqConfig, string eChaveCrypt) : base(eArqConfig, eChaveCrypt) { }

        internal abstract ModeloDFe Modelo { get; }
        internal abstract ACBrSessao Sessao { get; }

        public void LimparLista() => Documentos.Clear();

        /// <summary>The events loaded by CarregarEventoINI, each its [EVENTOnnn] section, for EnviarEvento.</summary>
        internal readonly List<ACBrIniSection> Eventos = new List<ACBrIniSection>();

        public void LimparListaEventos() => Eventos.Clear();

        internal static string Conteudo(string arquivoOuTexto)
        {
            var t = (arquivoOuTexto ?? "").Trim();
            return !t.StartsWith("<") && !t.Contains("\n") && t.Length > 0 && File.Exists(Caminho(t)) ? File.ReadAllText(Caminho(t), Encoding.UTF8) : t;
        }

        /// <summary>Adds the document described by the INI (text or file name) to the list.</summary>
        public void CarregarINI(string eArquivoOuIni) => Documentos.Add(DocumentoDFe.DeIni(Modelo, ACBrIniFile.Parse(Conteudo(eArquivoOuIni))));

        /// <summary>Adds a document from its XML (text or file name), signed or authorized.</summary>
        public void CarregarXML(string eArquivoOuXml)
        {
            var raiz = XElement.Parse(Conteudo(eArquivoOuXml));
            var doc = raiz.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == Modelo.Raiz)
                ?? throw new Exception("XML nao contem um " + Modelo.Nome);
            var d = new DocumentoDFe { Modelo = Modelo, Raiz = new XElement(doc) };
            d.Chave = ModeloDFe.Digitos((string)d.Inf?.Attribute("Id"));
            d.Protocolo = raiz.Descendants().FirstOrDefault(e => e.Name.LocalName == "nProt")?.Value;
            if (raiz != doc) d.XmlProc = raiz.ToString(SaveOptions.DisableFormatting);
            Documentos.Add(d);
        }

        DocumentoDFe Doc(int i)
        {
            if (i < 0 || i >= Documentos.Count) throw new Exception("Indice " + i + " fora da lista de " + Modelo.Nome + " (" + Documentos.Count + " carregado(s))");
            return Documentos[i];
        }

        public void Assinar() => Documentos.ForEach(d => d.Assinar());

        /// <summary>Runs the checks of every loaded document and throws with the reasons of those that fail.</summary>
        protected void ValidarDocumentos()
        {
            var erros = Documentos.SelectMany(d => Modelo.Verificar(d.Inf).Select(e => e.Value)).ToList();
            if (erros.Count > 0) throw new Exception("Erro ao validar " + Modelo.Nome + ":\n" + string.Join("\n", erros));
        }

        public string ObterXml(int aIndex) => Doc(aIndex).Xml;

        /// <summary>The configured document folder (Path{NFe|CTe|MDFe}), separated by CNPJ, model and month as set; null when none is set.</summary>
        string Pasta(DocumentoDFe d)
        {
            var p = Ler(Sessao, "Path" + Modelo.Tipo);
            if (p == "") return null;
            p = Caminho(p);
            if (LerBool(Sessao, "SepararPorCNPJ")) p = Path.Combine(p, d.Cnpj);
            if (LerBool(Sessao, "SepararPorModelo")) p = Path.Combine(p, Modelo.Pasta(d.Mod));
            DateTime dh;
            if (LerBool(Sessao, "SepararPorMes") && ModeloDFe.Data(ModeloDFe.V(d.Inf, Modelo.Chave[1]), out dh)) p = Path.Combine(p, dh.ToString("yyyyMM"));
            return p;
        }

        protected string Gravar(int aIndex, string eNomeArquivo, string ePathArquivo)
        {
            var d = Doc(aIndex);
            var pasta = string.IsNullOrEmpty(ePathArquivo) ? Pasta(d) ?? AppDomain.CurrentDomain.BaseDirectory : Caminho(ePathArquivo);
            var arq = Path.Combine(pasta, string.IsNullOrEmpty(eNomeArquivo) ? d.Chave + Modelo.Sufixo : eNomeArquivo);
            Directory.CreateDirectory(pasta);
            File.WriteAllText(arq, d.Xml, new UTF8Encoding(false));
            return arq;
        }

        internal static void Cabecalho(ACBrIniSection s, int cStat, string xMotivo, string cUF, string dh)
        {
            s["Versao"] = "4.00"; s["TpAmb"] = "2"; s["VerAplic"] = Sefaz.VerAplic; s["CStat"] = cStat.ToString(); s["XMotivo"] = xMotivo;
            s["CUF"] = cUF; s["DhRecbto"] = dh;
        }

        /// <summary>Signs what is unsigned and sends the list as one batch. The answer: [Envio] with the document's status
        /// when synchronous (the batch's 103 otherwise, then [Retorno] with the batch's 104), then one [{Tipo}{chave}] per document.</summary>
        public EnvioRetornoResposta Enviar(int aLote, bool imprimir = false, bool sincrono = false)
        {
            if (Documentos.Count == 0) throw new Exception("Nenhum " + Modelo.Nome + " carregado");
            foreach (var d in Documentos.Where(d => !d.Assinado)) d.Assinar();
            var cUF = Documentos[0].Chave.Substring(0, 2);
            var nRec = Sefaz.NovoRecibo(cUF);
            var rets = Documentos.Select(d => Sefaz.Autorizar(Modelo, d.Xml, nRec)).ToList();
            for (int i = 0; i < Documentos.Count; i++)
                if (rets[i].CStat == 100) Autorizado(Documentos[i], rets[i]);
            var ini = new ACBrIniFile();
            var envio = ini["Envio"];
            var r0 = rets[0];
            if (sincrono)
            {
                Cabecalho(envio, r0.CStat, r0.XMotivo, cUF, r0.DhRecbto);
                envio["nRec"] = nRec; envio["NProt"] = r0.NProt; envio["ChaveDFe"] = r0.Chave; envio["Xml"] = r0.CStat == 100 ? Documentos[0].Xml : "";
            }
            else
            {
                Cabecalho(envio, 103, "Lote recebido com sucesso", cUF, r0.DhRecbto);
                envio["nRec"] = nRec;
                var ret = ini["Retorno"];
                Cabecalho(ret, 104, "Lote processado", cUF, r0.DhRecbto);
                ret["nRec"] = nRec; ret["ChaveDFe"] = r0.Chave; ret["Protocolo"] = r0.NProt;
            }
            for (int i = 0; i < Documentos.Count; i++) SecaoDocumento(ini, rets[i], rets[i].CStat == 100 ? Documentos[i].Xml : "");
            if (imprimir) Imprimir();
            return new EnvioRetornoResposta { Resposta = ini.ToString(), Envio = new DFeRespostaBase { CStat = int.Parse(envio["CStat"]), XMotivo = envio["XMotivo"] } };
        }

        void SecaoDocumento(ACBrIniFile ini, Sefaz.Retorno r, string xml)
        {
            var s = ini[Modelo.Tipo + r.Chave];
            s["Id"] = r.NProt == "" ? "" : "ID" + r.NProt; s["tpAmb"] = "2"; s["verAplic"] = Sefaz.VerAplic; s["chDFe"] = r.Chave;
            s["dhRecbto"] = r.DhRecbto; s["nProt"] = r.NProt; s["digVal"] = r.DigVal; s["cStat"] = r.CStat.ToString(); s["xMotivo"] = r.XMotivo;
            s["nRec"] = r.NRec; s["XML"] = xml;
        }

        /// <summary>Joins the authorization to the document (the {tipo}Proc XML) and saves it to the configured folder.</summary>
        void Autorizado(DocumentoDFe d, Sefaz.Retorno r)
        {
            d.Protocolo = r.NProt;
            d.XmlProc = Sefaz.Proc(Modelo, d.Raiz, r);
            if (Pasta(d) != null) Gravar(Documentos.IndexOf(d), "", "");
        }

        protected RetornoResposta ReciboConsultado(string aRecibo)
        {
            var rets = Sefaz.ConsultarRecibo(aRecibo);
            var ini = new ACBrIniFile();
            var s = ini["Retorno"];
            if (rets == null) { Cabecalho(s, 225, "Rejeicao: Recibo " + aRecibo + " nao encontrado", "", Sefaz.Agora()); return new RetornoResposta { Resposta = ini.ToString() }; }
            Cabecalho(s, 104, "Lote processado", aRecibo.Substring(1, 2), rets[0].DhRecbto);
            s["nRec"] = aRecibo;
            foreach (var r in rets)
            {
                var d = Documentos.FirstOrDefault(x => x.Chave == r.Chave);
                if (d != null && r.CStat == 100 && d.XmlProc == null) Autorizado(d, r);
                SecaoDocumento(ini, r, r.CStat == 100 && d != null ? d.Xml : "");
            }
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>[Consulta]: the document's situation at the SEFAZ stand-in (100 authorized, 101 cancelled, 132 closed, 217 unknown).</summary>
        public RetornoResposta Consultar(string eChaveOuArquivo, bool AExtrairEventos = false)
        {
            // AExtrairEventos is ignored, so the answer has only the [Consulta] section; in the
            // real library, true also adds the document's events to the answer.
            var r = Sefaz.Consultar(Modelo, eChaveOuArquivo);
            var ini = new ACBrIniFile();
            var s = ini["Consulta"];
            Cabecalho(s, r.CStat, r.XMotivo, r.Chave.Length >= 2 ? r.Chave.Substring(0, 2) : "", r.DhRecbto);
            s["ChDFe"] = r.Chave; s["NProt"] = r.NProt; s["DigVal"] = r.DigVal;
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        public RetornoResposta Cancelar(string eChave, string eJustificativa, string eCNPJ, int aLote) =>
            RespostaEvento("Cancelamento", Sefaz.Evento(Modelo, eChave, "110111", eCNPJ, eJustificativa, "",
                (ns, prot) => new object[] { new XElement(ns + "nProt", prot), new XElement(ns + "xJust", eJustificativa) }), "110111");

        internal RetornoResposta RespostaEvento(string secao, Sefaz.Retorno r, string tpEvento)
        {
            var ini = new ACBrIniFile();
            var s = ini[secao];
            Cabecalho(s, r.CStat, r.XMotivo, r.Chave.Length >= 2 ? r.Chave.Substring(0, 2) : "", r.DhRecbto);
            s["chDFe"] = r.Chave; s["nProt"] = r.NProt; s["tpEvento"] = tpEvento; s["nSeqEvento"] = "1"; s["XML"] = r.Xml;
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>[Status]: the SEFAZ stand-in is always in operation (107), in homologation.</summary>
        public RetornoResposta StatusServico()
        {
            var ini = new ACBrIniFile();
            var s = ini["Status"];
            // No request is made here, and TMed is fixed at 1, whereas the real library reports
            // the SEFAZ's own answer and average time.
            Cabecalho(s, 107, "Servico em Operacao", Sefaz.CodigoUF(Ler(ACBrSessao.DFe, "UF")), Sefaz.Agora());
            s["TMed"] = "1"; s["DhRetorno"] = ""; s["XObs"] = "";
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>The auxiliary document (DANFE, DANFCE, DACTE, DAMDFE) of each loaded document as plain text, written to
        /// [DANFE|DANFCE|DACTE|DAMDFE] PathPDF, else to the document folder, else beside the program.</summary>
        public void Imprimir(string cImpressora = "", int nNumCopias = 1, string cProtocolo = "", bool? bMostrarPreview = null)
        {
            // cImpressora, nNumCopias and bMostrarPreview are ignored here; the real library
            // prints to the named printer, with the given number of copies or a preview.
            foreach (var d in Documentos)
            {
                var sigla = Modelo.Tipo == "NFe" ? (d.Mod == "65" ? "DANFCE" : "DANFE") : "DA" + Modelo.Tipo.ToUpper();
                var titulo = sigla + " - Documento Auxiliar " + (Modelo.Tipo == "MDFe" ? "do Manifesto Eletronico de Documentos Fiscais" : "do " + Modelo.NomeDoc(d.Mod));
                var prot = string.IsNullOrEmpty(cProtocolo) ? d.Protocolo : cProtocolo;
                Escrever(d, sigla, d.Chave + "-" + sigla.ToLower() + ".txt", titulo + "\r\nChave de acesso: " + d.Chave
                    + "\r\nProtocolo de autorizacao: " + (prot ?? "(nao autorizado)") + "\r\n" + Texto(d.Inf));
            }
        }

        /// <summary>The event (cancellation, closing) as plain text, beside the document's own rendering.</summary>
        public void ImprimirEvento(string eArquivoXmlDFe, string eArquivoXmlEvento)
        {
            var ev = XElement.Parse(Conteudo(eArquivoXmlEvento));
            var inf = ev.Descendants().First(e => e.Name.LocalName == "infEvento");
            string V(string n) => ev.Descendants().LastOrDefault(e => e.Name.LocalName == n)?.Value ?? "";
            var chave = V("ch" + Modelo.Tipo);
            var d = Documentos.FirstOrDefault(x => x.Chave == chave) ?? new DocumentoDFe { Modelo = Modelo, Chave = chave };
            Escrever(d, Modelo.Tipo == "NFe" ? "DANFE" : "DA" + Modelo.Tipo.ToUpper(), chave + "-evento-" + V("tpEvento") + ".txt",
                "Evento " + V("descEvento") + " do " + Modelo.Nome + "\r\nChave de acesso: " + chave + "\r\nSituacao: " + V("cStat") + " - " + V("xMotivo")
                + "\r\nProtocolo do evento: " + V("nProt") + "\r\n" + Texto(inf));
        }

        void Escrever(DocumentoDFe d, string sessao, string nome, string texto)
        {
            ACBrSessao s;
            Enum.TryParse(sessao, out s);
            var pasta = Ler(s, "PathPDF");
            pasta = pasta != "" ? Caminho(pasta) : (d.Raiz != null ? Pasta(d) : null) ?? AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(pasta);
            // The homologation notice is added in every case, even though Cabecalho also fixes
            // TpAmb at 2 whatever the configuration; the real library marks only homologation
            // documents this way.
            File.WriteAllText(Path.Combine(pasta, nome), texto + "\r\nEMITIDO EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL\r\n", Encoding.UTF8);
        }

        /// <summary>Every filled field of the document, one per line, indented by its group.</summary>
        static string Texto(XElement inf)
        {
            var sb = new StringBuilder();
            foreach (var e in inf.Descendants())
            {
                int nivel = e.Ancestors().TakeWhile(a => a != inf).Count();
                var item = (string)e.Attribute("nItem");
                sb.Append(new string(' ', nivel * 2)).Append(e.Name.LocalName).Append(item != null ? " " + item : "")
                  .Append(e.HasElements ? "" : ": " + e.Value).Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>Sends the XML (and its text rendering when asked) through the SMTP server of the [EMail] section.</summary>
        public void EnviarEmail(string ePara, string eArquivoXml, bool aEnviaPDF, string eAssunto, string eMensagem, string[] eCC = null, string[] eAnexos = null)
        {
            var servidor = Ler(ACBrSessao.EMail, "Servidor");
            if (servidor == "") throw new Exception("Servidor de e-mail nao configurado ([EMail] Servidor)");
            int porta;
            if (!int.TryParse(Ler(ACBrSessao.EMail, "Porta"), out porta)) porta = 587;
            var conta = Ler(ACBrSessao.EMail, "Conta");
            using (var smtp = new SmtpClient(servidor, porta) { EnableSsl = LerBool(ACBrSessao.EMail, "SSL") || LerBool(ACBrSessao.EMail, "TLS") })
            using (var msg = new MailMessage { From = new MailAddress(conta, Ler(ACBrSessao.EMail, "Nome")), Subject = eAssunto, Body = eMensagem })
            {
                if (Ler(ACBrSessao.EMail, "Usuario") != "") smtp.Credentials = new NetworkCredential(Ler(ACBrSessao.EMail, "Usuario"), Ler(ACBrSessao.EMail, "Senha"));
                foreach (var p in (ePara ?? "").Split(';', ',').Where(p => p.Trim() != "")) msg.To.Add(p.Trim());
                foreach (var p in eCC ?? new string[0]) msg.CC.Add(p);
                var xml = Conteudo(eArquivoXml);
                if (xml != "") msg.Attachments.Add(new Attachment(new MemoryStream(Encoding.UTF8.GetBytes(xml)), Path.GetFileName(Caminho(eArquivoXml).Length < 200 && File.Exists(Caminho(eArquivoXml)) ? Caminho(eArquivoXml) : Modelo.Tipo + ".xml")));
                // aEnviaPDF attaches the field listing of the first loaded document only, as text,
                // where the real library attaches the PDF of the auxiliary document.
                if (aEnviaPDF && Documentos.Count > 0)
                    msg.Attachments.Add(new Attachment(new MemoryStream(Encoding.UTF8.GetBytes(Texto(Documentos[0].Inf))), Documentos[0].Chave + ".txt"));
                foreach (var a in eAnexos ?? new string[0]) msg.Attachments.Add(new Attachment(Caminho(a)));
                smtp.Send(msg);
            }
        }
    }
}
