using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.Core;
using ACBrLib.NFe;
using DAO;
using POJOS;

namespace ACBrConfig
{
    /// <summary>
    /// Sends a sale's NF-e (model 55) or NFC-e (model 65) through ACBrLib and stores the answer on
    /// the note: the INI built from the database, the key, protocol, receipt, status and the
    /// authorised XML (the sending itself is in TransmissaoACBrNfe.cs). Also prints the DANFE,
    /// cancels, queries a key and the service status. SAT (model 59) goes to TransmissaoSAT_ACBr.
    /// </summary>
    public partial class TransmissaoACBr
    {
        /// <summary>XML of the last note sent, cancelled or previewed, for the DANFE and the cancellation file.</summary>
        public static string XMLAutorizado = "";

        private static string ArquivoMensagem = Application.StartupPath + @"\LogTransmissaoNFe.txt";
        private static string ArquivoNotasErroDuplicidade = Application.StartupPath + @"\LogNotasErroDuplicidade.txt";
        private static string ArquivoNotasEnviadas = Application.StartupPath + @"\LogNotasEnviadas.txt";

        /// <summary>tpEmis of the note being sent ("1" normal, "9" offline contingency ...).</summary>
        private string TipoEmissao = "1";
        /// <summary>tpAmb of the note: "1" production, "2" homologation.</summary>
        private string ambiente = "2";
        private string chaveGerada = "";
        private NfSaida rmNotaFiscal;
        private List<NfSaidaItens> rmItens = new List<NfSaidaItens>();

        private ACBrNFe NFe => CarregaLibsImpressao.ACBrNFe_imp;

        #region Transmissão

        /// <summary>
        /// Sends the note inside the caller's transaction. Tipo "NFCE" and "NFE" go through ACBrLib
        /// (the model comes from the note), "SAT" through TransmissaoSAT_ACBr. True when the note
        /// ended authorised, in contingency or otherwise handled. The payments are read inside the
        /// transaction by ToNFCeIni; Reservado is passed empty by every caller and not read.
        /// </summary>
        public bool TransmitirACBr(SqlTransaction tran, NfSaidaDAO rmNfSaidaDAO, NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO, string Ambiente,
            int IdNfSaida, int IdCliente, string NomeCliente, string InfComplementar, string CPFCNPJ, string Tipo, string Origem, string Reservado)
        {
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : " + Tipo + " idNota: " + IdNfSaida + " cliente: " + IdCliente + " origem: " + Origem);
            if (Tipo == "SAT")
            {
                bool ok = new TransmissaoSAT_ACBr().EnviarVenda(tran, rmNfSaidaDAO, IdNfSaida, CPFCNPJ, NomeCliente);
                XMLAutorizado = TransmissaoSAT_ACBr.XMLAutorizado;
                return ok;
            }
            ambiente = Ambiente;
            return VendaNFCe_ACBr(tran, rmNfSaidaDAO, IdNfSaida, CPFCNPJ, NomeCliente, InfComplementar, Tipo, Origem, 1).Sucesso;
        }

        /// <summary>
        /// Same as the other overload, in a transaction of its own that is committed afterwards (the
        /// callers have already committed the sale). Reservado1..3 are passed empty and not read.
        /// </summary>
        public bool TransmitirACBr(string Ambiente, int IdNfSaida, int IdCliente, string NomeCliente, string InfComplementar, string CPFCNPJ,
            string Tipo, string Origem, string Reservado1, string Reservado2, string Reservado3)
        {
            using (SqlConnection conn = new DB.ConexaoSql().Open())
            {
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    bool ok = TransmitirACBr(tran, new NfSaidaDAO(conn), new NfSaidaPagamentoDAO(conn), Ambiente, IdNfSaida, IdCliente, NomeCliente,
                        InfComplementar, CPFCNPJ, Tipo, Origem, Reservado1);
                    tran.Commit();
                    return ok;
                }
                catch
                {
                    tran.Rollback();
                    throw;
                }
            }
        }

        static string D(decimal v, string formato = "0.00") => v.ToString(formato, CultureInfo.InvariantCulture);

