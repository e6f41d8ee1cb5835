/*
 * Writes the D, E and G block rows of a pipe-delimited SPED Fiscal text file for the form's
 * selected company and date range. Every row is appended to the file at CaminhoGerado by reopening
 * it through the shared writer field, so rows land in the order the methods are called. Document
 * rows are D100 with D190 children and D500 with an optional D590, and they add their ICMS into
 * the form fields TotalDeditoIcms and TotalCreditoIcms. ProcessaAjustes sums E111 adjustment
 * amounts into other form fields. RegistroE110 combines all of these with a stored prior credit
 * balance and leaves the amount due in TotalOwedE116 for RegistroE116, so its result reflects only
 * documents and adjustments processed before it runs. Each Registro* method counts its rows in
 * ContReg* fields, updates MensagemProcesando, and shows exceptions in a message box instead of
 * throwing.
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
    public partial class FrmSpedFiscal : Form
    {
        /// <summary>
        /// Writes one D500 row per service note returned by bll.RegistroD500 for the company and
        /// period, each followed by at most one D590 row built from the note's item. Any exception
        /// shows its message and ends the loop, and the rows already appended stay in the file.
        /// </summary>
        private void RegistroD500()
        {
            ArrayList ListaRegistroD500 = new ArrayList();
            int vIdNfServicos = 0;
            try
            {
                ListaRegistroD500 = bll.RegistroD500(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                int i = 0;
                foreach (NfSaida obj in ListaRegistroD500)
                {
                    // Only before the first note: if ContRegD100 is still zero, no D100 row has
                    // been counted, so the D001 opening row with IND_MOV "0" is written here;
                    // otherwise no D001 is written by this method.
                    if (i == 0)
                    {
                        //// inseri primeiro registro D001
                        if (ContRegD100 == 0)
                        {
                            RegistroD001 ObjD001 = new RegistroD001();

                            ObjD001.REG = "D001";
                            ObjD001.IND_MOV = "0";

                            // Each row opens the file in append mode and closes it again, so
                            // nothing stays buffered between rows and a later failure cannot lose
                            // earlier lines.
                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine("|" + ObjD001.REG + "|" + ObjD001.IND_MOV + "|");
                                writer.Close();
                                writer.Dispose();
                            }

                            ContRegD001++;
                        }
                    }
                    i++;

                    // Refreshes the elapsed time since vInicio from the server clock once per
                    // note.
                    EndTime = UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    //// Detalhes da nota D500
                    RegistroD500 ObjD500 = new RegistroD500();

                    // IND_OPER "0", IND_EMIT "1", COD_SIT "00", COD_CTA "0" and TP_ASSINANTE "1"
                    // are fixed, as are the zero amounts for non-taxed, third-party and other
                    // values; everything else comes from the note.
                    ObjD500.REG = "D500";
                    ObjD500.IND_OPER = "0";
                    ObjD500.IND_EMIT = "1";
                    ObjD500.COD_PART = obj.pessoa_id.ToString();
                    // The model is left-padded to two digits, so "6" becomes "06"; a null modelo
                    // throws and ends the loop.
                    ObjD500.COD_MOD = obj.modelo.PadLeft(2,'0'); 
                    ObjD500.COD_SIT = "00";
                    ObjD500.SER = obj.serie; 
                    ObjD500.SUB = obj.subserie;
                    ObjD500.NUM_DOC = obj.numero_nota.ToString(); 
                    ObjD500.DT_DOC = UteisForms.FormataDataSPED(obj.data_emissao);
                    ObjD500.DT_A_P = UteisForms.FormataDataSPED(obj.data_saida);
                    ObjD500.VL_DOC = UteisForms.FormataValorSPED(obj.valor_nf);
                    ObjD500.VL_DESC = UteisForms.FormataValorSPED(obj.valor_desconto);
                    // VL_SERV repeats valor_nf, the same value written as VL_DOC.
                    ObjD500.VL_SERV = UteisForms.FormataValorSPED(obj.valor_nf);
                    ObjD500.VL_SERV_NT = "0,00"; 
                    ObjD500.VL_TERC = "0,00";
                    ObjD500.VL_DA = "0,00";
                    ObjD500.VL_BC_ICMS = UteisForms.FormataValorSPED(obj.base_icms);
                    ObjD500.VL_ICMS = UteisForms.FormataValorSPED(obj.valor_icms);
                    ObjD500.COD_INF = "";
                    ObjD500.VL_PIS = UteisForms.FormataValorSPED(obj.valor_pis);
                    ObjD500.VL_COFINS = UteisForms.FormataValorSPED(obj.valor_cofins);
                    ObjD500.COD_CTA = "0";
                    ObjD500.TP_ASSINANTE = "1";

                    // Kept for the item lookup that decides whether a D590 row follows.
                    vIdNfServicos = obj.nf_saida_id;

                    using (writer = File.AppendText(this.CaminhoGerado))
                    {
                        // Column order is the D500 layout; inserting or moving a field shifts
                        // every later column.
                        writer.WriteLine("|" + ObjD500.REG + "|" + ObjD500.IND_OPER + "|" + ObjD500.IND_EMIT + "|" + ObjD500.COD_PART + "|" + ObjD500.COD_MOD + "|" + ObjD500.COD_SIT + "|" + ObjD500.SER + "|" +
                        ObjD500.SUB + "|" + ObjD500.NUM_DOC + "|" + ObjD500.DT_DOC + "|" + ObjD500.DT_A_P + "|" + ObjD500.VL_DOC + "|" + ObjD500.VL_DESC + "|" + ObjD500.VL_SERV + "|" + ObjD500.VL_SERV_NT + "|" +
                        ObjD500.VL_TERC + "|" + ObjD500.VL_DA + "|" + ObjD500.VL_BC_ICMS + "|" + ObjD500.VL_ICMS + "|" + ObjD500.COD_INF + "|" + 
                        ObjD500.VL_PIS + "|" + ObjD500.VL_COFINS + "|" + ObjD500.COD_CTA + "|" + ObjD500.TP_ASSINANTE + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    ContRegD500 ++;

                    MensagemProcesando = "Processando... REGISTRO D500 " + ContRegD500.ToString();

                    // Set as soon as any D500 row has been written.
                    this.ExisteRegistroC500 = true;

                    //// Validando D590 nota fiscal
                    DB.ConexaoSql conSql = new DB.ConexaoSql();
                    // A separate connection is opened and disposed for each note's item lookup.
                    using (SqlConnection conn = conSql.Open())
                    {
                        DAO.SpedFiscalDAO daoSPED = new DAO.SpedFiscalDAO(conn);

                        NfEntradaItens objNfEntradaItensServicos = new NfEntradaItens(); 
                        objNfEntradaItensServicos = daoSPED.LocalizarRegistroItensServicos(vIdNfServicos.ToString());
                            
                        // A null item means this note gets no D590 row and its ICMS is not added
                        // to TotalCreditoIcms.
                        if (objNfEntradaItensServicos != null)
                        {
                            RegistroD590 ObjD590 = new RegistroD590();

                            ObjD590.REG = "D590";
                            ObjD590.CST_ICMS = objNfEntradaItensServicos.cst;
                            ObjD590.CFOP = objNfEntradaItensServicos.cfop;
                            ObjD590.ALIQ_ICMS = UteisForms.FormataValorSPED(objNfEntradaItensServicos.aliquota_icms_credito);
                            ObjD590.VL_OPR = UteisForms.FormataValorSPED(objNfEntradaItensServicos.valor_total);
                            ObjD590.VL_BC_ICMS = UteisForms.FormataValorSPED(objNfEntradaItensServicos.base_calc_icms);
                            ObjD590.VL_ICMS = UteisForms.FormataValorSPED(objNfEntradaItensServicos.valor_icms);
                            ObjD590.VL_BC_ICMS_UF = "0,00";
                            ObjD590.VL_ICMS_UF = "0,00";
                            ObjD590.VL_RED_BC = "0,00";
                            ObjD590.COD_OBS = "";

                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine("|" + ObjD590.REG + "|" + ObjD590.CST_ICMS + "|" + ObjD590.CFOP + "|" + ObjD590.ALIQ_ICMS + "|" + ObjD590.VL_OPR + "|" + ObjD590.VL_BC_ICMS + "|" + ObjD590.VL_ICMS + "|" + ObjD590.VL_BC_ICMS_UF + "|" + ObjD590.VL_ICMS_UF + "|" + ObjD590.VL_RED_BC + "|" + ObjD590.COD_OBS + "|");
                                writer.Close();
                                writer.Dispose();
                            }

                            // The credit total grows by the note's valor_icms, not the item's
                            // valor_icms written in D590; RegistroE110 reads this total later.
                            TotalCreditoIcms = TotalCreditoIcms + obj.valor_icms;

                            ContRegD590 ++;

                            MensagemProcesando = "Processando... REGISTRO D590 " + ContRegD590.ToString();
                        }
                    }
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one D100 row per freight document from dao.RegistroD100 for the company and
        /// period, each immediately followed by its D190 rows. The literals declared first
        /// (IND_OPER "0", IND_EMIT "1", COD_SIT "00", IND_FRT "0", COD_INF "2", VL_RED_BC "0") stay
        /// the same for every document, and the other variables are overwritten per document.
        /// </summary>
        private void RegistroD100()
        {
            string vIND_OPER = "0";
            string vIND_EMIT = "1";
            string vCOD_PART = "";
            string vCOD_MOD = "";
            string vCOD_SIT = "00";
            string vSERIE = "00";
            string vSUB_SERIE = "";
            string vNUM_DOC = "";
            string vCHV_CTE = "";
            string vDT_DOC = "";
            string vDT_A_P = "";
            string vVL_DOC = "";
            string vIND_FRT = "0";
            string vCOD_CTA = "0";
            string vVL_BC_ICMS = "0";
            string vVL_ICMS = "0";
            string vVL_RED_BC = "0";
            string VL_NT = "";
            string COD_INF = "2";
            string CIF_FOB = "";
            // The destination municipality is always the company's IBGE code; the origin comes
            // from each document's CodIbge.
            string vCodIbgeDestino = UteisEmpresa.CodIbge;
            string vCodIbgeInicio = "";

            try
            {
                DB.ConexaoSql conSql = new DB.ConexaoSql();

                using (SqlConnection conn = conSql.Open())
                {
                    // Trará as notas das transportadoras
                    DAO.SpedFiscalDAO dao = new DAO.SpedFiscalDAO(conn);

                    int i = 0;

                    foreach (ConhecimentoFrete obj in dao.RegistroD100(rmEmpresa.empresa_id.ToString(), this.ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        EndTime = UteisForms.HoraServidor();
                        vTempo = EndTime - vInicio;

                        // The number shown is the zero-based index of the current document.
                        MensagemProcesando = "Processando... BLOCO D100 " + i.ToString();

                        // Before the first document only, a D001 opening row with IND_MOV "0" is
                        // written; with no documents this method writes nothing.
                        if (i == 0)
                        {
                            RegistroD001 ObjD001 = new RegistroD001();

                            ObjD001.REG = "D001";
                            ObjD001.IND_MOV = "0";

                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine("|" + ObjD001.REG + "|" + ObjD001.IND_MOV + "|");
                                writer.Close();
                                writer.Dispose();
                            }

                            ContRegD001++;
                        }

                        vCOD_PART = obj.IdTransportador.ToString();
                        vCOD_MOD = obj.Modelo;
                        vCHV_CTE = obj.ChaveNfe;
                        vSERIE = obj.Serie;
                        vSUB_SERIE = obj.SubSerie;
                        vNUM_DOC = obj.NumeroNota.ToString();
                        vDT_DOC = UteisForms.FormataDataSPED(obj.DataEmissao);
                        vDT_A_P = UteisForms.FormataDataSPED(obj.DataEntrada);
                        vVL_DOC = UteisForms.FormataValorSPED(obj.ValorNf);
                        vVL_BC_ICMS = UteisForms.FormataValorSPED(obj.BaseIcms);
                        vVL_ICMS = UteisForms.FormataValorSPED(obj.ValorIcms);
                        vCodIbgeInicio = obj.CodIbge;

                        using (writer = File.AppendText(this.CaminhoGerado))
                        {
                            // Column order is fixed here: vVL_DOC is written in two positions, the
                            // field after IND_FRT is empty, and VL_NT and CIF_FOB are written
                            // empty.
                            writer.WriteLine("|D100|" + vIND_OPER + "|" + vIND_EMIT + "|" + vCOD_PART + "|" + vCOD_MOD + "|" + vCOD_SIT + "|" + vSERIE + "|" + 
                                vSUB_SERIE + "|" + vNUM_DOC + "|" + vCHV_CTE + "|" + vDT_DOC + "|" + vDT_A_P + "|" + vIND_FRT + 
                                "||" + vVL_DOC + "|" + vCOD_CTA + "|" + COD_INF + "|" + vVL_DOC + "|" +  vVL_BC_ICMS + "|" + vVL_ICMS + "|" + 
                                vVL_RED_BC + "|" +  VL_NT + "|" + CIF_FOB + "|" + vCodIbgeInicio + "|" + vCodIbgeDestino + "|");
                        }

                        // The D190 rows for this document are written now, so they sit between
                        // this D100 and the next one.
                        RegistroD190(obj.IdNfEntrada);

                        ContRegD100 ++;
                        i ++;
                    }
                    conSql.Close();
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D190 summary rows for one inbound note and adds each row's ICMS to the debit
        /// or credit total according to its CFOP. CST is fixed at "000", the reduced-base field at
        /// 0 and COD_OBS empty.
        /// </summary>
        private void RegistroD190(int IdNfEntrada)
        {
            string vVL_OPR = "";
            string vVL_BC_ICMS = "";
            string vVL_ICMS = "";
            string vALIQ_ICMS = "";
            string vCFOP = "";
            string vCST_ICMS = "000";
            string vCOD_OBS = "";
            int i = 0;

            try
            {
                DB.ConexaoSql conSql = new DB.ConexaoSql();

                using (SqlConnection conn = conSql.Open())
                {
                    // Trará as notas das transportadoras
                    DAO.SpedFiscalDAO dao = new DAO.SpedFiscalDAO(conn);

                    foreach (ConhecimentoFrete obj in dao.RegistroD190(IdNfEntrada))
                    {
                        EndTime = UteisForms.HoraServidor();

                        vTempo = EndTime - vInicio;

                        MensagemProcesando = "Processando... BLOCO DC190 " + i.ToString();

                        vVL_OPR = UteisForms.FormataValorSPED(obj.ValorNf);
                        vVL_BC_ICMS = UteisForms.FormataValorSPED(obj.BaseIcms);
                        vVL_ICMS = UteisForms.FormataValorSPED(obj.ValorIcms);
                        vALIQ_ICMS = UteisForms.FormataValorSPED(obj.AliquotaIcms);
                        vCFOP = obj.Cfop;

                        using (writer = File.AppendText(this.CaminhoGerado))
                        {
                            writer.WriteLine("|D190|" + vCST_ICMS + "|" + vCFOP + "|" + vALIQ_ICMS + "|" + vVL_OPR + "|" + vVL_BC_ICMS + "|" + vVL_ICMS + "|" + 0 + "|" + vCOD_OBS + "|");
                        }

                        // CFOPs above 5000 (outgoing, e.g. 5353) add to TotalDeditoIcms, and lower
                        // ones (incoming, e.g. 1353) add to TotalCreditoIcms. The row is already
                        // written before this conversion, so a non-numeric CFOP writes its row,
                        // then throws and ends the loop without counting it.
                        if (Convert.ToInt32(vCFOP) > 5000)
                        {
                            TotalDeditoIcms = TotalDeditoIcms + obj.ValorIcms;
                        }
                        else
                        {
                            TotalCreditoIcms = TotalCreditoIcms + obj.ValorIcms;
                        }

                        ContRegD190++;

                        i++;
                    }

                    conSql.Close();
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a D001 opening row with IND_MOV "1", unlike the "0" that RegistroD100 and
        /// RegistroD500 write when they have documents; it does not look at ContRegD001 before
        /// writing.
        /// </summary>
        private void RegistroD001()
        {
            
            try
            {
                // Incremented before the write, so the count includes the row even if the write
                // throws.
                ContRegD001 ++;

                RegistroD001 ObjD001 = new RegistroD001();

                ObjD001.REG = "D001";
                ObjD001.IND_MOV = "1";

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjD001.REG + "|" + ObjD001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO D001 " + ContRegD001.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E001 opening row with IND_MOV "0", with no condition.
        /// </summary>
        private void RegistroE001()
        {
            try
            {
                ContRegE001 ++;

                RegistroE001 ObjE001 = new RegistroE001();

                ObjE001.REG = "E001";
                ObjE001.IND_MOV = "0";

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjE001.REG + "|" + ObjE001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E001 " + ContRegE001.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes E100 with the period dates stripped of slashes, so dd/MM/yyyy becomes ddMMyyyy.
        /// </summary>
        private void RegistroE100()
        {
            try
            {
                ContRegE100 ++;

                RegistroE100 ObjE100 = new RegistroE100();

                ObjE100.REG = "E100";
                ObjE100.DT_INI = DataInicial.Replace("/", "");

                // When PermitirGerarAntesFinalMes is set, the end date is the result of
                // ValidaUltimoDiaMes for ctl_data_final. Its first ten characters are taken as the
                // date, which relies on the current culture printing the date part first and in
                // ten characters.
                if (PermitirGerarAntesFinalMes == true)
                {
                    string vTemp = UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(ctl_data_final.Text)).ToString().Substring(0, 10);
                    ObjE100.DT_FIN = vTemp.Replace("/", "");
                }
                else
                {
                    ObjE100.DT_FIN = DataFinal.Replace("/", "");
                }

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjE100.REG + "|" + ObjE100.DT_INI + "|" + ObjE100.DT_FIN + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E100 " + ContRegE100.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the E111 adjustments for the period and sums their valor into six form fields
        /// chosen by cod_ajur, setting Gera111 when any code matches; RegistroE110 reads these
        /// totals. All six totals and Gera111 are reset first, so a repeated run does not add to
        /// the previous figures.
        /// </summary>
        private void ProcessaAjustes()
        {
            ArrayList ListaRegistroE111 = new ArrayList();
            string cod_ajur = "";

            this.Gera111 = false;
            this.vTotAJDebitos = 0;
            this.vTotAJCreditos = 0;
            this.vTotEstornosCreditos = 0;
            this.vTotEstornosDebitos = 0;
            this.vDeducoes = 0;
            this.vDebitosEspeciais = 0;

            try
            {
                ListaRegistroE111 = bll.RegistroE111(rmEmpresa.empresa_id.ToString(), this.ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (AjusteApuracao obj in ListaRegistroE111)
                {
                    cod_ajur = obj.cod_ajur;

                    // When the character at index 2 is "0", the character at index 3 picks the
                    // total: 0 vTotAJDebitos, 1 vTotEstornosCreditos, 2 vTotAJCreditos, 3
                    // vTotEstornosDebitos, 4 vDeducoes, 5 vDebitosEspeciais. For example, "0" then
                    // "2" adds to vTotAJCreditos. Other codes add to nothing, and a code shorter
                    // than four characters throws and leaves partial totals.
                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "0"))
                    {
                        this.vTotAJDebitos = this.vTotAJDebitos + obj.valor;
                        this.Gera111 = true;
                    }

                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "1"))
                    {
                        this.vTotEstornosCreditos = this.vTotEstornosCreditos + obj.valor;
                        this.Gera111 = true;
                    }

                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "2"))
                    {
                        this.vTotAJCreditos = this.vTotAJCreditos + obj.valor;
                        this.Gera111 = true;
                    }

                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "3"))
                    {
                        this.vTotEstornosDebitos = this.vTotEstornosDebitos + obj.valor;
                        this.Gera111 = true;
                    }

                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "4"))
                    {
                        this.vDeducoes = vDeducoes + obj.valor;
                        this.Gera111 = true;
                    }

                    if ((cod_ajur.Substring(2, 1) == "0") && (cod_ajur.Substring(3, 1) == "5"))
                    {
                        this.vDebitosEspeciais = this.vDebitosEspeciais + obj.valor;
                        this.Gera111 = true;
                    }
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Computes and writes the E110 ICMS assessment from the document totals, the
        /// ProcessaAjustes totals and a prior credit balance read through the BLL. It stores a
        /// balance row when there is a credit to carry and a prior balance, and leaves the amount
        /// due in TotalOwedE116.
        /// </summary>
        private void RegistroE110()
        {
            decimal VL_TOT_CREDITOS = 0;
            decimal VL_SLD_APURADO = 0;
            decimal VL_SLD_CREDOR_TRANSPORTAR = 0;
            decimal VL_SLD_CREDOR_ANT = 0;
            decimal ICMS_RECOLHER = 0;

            try
            {
                ContRegE110 ++;

                // Stored balances for the selected dates are cleared before the prior balance is
                // read and a new one may be inserted.
                ApagaSaldoIcmsSpedFiscal();

                // The prior credit balance as the BLL returns it for the period end and the
                // company.
                VL_SLD_CREDOR_ANT = bll.SaldoIcmsSpedFiscal(Convert.ToDateTime(ctl_data_final.Text), UteisEmpresa.IdEmpresa);
                // Debits include vDeducoes and credits include debit reversals. For example,
                // debits 1000, credits 700, a prior balance of 500 and no adjustments give 1000 -
                // (700 + 500) = -200.
                decimal ValDebito = TotalDeditoIcms + vTotAJDebitos + vTotEstornosCreditos + vDeducoes;
                VL_TOT_CREDITOS = TotalCreditoIcms + vTotAJCreditos + vTotEstornosDebitos;
                VL_SLD_APURADO = ValDebito - (VL_TOT_CREDITOS + VL_SLD_CREDOR_ANT);
                                
                // A positive result is ICMS due with nothing to carry. Otherwise the negated
                // result becomes the credit to carry (200 in the example) and the balance due
                // becomes zero.
                if (VL_SLD_APURADO > 0)
                {
                    VL_SLD_CREDOR_TRANSPORTAR = 0;
                }
                else
                {
                    VL_SLD_CREDOR_TRANSPORTAR = VL_SLD_APURADO * -1;
                    VL_SLD_APURADO = 0;

                    // With a prior balance, a row is stored only when document debits exceed
                    // document credits. In the example 1000 - 700 = 300, and 300 - 500 = -200 is
                    // not positive, so the prior 500 is stored; if the difference had been larger
                    // than the prior balance, the difference itself would be stored. The row is
                    // dated at ctl_data_inicial.
                    if (VL_SLD_CREDOR_ANT > 0)
                    {
                        decimal ValorTemp = TotalDeditoIcms - TotalCreditoIcms;
                        if (ValorTemp > 0)
                        { 
                            ValorTemp = ValorTemp - VL_SLD_CREDOR_ANT;
                            decimal Valor;

                            if (ValorTemp > 0)
                            {
                                Valor = TotalDeditoIcms - TotalCreditoIcms;
                            }
                            else
                            {
                                Valor = VL_SLD_CREDOR_ANT;
                            }

                            SpedFiscalSaldoIcms obj = new SpedFiscalSaldoIcms();
                            obj.empresa_id = UteisEmpresa.IdEmpresa;
                            obj.valor = Valor;
                            obj.data_competencia = Convert.ToDateTime(ctl_data_inicial.Text);
                            bll.InsereSaldoIcmsSpedFiscal(obj);
                        }
                    }
                }

                // Never negative; this is the amount due written in E110 and handed to
                // RegistroE116.
                ICMS_RECOLHER = VL_SLD_APURADO;

                if (ICMS_RECOLHER < 0)
                {
                    ICMS_RECOLHER = 0;
                }

                // For a blank file the written totals, prior balance, carry-forward and
                // vDebitosEspeciais are zeroed, and the shared fields stay zero for later methods
                // such as RegistroE116. VL_SLD_APURADO and ICMS_RECOLHER keep their computed
                // values, and any balance row stored above remains.
                if (this.ctl_arquivo_branco.Checked == true)
                {
                    TotalDeditoIcms = 0;
                    vTotAJDebitos = 0;
                    vTotEstornosCreditos = 0;
                    TotalCreditoIcms = 0;
                    vTotEstornosDebitos = 0;
                    VL_SLD_CREDOR_ANT = 0;
                    vDeducoes = 0;
                    VL_SLD_CREDOR_TRANSPORTAR = 0;
                    vDebitosEspeciais = 0;
                }

                RegistroE110 ObjE110 = new RegistroE110();

                ObjE110.REG = "E110";
                ObjE110.VL_TOT_DEBITOS = UteisForms.FormataValorSPED(TotalDeditoIcms);
                // VL_AJ_DEBITOS and VL_AJ_CREDITOS are always zero; adjustment amounts appear only
                // in the VL_TOT_AJ_* fields.
                ObjE110.VL_AJ_DEBITOS = "0,00";
                ObjE110.VL_TOT_AJ_DEBITOS = UteisForms.FormataValorSPED(vTotAJDebitos);
                ObjE110.VL_ESTORNOS_CRED = UteisForms.FormataValorSPED(vTotEstornosCreditos);
                ObjE110.VL_TOT_CREDITOS = UteisForms.FormataValorSPED(TotalCreditoIcms);
                ObjE110.VL_AJ_CREDITOS = "0,00";
                ObjE110.VL_TOT_AJ_CREDITOS = UteisForms.FormataValorSPED(vTotAJCreditos);
                ObjE110.VL_ESTORNOS_DEB = UteisForms.FormataValorSPED(vTotEstornosDebitos);
                ObjE110.VL_SLD_CREDOR_ANT = UteisForms.FormataValorSPED(VL_SLD_CREDOR_ANT);
                ObjE110.VL_SLD_APURADO = UteisForms.FormataValorSPED(VL_SLD_APURADO);
                ObjE110.VL_TOT_DED = UteisForms.FormataValorSPED(vDeducoes);
                ObjE110.VL_ICMS_RECOLHER = UteisForms.FormataValorSPED(ICMS_RECOLHER);
                ObjE110.VL_SLD_CREDOR_TRANSPORTAR = UteisForms.FormataValorSPED(VL_SLD_CREDOR_TRANSPORTAR);
                ObjE110.DEB_ESP = UteisForms.FormataValorSPED(vDebitosEspeciais);

                // RegistroE116 adds vDebitosEspeciais to this amount.
                TotalOwedE116 = ICMS_RECOLHER;
                
                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjE110.REG + "|" + ObjE110.VL_TOT_DEBITOS + "|" + ObjE110.VL_AJ_DEBITOS + "|" + ObjE110.VL_TOT_AJ_DEBITOS + "|" + ObjE110.VL_ESTORNOS_CRED + "|" +
                    ObjE110.VL_TOT_CREDITOS + "|" + ObjE110.VL_AJ_CREDITOS + "|" + ObjE110.VL_TOT_AJ_CREDITOS + "|" + ObjE110.VL_ESTORNOS_DEB + "|" + ObjE110.VL_SLD_CREDOR_ANT + "|" + ObjE110.VL_SLD_APURADO + "|" +
                    ObjE110.VL_TOT_DED + "|" + ObjE110.VL_ICMS_RECOLHER + "|" + ObjE110.VL_SLD_CREDOR_TRANSPORTAR + "|" + ObjE110.DEB_ESP + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E110 " + ContRegE110.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }    
        }

        /// <summary>
        /// Deletes the stored ICMS balances for the selected date range through the BLL. It has no
        /// handler of its own, so a failure goes to RegistroE110's catch before any E110 row is
        /// written.
        /// </summary>
        private void ApagaSaldoIcmsSpedFiscal()
        {
            bll.ExcluirSaldoIcmsSpedFiscal(ctl_data_inicial.Text, ctl_data_final.Text);
        }

        /// <summary>
        /// Writes one E111 row per adjustment from the same bll.RegistroE111 query that
        /// ProcessaAjustes totals, with code, description and formatted value. It writes every
        /// code, including those that match none of ProcessaAjustes' totals.
        /// </summary>
        private void RegistroE111()
        {
            ArrayList ListaRegistroE111 = new ArrayList();

            string REG = "E111";
            string COD_AJ_APUR = "";
            string DESCR_COMPL_AJ = "";
            string VL_AJ_APUR = "";

            try
            {
                ListaRegistroE111 = bll.RegistroE111(rmEmpresa.empresa_id.ToString(), this.ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (AjusteApuracao obj in ListaRegistroE111)
                {
                    COD_AJ_APUR = obj.cod_ajur;
                    DESCR_COMPL_AJ = obj.descricao;
                    VL_AJ_APUR = UteisForms.FormataValorSPED(obj.valor);

                    using (writer = File.AppendText(this.CaminhoGerado))
                    {
                        writer.WriteLine("|" + REG + "|" + COD_AJ_APUR + "|" + DESCR_COMPL_AJ + "|" + VL_AJ_APUR + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    ContRegE111 ++;

                    MensagemProcesando = "Processando... REGISTRO E111 " + ContRegE111.ToString();
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one E116 obligation row with code "000", the amount TotalOwedE116 left by
        /// RegistroE110 plus vDebitosEspeciais, DataFinal as due date and the revenue code from
        /// ConfiguracaoSistema.
        /// </summary>
        private void RegistroE116()
        {
            string _Ano = "";

            try
            {
                // From a dd/MM/yyyy DataInicial, Substring(3, 7) takes MM/yyyy and removing the
                // slash leaves MMyyyy; a shorter string throws before any row is written.
                _Ano = DataInicial.Substring(3, 7).Replace("/", "");

                RegistroE116 ObjE116 = new RegistroE116();

                ObjE116.REG = "E116";
                ObjE116.COD_OR = "000";
                ObjE116.VL_OR = UteisForms.FormataValorSPED(TotalOwedE116 + vDebitosEspeciais);
                ObjE116.DT_VCTO = UteisForms.FormataDataSPED(Convert.ToDateTime(DataFinal));
                ObjE116.COD_REC = ConfiguracaoSistema.codigo_receita_sped_fiscal;
                ObjE116.NUM_PROC = "";
                ObjE116.IND_PROC = "";
                ObjE116.PROC = "";
                ObjE116.TXT_COMPL = "";
                ObjE116.MES_REF = _Ano;

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjE116.REG + "|" + ObjE116.COD_OR + "|" + ObjE116.VL_OR + "|" + ObjE116.DT_VCTO + "|" + ObjE116.COD_REC + "|" + ObjE116.NUM_PROC + "|" + ObjE116.IND_PROC + "|" +
                    ObjE116.PROC + "|" + ObjE116.TXT_COMPL + "|" + ObjE116.MES_REF + "|");
                    writer.Close();
                    writer.Dispose();
                }

                ContRegE116 ++;

                MensagemProcesando = "Processando... REGISTRO E116 " + ContRegE116.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes E200 for the company's state with the period dates stripped of slashes.
        /// </summary>
        private void RegistroE200()
        {
            try
            {
                ContRegE200 ++;

                RegistroE200 ObjE200 = new RegistroE200();

                ObjE200.REG = "E200";
                ObjE200.UF = this.rmEmpresa.estado;
                ObjE200.DT_INI = DataInicial.Replace("/", "");
                ObjE200.DT_FIN = DataFinal.Replace("/", "");

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    // Periods ending on or before the fixed cutoff date get an extra empty field
                    // between DT_INI and DT_FIN; later periods use the shorter row.
                    if (Convert.ToDateTime(ctl_data_final.Text) <= Convert.ToDateTime("31.12.2021"))
                    {
                        writer.WriteLine("|" + ObjE200.REG + "|" + ObjE200.UF + "|" + ObjE200.DT_INI + "|" + "" + "|" + ObjE200.DT_FIN + "|");
                    }
                    else
                    {
                        writer.WriteLine("|" + ObjE200.REG + "|" + ObjE200.UF + "|" + ObjE200.DT_INI + "|" + ObjE200.DT_FIN + "|");
                    }
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E200 " + ContRegE200.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes E210 with IND_MOV_ST "1" and every amount set to zero.
        /// </summary>
        private void RegistroE210()
        {
            try
            {
                ContRegE210 ++;

                RegistroE210 ObjE210 = new RegistroE210();

                ObjE210.REG = "E210";
                ObjE210.IND_MOV_ST = "1";
                ObjE210.VL_SLD_CRED_ANT_ST = "0,00";
                ObjE210.VL_DEVOL_ST = "0,00";
                ObjE210.VL_RESSARC_ST = "0,00";
                ObjE210.VL_OUT_CRED_ST = "0,00";
                ObjE210.VL_AJ_CREDITOS_ST = "0,00";
                ObjE210.VL_RETENÇAO_ST = "0,00";
                ObjE210.VL_OUT_DEB_ST = "0,00";
                ObjE210.VL_AJ_DEBITOS_ST = "0,00";
                ObjE210.VL_SLD_DEV_ANT_ST = "0,00";
                ObjE210.VL_DEDUÇÕES_ST = "0,00";
                ObjE210.VL_ICMS_RECOL_ST = "0,00";
                ObjE210.VL_SLD_CRED_ST_TRANSPORTAR = "0,00";
                ObjE210.DEB_ESP_ST = "0,00";

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    // Both layouts have an empty field after VL_SLD_CRED_ANT_ST. Up to the same
                    // cutoff as E200, three more empty fields follow VL_OUT_CRED_ST, VL_OUT_DEB_ST
                    // and VL_DEDUÇÕES_ST. VL_ICMS_RECOL_ST is set above but is written in neither
                    // layout.
                    if (Convert.ToDateTime(ctl_data_final.Text) <= Convert.ToDateTime("31.12.2021"))
                    {
                        writer.WriteLine("|" + ObjE210.REG + "|" + ObjE210.IND_MOV_ST + "|" + ObjE210.VL_SLD_CRED_ANT_ST + "|" + "" + "|" + ObjE210.VL_DEVOL_ST + "|" + ObjE210.VL_RESSARC_ST + "|" + ObjE210.VL_OUT_CRED_ST + "|" + "" + "|" + ObjE210.VL_AJ_CREDITOS_ST + "|" + ObjE210.VL_RETENÇAO_ST + "|" + ObjE210.VL_OUT_DEB_ST + "|" + "" + "|" + ObjE210.VL_AJ_DEBITOS_ST + "|" + ObjE210.VL_SLD_DEV_ANT_ST + "|" + ObjE210.VL_DEDUÇÕES_ST + "|" + "" + "|" + ObjE210.VL_SLD_CRED_ST_TRANSPORTAR + "|" + ObjE210.DEB_ESP_ST + "|");
                    }
                    else
                    {
                        writer.WriteLine("|" + ObjE210.REG + "|" + ObjE210.IND_MOV_ST + "|" + ObjE210.VL_SLD_CRED_ANT_ST + "|" + "" + "|" + ObjE210.VL_DEVOL_ST + "|" + ObjE210.VL_RESSARC_ST + "|" + ObjE210.VL_OUT_CRED_ST + "|" + ObjE210.VL_AJ_CREDITOS_ST + "|" + ObjE210.VL_RETENÇAO_ST + "|" + ObjE210.VL_OUT_DEB_ST + "|" + ObjE210.VL_AJ_DEBITOS_ST + "|" + ObjE210.VL_SLD_DEV_ANT_ST + "|" + ObjE210.VL_DEDUÇÕES_ST + "|" + ObjE210.VL_SLD_CRED_ST_TRANSPORTAR + "|" + ObjE210.DEB_ESP_ST + "|");
                    }

                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E210 " + ContRegE210.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the G001 opening row with IND_MOV "1", with no condition.
        /// </summary>
        private void RegistroG001()
        {
            try
            {
                ContRegG001 ++;

                RegistroG001 ObjG001 = new RegistroG001();

                ObjG001.REG = "G001";
                ObjG001.IND_MOV = "1";

                using (writer = File.AppendText(this.CaminhoGerado))
                {
                    writer.WriteLine("|" + ObjG001.REG + "|" + ObjG001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO G001 " + ContRegG001.ToString();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
