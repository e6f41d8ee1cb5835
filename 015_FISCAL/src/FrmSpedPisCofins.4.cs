/*
 * Appends pipe-delimited SPED PIS/COFINS records to the file at CaminhoGerado: item lines (0200),
 * account lines (0500), cost-centre lines (0600), the block 0 and block A opening and closing
 * lines, the C001 and C010 headers, and C100/C170/C175 lines copied from stored rows. Each method
 * fills one record object, joins its fields between '|' characters and reopens the file in append
 * mode for every line, so the methods must be called in the order the lines should appear. They
 * share form state: the writer field, the ContReg counters, iArquivos and MensagemProcesando for
 * progress, and vFim/vTempo for elapsed time. RegistroC100 also adds debit, credit, base and
 * per-CST totals into form fields and writes error and sum logs while copying lines.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        /// <summary>
        /// Emits one 0200 line per item returned by bll.Registro0200_PIS_COFINS for the company and
        /// for the date range exactly as typed in ctl_data_inicial and ctl_data_final. The loop
        /// stops early when CancelaOperacao() returns false, and lines already appended stay in the
        /// file.
        /// </summary>
        private void Registro0200(Empresa rm)
        {
            var arrayList = new ArrayList();
            iArquivos = 0;
            var consumidorFinal = false;
            // The ctl_gerar_notas_entrada_sem_credito checkbox is passed as the last query
            // argument; unchecked passes false.
            if (ctl_gerar_notas_entrada_sem_credito.Checked) consumidorFinal = true;
            try
            {
                foreach (NfSaidaItens p in bll.Registro0200_PIS_COFINS(Convert.ToString(rm.empresa_id), ctl_data_inicial.Text,
                    ctl_data_final.Text, consumidorFinal))
                {
                    // Refreshed on every item so that vTempo, the time elapsed since vInicio,
                    // stays current while the loop runs; the other loops repeat this.
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;
                    if (!CancelaOperacao()) break;
                    var registro0200 = new Registro0200();
                    registro0200.REG = "0200";
                    // Product and unit ids go out in their plain string form, while COD_ANT_ITEM,
                    // EX_IPI, COD_GEN and COD_LST are always empty, which produces consecutive
                    // pipes such as '||' in the line.
                    registro0200.COD_ITEM = Convert.ToString(p.produto_id);
                    registro0200.DESCR_ITEM = p.NomeProduto;
                    registro0200.COD_BARRA = p.EAN;
                    registro0200.COD_ANT_ITEM = "";
                    registro0200.UNID_INV = Convert.ToString(p.unidademedida_id);
                    registro0200.TIPO_ITEM = p.cod_tipo_produto_sped;
                    registro0200.COD_NCM = p.Ncm;
                    registro0200.EX_IPI = "";
                    registro0200.COD_GEN = "";
                    registro0200.COD_LST = "";
                    // The ICMS rate field comes from the item's debit ICMS rate, formatted by
                    // FormataValorSPED.
                    registro0200.ALIQ_ICMS = UteisForms.FormataValorSPED(p.aliquota_icms_debito);
                    var tipo_operacao = p.tipo_operacao;
                    // The file is opened for appending on each item and closed right after, so
                    // nothing is held in a buffer between items and a failure on one item leaves
                    // every earlier line on disk. The line has twelve fields and starts and ends
                    // with '|'.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine(
                            "|" + registro0200.REG + "|" + registro0200.COD_ITEM + "|" + registro0200.DESCR_ITEM + "|" +
                            registro0200.COD_BARRA + "|" + registro0200.COD_ANT_ITEM + "|" + registro0200.UNID_INV + "|" +
                            registro0200.TIPO_ITEM + "|" + registro0200.COD_NCM + "|" + registro0200.EX_IPI + "|" +
                            registro0200.COD_GEN + "|" + registro0200.COD_LST + "|" + registro0200.ALIQ_ICMS + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    // ContReg0200 is not reset in this method, so it keeps counting across calls;
                    // iArquivos is reset at the start of each method and only feeds the progress
                    // text.
                    ContReg0200++;
                    iArquivos++;
                    MensagemProcesando = "Processando... REGISTRO 0200 " + iArquivos;
                }
            }
            catch (Exception ex)
            {
                // The error is only shown to the user and not rethrown, so the caller carries on
                // with the next record type while the 0200 lines already written stay in the file.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes one 0500 line per account from bll.Registro0500(). This loop has no cancel check,
        /// so it runs to the end of the list unless an exception stops it.
        /// </summary>
        private void Registro0500(Empresa rm)
        {
            var arrayList = new ArrayList();
            iArquivos = 0;
            var str = "";
            try
            {
                foreach (PlanoContaContabil planoContaContabil in bll.Registro0500())
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;
                    var registro0500 = new Registro0500();
                    registro0500.REG = "0500";
                    // DT_ALT uses the last-change date and falls back to the registration date
                    // when it is null; str is reassigned on every pass, so no date carries over
                    // from the previous account.
                    if (planoContaContabil.data_ultima_alteracao.HasValue)
                        str = UteisForms.FormataDataSPED(planoContaContabil.data_ultima_alteracao);
                    else
                        str = UteisForms.FormataDataSPED(planoContaContabil.data_cadastro);
                    registro0500.DT_ALT = str;
                    registro0500.COD_NAT_CC = planoContaContabil.cod_nat_cc;
                    registro0500.IND_CTA = planoContaContabil.ind_cta;
                    registro0500.NIVEL = planoContaContabil.nivel;
                    registro0500.COD_CTA = planoContaContabil.cod_cta;
                    registro0500.NOME_CTA = planoContaContabil.nome_cta;
                    // COD_CTA_REF and CNPJ_EST are a single space rather than empty, so those
                    // fields come out as '| |' instead of '||'.
                    registro0500.COD_CTA_REF = " ";
                    registro0500.CNPJ_EST = " ";
                    // Nine fields with a leading '|' and a '|' after each, giving
                    // '|0500|date|nature|indicator|level|code|name| | |'.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + registro0500.REG + "|" + registro0500.DT_ALT + "|" +
                                         registro0500.COD_NAT_CC + "|" + registro0500.IND_CTA + "|" +
                                         registro0500.NIVEL + "|" + registro0500.COD_CTA + "|" +
                                         registro0500.NOME_CTA + "|" + registro0500.COD_CTA_REF + "|" +
                                         registro0500.CNPJ_EST + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    // Counted once per written line, as in the other record methods.
                    ContReg0500++;
                    iArquivos++;
                    MensagemProcesando = "Processando... REGISTRO 0500 " + iArquivos;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes one 0600 line per cost centre from bll.Registro0600(), using the same
        /// last-change-else-registration date rule as 0500 and, like it, no cancel check.
        /// </summary>
        private void Registro0600(Empresa rm)
        {
            var arrayList = new ArrayList();
            iArquivos = 0;
            var str = "";
            try
            {
                foreach (CentroCustoContabil centroCustoContabil in bll.Registro0600())
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;
                    if (centroCustoContabil.data_ultima_alteracao.HasValue)
                        str = UteisForms.FormataDataSPED(centroCustoContabil.data_ultima_alteracao);
                    else
                        str = UteisForms.FormataDataSPED(centroCustoContabil.data_cadastro);
                    var registro0600 = new Registro0600();
                    registro0600.REG = "0600";
                    registro0600.DT_ALT = str;
                    registro0600.COD_CCUS = centroCustoContabil.cod_ccus;
                    registro0600.CCUS = centroCustoContabil.nome_centro_custo_contabil;
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        // Four fields: REG, DT_ALT, COD_CCUS and the cost-centre name.
                        writer.WriteLine("|" + registro0600.REG + "|" + registro0600.DT_ALT + "|" +
                                         registro0600.COD_CCUS + "|" + registro0600.CCUS + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    ContReg0600++;
                    iArquivos++;
                    MensagemProcesando = "Processando... REGISTRO 0600 " + iArquivos;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the block 0 closing line, whose QTD_LIN_0 is whatever SomaBloco0() returns at the
        /// moment this runs, so it has to follow every block 0 record.
        /// </summary>
        private void Registro0990()
        {
            iArquivos = 0;
            try
            {
                // ContReg0990 is incremented before SomaBloco0() is evaluated below, so any sum
                // that reads this counter already includes the closing line.
                ContReg0990++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO 0990 " + iArquivos;
                var registro0990 = new Registro0990();
                registro0990.REG = "0990";
                registro0990.QTD_LIN_0 = Convert.ToString(SomaBloco0());
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + registro0990.REG + "|" + registro0990.QTD_LIN_0 + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the A001 line with IND_MOV set to the string form of SomaBlocoA(), with the
        /// counter incremented first as in Registro0990.
        /// </summary>
        private void RegistroA001()
        {
            iArquivos = 0;
            try
            {
                ContRegA001++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO A001 " + iArquivos;
                var registroA = new RegistroA001();
                registroA.REG = "A001";
                registroA.IND_MOV = Convert.ToString(SomaBlocoA());
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + registroA.REG + "|" + registroA.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the A990 closing line; QTD_LIN_A comes from the same SomaBlocoA() call used by
        /// A001, evaluated after ContRegA990 has been incremented.
        /// </summary>
        private void RegistroA990()
        {
            iArquivos = 0;
            try
            {
                ContRegA990++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO A990 " + iArquivos;
                var registroA = new RegistroA990();
                registroA.REG = "A990";
                registroA.QTD_LIN_A = Convert.ToString(SomaBlocoA());
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + registroA.REG + "|" + registroA.QTD_LIN_A + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the C001 opening line with IND_MOV fixed at '0', whatever number of C lines
        /// follows.
        /// </summary>
        private void RegistroC001()
        {
            iArquivos = 0;
            try
            {
                ContRegC001++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO C001 " + iArquivos;
                var registroC = new RegistroC001();
                registroC.REG = "C001";
                registroC.IND_MOV = "0";
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + registroC.REG + "|" + registroC.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes C010 with the company's CNPJ as stored and IND_ESCRI fixed at '2'.
        /// </summary>
        private void RegistroC010(Empresa rm)
        {
            iArquivos = 0;
            try
            {
                ContRegC010++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO C010 " + iArquivos;
                var registroC = new RegistroC010();
                registroC.REG = "C010";
                registroC.CNPJ = rm.cnpj;
                registroC.IND_ESCRI = "2";
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + registroC.REG + "|" + registroC.CNPJ + "|" + registroC.IND_ESCRI + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, so a'b
        /// becomes a''b and null becomes an empty string. The format of the value is not checked,
        /// so date text reaches the database as typed.
        /// </summary>
        private static string LiteralSql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Copies the stored C100, C170 and C175 lines of company empresa_id in the date range into
        /// the output file verbatim, and parses each C170 and C175 line to add its values into the
        /// form's debit, credit, base and per-CST totals. Rows of any other register type are read
        /// but neither written nor summed. Exceptions go back to the caller, so a malformed line
        /// ends the whole block after the earlier lines were already appended and added to the
        /// totals.
        /// </summary>
        private void RegistroC100(int empresa_id)
        {
            // These locals live outside the loop, so numero_nota keeps the key of the last C100
            // read and labels each following C170/C175 in the logs; a C170 that comes before any
            // C100 is logged with an empty key.
            string[] split = null;
            var cST_PIS = "";
            var num1 = 0.0m;
            var num2 = 0.0m;
            var num3 = 0.0m;
            var num4 = 0.0m;
            var num5 = 0.0m;
            var cST_Cofins = 0.0m;
            var numero_nota = "";
            // Counts every row read, of any register type, for the progress text.
            var i = 1;
            var str = "";
            try
            {
                // The ORDER BY keeps each C100 followed by its own item rows (by id_nota, then
                // registro_sped_id), which numero_nota relies on. empresa_id is an int and is
                // concatenated directly, while the date texts go through LiteralSql.
                str = " WHERE tipo_sped = 'P' AND empresa_id =  " + empresa_id + " AND data BETWEEN '" +
                      LiteralSql(ctl_data_inicial.Text) + "' AND '" + LiteralSql(ctl_data_final.Text) +
                      "'   order by tipo, id_nota, registro_sped_id ";

                // One connection serves the whole block, and the using disposes it even when the
                // exception is rethrown.
                var conexaoSql = new ConexaoSql();
                using (var connection = conexaoSql.Open())
                {
                    foreach (var registro in new RegistroSpedDAO(connection).TodosRegistros(str))
                    {
                        vFim = UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;
                        MensagemProcesando = "Processando... BLOCO C100 " + i;
                        // The register code is trimmed before comparing, so codes stored with
                        // padding spaces still match.
                        if (registro.registro.Trim() == "C100")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(registro.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            // Since linha starts with '|', Split puts an empty element at index 0
                            // and the register name at index 1, so index n is the n-th field. For
                            // '|C100|a|b|c|d|e|f|g|' the key built below is 'd-f-g'.
                            split = registro.linha.Split('|');
                            numero_nota = split[5] + "-" + split[7] + "-" + split[8];
                            ContRegC100++;
                        }

                        if (registro.registro.Trim() == "C170")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(registro.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            // C170 values are taken by fixed position: index 11 selects the
                            // branch, 30 and 36 are added to the PIS and COFINS totals, 26 and 32
                            // to the PIS and COFINS bases, 25 is the CST tested below, and 7 feeds
                            // TotalSaida or TotalEntradas and the CST totals. Convert.ToDecimal
                            // and Convert.ToInt32 parse with the current culture and throw on
                            // empty or non-numeric text.
                            var strArray = registro.linha.Split('|');
                            cST_PIS = strArray[11];
                            cST_Cofins = Convert.ToDecimal(strArray[30]);
                            num2 = Convert.ToDecimal(strArray[36]);
                            var str1 = strArray[25];
                            num1 = Convert.ToDecimal(strArray[26]);
                            num4 = Convert.ToDecimal(strArray[32]);
                            num3 = Convert.ToDecimal(strArray[7]);
                            // Values above 5000 at index 11 take the debit branch, and 5000 or
                            // less, negatives included, take the credit branch; for example 5102
                            // adds into TotalDeditoPis and 1102 into TotalCreditoPis.
                            if (Convert.ToInt32(cST_PIS) > 5000)
                            {
                                TotalDeditoPis += cST_Cofins;
                                TotalDeditoCofins += num2;
                                BaseCauculoPis += num1;
                                BaseCauculoCofins += num4;
                                // TotalSaida only takes items with a positive PIS base, while the
                                // base totals on either side of this line are added
                                // unconditionally, so BaseCauculoPis/Cofins and
                                // BaseCalculoSaidaPis/Cofins receive the same amounts here.
                                if (num1 > 0.0m) TotalSaida += num3;
                                BaseCalculoSaidaPis += num1;
                                BaseCalculoSaidaCofins += num4;
                                // A CST 01 item with a zero PIS base is written to LogErros with
                                // the note key and the full line, and tErros goes up; the line is
                                // still copied and summed.
                                if (str1 == "01" && num1 == 0.0m)
                                {
                                    UteisForms.ArquivoLog(LogErros,
                                        "CST 01 Sem Base PIS  - Nota: " + numero_nota + " lINHA:" + registro.linha);
                                    tErros++;
                                }

                                if (ctl_gerar_log_blocom.Checked)
                                    UteisForms.ArquivoLog(LogSoma,
                                        "C170 Nota: " + numero_nota + " Base Debito Pis:" + BaseCalculoSaidaPis +
                                        " Base Debito Cofins:" + BaseCalculoSaidaCofins + " Total Debito Pis:" +
                                        TotalDeditoPis + " Total Debito Cofins:" + TotalDeditoCofins);
                                // TotalM400CST04, 05, 06 and 09 are only added inside this
                                // checkbox block, so with ctl_gerar_log_blocom unchecked this
                                // method leaves them unchanged; any other CST adds to none of
                                // them.
                                if (ctl_gerar_log_blocom.Checked)
                                {
                                    UteisForms.ArquivoLog(LogSoma,
                                        "C170 Nota: " + numero_nota + " Base Debito Pis:" + BaseCalculoSaidaPis +
                                        " Base Debito Cofins:" + BaseCalculoSaidaCofins + " Total Debito Pis:" +
                                        TotalDeditoPis + " Total Debito Cofins:" + TotalDeditoCofins);
                                    if (str1 == "04")
                                    {
                                        TotalM400CST04 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 04 :" + TotalM400CST04 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "05")
                                    {
                                        TotalM400CST05 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 05 :" + TotalM400CST05 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "06")
                                    {
                                        TotalM400CST06 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 06 :" + TotalM400CST06 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "09")
                                    {
                                        TotalM400CST09 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 09 :" + TotalM400CST09 +
                                            " Total Nota :" + num3);
                                    }
                                }
                            }
                            else
                            {
                                // Each credit total goes through ArredonaDecimal with 2 after
                                // every addition, while the debit totals above are summed without
                                // it.
                                TotalCreditoPis = UteisForms.ArredonaDecimal(TotalCreditoPis + cST_Cofins, 2);
                                TotalCreditoCofins = UteisForms.ArredonaDecimal(TotalCreditoCofins + num2, 2);
                                TotalEntradas = UteisForms.ArredonaDecimal(TotalEntradas + num3, 2);
                                BaseCalculoEntradasPIS = UteisForms.ArredonaDecimal(BaseCalculoEntradasPIS + num1, 2);
                                BaseCalculoEntradasCOFINS = UteisForms.ArredonaDecimal(BaseCalculoEntradasCOFINS + num4,
                                    2);
                                // CST 50 with a zero PIS base is logged to LogErros and counted in
                                // tErros, in the same way as CST 01 on the debit side.
                                if (str1 == "50" && num1 == 0.0m)
                                {
                                    UteisForms.ArquivoLog(LogErros,
                                        "CST 50 Sem Base de PIS  -  Nota: " + numero_nota + " lINHA:" +
                                        registro.linha);
                                    tErros++;
                                }

                                if (ctl_gerar_log_blocom.Checked)
                                {
                                    UteisForms.ArquivoLog(LogSoma,
                                        "C170 Nota: " + numero_nota + " Base Credito Pis:" + BaseCalculoEntradasPIS +
                                        " Base Credito Cofins:" + BaseCalculoEntradasCOFINS + " Total Credito Pis:" +
                                        TotalCreditoPis + " Total Credito Cofins:" + TotalCreditoCofins);
                                    if (str1 == "04")
                                    {
                                        TotalM400CST04 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 04 :" + TotalM400CST04 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "05")
                                    {
                                        TotalM400CST05 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 05 :" + TotalM400CST05 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "06")
                                    {
                                        TotalM400CST06 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 06 :" + TotalM400CST06 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "09")
                                    {
                                        TotalM400CST09 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C170 Nota: " + numero_nota + " Total CST 09 :" + TotalM400CST09 +
                                            " Total Nota :" + num3);
                                    }
                                }
                            }

                            // Counted once per C170 row, whichever branch it took.
                            ContRegC170++;
                        }

                        // C175 rows follow the same debit/credit logic as C170 but read their
                        // values from other positions.
                        if (registro.registro.Trim() == "C175")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(registro.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            // C175 positions: index 2 selects the branch, 10 and 16 are added to
                            // the PIS and COFINS totals, 6 and 12 to the bases, 5 is the CST, 7 is
                            // tested for zero, and 3 feeds TotalSaida or TotalEntradas and the CST
                            // totals.
                            var strArray = registro.linha.Split('|');
                            cST_PIS = strArray[2];
                            cST_Cofins = Convert.ToDecimal(strArray[10]);
                            num2 = Convert.ToDecimal(strArray[16]);
                            var str1 = strArray[5];
                            num1 = Convert.ToDecimal(strArray[6]);
                            var num6 = Convert.ToDecimal(strArray[7]);
                            num4 = Convert.ToDecimal(strArray[12]);
                            num3 = Convert.ToDecimal(strArray[3]);
                            if (Convert.ToInt32(cST_PIS) > 5000)
                            {
                                TotalDeditoPis += cST_Cofins;
                                TotalDeditoCofins += num2;
                                BaseCauculoPis += num1;
                                BaseCauculoCofins += num4;
                                if (num1 > 0.0m) TotalSaida += num3;
                                BaseCalculoSaidaPis += num1;
                                BaseCalculoSaidaCofins += num4;
                                // Here the CST 01 check tests whether index 7 is zero, not the
                                // base at index 6.
                                if (str1 == "01" && num6 == 0.0m)
                                {
                                    UteisForms.ArquivoLog(LogErros,
                                        "CST 01 Sem Aliquota de PIS  -  Nota: " + numero_nota + " lINHA:" +
                                        registro.linha);
                                    tErros++;
                                }

                                if (ctl_gerar_log_blocom.Checked)
                                {
                                    UteisForms.ArquivoLog(LogSoma,
                                        "C175 Nota: " + numero_nota + " Base Debito Pis:" + BaseCalculoSaidaPis +
                                        " Base Debito Cofins:" + BaseCalculoSaidaCofins + " Total Debito Pis:" +
                                        TotalDeditoPis + " Total Debito Cofins:" + TotalDeditoCofins);
                                    if (str1 == "04")
                                    {
                                        TotalM400CST04 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 04 :" + TotalM400CST04 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "05")
                                    {
                                        TotalM400CST05 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 05 :" + TotalM400CST05 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "06")
                                    {
                                        TotalM400CST06 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 06 :" + TotalM400CST06 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "09")
                                    {
                                        TotalM400CST09 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 09 :" + TotalM400CST09 +
                                            " Total Nota :" + num3);
                                    }
                                }
                            }
                            else
                            {
                                // Same summing as the C170 credit branch; no error log is written
                                // here.
                                TotalCreditoPis = UteisForms.ArredonaDecimal(TotalCreditoPis + cST_Cofins, 2);
                                TotalCreditoCofins = UteisForms.ArredonaDecimal(TotalCreditoCofins + num2, 2);
                                TotalEntradas = UteisForms.ArredonaDecimal(TotalEntradas + num3, 2);
                                BaseCalculoEntradasPIS = UteisForms.ArredonaDecimal(BaseCalculoEntradasPIS + num1, 2);
                                BaseCalculoEntradasCOFINS = UteisForms.ArredonaDecimal(BaseCalculoEntradasCOFINS + num4,
                                    2);
                                if (ctl_gerar_log_blocom.Checked)
                                {
                                    UteisForms.ArquivoLog(LogSoma,
                                        "C175 - Nota: " + numero_nota + " Base Credito Pis:" + BaseCalculoEntradasPIS +
                                        " Base Credito Cofins:" + BaseCalculoEntradasCOFINS + " Total Credito Pis:" +
                                        TotalCreditoPis + " Total Credito Cofins:" + TotalCreditoCofins);
                                    if (str1 == "04")
                                    {
                                        TotalM400CST04 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 04 :" + TotalM400CST04 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "05")
                                    {
                                        TotalM400CST05 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 05 :" + TotalM400CST05 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "06")
                                    {
                                        TotalM400CST06 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 06 :" + TotalM400CST06 +
                                            " Total Nota :" + num3);
                                    }
                                    else if (str1 == "09")
                                    {
                                        TotalM400CST09 += num3;
                                        UteisForms.ArquivoLog(LogSoma,
                                            "C175 Nota: " + numero_nota + " Total CST 09 :" + TotalM400CST09 +
                                            " Total Nota :" + num3);
                                    }
                                }
                            }

                            ContRegC175++;
                        }

                        // Advances for every row, including rows that matched no register type.
                        ++i;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown instead of being shown, leaving the caller to report
                // it; totals added for earlier rows stay in the form fields.
                throw ex;
            }
        }
    }
}