        /// <summary>
        /// The ACBrLib INI of the note: identification, issuer (the company), recipient (when a
        /// CPF/CNPJ was given), one Produto/ICMS/PIS/COFINS group per item, totals, transport,
        /// payments and the complementary information. Loads rmNotaFiscal and its items.
        /// </summary>
        private ACBrIniFile ToNFCeIni(SqlTransaction Tran, NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal, string CPFCNPJ, string NomeCliente, string info_complementar, string Tipo)
        {
            rmNotaFiscal = rmNfSaidaDAO.LocalizarRegistro(IdNotaFiscal, Tran) ?? throw new Exception("Nota fiscal " + IdNotaFiscal + " não encontrada");
            rmItens = new NfSaidaItensDAO(Tran.Connection).TodosRegistros(IdNotaFiscal, Tran).ToList();
            string modelo = string.IsNullOrEmpty(rmNotaFiscal.modelo) ? (Tipo == "NFE" ? "55" : "65") : rmNotaFiscal.modelo;
            rmNotaFiscal.modelo = modelo;
            var ini = new ACBrIniFile();
            DateTime emissao = rmNotaFiscal.data_emissao ?? UTEIS.UteisForms.DataServidor();

            var ide = ini["Identificacao"];
            ide["cUF"] = UTEIS.UteisEmpresa.CodigoUf.ToString();
            ide["cNF"] = (IdNotaFiscal % 100000000).ToString().PadLeft(8, '0');
            ide["natOp"] = string.IsNullOrEmpty(rmNotaFiscal.nome_natureza) ? "VENDA" : rmNotaFiscal.nome_natureza;
            ide["mod"] = modelo;
            ide["serie"] = rmNotaFiscal.serie;
            ide["nNF"] = rmNotaFiscal.numero_nota.ToString();
            ide["dhEmi"] = emissao.ToString("dd/MM/yyyy HH:mm:ss");
            ide["tpNF"] = "1";
            ide["idDest"] = "1";
            ide["tpAmb"] = ambiente == "1" ? "1" : "2";
            ide["tpImp"] = modelo == "65" ? "4" : "1";
            // The INI is built before VendaNFCe_ACBr settles TipoEmissao, so the type is worked out
            // here the same way for a first attempt: the terminal's, or "1" for a contingency resend.
            string tpEmis = string.IsNullOrEmpty(ConfigFrenteCaixa.TpEmis) || Tipo == "NFCE-CONT" || Tipo == "C" ? "1" : ConfigFrenteCaixa.TpEmis;
            ide["tpEmis"] = tpEmis;
            ide["finNFe"] = string.IsNullOrEmpty(rmNotaFiscal.finNFe) ? "1" : rmNotaFiscal.finNFe;
            ide["indFinal"] = modelo == "65" ? "1" : (string.IsNullOrEmpty(rmNotaFiscal.indFinal) ? "0" : rmNotaFiscal.indFinal);
            ide["indPres"] = modelo == "65" ? "1" : (string.IsNullOrEmpty(rmNotaFiscal.indPres) ? "9" : rmNotaFiscal.indPres);
            ide["procEmi"] = "0";
            ide["verProc"] = "ACBrConfig";
            if (tpEmis != "1")
            {
                ide["dhCont"] = emissao.ToString("dd/MM/yyyy HH:mm:ss");
                ide["xJust"] = "Sem comunicacao com a SEFAZ no momento da venda";
            }

            var emit = ini["Emitente"];
            // the till sets CRT from the company type at its start; the back office reads the same setting here
            string crt = !string.IsNullOrEmpty(ConfigFrenteCaixa.CRT) ? ConfigFrenteCaixa.CRT
                : ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "1" ? "3" : "1";
            emit["CRT"] = crt;
            emit["CNPJCPF"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Cnpj);
            emit["xNome"] = UTEIS.UteisEmpresa.RazaoSocial;
            emit["xFant"] = UTEIS.UteisEmpresa.NomeEmpresa;
            emit["IE"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Ie);
            emit["xLgr"] = UTEIS.UteisEmpresa.Logradouro;
            emit["nro"] = UTEIS.UteisEmpresa.Numero;
            emit["xCpl"] = UTEIS.UteisEmpresa.complemento;
            emit["xBairro"] = UTEIS.UteisEmpresa.Bairro;
            emit["cMun"] = UTEIS.UteisEmpresa.CodIbge;
            emit["xMun"] = UTEIS.UteisEmpresa.Cidade;
            emit["UF"] = UTEIS.UteisEmpresa.Estado;
            emit["CEP"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Cep);
            emit["cPais"] = "1058";
            emit["xPais"] = "BRASIL";
            emit["Fone"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Telefone);

            string documento = UTEIS.UteisForms.SoNumeros(CPFCNPJ ?? "");
            if (documento != "")
            {
                var dest = ini["Destinatario"];
                dest["CNPJCPF"] = documento;
                dest["xNome"] = NomeCliente;
                dest["indIEDest"] = "9";
            }

            int n = 0;
            foreach (var item in rmItens.OrderBy(i => i.numero_item))
            {
                string sec = (++n).ToString("000");
                var prod = ini["Produto" + sec];
                prod["cProd"] = item.produto_id.ToString();
                prod["cEAN"] = string.IsNullOrEmpty(item.EAN) || !UTEIS.UteisForms.IsNumeric(item.EAN) ? "SEM GTIN" : item.EAN;
                prod["xProd"] = item.NomeProduto;
                prod["NCM"] = item.Ncm;
                prod["CEST"] = item.Cest;
                prod["CFOP"] = item.cfop;
                prod["uCom"] = item.Unidade;
                prod["qCom"] = D(item.quantidade, "0.0000");
                prod["vUnCom"] = D(item.preco_venda, "0.00########");
                prod["vProd"] = D(item.valor_total);
                prod["cEANTrib"] = prod["cEAN"];
                prod["uTrib"] = item.Unidade;
                prod["qTrib"] = D(item.quantidade, "0.0000");
                prod["vUnTrib"] = D(item.preco_venda, "0.00########");
                prod["vFrete"] = D(item.valor_frete);
                prod["vSeg"] = D(item.valor_seguro);
                prod["vDesc"] = D(item.valor_desconto);
                prod["vOutro"] = D(item.valor_despesas);
                prod["indTot"] = "1";
                prod["cBenef"] = item.cbenef;

                var icms = ini["ICMS" + sec];
                icms["orig"] = "0";
                // the item's code is origin + CST (e.g. 000, 060) or, for a Simples Nacional company, the CSOSN
                string cst = item.cst ?? "";
                if (crt == "1") icms["CSOSN"] = cst.Length > 3 ? cst.Substring(cst.Length - 3) : cst;
                else
                {
                    if (cst.Length == 3) { icms["orig"] = cst.Substring(0, 1); cst = cst.Substring(1); }
                    icms["CST"] = cst;
                    icms["modBC"] = "3";
                    icms["vBC"] = D(item.base_calc_icms);
                    icms["pICMS"] = D(item.aliquota_icms_debito);
                    icms["vICMS"] = D(item.valor_icms);
                }
                var pis = ini["PIS" + sec];
                pis["CST"] = string.IsNullOrEmpty(item.cst_pis_cofins) ? "49" : item.cst_pis_cofins;
                pis["vBC"] = D(item.base_pis); pis["pPIS"] = D(item.aliquota_pis); pis["vPIS"] = D(item.valor_pis);
                var cofins = ini["COFINS" + sec];
                cofins["CST"] = pis["CST"];
                cofins["vBC"] = D(item.base_cofins); cofins["pCOFINS"] = D(item.aliquota_cofins); cofins["vCOFINS"] = D(item.valor_cofins);
            }

            var total = ini["Total"];
            total["vBC"] = D(rmNotaFiscal.base_icms);
            total["vICMS"] = D(rmNotaFiscal.valor_icms);
            total["vBCST"] = D(rmNotaFiscal.base_icms_st);
            total["vST"] = D(rmNotaFiscal.valor_icms_st);
            total["vProd"] = D(rmNotaFiscal.valor_produtos);
            total["vFrete"] = D(rmNotaFiscal.valor_frete);
            total["vSeg"] = D(rmNotaFiscal.valor_seguro);
            total["vDesc"] = D(rmNotaFiscal.valor_desconto);
            total["vIPI"] = D(rmNotaFiscal.valor_ipi);
            total["vPIS"] = D(rmNotaFiscal.valor_pis);
            total["vCOFINS"] = D(rmNotaFiscal.valor_cofins);
            total["vOutro"] = D(rmNotaFiscal.valor_despesas);
            total["vNF"] = D(rmNotaFiscal.valor_nf);

            ini["Transportador"]["modFrete"] = modelo == "65" || string.IsNullOrEmpty(rmNotaFiscal.tipo_frete) ? "9" : rmNotaFiscal.tipo_frete;

            int p = 0;
            using (var cmd = Comando(Tran, "SELECT F.forma_pagamento_nfe_id, E.valor FROM nf_saida_pagamentos E (NOLOCK) " +
                " INNER JOIN forma_pagamento F (NOLOCK) ON (F.forma_pagamento_id = E.forma_pagamento_id) WHERE E.nf_saida_id = @id", "@id", IdNotaFiscal))
            using (var rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    var pag = ini["pag" + (++p).ToString("000")];
                    pag["tPag"] = rd.IsDBNull(0) || rd.GetValue(0).ToString() == "" ? "99" : rd.GetValue(0).ToString().PadLeft(2, '0');
                    pag["vPag"] = D(rd.IsDBNull(1) ? 0m : Convert.ToDecimal(rd.GetValue(1)));
                }
            }
            if (p == 0)
            {
                ini["pag001"]["tPag"] = "90";
                ini["pag001"]["vPag"] = "0.00";
            }

