using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ACBrLib.Core;
using ACBrLib.NFe;

namespace ACBrConfig
{
    /// <summary>
    /// NF-e work done through ACBrLib outside a sale: the library's settings taken from the
    /// company, the recipient's manifestation events and the download (DF-e distribution) of the
    /// notes issued against the company's CNPJ.
    /// </summary>
    public class UteisNFeAcbr
    {
        private static string ArquivoMensagem = Application.StartupPath + @"\LogTransmissaoNFe.txt";

        /// <summary>
        /// The notes found by the last distribution query (POJOS.ManifestacaoNota). Callers reset
        /// it before a query; the queries only add to it.
        /// </summary>
        public static ArrayList ArrayNotas = new ArrayList();

        private ACBrNFe NFe => CarregaLibsImpressao.ACBrNFe_imp;

        /// <summary>
        /// Writes the company's settings into the NF-e library: environment, state, emission type,
        /// and the XML folder StartupPath\XML_VENDAS\NFe separated by CNPJ and model, which is
        /// where TransmissaoACBr reads the authorised XMLs back from.
        /// </summary>
        public void CarregaConfig()
        {
            NFe.ConfigGravarValor(ACBrSessao.NFe, "Ambiente", UTEIS.UteisEmpresa.NFEAMBIENTE == "1" ? ACBrLib.Core.DFe.TipoAmbiente.Producao : ACBrLib.Core.DFe.TipoAmbiente.Homologacao);
            NFe.ConfigGravarValor(ACBrSessao.DFe, "UF", UTEIS.UteisEmpresa.Estado ?? "");
            NFe.ConfigGravarValor(ACBrSessao.NFe, "PathNFe", Application.StartupPath + @"\XML_VENDAS\NFe");
            NFe.ConfigGravarValor(ACBrSessao.NFe, "SepararPorCNPJ", true);
            NFe.ConfigGravarValor(ACBrSessao.NFe, "SepararPorModelo", true);
            NFe.ConfigGravarValor(ACBrSessao.NFe, "SalvarGer", true);
            NFe.ConfigGravar();
            if (!string.IsNullOrEmpty(POJOS.ConfigFrenteCaixa.TpEmis))
            {
                CarregaLibsImpressao.AlterarModoEnviarNFe(POJOS.ConfigFrenteCaixa.TpEmis);
            }
            CarregaConfigLogo(true);
        }

        /// <summary>
        /// Puts the terminal's logo on the DANFE (true) or takes it off (false), e.g. while a note
        /// issued by someone else is printed.
        /// </summary>
        public void CarregaConfigLogo(bool ComLogo)
        {
            NFe.ConfigGravarValor(ACBrSessao.DANFE, "PathLogo", ComLogo ? POJOS.ConfigFrenteCaixa.Logo ?? "" : "");
            NFe.ConfigGravar();
        }

