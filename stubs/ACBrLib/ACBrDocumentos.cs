// Stand-in for ACBrLib.NFe.ACBrNFe, ACBrLib.CTe.ACBrCTe and ACBrLib.MDFe.ACBrMDFe: the members the program
// calls that only one kind of document has; the shared ones are in ACBrDFeBase.
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ACBrLib.Core;
using ACBrLib.Core.DFe;

namespace ACBrLib.NFe
{
    /// <summary>NF-e (model 55) and NFC-e (model 65).</summary>
    public class ACBrNFe : ACBrDFeBase
    {
        public ACBrNFe(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }
        internal override ModeloDFe Modelo => ModeloDFe.NFe;
        internal override ACBrSessao Sessao => ACBrSessao.NFe;

        public void Validar() => ValidarDocumentos();

        /// <summary>Writes the document's XML (authorized if it was) to the folder and name given, or to the configured ones.</summary>
        public void GravarXml(int aIndex, string eNomeArquivo = "", string ePathArquivo = "") => Gravar(aIndex, eNomeArquivo, ePathArquivo);

        public RetornoResposta ConsultarRecibo(string aRecibo) => ReciboConsultado(aRecibo);

        /// <summary>Loads the [EVENTOnnn] sections of the INI (text or file name) for EnviarEvento.</summary>
        public void CarregarEventoINI(string eArquivoOuIni) =>
            Eventos.AddRange(ACBrIniFile.Parse(Conteudo(eArquivoOuIni)).Secoes.Where(x => Regex.IsMatch(x.Name, @"^EVENTO\d{3}$", RegexOptions.IgnoreCase)));

        /// <summary>Sends the loaded events as one batch: [EVENTO] (128), then one [EVENTOnnn] per event with its status
        /// (135/136 registered, 573 duplicate, else the rejection), protocol and XML. Cancellation (110111) goes to the state's
        /// SEFAZ, recipient manifestation (2102x0) to the national environment.</summary>
        public RetornoResposta EnviarEvento(int aLote)
        {
            if (Eventos.Count == 0) throw new Exception("Nenhum evento carregado");
            var ini = new ACBrIniFile();
            var lote = ini["EVENTO"];
            Cabecalho(lote, 128, "Lote de Evento Processado", Eventos[0]["cOrgao"], Sefaz.Agora());
            lote["idLote"] = aLote.ToString();
            for (int i = 0; i < Eventos.Count; i++)
            {
                var e = Eventos[i];
                string tp = e["tpEvento"], cnpj = e["CNPJ"] != "" ? e["CNPJ"] : e["CPF"];
                var r = tp == "110111"
                    ? Sefaz.Evento(Modelo, e["chNFe"], tp, cnpj, e["xJust"], e["nProt"], (ns, prot) => new object[] { new XElement(ns + "nProt", prot), new XElement(ns + "xJust", e["xJust"]) })
                    : Sefaz.Manifestacao(e["chNFe"], tp, cnpj, e["xJust"], e["dhEvento"], e["cOrgao"]);
                var s = ini["EVENTO" + (i + 1).ToString("D3")];
                s["tpAmb"] = "2"; s["verAplic"] = Sefaz.VerAplic; s["cOrgao"] = tp == "110111" && r.Chave.Length >= 2 ? r.Chave.Substring(0, 2) : e["cOrgao"];
                s["cStat"] = r.CStat.ToString(); s["xMotivo"] = r.XMotivo; s["chNFe"] = r.Chave; s["tpEvento"] = tp;
                s["xEvento"] = tp == "110111" ? "Cancelamento" : Sefaz.DescricaoManifestacao(tp) ?? ""; s["nSeqEvento"] = "1";
                s["CNPJDest"] = cnpj; s["dhRegEvento"] = r.DhRecbto; s["nProt"] = r.NProt; s["XML"] = r.Xml;
            }
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>[Inutilizacao]: voids the unused numbers of the series at the SEFAZ stand-in of the configured UF ([DFe] UF).</summary>
        public RetornoResposta Inutilizar(string ACNPJ, string AJustificativa, int Ano, int Modelo, int Serie, int NumeroInicial, int NumeroFinal)
        {
            var cUF = Sefaz.CodigoUF(Ler(ACBrSessao.DFe, "UF"));
            var r = Sefaz.Inutilizar(cUF, ACNPJ, AJustificativa, Ano, Modelo, Serie, NumeroInicial, NumeroFinal);
            var ini = new ACBrIniFile();
            var s = ini["Inutilizacao"];
            Cabecalho(s, r.CStat, r.XMotivo, cUF, r.DhRecbto);
            s["NProt"] = r.NProt; s["Ano"] = (Ano % 100).ToString("D2"); s["CNPJ"] = ModeloDFe.Digitos(ACNPJ); s["Modelo"] = Modelo.ToString();
            s["Serie"] = Serie.ToString(); s["NNFIni"] = NumeroInicial.ToString(); s["NNFFin"] = NumeroFinal.ToString(); s["Xml"] = r.Xml;
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>The NF-e issued by others to eCNPJCPF after the NSU eultNSU (up to 50). cUFAutor, the state of the
        /// one asking, does not change the answer here.</summary>
        public RetornoResposta DistribuicaoDFePorUltNSU(int acUFAutor, string eCNPJCPF, string eultNSU) => Distribuicao(Sefaz.Distribuir(eCNPJCPF, eultNSU, null, null));

        public RetornoResposta DistribuicaoDFePorNSU(int acUFAutor, string eCNPJCPF, string eNSU) => Distribuicao(Sefaz.Distribuir(eCNPJCPF, null, eNSU, null));

        public RetornoResposta DistribuicaoDFePorChave(int acUFAutor, string eCNPJCPF, string echNFe) => Distribuicao(Sefaz.Distribuir(eCNPJCPF, null, null, echNFe));

        /// <summary>[DistribuicaoDFe] (137 none, 138 found, 656 asked again too soon, 589/640 refused), then one [ResDFennn] per document.</summary>
        static RetornoResposta Distribuicao(Sefaz.Distribuicao d)
        {
            var ini = new ACBrIniFile();
            var s = ini["DistribuicaoDFe"];
            s["Versao"] = "1.01"; s["TpAmb"] = "2"; s["VerAplic"] = Sefaz.VerAplic; s["CStat"] = d.CStat.ToString(); s["XMotivo"] = d.XMotivo;
            s["dhResp"] = Sefaz.Agora(); s["ultNSU"] = d.UltNSU; s["maxNSU"] = d.MaxNSU;
            for (int i = 0; i < d.Documentos.Count; i++)
            {
                var x = XElement.Parse(d.Documentos[i].Value);
                string V(string n) => x.Descendants().FirstOrDefault(e => e.Name.LocalName == n)?.Value ?? "";
                var r = ini["ResDFe" + (i + 1).ToString("D3")];
                r["NSU"] = d.Documentos[i].Key.PadLeft(15, '0'); r["schema"] = x.Name.LocalName == "resNFe" ? "resNFe_v1.01" : "procNFe_v4.00";
                r["chDFe"] = V("chNFe"); r["CNPJCPF"] = V("CNPJ") != "" ? V("CNPJ") : V("CPF"); r["xNome"] = V("xNome"); r["IE"] = V("IE");
                r["dhEmi"] = V("dhEmi"); r["vNF"] = V("vNF"); r["nProt"] = V("nProt"); r["XML"] = d.Documentos[i].Value;
            }
            return new RetornoResposta { Resposta = ini.ToString() };
        }

        /// <summary>The certificates of the user's personal store; ICP-Brasil names read "CN=NAME:CNPJ".</summary>
        public InfoCertificado[] ObterCertificados()
        {
            var loja = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            loja.Open(OpenFlags.ReadOnly);
            try
            {
                return loja.Certificates.Cast<X509Certificate2>().Select(c =>
                {
                    var cn = c.GetNameInfo(X509NameType.SimpleName, false) ?? "";
                    int i = cn.LastIndexOf(':');
                    return new InfoCertificado
                    {
                        NumeroSerie = c.SerialNumber, RazaoSocial = i < 0 ? cn : cn.Substring(0, i), CNPJ = i < 0 ? "" : cn.Substring(i + 1),
                        Certificadora = c.GetNameInfo(X509NameType.SimpleName, true), Vencimento = c.NotAfter
                    };
                }).ToArray();
            }
            finally { loja.Close(); }
        }
    }
}

namespace ACBrLib.CTe
{
    public class ACBrCTe : ACBrDFeBase
    {
        public ACBrCTe(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }
        internal override ModeloDFe Modelo => ModeloDFe.CTe;
        internal override ACBrSessao Sessao => ACBrSessao.CTe;
    }
}

namespace ACBrLib.MDFe
{
    public class ACBrMDFe : ACBrDFeBase
    {
        public ACBrMDFe(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }
        internal override ModeloDFe Modelo => ModeloDFe.MDFe;
        internal override ACBrSessao Sessao => ACBrSessao.MDFe;

