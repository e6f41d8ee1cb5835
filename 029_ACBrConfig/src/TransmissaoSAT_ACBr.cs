/*
 * Builds a CF-e sale as ACBrLib INI text from a note's items and payments, sends it through the
 * SAT library, and writes the returned key, XML and status back to the note; it also cancels by
 * key, queries the device status and prints extracts. Every device call goes through ComSat, which
 * opens a new ACBrSat per call. Results are logged to a text file beside the executable, and the
 * static XMLAutorizado is shared by all instances. EnviarVenda works inside the caller's
 * transaction, while CancelarVenda opens its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.Core;
using ACBrLib.Sat;
using DAO;
using POJOS;

namespace ACBrConfig
{
    /// <summary>
    /// The SAT (CF-e-SAT, model 59) through ACBrLib's SAT library, set up in ACBrSat.ini (device,
    /// activation code, signAC): the sale sent from the note in the database, the cancellation,
    /// the status query and the printed extract.
    /// </summary>
    public class TransmissaoSAT_ACBr
    {
        /// <summary>XML of the last CF-e sent or cancelled.</summary>
        public static string XMLAutorizado = "";

        private static string ArquivoMensagem = Application.StartupPath + @"\LogTransmissaoSAT.txt";

        /// <summary>
        /// Formats with the invariant culture so the decimal separator is always a dot, whatever
        /// the Windows locale: 12.5m gives "12.50", or "12.5000" with "0.0000".
        /// </summary>
        static string D(decimal v, string formato = "0.00") => v.ToString(formato, CultureInfo.InvariantCulture);

        /// <summary>
        /// Wraps one device call between Inicializar and DesInicializar and returns what the action
        /// returns.
        /// </summary>
        static T ComSat<T>(Func<ACBrSat, T> acao)
        {
            using (var sat = new ACBrSat("", ""))
            {
                sat.Inicializar();
                // The finally block runs DesInicializar even when the action throws, and the
                // exception still reaches the caller.
                try { return acao(sat); }
                finally { sat.DesInicializar(); }
            }
        }

        /// <summary>
        /// Sends the note as a CF-e. On success (code 06000) the key, the XML and status 100 are
        /// stored on the note; otherwise the answer is shown and false returned.
        /// </summary>
        public bool EnviarVenda(SqlTransaction Tran, NfSaidaDAO rmNfSaidaDAO, int IdNfSaida, string CPFCNPJ, string NomeCliente)
        {
            var nota = rmNfSaidaDAO.LocalizarRegistro(IdNfSaida, Tran) ?? throw new Exception("Nota fiscal " + IdNfSaida + " não encontrada");
            var ini = new ACBrIniFile();
            // The terminal id is padded to three digits, e.g. 7 becomes "007".
            ini["Identificacao"]["numeroCaixa"] = ConfigFrenteCaixa.IdTerminal.ToString("000");
            ini["Emitente"]["CNPJ"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Cnpj);
            ini["Emitente"]["IE"] = UTEIS.UteisForms.SoNumeros(UTEIS.UteisEmpresa.Ie);
            ini["Emitente"]["indRatISSQN"] = "N";
            // A null document becomes empty, and the Destinatario section is written only when
            // digits remain, so a sale without CPF/CNPJ goes with no recipient.
            string documento = UTEIS.UteisForms.SoNumeros(CPFCNPJ ?? "");
            if (documento != "")
            {
                ini["Destinatario"]["CNPJCPF"] = documento;
                ini["Destinatario"]["xNome"] = NomeCliente;
            }
            int n = 0;
            // Sections are numbered by position after sorting on numero_item, not by the item
            // numbers themselves: items 3 and 10 become Produto001 and Produto002.
            foreach (var item in new NfSaidaItensDAO(Tran.Connection).TodosRegistros(IdNfSaida, Tran).OrderBy(i => i.numero_item))
            {
                string sec = (++n).ToString("000");
                var prod = ini["Produto" + sec];
                prod["cProd"] = item.produto_id.ToString();
                // The EAN is kept only when IsNumeric accepts it; otherwise it is sent empty.
                prod["cEAN"] = UTEIS.UteisForms.IsNumeric(item.EAN ?? "") ? item.EAN : "";
                prod["xProd"] = item.NomeProduto;
                prod["NCM"] = item.Ncm;
                prod["CEST"] = item.Cest;
                prod["CFOP"] = item.cfop;
                prod["uCom"] = item.Unidade;
                prod["qCom"] = D(item.quantidade, "0.0000");
                prod["vUnCom"] = D(item.preco_venda);
                prod["indRegra"] = "A";
                prod["vDesc"] = D(item.valor_desconto);
                prod["vOutro"] = D(item.valor_despesas);
                var icms = ini["ICMS" + sec];
                icms["Orig"] = "0";
                // A three-character code is sent as CSOSN with no rate. Any other value, null
                // included, goes as CST with pICMS taken from the debit rate.
                if ((item.cst ?? "").Length == 3) icms["CSOSN"] = item.cst;
                else { icms["CST"] = item.cst; icms["pICMS"] = D(item.aliquota_icms_debito); }
                // An empty PIS/COFINS CST falls back to "49", and COFINS reuses the same CST.
                ini["PIS" + sec]["CST"] = string.IsNullOrEmpty(item.cst_pis_cofins) ? "49" : item.cst_pis_cofins;
                ini["COFINS" + sec]["CST"] = ini["PIS" + sec]["CST"];
            }
            int p = 0;
            using (var cmd = new SqlCommand("SELECT F.forma_pagamento_nfe_id, E.valor FROM nf_saida_pagamentos E (NOLOCK) " +
                " INNER JOIN forma_pagamento F (NOLOCK) ON (F.forma_pagamento_id = E.forma_pagamento_id) WHERE E.nf_saida_id = @id", Tran.Connection, Tran))
            {
                cmd.Parameters.AddWithValue("@id", IdNfSaida);
                using (var rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var pag = ini["Pagto" + (++p).ToString("000")];
                        // A null or empty payment code becomes "99"; any other code is left-padded
                        // to two digits, e.g. 3 gives "03".
                        pag["cMP"] = rd.IsDBNull(0) || rd.GetValue(0).ToString() == "" ? "99" : rd.GetValue(0).ToString().PadLeft(2, '0');
                        pag["vMP"] = D(rd.IsDBNull(1) ? 0m : Convert.ToDecimal(rd.GetValue(1)));
                    }
                }
            }
            // When the note has no payment rows, a single Pagto001 with code "01" carries the
            // note's total.
            if (p == 0) { ini["Pagto001"]["cMP"] = "01"; ini["Pagto001"]["vMP"] = D(nota.valor_nf); }

            var envio = ACBrIniFile.Parse(ComSat(sat => sat.CriarEnviarCFe(ini.ToString()).Resposta))["ENVIO"];
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "EnviarVenda NfSaidaId: " + IdNfSaida + " " + envio["CodigoDeRetorno"] + " - " + envio["RetornoStr"]);
            // Only the exact code "6000" counts as success. Any other answer leaves the note
            // untouched and returns false.
            if (envio["CodigoDeRetorno"] != "6000")
            {
                MessageBox.Show("Erro na emissão do CF-e SAT ! \n" + envio["CodigoDeRetorno"] + " - " + envio["RetornoStr"], "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // Must run after the success check. The three updates that follow use the caller's
            // transaction, so whether they persist depends on its commit.
            XMLAutorizado = envio["XML"];
            string chave = UTEIS.UteisForms.SoNumeros(envio["chaveConsulta"]);
            rmNfSaidaDAO.AtualizarChaveNfe(IdNfSaida, chave, Tran);
            rmNfSaidaDAO.AtualizarXml(IdNfSaida, XMLAutorizado, Tran);
            rmNfSaidaDAO.AtualizaStatusSefaz(IdNfSaida, 100, Tran);
            ConfigFrenteCaixa.StatusSefazRetorno = 100;
            return true;
        }

        /// <summary>Cancels the CF-e of the key, whose XML is read from its note; XMLAutorizado gets the cancellation's XML.</summary>
        public bool CancelarVenda(string Chave)
        {
            XMLAutorizado = "";
            string xmlVenda;
            using (SqlConnection conn = new DB.ConexaoSql().Open())
            using (var cmd = new SqlCommand("SELECT X.xml_retorno FROM nf_saida NS (NOLOCK) INNER JOIN nf_saida_xml X (NOLOCK) ON (X.nf_saida_id = NS.nf_saida_id) WHERE NS.chavenfe = @chave", conn))
            {
                cmd.Parameters.AddWithValue("@chave", UTEIS.UteisForms.SoNumeros(Chave));
                // Convert.ToString turns both a missing row (null) and a DBNull column into "",
                // which the next check catches.
                xmlVenda = Convert.ToString(cmd.ExecuteScalar());
            }
            if (xmlVenda == "")
            {
                MessageBox.Show("XML do CF-e " + Chave + " não encontrado !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            var canc = ACBrIniFile.Parse(ComSat(sat => sat.CancelarCFe(xmlVenda).Resposta))["CANCELAMENTO"];
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "CancelarVenda " + Chave + " " + canc["CodigoDeRetorno"] + " - " + canc["RetornoStr"]);
            // The cancellation succeeds only on "7000"; otherwise XMLAutorizado stays empty, as
            // cleared at the start.
            if (canc["CodigoDeRetorno"] != "7000")
            {
                MessageBox.Show("Erro no cancelamento do CF-e SAT ! \n" + canc["CodigoDeRetorno"] + " - " + canc["RetornoStr"], "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            XMLAutorizado = canc["XML"];
            return true;
        }

        /// <summary>Asks the device for its operational status and logs it.</summary>
        public void ConsultaStatusServico()
        {
            // The answer is only logged, not parsed or shown.
            string resposta = ComSat(sat => sat.ConsultarStatusOperacional().Resposta);
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ConsultaStatusServico: " + resposta);
        }

        /// <summary>Prints the sale extract of the CF-e XML; Copias extra copies after the first.</summary>
        public void ImprimeDanfeSAT(string Xml, int Copias)
        {
            ComSat(sat =>
            {
                // The loop runs Copias + 1 times: 0 prints once, 1 prints twice.
                for (int i = 0; i <= Copias; i++) sat.ImprimirExtratoVenda(Xml, "");
                // The return value exists only to fit ComSat's Func signature.
                return true;
            });
        }
    }
}
