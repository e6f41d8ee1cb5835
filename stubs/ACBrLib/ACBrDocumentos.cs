// Stand-in for ACBrLib.NFe.ACBrNFe, ACBrLib.CTe.ACBrCTe and ACBrLib.MDFe.ACBrMDFe: the members the program
// calls that only one kind of document has; the shared ones are in ACBrDFeBase.
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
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