        /// <summary>[Encerramento]: closing event of an MDF-e the SEFAZ stand-in authorized and that is still open.</summary>
        public RetornoResposta EncerrarMDFe(string eChaveOuMDFe, DateTime eDtEnc, string cMunicipioDescarga, string nCNPJ = "", string nProtocolo = "") =>
            RespostaEvento("Encerramento", Sefaz.Evento(Modelo, eChaveOuMDFe, "110112", nCNPJ, "", nProtocolo ?? "", (ns, prot) => new object[] {
                new XElement(ns + "nProt", prot), new XElement(ns + "dtEnc", eDtEnc.ToString("yyyy-MM-dd")),
                new XElement(ns + "cUF", ModeloDFe.Digitos(eChaveOuMDFe).PadRight(2).Substring(0, 2)), new XElement(ns + "cMun", cMunicipioDescarga) }), "110112");

        /// <summary>[NaoEncerrados] (111 found, 112 none), then one [MDFeNNN] with ChMDFe and NProt per open MDF-e of the issuer.</summary>
        public RetornoResposta ConsultaMDFeNaoEnc(string nCNPJ)
        {
            var lista = Sefaz.NaoEncerrados(nCNPJ);
            var ini = new ACBrIniFile();
            var s = ini["NaoEncerrados"];
            s["Versao"] = "3.00"; s["TpAmb"] = "2"; s["VerAplic"] = Sefaz.VerAplic;
            s["CStat"] = lista.Count > 0 ? "111" : "112";
            s["XMotivo"] = lista.Count > 0 ? "Consulta de nao encerrados localizou MDF-e nessa situacao" : "Consulta de nao encerrados nao localizou MDF-e nessa situacao";
            s["DhRecbto"] = Sefaz.Agora();
            for (int i = 0; i < lista.Count; i++) { var m = ini["MDFe" + (i + 1).ToString("D3")]; m["ChMDFe"] = lista[i].Key; m["NProt"] = lista[i].Value; }
            return new RetornoResposta { Resposta = ini.ToString() };
        }
    }
}