        /// <summary>
        /// Sends a recipient manifestation event (210200 confirmation, 210210 awareness, 210220
        /// unknown operation, 210240 operation not performed, the only one with a justification)
        /// for the key. Returns the answer, or null when the event was not registered.
        /// </summary>
        public string ManifestacaoNota(int TpEvento, string Chave, string xJust, string CNPJ)
        {
            try
            {
                var evento = new ACBrIniFile();
                evento["EVENTO"]["idLote"] = "1";
                var e = evento["EVENTO001"];
                e["cOrgao"] = "91";
                e["CNPJ"] = string.IsNullOrEmpty(CNPJ) ? UTEIS.UteisEmpresa.Cnpj : CNPJ;
                e["chNFe"] = Chave;
                e["dhEvento"] = UTEIS.UteisForms.DataServidor().ToString("yyyy-MM-ddTHH:mm:ss");
                e["tpEvento"] = TpEvento.ToString();
                e["nSeqEvento"] = "1";
                e["versaoEvento"] = "1.00";
                if (TpEvento == 210240) e["xJust"] = xJust;

                NFe.LimparListaEventos();
                NFe.CarregarEventoINI(evento.ToString());
                string resposta = NFe.EnviarEvento(1).Resposta;
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ManifestacaoNota " + TpEvento + " " + Chave + ": " + resposta);

                var ret = ACBrIniFile.Parse(resposta);
                for (int i = 0; i < ret.SectionCount; i++)
                {
                    string cStat = ret[i]["cStat"];
                    if (cStat == "135" || cStat == "136" || cStat == "573") return resposta;
                }
                return null;
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ManifestacaoNota " + Chave + " : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Voids the unused numbers NumeroInicial..NumeroFinal of the series for the model ("55"
        /// or "65"). Returns the SEFAZ status (102 voided), or the error's message.
        /// </summary>
        public string InutilizarNfe(string Motivo, string Ano, string Serie, string NumeroInicial, string NumeroFinal, string Modelo)
        {
            try
            {
                string resposta = NFe.Inutilizar(UTEIS.UteisEmpresa.Cnpj, Motivo, Convert.ToInt32(Ano), Convert.ToInt32(Modelo), Convert.ToInt32(Serie),
                    Convert.ToInt32(NumeroInicial), Convert.ToInt32(NumeroFinal)).Resposta;
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "InutilizarNfe " + Serie + " " + NumeroInicial + "-" + NumeroFinal + ": " + resposta);
                return ACBrIniFile.Parse(resposta)["Inutilizacao"]["CStat"];
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "InutilizarNfe : " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>Notes issued against the CNPJ after the NSU (the company's when CNPJ is empty).</summary>
        public POJOS.DadoNFeRetorno DistribuicaoDFe(string UltimoNsu, string CNPJ)
        {
            return Distribuicao(() => NFe.DistribuicaoDFePorUltNSU(UTEIS.UteisEmpresa.CodigoUf, string.IsNullOrEmpty(CNPJ) ? UTEIS.UteisEmpresa.Cnpj : CNPJ, UltimoNsu));
        }

        /// <summary>The single document stored under this NSU.</summary>
        public POJOS.DadoNFeRetorno DistribuicaoDFeNSU(string Nsu)
        {
            return Distribuicao(() => NFe.DistribuicaoDFePorNSU(UTEIS.UteisEmpresa.CodigoUf, UTEIS.UteisEmpresa.Cnpj, Nsu));
        }

        /// <summary>
        /// The document with this key; xml_evento holds its XML. cUFAutor 0 means the company's
        /// own state.
        /// </summary>
        public POJOS.DadoNFeRetorno DistribuicaoDFePorChaveNFe(string Chave, int cUFAutor)
        {
            return Distribuicao(() => NFe.DistribuicaoDFePorChave(cUFAutor == 0 ? UTEIS.UteisEmpresa.CodigoUf : cUFAutor, UTEIS.UteisEmpresa.Cnpj, Chave));
        }

        /// <summary>
        /// Reads the distribution answer: [DistribuicaoDFe] holds the status (138 documents found,
        /// 137 none, 656 misuse), then one [ResDFeNNN] (or [ResNFeNNN]) per document with its NSU
        /// and XML. Each document goes to ArrayNotas. Null when the query failed.
        /// </summary>
        private POJOS.DadoNFeRetorno Distribuicao(Func<ACBrLib.Core.DFe.RetornoResposta> consulta)
        {
            try
            {
                string resposta = consulta().Resposta;
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "DistribuicaoDFe: " + resposta);
                var ini = ACBrIniFile.Parse(resposta);
                var retorno = new POJOS.DadoNFeRetorno { cStat = ini["DistribuicaoDFe"]["CStat"], Motivo = ini["DistribuicaoDFe"]["XMotivo"], xml_evento = "" };
                for (int i = 0; i < ini.SectionCount; i++)
                {
                    var s = ini[i];
                    if (!s.Name.StartsWith("ResDFe", StringComparison.OrdinalIgnoreCase) && !s.Name.StartsWith("ResNFe", StringComparison.OrdinalIgnoreCase)) continue;
                    string xml = s["XML"];
                    if (retorno.xml_evento == "") retorno.xml_evento = xml;
                    var doc = new XmlDocument();
                    doc.LoadXml(xml);
                    Func<string, string> tag = n => doc.GetElementsByTagName(n).Cast<XmlNode>().Select(x => x.InnerText).FirstOrDefault() ?? "";
                    string chave = tag("chNFe");
                    if (chave.Length != 44) continue;
                    string cnpj = tag("CNPJ");
                    ArrayNotas.Add(new POJOS.ManifestacaoNota
                    {
                        chave_nfe = chave,
                        cpfcnpj_emitente = cnpj != "" ? cnpj : tag("CPF"),
                        razao_social = tag("xNome"),
                        ie = tag("IE"),
                        tipo_operacao = "Entrada",
                        valor_nf = Convert.ToDecimal(tag("vNF") == "" ? "0" : tag("vNF"), CultureInfo.InvariantCulture),
                        data_emissao = DateTime.Parse(tag("dhEmi"), CultureInfo.InvariantCulture),
                        numero_nota = Convert.ToInt32(chave.Substring(25, 9)),
                        serie = chave.Substring(22, 3),
                        usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario,
                        nsu = s["NSU"],
                        empresa_id = UTEIS.UteisEmpresa.IdEmpresa,
                        XML = xml
                    });
                }
                return retorno;
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "DistribuicaoDFe : " + ex.Message);
                return null;
            }
        }
    }
}
