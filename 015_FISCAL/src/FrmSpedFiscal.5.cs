/*
 * Builds the SPED Fiscal text lines for the inventory block (H001, H005, H010, H020), the K001 and
 * B001 openings, block 1 (1001, 1010, 1600, 1601), 9001 and a run of 9900 count lines, each one a
 * pipe-delimited line appended to the file at CaminhoGerado. Every method reopens that file in
 * append mode through the shared writer field and closes it after writing, so lines appear in the
 * file in the order the methods are called. Most methods increment a shared ContReg counter, and
 * the 9900 methods write those counters back out, so each 9900 call must come after the records it
 * counts. Row data comes from bll queries keyed by the company id and the dates in the form
 * controls. Any exception is shown in a message box, and the method returns normally without
 * rethrowing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using FORMSPADRAO;
using BLL;
using DAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FISCAL
{
    public partial class FrmSpedFiscal
    {
        #region RegistroH001
        
        /// <summary>
        /// Writes the single H001 line, whose IND_MOV flag is taken from the form's checkboxes.
        /// </summary>
        private void RegistroH001()
        {
            try
            {
                // The counter rises before the write, so it still counts this record if the append
                // below throws.
                ContRegH001++;

                RegistroH001 rmH001 = new RegistroH001();

                rmH001.REG = "H001";

                // IND_MOV is "0" when either the inventory option or the temporary-table option is
                // checked, and "1" when neither is.
                if (ctl_inventario.Checked == true || ctl_tabela_temporaria.Checked == true)
                    rmH001.IND_MOV = "0";
                else
                    rmH001.IND_MOV = "1";
                                
                //- Caso marque para gerar o arquivo em branco varivel de inventario vai sair sem dados
                if (ctl_arquivo_branco.Checked == true)                
                    rmH001.IND_MOV = "0";     

                // Opening in append mode means CaminhoGerado must already hold the output path,
                // and this line lands after whatever the previous record method wrote.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rmH001.REG + "|" + rmH001.IND_MOV + "|");

                    // Closing here flushes the line to disk before the next record method reopens
                    // the same file.
                    writer.Close();
                    writer.Dispose();
                }
                
                // MensagemProcesando carries the running record count as progress text.
                MensagemProcesando = "Processando... REGISTRO H0001 " + ContRegH001.ToString();
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so the caller carries on with the next record
                // method.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        #endregion

        #region RegistroH005

        /// <summary>
        /// Adds up ValorTotal over the same bll.RegistroH010 query that supplies the H010 lines,
        /// giving the H005 inventory value. The inventory type comes from the TipoInventario field
        /// here, not from the checkboxes that RegistroH010 reads. Example: items totalling 10.50
        /// and 4.50 return 15.00, and an empty result returns 0.
        /// </summary>
        private decimal TotalValorInventario()
        {
            decimal total = 0;

            ArrayList retorno = new ArrayList();
           
            retorno = bll.RegistroH010(IdEmpresa.ToString(),
                                          ctl_data_inventario.Text, TipoInventario);

            // Each element is cast to Inventario. This method has no try/catch, so a failed cast
            // or query error reaches RegistroH005's handler.
            foreach (Inventario item in retorno)
            {                
                total = total + item.ValorTotal;
            }

            return total;

        }

        /// <summary>
        /// Writes the single H005 line holding the inventory date, the total inventory value and a
        /// two-character reason code.
        /// </summary>
        private void RegistroH005()
        {
            // For a blank file this stays 0, so the value field is formatted from zero.
            decimal ValorInventario = 0;

            try
            {
                ContRegH005++;

                string vDataInventario = "";

                // A blank file takes the period start DataInicial as the inventory date and skips
                // the database sum entirely.
                if (ctl_arquivo_branco.Checked == true)
                    vDataInventario = DataInicial;
                else
                { 
                    ValorInventario = TotalValorInventario();
                    vDataInventario = ctl_data_inventario.Text;
                }

                RegistroH005 rmH005 = new RegistroH005();

                rmH005.REG = "H005";

                // Slashes are removed from the date text, so text in dd/mm/yyyy form becomes
                // ddmmyyyy.
                rmH005.DT_INV = vDataInventario.Replace("/", "");

                rmH005.VL_INV = UteisForms.FormataValorSPED(ValorInventario);

                // Only the first two characters of the reason text are kept. Text shorter than two
                // characters throws here, and the handler then shows the error with no H005 line
                // written, although ContRegH005 has already been incremented.
                rmH005.MOT_INV = ctl_motivo_inventario.Text.Substring(0, 2);

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rmH005.REG + "|" + rmH005.DT_INV + "|" + rmH005.VL_INV + "|" + rmH005.MOT_INV + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO H005 " + ContRegH005.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region RegistroH010

        /// <summary>
        /// Writes one H010 line per inventory item from bll.RegistroH010. When the company state is
        /// "RS", it also writes an H020 line right after each H010. Cancellation is checked before
        /// each item and again after each H020.
        /// </summary>
        private void RegistroH010()
        {
            string vTipoInventario = "";

            try
            {
                // If both options are checked, the second test wins and the type is "T". If
                // neither is checked, an empty type is passed to the query.
                if (ctl_inventario.Checked == true)
                    { vTipoInventario = "A"; }

                if (ctl_tabela_temporaria.Checked == true)
                    { vTipoInventario = "T"; }

                ArrayList retorno = new ArrayList();

                retorno = bll.RegistroH010(IdEmpresa.ToString(),
                                  ctl_data_inventario.Text, vTipoInventario);

                foreach (Inventario item in retorno)
                {
                    // Elapsed time is recomputed for every item from vInicio, which this method
                    // only reads.
                    EndTime = UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    // A false result from CancelaOperacao stops the loop, and the lines already
                    // appended stay in the file.
                    if (CancelaOperacao() == false)
                        break;
                    else
                    {
                        RegistroH010 rmH010 = new RegistroH010();

                        rmH010.REG = "H010";

                        // COD_ITEM is the product id as text, and UNID is the item's sigla_saida.
                        rmH010.COD_ITEM = item.produto_id.ToString();

                        rmH010.UNID = item.sigla_saida.ToString();

                        rmH010.QTD = UteisForms.FormataValorSPED(item.Quantidade);

                        rmH010.VL_UNIT = UteisForms.FormataValorSPED(item.Valor);

                        rmH010.VL_ITEM = UteisForms.FormataValorSPED(item.ValorTotal);

                        rmH010.IND_PROP = "0"; //0 - Informante 

                        // COD_PART, TXT_COMPL and VL_ITEM_IR are written empty, which shows up as
                        // adjacent pipes in the line.
                        rmH010.COD_PART = "";

                        rmH010.TXT_COMPL = "";

                        // COD_CTA comes from the system configuration, so every item carries the
                        // same account.
                        rmH010.COD_CTA = ConfiguracaoSistema.ContaSpedInventario;

                        rmH010.VL_ITEM_IR = "";

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + rmH010.REG + "|" + rmH010.COD_ITEM + "|" + rmH010.UNID + "|" + rmH010.QTD + "|" + rmH010.VL_UNIT + "|" + rmH010.VL_ITEM + "|" + rmH010.IND_PROP + "|" + rmH010.COD_PART + "|" + rmH010.TXT_COMPL + "|" + rmH010.COD_CTA + "|" + rmH010.VL_ITEM_IR + "|");

                            writer.Close();
                            writer.Dispose();
                        }

                        // This counter rises only after a successful write. A failed append skips
                        // it and, through the outer catch, ends the whole loop.
                        ContRegH010++;

                        MensagemProcesando = "Processando... REGISTRO H010 " + ContRegH010.ToString();

                        // The state must equal "RS" exactly; companies in any other state get no
                        // H020 lines.
                        if (UteisEmpresa.Estado == "RS")
                        {
                            // A fresh Inventario carries just the four fields RegistroH020 reads.
                            // Its ValorTotal is filled from the item's Valor, so the H020 base is
                            // computed from that value.
                            Inventario rmH020 = new Inventario();

                            rmH020.cst = item.cst;

                            rmH020.ValorTotal = item.Valor;

                            rmH020.Aliquota_ICMS = item.Aliquota_ICMS;

                            rmH020.ReducaoBaseCalc = item.ReducaoBaseCalc;

                            // RegistroH020 has its own try/catch, so an error there is shown and
                            // this loop moves on to the next check and item.
                            RegistroH020(rmH020);                            

                            // Checking again here lets a cancellation take effect between an
                            // item's H020 and the next H010.
                            if (CancelaOperacao() == false)
                                break;
                        }

                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region RegistroH020

        /// <summary>
        /// Writes one H020 line holding the CST, the ICMS base and the ICMS amount derived from the
        /// passed item. It is called from RegistroH010 once per item.
        /// </summary>
        private void RegistroH020(Inventario rmH020)
        {
            try
            {

                RegistroH020 rmH020Reg = new RegistroH020();

                rmH020Reg.REG = "H020";

                rmH020Reg.CST_ICMS = rmH020.cst.ToString();

                decimal vAliquota = 0;

                vAliquota = 0;
                

                decimal BCICMS = 0;

                // With a zero or negative rate, both the base and the amount are written as zero.
                // With a positive rate, the base is ValorTotal reduced by ReducaoBaseCalc percent,
                // and the amount is base times rate over 100. Example: ValorTotal 100,
                // ReducaoBaseCalc 20 and Aliquota_ICMS 18 give base 100 - 20 = 80 and ICMS 80 * 18
                // / 100 = 14.40.
                if (rmH020.Aliquota_ICMS > 0)
                {
                    BCICMS = 0;

                    if (rmH020.ReducaoBaseCalc > 0)
                    {
                        BCICMS = rmH020.ValorTotal - ((rmH020.ValorTotal * rmH020.ReducaoBaseCalc) / 100);
                    }
                    else
                    {
                        BCICMS = rmH020.ValorTotal;
                    }


                    // Despite its name, vAliquota holds the tax amount, not the rate.
                    vAliquota = (BCICMS * rmH020.Aliquota_ICMS / 100);
                    rmH020Reg.BC_ICMS = UteisForms.FormataValorSPED(BCICMS);
                    rmH020Reg.VL_ICMS = UteisForms.FormataValorSPED(vAliquota);
                }
                else
                {
                    rmH020Reg.BC_ICMS = UteisForms.FormataValorSPED(0);
                    // The zero amount is the literal "0,00", while the zero base still goes
                    // through FormataValorSPED.
                    rmH020Reg.VL_ICMS = "0,00";
                }

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rmH020Reg.REG + "|" + rmH020Reg.CST_ICMS + "|" + rmH020Reg.BC_ICMS + "|" + rmH020Reg.VL_ICMS + "|");
                    writer.Close();
                    writer.Dispose();
                }

                // The H020 count rises only after the line is written.
                ContRegH020++;

                MensagemProcesando = "Processando... REGISTRO H020 " + ContRegH020.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        #endregion


        #region RegistroK001

        /// <summary>
        /// Writes K001 with IND_MOV fixed at "1", whatever the form options are.
        /// </summary>
        private void RegistroK001()
        {
            try
            {
                ContRegK001++;

                RegistroK001 rmK001 = new RegistroK001();

                rmK001.REG = "K001";

                rmK001.IND_MOV = "1";

                // This uses the same append-and-close pattern as every other record, so K001
                // follows whatever was written last.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rmK001.REG + "|" + rmK001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO K001 " + ContRegK001.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

       
        #region RegistroB001

        /// <summary>
        /// Writes B001 with IND_MOV fixed at "1". As with K001, no query or option affects it.
        /// </summary>
        private void RegistroB001()
        {
            try
            {
                ContRegB001++;

                RegistroB001 rmB001 = new RegistroB001();

                rmB001.REG = "B001";
                
                // The flag is a constant, so B001 never depends on data.
                rmB001.IND_MOV = "1";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rmB001.REG + "|" + rmB001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO B001 " + ContRegB001.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Registro1001

        /// <summary>
        /// Writes 1001 with IND_MOV fixed at "0" and counts it. Unlike the block H, K and B
        /// methods, it leaves MensagemProcesando unchanged.
        /// </summary>
        private void Registro1001()
        {
            try
            {
                ContReg1001++;

                Registro1001 rm1001 = new Registro1001();

                rm1001.REG = "1001";

                rm1001.IND_MOV = "0";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm1001.REG + "|" + rm1001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro1010
       
        /// <summary>
        /// Writes the 1010 line of S/N indicators. Only IND_VA and IND_CART are computed from
        /// queries, and the rest are fixed at "N". The number of fields written depends on when
        /// DataInicial falls.
        /// </summary>
        private void Registro1010()
        {
            try
            {                                
                string vRegistro1600 = "N";
                string vRegistroST = "N";

                ArrayList mNotasEntrada = new ArrayList();

                ArrayList mRegistro1600 = new ArrayList();

                ArrayList mRegistro1601 = new ArrayList();

                // IND_CART starts as "S" when the 1600 query returns any rows for the company and
                // period.
                if (bll.Registro1600(rmEmpresa.empresa_id.ToString(),ctl_data_inicial.Text, 
                                                    ctl_data_final.Text).Count == 0)
                 
                    vRegistro1600 = "N";
                else
                    vRegistro1600 = "S";


                // The literal date is parsed by Convert.ToDateTime under the current culture, as
                // DataInicial is. IND_VA can become "S" only for periods starting from that date
                // on for companies whose state is "BA"; otherwise it stays "N".
                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022") && UteisEmpresa.Estado == "BA") //DATA DE 2022
                {                    
                    mNotasEntrada = bll.Registro1400(rmEmpresa.empresa_id.ToString(),
                                                                       ctl_data_inicial.Text, ctl_data_final.Text);


                    if (mNotasEntrada.Count == 0)                    
                        vRegistroST = "N";
                    else
                    {
                        vRegistroST = "N";
                        // Each element is cast to NfEntradaItens. Any single item with ICMS ST or
                        // IPI above zero sets IND_VA to "S", and later items never reset it.
                        foreach (NfEntradaItens item in mNotasEntrada)
                        {                            
                            if (item.valor_icms_st > 0)
                            {
                                vRegistroST = "S";
                            }
                            if (item.valor_ipi > 0)
                            {
                                vRegistroST = "S";
                            }
                        }
                    }
                }

                //DATA DE 2022 - REGISTRO 1601

                mRegistro1601 = bll.Registro1601(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text,
                                       ctl_data_final.Text);
                // For periods from this date on, the 1601 query decides IND_CART and overrides the
                // 1600 result. The 1601 query itself runs for every period, but its result is used
                // only here.
                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022"))
                {                 

                    if (mRegistro1601.Count == 0)                    
                        vRegistro1600 = "N";                    
                    else
                        vRegistro1600 = "S";
                }


                // The counter rises before the write, so it counts this record even if the append
                // throws.
                ContReg1010++;

                Registro1010 rm1010 = new Registro1010();

                rm1010.REG = "1010";

                rm1010.IND_EXP = "N";

                rm1010.IND_CCRF = "N";

                rm1010.IND_COMB = "N";

                rm1010.IND_USINA = "N";

                rm1010.IND_VA = vRegistroST;

                rm1010.IND_EE = "N";

                rm1010.IND_CART = vRegistro1600;

                rm1010.IND_FORM = "N";

                rm1010.IND_AER = "N";

                rm1010.IND_GIAF1 = "N";

                rm1010.IND_GIAF2 = "N";

                rm1010.IND_GIAF3 = "N";
               
                rm1010.IND_REST_RESSARC_COMPL_ICMS = "N";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // The line shape follows the period start. A start within 2019 writes 12
                    // indicators ending at IND_GIAF3. A start from 2020 on adds
                    // IND_REST_RESSARC_COMPL_ICMS, for 13. Earlier starts write 9 indicators
                    // ending at IND_AER. A start exactly on the last day of 2018 fails the third
                    // test and reaches the final branch, which writes the same 9-indicator line.
                    if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2019") &&
                       Convert.ToDateTime(DataInicial) <= Convert.ToDateTime("31.12.2019"))//a partir de janeiro de 2019
                    {
                        writer.WriteLine("|" + rm1010.REG + "|" + rm1010.IND_EXP + "|" + rm1010.IND_CCRF + "|" + rm1010.IND_COMB + "|" + rm1010.IND_USINA + "|" + rm1010.IND_VA + "|" + rm1010.IND_EE + "|" + rm1010.IND_CART + "|" + rm1010.IND_FORM + "|" + rm1010.IND_AER + "|" + rm1010.IND_GIAF1 + "|" + rm1010.IND_GIAF2 + "|" + rm1010.IND_GIAF3 + "|");
                    }
                    else if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2020"))
                    {
                        writer.WriteLine("|" + rm1010.REG + "|" + rm1010.IND_EXP + "|" + rm1010.IND_CCRF + "|" + rm1010.IND_COMB + "|" + rm1010.IND_USINA + "|" + rm1010.IND_VA + "|" + rm1010.IND_EE + "|" + rm1010.IND_CART + "|" + rm1010.IND_FORM + "|" + rm1010.IND_AER + "|" + rm1010.IND_GIAF1 + "|" + rm1010.IND_GIAF2 + "|" + rm1010.IND_GIAF3 + "|" + rm1010.IND_REST_RESSARC_COMPL_ICMS + "|");
                    }
                    else if (Convert.ToDateTime(DataInicial) < Convert.ToDateTime("31.12.2018"))//ate Dezembro de 2018        
                    {
                        writer.WriteLine("|" + rm1010.REG + "|" + rm1010.IND_EXP + "|" + rm1010.IND_CCRF + "|" + rm1010.IND_COMB + "|" + rm1010.IND_USINA + "|" + rm1010.IND_VA + "|" + rm1010.IND_EE + "|" + rm1010.IND_CART + "|" + rm1010.IND_FORM + "|" + rm1010.IND_AER + "|");
                    }
                    else
                    {
                        writer.WriteLine("|" + rm1010.REG + "|" + rm1010.IND_EXP + "|" + rm1010.IND_CCRF + "|" + rm1010.IND_COMB + "|" + rm1010.IND_USINA + "|" + rm1010.IND_VA + "|" + rm1010.IND_EE + "|" + rm1010.IND_CART + "|" + rm1010.IND_FORM + "|" + rm1010.IND_AER + "|");
                    }
                                            
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro1600

        /// <summary>
        /// Writes one 1600 line per row of bll.Registro1600 for the company and period, holding the
        /// participant id, total credit and total debit. No rows means no lines. This is the same
        /// query Registro1010 checks for IND_CART.
        /// </summary>
        private void Registro1600()
        {
            string REG = "1600";
            string COD_PART = "";
            string VL_TOT_CREDITO = "";
            string VL_TOT_DEBITO = "";

            try                        
            {
                 ArrayList retorno = new ArrayList();

                 retorno = bll.Registro1600(rmEmpresa.empresa_id.ToString(),ctl_data_inicial.Text,
                    ctl_data_final.Text);                

                 // Each element is cast to Registro1600, so the query must return objects of that
                 // type.
                 foreach (Registro1600 item in retorno)
                 {
                    // The count rises before each append, so a failed write still counts that row,
                    // and the loop ends there.
                    ContReg1600++;

                    COD_PART = item.pessoa_id.ToString();

                    VL_TOT_CREDITO = UteisForms.FormataValorSPED(item.tot_credito);

                    VL_TOT_DEBITO = UteisForms.FormataValorSPED(item.tot_debito);

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + REG + "|" +
                                               COD_PART + "|" +
                                               VL_TOT_CREDITO + "|" +
                                               VL_TOT_DEBITO + "|");
                        writer.Close();
                        writer.Dispose();
                    }
                 }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Registro1601-SALDOS SUBCONTRATADOS

        /// <summary>
        /// Writes one 1601 line per row of bll.Registro1601, read as Registro1600 objects. Each
        /// line repeats the participant id in both fields after REG, then writes credit, debit and
        /// a literal 0 as the last field. Example: participant 15 gives "|1601|15|15|" followed by
        /// the formatted credit, the debit and "0|".
        /// </summary>
        private void Registro1601()
        {
            string REG = "1601";
            string COD_PART = "";
            string VL_TOT_CREDITO = "";
            string VL_TOT_DEBITO = "";

            try
            {
                ArrayList retorno = new ArrayList();

                retorno = bll.Registro1601(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text,
                   ctl_data_final.Text);

                foreach (Registro1600 item in retorno)
                {
                    // This is counted per row before the write; no progress message is set for
                    // 1601.
                    ContReg1601++;

                    COD_PART = item.pessoa_id.ToString();

                    VL_TOT_CREDITO = UteisForms.FormataValorSPED(item.tot_credito);

                    VL_TOT_DEBITO = UteisForms.FormataValorSPED(item.tot_debito);

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + REG + "|" +
                                               COD_PART + "|" +
                                               COD_PART + "|" +
                                               VL_TOT_CREDITO + "|" +
                                               VL_TOT_DEBITO + "|0|");
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Registro9001

        /// <summary>
        /// Writes 9001 with IND_MOV fixed at "0" and counts it, without updating
        /// MensagemProcesando.
        /// </summary>
        private void Registro9001()
        {
            try
            {
                ContReg9001++;

                Registro9001 rm9001 = new Registro9001();

                rm9001.REG = "9001";

                rm9001.IND_MOV = "0";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9001.REG + "|" + rm9001.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        ////-----------------------------------------BLOCO 9---------------------------------------

        #region Registro9900-0000

        private void Registro9900_0000()
        {
            try
            {
                // Each 9900 method counts itself in ContReg9900 and then writes the current value
                // of one record counter. This one writes ContReg0000, so it must run after the
                // 0000 record for the total to include it.
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0000";

                // The count is read at call time, so any 0000 record written afterwards would not
                // be reflected.
                rm9900.QTD_REG_BLC = ContReg0000.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Registro9900-0001

        /// <summary>
        /// Writes the 9900 line for 0001 from ContReg0001, which is only read here.
        /// </summary>
        private void Registro9900_0001()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0001";

                // A zero counter still produces a line, with 0 as the quantity.
                rm9900.QTD_REG_BLC = ContReg0001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0005

        /// <summary>
        /// Writes the 9900 line for 0005 from ContReg0005; like its siblings, it writes even when
        /// that count is zero.
        /// </summary>
        private void Registro9900_0005()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0005";

                rm9900.QTD_REG_BLC = ContReg0005.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0015

        /// <summary>
        /// Reports the ContReg0015 count.
        /// </summary>
        private void Registro9900_0015()
        {
            try
            {
                // ContReg9900 rises before the append, so a failed write still counts a 9900 line
                // that never reached the file.
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0015";

                rm9900.QTD_REG_BLC = ContReg0015.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0100

        /// <summary>
        /// Writes the 9900 line for 0100 from ContReg0100, read as it stands at this call.
        /// </summary>
        private void Registro9900_0100()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0100";

                rm9900.QTD_REG_BLC = ContReg0100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0150

        /// <summary>
        /// Writes the 9900 line for 0150 from ContReg0150. That count covers every 0150 line
        /// written before this call.
        /// </summary>
        private void Registro9900_0150()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0150";

                rm9900.QTD_REG_BLC = ContReg0150.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0190

        /// <summary>
        /// Writes the 9900 line for 0190 from ContReg0190.
        /// </summary>
        private void Registro9900_0190()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0190";

                rm9900.QTD_REG_BLC = ContReg0190.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0200

        /// <summary>
        /// Writes the 9900 line for 0200 from ContReg0200. It must follow every 0200 write to
        /// report the full total.
        /// </summary>
        private void Registro9900_0200()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0200";

                rm9900.QTD_REG_BLC = ContReg0200.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0205

        /// <summary>
        /// Writes the 9900 line for 0205 from ContReg0205.
        /// </summary>
        private void Registro9900_0205()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0205";

                rm9900.QTD_REG_BLC = ContReg0205.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0220

        /// <summary>
        /// Writes the 9900 line for 0220 from ContReg0220.
        /// </summary>
        private void Registro9900_0220()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0220";

                rm9900.QTD_REG_BLC = ContReg0220.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-0990

        /// <summary>
        /// Writes the 9900 line for 0990 from ContReg0990. It is only correct once that counter has
        /// been set.
        /// </summary>
        private void Registro9900_0990()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "0990";

                rm9900.QTD_REG_BLC = ContReg0990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C001

        /// <summary>
        /// Writes the 9900 line for C001 from ContRegC001, which this method does not change.
        /// </summary>
        private void Registro9900_C001()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C001";

                rm9900.QTD_REG_BLC = ContRegC001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C100

        /// <summary>
        /// Writes the 9900 line for C100 from ContRegC100. It must run after all C100 lines are
        /// appended.
        /// </summary>
        private void Registro9900_C100()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C100";

                rm9900.QTD_REG_BLC = ContRegC100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C170

        /// <summary>
        /// Writes the 9900 line for C170 from ContRegC170. The 9900 lines come out in the order the
        /// caller invokes these methods, not in the order they appear here.
        /// </summary>
        private void Registro9900_C170()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C170";

                rm9900.QTD_REG_BLC = ContRegC170.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C140

        /// <summary>
        /// Writes the 9900 line for C140 from ContRegC140.
        /// </summary>
        private void Registro9900_C140()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C140";

                rm9900.QTD_REG_BLC = ContRegC140.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C141

        /// <summary>
        /// Writes the 9900 line for C141 from ContRegC141.
        /// </summary>
        private void Registro9900_C141()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C141";

                rm9900.QTD_REG_BLC = ContRegC141.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Registro9900-C190

        /// <summary>
        /// Writes the 9900 line for C190 from ContRegC190. Like every 9900 method, it adds one to
        /// ContReg9900 before writing.
        /// </summary>
        private void Registro9900_C190()
        {
            try
            {
                ContReg9900++;

                Registro9900 rm9900 = new Registro9900();

                rm9900.REG = "9900";

                rm9900.REG_BLC = "C190";

                rm9900.QTD_REG_BLC = ContRegC190.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm9900.REG + "|" + rm9900.REG_BLC + "|" + rm9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