            ini["DadosAdicionais"]["infCpl"] = info_complementar;
            return ini;
        }

        #endregion

        #region Gravação na nota

        static SqlCommand Comando(SqlTransaction tran, string sql, params object[] parametros)
        {
            var cmd = new SqlCommand(sql, tran.Connection, tran);
            for (int i = 0; i + 1 < parametros.Length; i += 2) cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>The signed XML as it is about to be sent, so a copy exists whatever the answer.</summary>
        private void atualizaXMLEnvio(int IdNotaFiscal, string xml, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            // the invoice's XMLs are kept in nf_saida_xml, one row per invoice
            using (var cmd = Comando(Tran, "UPDATE nf_saida_xml SET xml_envio = @xml WHERE nf_saida_id = @id " +
                " IF @@ROWCOUNT = 0 INSERT INTO nf_saida_xml (nf_saida_id, xml_envio, chavenfe, data_emissao, empresa_id) " +
                " SELECT nf_saida_id, @xml, chavenfe, data_emissao, empresa_id FROM nf_saida WHERE nf_saida_id = @id", "@xml", xml, "@id", IdNotaFiscal)) cmd.ExecuteNonQuery();
        }

        private void AtualizaStatusNf(int IdNotaFiscal, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran, int StatusSefaz)
        {
            rmNfSaidaDAO.AtualizaStatusSefaz(IdNotaFiscal, StatusSefaz, Tran);
        }

        /// <summary>Marks the note with the error status; the reason goes to the transmission log.</summary>
        private void AtualizarNfeErro2(int IdNotaFiscal, int StatusSefaz, string Motivo, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            rmNfSaidaDAO.AtualizaStatusSefaz(IdNotaFiscal, StatusSefaz, Tran);
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + IdNotaFiscal + " erro " + StatusSefaz + ": " + Motivo);
        }

        private void atualizaChaveNfe(int IdNotaFiscal, string ChaveNfe, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            rmNfSaidaDAO.AtualizarChaveNfe(IdNotaFiscal, ChaveNfe, Tran);
        }

        /// <summary>The entry note generated from this outgoing note (a transfer) gets the same key.</summary>
        private void AtualizarChaveNfeEntrada(int IdNotaFiscal, string ChaveNfe, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            using (var cmd = Comando(Tran, "UPDATE nf_entrada SET chavenfe = @chave WHERE nf_saida_id = @id", "@chave", ChaveNfe, "@id", IdNotaFiscal)) cmd.ExecuteNonQuery();
        }

        private void atualizaXml(int IdNotaFiscal, string Xml, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            rmNfSaidaDAO.AtualizarXml(IdNotaFiscal, Xml, Tran);
        }

        private void gravaReciboProtocolo(int IdNotaFiscal, string Recibo, string Protocolo, int StatusSefaz, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            rmNfSaidaDAO.AtualizarNfeAutorizada(IdNotaFiscal, Recibo, Protocolo, StatusSefaz, Tran);
        }

        private void AtualizaDataEmissaoNF(NfSaida NotaFiscal, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            rmNfSaidaDAO.AtualizaDataEmissao(NotaFiscal, Tran);
        }

        /// <summary>True when another note already holds this key.</summary>
        private bool ConsultaNotaDuplicata(string ChaveNfe, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            using (var cmd = Comando(Tran, "SELECT COUNT(*) FROM nf_saida (NOLOCK) WHERE chavenfe = @chave", "@chave", ChaveNfe))
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }

        /// <summary>For rejection 930 (benefit code missing), the codes of the note's products without a cBenef.</summary>
        private string ListaProdutosSemCBENEF(int IdNotaFiscal, string cStat)
        {
            if (cStat != "930") return "";
            return string.Join(",", rmItens.Where(i => i.nf_saida_id == IdNotaFiscal && string.IsNullOrEmpty(i.cbenef)).Select(i => i.produto_id.ToString()).Distinct());
        }

        /// <summary>
        /// After a failed send, asks SEFAZ about the key: when the note is authorised there, its key,
        /// protocol, status 100 and the XML saved by the library are stored and true is returned.
        /// </summary>
        private bool RecuperarXml(int IdNotaFiscal, string Chave, NfSaidaDAO rmNfSaidaDAO, SqlTransaction Tran)
        {
            if (string.IsNullOrEmpty(Chave)) return false;
            try
            {
                var ret = ACBrIniFile.Parse(NFe.Consultar(Chave).Resposta)["Consulta"];
                if (ret["CStat"] != "100") return false;
                string pasta = rmNotaFiscal.modelo == "65" ? @"\NFCe\" : @"\NFe\";
                string xml = UTEIS.UteisForms.LerArquivoTXT(Application.StartupPath + @"\XML_VENDAS\NFe\" + UTEIS.UteisEmpresa.Cnpj + pasta + Chave + "-nfe.xml");
                XMLAutorizado = xml != "" ? xml : NFe.ObterXml(0);
                atualizaChaveNfe(IdNotaFiscal, Chave, rmNfSaidaDAO, Tran);
                atualizaXml(IdNotaFiscal, XMLAutorizado, rmNfSaidaDAO, Tran);
                gravaReciboProtocolo(IdNotaFiscal, "", ret["NProt"], 100, rmNfSaidaDAO, Tran);
                ConfigFrenteCaixa.StatusSefazRetorno = 100;
                return true;
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "RecuperarXml " + Chave + " : " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Impressão, cancelamento e consultas

        /// <summary>
        /// Prints the DANFE of the XML (text or file name). TipoDanfe is the layout the caller
        /// means (0 receipt NFC-e, 1 A4 NF-e); the library takes it from the document's model.
        /// imprimir false shows a preview instead of printing straight away.
        /// </summary>
        public void ImprimeDanfeNFe(string Xml, int TipoDanfe, bool imprimir)
        {
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ImprimeDanfeNFe tipo " + TipoDanfe + (imprimir ? " impressao" : " visualizacao"));
            NFe.LimparLista();
            NFe.CarregarXML(Xml);
            NFe.Imprimir("", 1, "", !imprimir);
        }

        public void ImprimeDanfeSAT(string Xml)
        {
            new TransmissaoSAT_ACBr().ImprimeDanfeSAT(Xml, 0);
        }

        public void ConsultaStatusServicoSAT()
        {
            new TransmissaoSAT_ACBr().ConsultaStatusServico();
        }

        /// <summary>"cStat - reason" of the NF-e service (107 in operation).</summary>
        public string ConsultaStatusServicoNFe()
        {
            var s = ACBrIniFile.Parse(NFe.StatusServico().Resposta)["Status"];
            return s["CStat"] + " - " + s["XMotivo"];
        }

        /// <summary>
        /// Cancels the authorised note by its key (the note's own XML is not needed for that). On
        /// success (135/155) XMLAutorizado holds the cancellation event's XML and the reason is
        /// returned; otherwise the reason is shown and null returned.
        /// </summary>
        public string CancelarNFe(string Chave, string Motivo, string CNPJ, string XmlAutorizadoNota, string Modelo)
        {
            XMLAutorizado = "";
            var s = ACBrIniFile.Parse(NFe.Cancelar(Chave, Motivo, UTEIS.UteisForms.SoNumeros(CNPJ), 1).Resposta)["Cancelamento"];
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "CancelarNFe " + Modelo + " " + Chave + ": " + s["CStat"] + " - " + s["XMotivo"]);
            if (s["CStat"] == "135" || s["CStat"] == "155")
            {
                XMLAutorizado = s["XML"];
                return s["XMotivo"];
            }
            MessageBox.Show("Erro no cancelamento da Nota ! \n" + s["CStat"] + " - " + s["XMotivo"], "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return null;
        }

        public bool CancelarSAT(string Chave)
        {
            bool ok = new TransmissaoSAT_ACBr().CancelarVenda(Chave);
            XMLAutorizado = TransmissaoSAT_ACBr.XMLAutorizado;
            return ok;
        }

        /// <summary>The note's situation at SEFAZ (100 authorised, 101 cancelled ...).</summary>
        public DadoNFeRetorno ConsultaChave(string Chave)
        {
            var s = ACBrIniFile.Parse(NFe.Consultar(Chave).Resposta)["Consulta"];
            return new DadoNFeRetorno { cStat = s["CStat"], Motivo = s["XMotivo"], xml_evento = "" };
        }

        #endregion
    }
}
