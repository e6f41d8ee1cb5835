using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using UTEIS;
using DB;
using DAO;
using POJOS;
using BLL;

namespace FISCAL
{
    public partial class FrmSpedFiscal : Form
    {
        #region [ ROTINA REGISTRO 0450 ]

        /// <summary>
        /// Writes one 0450 line with fixed values. Errors are shown to the user and not rethrown,
        /// so generation goes on without this line.
        /// </summary>
        private void Registro0450()
        {
            try
            {
                Registro0450 registro0450 = new Registro0450();

                //1. REG - texto fixo contendo "0450"
                registro0450.REG = "0450";

                //2. COD_INF - Código da Informação Complementar do documento fiscal (campo 02 do registro 0460).
                registro0450.COD_INF = "000000";
                
                //3. TXT - Informação complementar do documento fiscal
                registro0450.TXT = "Teste";

                // Each record reopens CaminhoGerado in append mode, so lines land in the file in
                // the order the record routines are called.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro 0450
                    writer.WriteLine(
                        "|" + registro0450.REG + "|" +
                        registro0450.COD_INF + "|" +
                        registro0450.TXT + "|");

                    writer.Close();
                    writer.Dispose();
                }

                // Counted only after the write returns. An exception skips this increment, which
                // keeps the counter equal to the lines actually written.
                ContReg0450++;
                MensagemProcesando = "Processando... REGISTRO 0450 " + ContReg0400;  
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region [ ROTINA REGISTRO 0460 ]

        /// <summary>
        /// Same pattern as Registro0450, for the 0460 observation record.
        /// </summary>
        private void Registro0460()
        {
            try
            {
                Registro0460 registro0460 = new Registro0460();

                //1. REG - texto fixo contendo "0460"
                registro0460.REG = "0460";

                //2. COD_OBS - Código da observação do lançamento fiscal.
                registro0460.COD_OBS = "000000";

                //3. TXT - Descrição da observação vinculada ao lançamento fiscal
                registro0460.TXT = "Teste";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro 0460
                    writer.WriteLine(
                        "|" + registro0460.REG + "|" +
                        registro0460.COD_OBS + "|" +
                        registro0460.TXT + "|");

                    writer.Close();
                    writer.Dispose();
                }

                // Incremented only after a successful write, as in Registro0450.
                ContReg0460++;
                MensagemProcesando = "Processando... REGISTRO 0460 " + ContReg0400;

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

         
        /// <summary>
        /// Closes block 0. Must run after every other block 0 record, because QTD_LIN_0 is read at
        /// this point.
        /// </summary>
        private void Registro0990()
        {
            try
            {
                // Incremented before SomaBloco0() is called. If that sum includes ContReg0990, the
                // 0990 line then counts itself.
                ContReg0990 += 1;

                Registro0990 registro0990 = new Registro0990();

                //1. REG - texto fixo contendo "0990"
                registro0990.REG = "0990";

                //2. QTD_LIN_0 - quantidade total de linhas do Bloco 0.
                registro0990.QTD_LIN_0 = SomaBloco0().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro 0990
                    writer.WriteLine(
                        "|" + registro0990.REG + "|" +
                        registro0990.QTD_LIN_0 + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO 0990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// C990 closes block C and follows the same order rule as Registro0990. Its own counter is
        /// BlockC990RecordCount, not a ContReg field.
        /// </summary>
        private void RegistroC990()
        {
            try
            {
                // Bumped before SomaBlocoC() for the same reason as in Registro0990.
                BlockC990RecordCount += 1;

                RegistroC990 registroC990 = new RegistroC990();

                //1. REG - texto fixo contendo "C990"
                registroC990.REG = "C990";

                //2. QTD_LIN_C - quantidade total de linhas do Bloco C.
                registroC990.QTD_LIN_C = SomaBlocoC().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro C990
                    writer.WriteLine(
                        "|" + registroC990.REG + "|" +
                        registroC990.QTD_LIN_C + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO C990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegistroE990()
        {
            try
            {
                ContRegE990 += 1;
                RegistroE990 registroE990 = new RegistroE990();
                //1. REG - texto fixo contendo "E990"
                registroE990.REG = "E990";
                //2. QTD_LIN_E - quantidade total de linhas do Bloco E.
                registroE990.QTD_LIN_E = SomaBlocoE().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro E990
                    writer.WriteLine(
                        "|" + registroE990.REG + "|" +
                        registroE990.QTD_LIN_E + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO E990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes block D. When no D100 and no D500 records were written, it first writes the D001
        /// opening with IND_MOV 1 (no data), so an empty block still has an opening line.
        /// </summary>
        private void RegistroD990()
        {
            try
            {
                // Depends on ContRegD100 and ContRegD500 being final, so this must run after the
                // D-block record routines.
                if ((ContRegD100 == 0) && (ContRegD500 == 0))
                {
                    //1. REG - texto fixo contendo "D001"
                    //2. IND_MOV - Indicador de movimento:
                    //0 - Bloco com dados informados;
                    //1 - Bloco sem dados informados

                    RegistroD001 registroD001 = new RegistroD001();

                    registroD001.REG = "D001";
                    registroD001.IND_MOV = "1";

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        //Grava bloco registro D001
                        writer.WriteLine(
                            "|" + registroD001.REG + "|" +
                            registroD001.IND_MOV + "|");

                        writer.Close();
                        writer.Dispose();
                    }

                    // Counted before SomaBlocoD() below, so the D001 just written can be included
                    // in QTD_LIN_D if the sum reads this counter.
                    ContRegD001++;
                }

                ContRegD990 += 1;

                RegistroD990 registroD990 = new RegistroD990();

                //1. REG - texto fixo contendo "D990"
                registroD990.REG = "D990";

                //2. QTD_LIN_D - quantidade total de linhas do Bloco D.
                registroD990.QTD_LIN_D = SomaBlocoD().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro D990
                    writer.WriteLine(
                        "|" + registroD990.REG + "|" +
                        registroD990.QTD_LIN_D + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO D990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegistroG990()
        {
            try
            {
                ContRegG990 += 1;

                RegistroG990 registroG990 = new RegistroG990();

                //1. REG - texto fixo contendo "G990"
                registroG990.REG = "G990";

                //2. QTD_LIN_G - quantidade total de linhas do Bloco G.
                registroG990.QTD_LIN_G = SomaBlocoG().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro G990
                    writer.WriteLine(
                        "|" + registroG990.REG + "|" +
                        registroG990.QTD_LIN_G + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO G990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegistroH990()
        {
            try
            {
                ContRegH990 += 1;

                RegistroH990 registroH990 = new RegistroH990();

                //1. REG - texto fixo contendo "H990"
                registroH990.REG = "H990";

                //2. QTD_LIN_H - quantidade total de linhas do Bloco H.
                registroH990.QTD_LIN_H = SomaBlocoH().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro H990
                    writer.WriteLine(
                        "|" + registroH990.REG + "|" +
                        registroH990.QTD_LIN_H + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO H990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegistroK990()
        {
            try
            {
                ContRegK990 += 1;

                RegistroK990 registroK990 = new RegistroK990();

                //1. REG - texto fixo contendo "K990"
                registroK990.REG = "K990";

                //2. QTD_LIN_K - quantidade total de linhas do Bloco K.
                registroK990.QTD_LIN_K = SomaBlocoK().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro K990
                    writer.WriteLine(
                        "|" + registroK990.REG + "|" +
                        registroK990.QTD_LIN_K + "|"); //Não tem o campo de indicador de movimento

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO K990 " + ContRegK990;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegistroB990()
        {
            try
            {
                ContRegB990 += 1;

                RegistroB990 registroB990 = new RegistroB990();

                //1. REG - texto fixo contendo "B990"
                registroB990.REG = "B990";

                //2. QTD_LIN_B - quantidade total de linhas do Bloco B.
                registroB990.QTD_LIN_B = SomaBlocoB().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro B990
                    writer.WriteLine(
                        "|" + registroB990.REG + "|" +
                        registroB990.QTD_LIN_B + "|"); //Não tem o campo de indicador de movimento

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO B990 " + ContRegB990;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes block 1 and follows the same order rule as Registro0990.
        /// </summary>
        private void Registro1990()
        {
            try
            {
                ContReg1990 += 1;

                Registro1990 registro1990 = new Registro1990();

                //1. REG - texto fixo contendo "1990"
                registro1990.REG = "1990";

                //2. QTD_LIN_1 - quantidade total de linhas do Bloco 1.
                registro1990.QTD_LIN_1 = SomaBloco1().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro 1990
                    writer.WriteLine(
                        "|" + registro1990.REG + "|" +
                        registro1990.QTD_LIN_1 + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO 1990 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens block C. IND_MOV is 1 (no data) only when ctl_arquivo_branco is checked. Any other
        /// state declares that data is present.
        /// </summary>
        private void RegistroC001()
        {
            try
            {
                ContRegC001 += 1;

                RegistroC001 registroC001 = new RegistroC001();

                //1. REG - texto fixo contendo "C001"
                registroC001.REG = "C001";

                //2. IND_MOV - Indicador de movimento:
                //0 - Bloco com dados informados;
                //1 - Bloco sem dados informados

                if (ctl_arquivo_branco.Checked.Equals(true))
                {
                    registroC001.IND_MOV = "1";
                }
                else
                {
                    registroC001.IND_MOV = "0";
                }

                using (writer = File.AppendText(CaminhoGerado))
                {
                    //Grava bloco registro C001
                    writer.WriteLine(
                        "|" + registroC001.REG + "|" +
                        registroC001.IND_MOV + "|");

                    writer.Close();
                    writer.Dispose();
                }

                MensagemProcesando = "Processando... REGISTRO C001 " + ContReg0400;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true to keep going and false once cancellation is pending, so callers must stop
        /// on false. On cancel it also marks the worker event cancelled, reports zero progress and
        /// stops timer1.
        /// </summary>
        private Boolean CancelaOperacao()
        {
            //Verificando se o usuário cancelou a operação.
            if (backgroundWorker1.CancellationPending)
            {
                //cancelar a operação
                Evento.Cancel = true;
                backgroundWorker1.ReportProgress(0);
                timer1.Enabled = false;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Rotina responsável por gerar o registro C100, C170 e C190
        /// </summary>
        private void RegistroC100()
        {
            // Copies pre-built C100, C140, C141, C170, C190 and C191 lines from the registro_sped
            // table into the file. It also sums ICMS debit and credit into the form-level
            // TotalDeditoIcms and TotalCreditoIcms. Errors are rethrown to the caller, unlike the
            // single-record routines, which only show a message.
            string cfop = "";
            decimal valor_icms = 0; //Utilizada para informar o valor total de ICMS na nota.
            int cont = 1;
            string cWhere1 = "";
            // existeRegistroC100 is set when an output item (CFOP above 5000) of the current note
            // was added to the debit. existeRegistroC170 is set when an input item was added to
            // the credit. C190 totals for that direction are then skipped, so ICMS is not counted
            // twice.
            bool existeRegistroC100 = false, existeRegistroC170 = false;

            try
            {

                // The order by registro_sped_id keeps each child line right after its C100. Both
                // the file layout and the per-note flags depend on that order. Dates go in as
                // yyyyMMdd strings.
                cWhere1 = " WHERE tipo_sped = 'F' AND empresa_id =  " + IdEmpresa + " AND data BETWEEN '" + DataFiltroSql(ctl_data_inicial.Text) + "' AND '" + DataFiltroSql(ctl_data_final.Text) + "' order by registro_sped_id ";

                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection cn = conexao.Open())
                {

                    RegistroSpedDAO regsped = new RegistroSpedDAO(cn);
                    foreach (RegistroSped rsped in regsped.TodosRegistros(cWhere1))
                    {

                        EndTime = UteisForms.HoraServidor();
                        vTempo = EndTime - vInicio;

                        MensagemProcesando = "Processando... BLOCO C100 " + cont;

                        if (rsped.registro.Trim() == "C100")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                //Grava bloco registro C100
                                writer.WriteLine(rsped.linha);

                                writer.Close();
                                writer.Dispose();
                            }

                            // A new note starts here, so the skip flags from the previous note are
                            // cleared.
                            existeRegistroC100 = false;
                            existeRegistroC170 = false;

                            ContRegC100 += 1;
                        }

                        // C140 and C141 lines are copied and counted only when ctl_registro_c140
                        // is checked. Otherwise they are left out of the file.
                        if (ctl_registro_c140.Checked)
                        {
                            if (rsped.registro.Trim() == "C140")
                            {
                                using (writer = File.AppendText(CaminhoGerado))
                                {
                                    //Grava bloco registro C140
                                    writer.WriteLine(rsped.linha);

                                    writer.Close();
                                    writer.Dispose();
                                }

                                ContRegC140 += 1;
                            }
                        }

                        if (ctl_registro_c140.Checked)
                        {
                            if (rsped.registro.Trim() == "C141")
                            {
                                using (writer = File.AppendText(CaminhoGerado))
                                {
                                    //Grava bloco registro C141
                                    writer.WriteLine(rsped.linha);

                                    writer.Close();
                                    writer.Dispose();
                                }

                                ContRegC141 += 1;
                            }
                        }

                        if (rsped.registro.Trim() == "C170")
                        { 
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                //Grava bloco registro C170
                                writer.WriteLine(rsped.linha);

                                writer.Close();
                                writer.Dispose();
                            }

                            // Splitting on '|' with a leading pipe makes row[0] empty, so each
                            // index equals the SPED field number. In C170, field 11 is CFOP and
                            // field 15 is VL_ICMS.
                            string[] row = rsped.linha.Split(new char[] { '|' });

                            //Valida se o registro é de entrada ou saida, e guarda o valor para compensacao da apuracao do icms.
                            cfop = row[11].ToString();
                            // Convert.ToDecimal parses with the current culture, so a comma
                            // decimal such as "18,00" needs a culture that uses comma. A
                            // non-numeric field throws and ends the whole routine.
                            valor_icms = Convert.ToDecimal(row[15].ToString());

                            // CFOPs in the 5000s to 7000s are outputs (debit), and those in the
                            // 1000s to 3000s are inputs (credit). For example, two items with CFOP
                            // 5102 and ICMS 18,00 and 12,00 add 30,00 to the debit.
                            if (Convert.ToInt32(cfop) > 5000)
                            {
                                TotalDeditoIcms += valor_icms;
                                existeRegistroC100 = true;
                            }
                            else
                            {
                                TotalCreditoIcms += valor_icms;
                                existeRegistroC170 = true;
                            }

                            ContRegC170 += 1;
                        }

                        if (rsped.registro.Trim() == "C190")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                //Grava bloco registro C190
                                writer.WriteLine(rsped.linha);

                                writer.Close();
                                writer.Dispose();
                            }

                            // In C190, field 3 is CFOP and field 7 is VL_ICMS.
                            string[] row = rsped.linha.Split(new char[] { '|' });

                            //Valida se o registro é de entrada ou saida, e guarda o valor para compensacao da apuracao do icms.
                            cfop = row[3].ToString();
                            valor_icms = Convert.ToDecimal(row[7].ToString());

                            // Continuing the example, the C190 for 5102 with VL_ICMS 30,00 is
                            // skipped because its items were already added. A note with no C170
                            // lines adds the 30,00 here instead. The flags work per direction
                            // across the whole note, not per CFOP.
                            if (Convert.ToInt32(cfop) > 5000)
                            {
                                if (existeRegistroC100.Equals(false))
                                {
                                    TotalDeditoIcms += valor_icms; 
                                }
                            }
                            else
                            {
                                if (existeRegistroC170.Equals(false))
                                {
                                    TotalCreditoIcms += valor_icms;
                                }
                            }

                            ContRegC190 += 1;
                        }

                        
                         
                        if (rsped.registro.Trim() == "C191")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                //Grava bloco registro C191
                                writer.WriteLine(rsped.linha);

                                writer.Close();
                                writer.Dispose();
                            }

                            // C191 lines are copied as they are and take no part in the ICMS
                            // totals.
                            BlockC191RecordCount += 1;
                        }

                        cont++;

                        cont++;
                    }

                    conexao.Close();
                }
            }
            catch (Exception err)
            {
                // Rethrown so the caller sees the failure. Lines already appended to the file stay
                // there.
                throw err;
            }
        }

        /// <summary>
        /// Converte a data informada para o formato yyyyMMdd usado no filtro SQL.
        /// </summary>
        private static string DataFiltroSql(string texto)
        {
            // Convert.ToDateTime parses the text with the current culture. The yyyyMMdd output
            // with InvariantCulture is read the same way by SQL Server whatever its language
            // setting. Text that is not a date throws FormatException.
            return Convert.ToDateTime(texto).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Metodo responsável por calcular os valores de debito e credito de ICMS do período e exibi-los ao usuário.
        /// </summary>
        private void CalculaTotalICMSDebito()
        {
            // These locals hide the form fields of the same name, so showing the totals never
            // changes the values accumulated by RegistroC100.
            decimal TotalDeditoIcms = 0; //Utilizada para compensacao da apuracao de icms.
            decimal TotalCreditoIcms = 0; //Utilizada para compensacao da apuracao de icms.

            string cfop = "";
            decimal valor_icms = 0; //Utilizada para informar o valor total de ICMS na nota.
            int cont = 1;
            string cWhere1 = "";
            bool existeRegistroC100 = false, existeRegistroC170 = false;

            try
            {

                // Filters by UteisEmpresa.IdEmpresa, while RegistroC100 uses IdEmpresa. Both must
                // hold the same company for the shown totals to match the file.
                cWhere1 = " WHERE tipo_sped = 'F' AND empresa_id =  " + UteisEmpresa.IdEmpresa + " AND data BETWEEN '" + DataFiltroSql(ctl_data_inicial.Text) + "' AND '" + DataFiltroSql(ctl_data_final.Text) + "' order by registro_sped_id ";

                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection cn = conexao.Open())
                {

                    RegistroSpedDAO regsped = new RegistroSpedDAO(cn);
                    foreach (RegistroSped rsped in regsped.TodosRegistros(cWhere1))
                    {

                        EndTime = UteisForms.HoraServidor();
                        vTempo = EndTime - vInicio;

                        MensagemProcesando = "Processando... BLOCO C100 " + cont;

                        // The debit and credit rules below must stay in step with RegistroC100, or
                        // the totals shown here will differ from the ones built while writing the
                        // file.
                        if (rsped.registro.Trim() == "C100")
                        {
                            existeRegistroC100 = false;
                            existeRegistroC170 = false;
                        }

                        if (rsped.registro.Trim() == "C170")
                        {
                            
                            string[] row = rsped.linha.Split(new char[] { '|' });

                            //Valida se o registro é de entrada ou saida, e guarda o valor para compensacao da apuracao do icms.
                            cfop = row[11].ToString();
                            valor_icms = Convert.ToDecimal(row[15].ToString());

                            if (Convert.ToInt32(cfop) > 5000)
                            {
                                TotalDeditoIcms += valor_icms;
                                existeRegistroC100 = true;
                            }
                            else
                            {
                                TotalCreditoIcms += valor_icms;
                                existeRegistroC170 = true;
                            }
                        }

                        if (rsped.registro.Trim() == "C190")
                        {

                            string[] row = rsped.linha.Split(new char[] { '|' });

                            //Valida se o registro é de entrada ou saida, e guarda o valor para compensacao da apuracao do icms.
                            cfop = row[3].ToString();
                            valor_icms = Convert.ToDecimal(row[7].ToString());

                            if (Convert.ToInt32(cfop) > 5000)
                            {
                                if (existeRegistroC100.Equals(false))
                                {
                                    TotalDeditoIcms += valor_icms;
                                }
                            }
                            else
                            {
                                if (existeRegistroC170.Equals(false))
                                {
                                    TotalCreditoIcms += valor_icms;
                                }
                            }
                        }
                    }
                    conexao.Close();

                    // decimal.ToString() uses the current culture, so the separators follow the
                    // machine's settings.
                    MessageBox.Show("Total ICMS Debito: " + TotalDeditoIcms.ToString() + "\nTotal ICMS Credito:" + TotalCreditoIcms.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Rotina responsável por gerar o registro C500
        /// </summary>
        private void RegistroC500()
        {
            // Writes one C500 per utility bill returned for the company and period, each followed
            // by at most one C590. An error shows a message and stops the remaining bills, while
            // lines already written stay in the file.
            try
            {

                // Reset here so that afterwards ExisteRegistroC500 is true only if at least one
                // C500 was written.
                ExisteRegistroC500 = false;

                int nf_saida_id = 0;

                foreach (NfSaida rm in bll.RegistroC500(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                {

                    EndTime = UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    // IND_OPER 0 (input) and IND_EMIT 1 (third party) are fixed below, so every
                    // bill is declared as a purchase issued by someone else.
                    RegistroC500 c500 = new RegistroC500();

                    //1. REG - texto fixo contendo “C500”
                    c500.REG = "C500";

                    //2. IND_OPER - Indicador do tipo de operação:
                    //0 – Entrada;
                    //1 – Saída.
                    c500.IND_OPER = "0";

                    //3. IND_EMIT - Indicador do emitente do documento fiscal:
                    //0 - Emissão própria;
                    //1 - Terceiros.
                    c500.IND_EMIT = "1";

                    //4. COD_PART - Código do participante (campo 02 do registro 0150):
                    //- do emitente do documento ou do remetente das mercadorias, no caso de documentos de entrada;
                    //- do adquirente, no caso de documentos de saída.

                    c500.COD_PART = rm.pessoa_id.ToString();

                    //5. COD_MOD - Código do modelo do documento fiscal, conforme a Tabela 4.1.3.
                    c500.COD_MOD = rm.modelo.PadLeft(2, '0');

                    //6. COD_SIT - Código da situação do documento fiscal, conforme a Tabela 4.1.5.
                    c500.COD_SIT = "00";

                    //7. SER - Série do documento fiscal.
                    c500.SER = rm.serie;

                    //8. SUB - Subsérie do documento fiscal.
                    c500.SUB = rm.subserie;

                    //9. COD_CONS - Código de consumo, conforme a Tabela 6.
                    c500.COD_CONS = "01";

                    //10. NUM_DOC - Numeração do documento fiscal.
                    c500.NUM_DOC = rm.numero_nota.ToString();

                    //11. DT_DOC - Data da emissão do documento fiscal no formato DDMMAAAA.
                    c500.DT_DOC = UteisForms.FormataDataSPED(rm.data_emissao);

                    //12. DT_E_S - Data da entrada ou da saída das mercadorias no formato DDMMAAAA
                    c500.DT_E_S = UteisForms.FormataDataSPED(rm.data_saida);

                    //13. VL_DOC - Valor total do documento fiscal.
                    c500.VL_DOC = UteisForms.FormataValorSPED(rm.valor_nf);

                    //14. VL_DESC - Valor total do desconto.
                    c500.VL_DESC = UteisForms.FormataValorSPED(rm.valor_desconto);

                    //15. VL_FORN - Valor total das mercadorias e serviços não-tributados pelo ICMS
                    c500.VL_FORN = UteisForms.FormataValorSPED(rm.valor_nf);

                    //16. VL_SERV_NT - Valor total dos serviços não-tributados pelo ICMS cobrados por meio deste
                    c500.VL_SERV_NT = "0,00";

                    //17. VL_TERC - Valor total cobrado em nome de terceiros.
                    c500.VL_TERC = "0,00";

                    //18. VL_DA - Valor total de despesas acessórias indicadas no documento fiscal.
                    c500.VL_DA = "0,00";

                    //19. VL_BC_ICMS - Valor total da base de cálculo do ICMS.
                    c500.VL_BC_ICMS = UteisForms.FormataValorSPED(rm.base_icms);

                    //20. VL_ICMS - Valor total do ICMS.
                    c500.VL_ICMS = UteisForms.FormataValorSPED(rm.valor_icms);

                    //21. VL_BC_ICMS_ST - Valor total da base de cálculo do ICMS cobrado por substituição tributária
                    c500.VL_BC_ICMS_ST = UteisForms.FormataValorSPED(rm.base_icms_st);

                    //22. VL_ICMS_ST - Valor total do ICMS cobrado por substituição tributária.
                    c500.VL_ICMS_ST = UteisForms.FormataValorSPED(rm.valor_icms_st); ;

                    //23. COD_INF - Código da informação complementar, conforme a Tabela 4.3.5.
                    c500.COD_INF = "";

                    //24. VL_PIS - Valor PIS (somente para aquisições de itens pelo consumidor final).
                    c500.VL_PIS = UteisForms.FormataValorSPED(rm.valor_pis);

                    //25. VL_COFINS - Valor COFINS (somente para aquisições de itens pelo consumidor final).
                    c500.VL_COFINS = UteisForms.FormataValorSPED(rm.valor_cofins);

                    //26. TP_LIGACAO - Código indicando o tipo de ligação da unidade, conforme a Tabela 5.2.
                    c500.TP_LIGACAO = "2";

                    //27. COD_GRUPO_TENSAO - Código indicando o grupo de tensão da unidade, conforme Tabela 5.3.
                    c500.COD_GRUPO_TENSAO = "03";
                    
                    // Fields from CHV_DOCe onward are written only in the newer layouts. The
                    // oldest layout below ends at COD_GRUPO_TENSAO.
                    c500.CHV_DOCe = rm.chavenfe;

                    c500.FIN_DOCe = "";

                    c500.CHV_DOCe_REF = "";

                    c500.IND_DEST = "";

                    c500.COD_MUN_DEST = "";

                    c500.COD_CTA = "";

                    // Kept for the C590 item lookup that follows the C500 line.
                    nf_saida_id = rm.nf_saida_id;

                   
                        // The layout is chosen by DataInicial. Before the earliest boundary the
                        // line has 27 fields (up to COD_GRUPO_TENSAO). In the first range and in
                        // the gap before the last boundary it has 33 fields (up to COD_CTA). From
                        // the last boundary on, the trailing "||||||||" closes COD_CTA and adds
                        // seven more empty fields, for 40.
                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            //Grava bloco registro C500
                            //Escolhe o layout do registro conforme o ano da data inicial do período
                            if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2020") && Convert.ToDateTime(DataInicial) <= Convert.ToDateTime("31.12.2020"))
                            {
                                writer.WriteLine("|" + c500.REG + "|" + c500.IND_OPER + "|" + c500.IND_EMIT + "|" + c500.COD_PART + "|" + c500.COD_MOD + "|" + c500.COD_SIT + "|" + c500.SER + "|" + c500.SUB + "|" + c500.COD_CONS + "|" + c500.NUM_DOC + "|" +
                                        c500.DT_DOC + "|" + c500.DT_E_S + "|" + c500.VL_DOC + "|" + c500.VL_DESC + "|" + c500.VL_FORN + "|" + c500.VL_SERV_NT + "|" + c500.VL_TERC + "|" + c500.VL_DA + "|" + c500.VL_BC_ICMS + "|" + c500.VL_ICMS + "|" + c500.VL_BC_ICMS_ST + "|" +
                                        c500.VL_ICMS_ST + "|" + c500.COD_INF + "|" + c500.VL_PIS + "|" + c500.VL_COFINS + "|" + c500.TP_LIGACAO + "|" + c500.COD_GRUPO_TENSAO + "|" + c500.CHV_DOCe + "|" + c500.FIN_DOCe + "|" + c500.CHV_DOCe_REF + "|" + c500.IND_DEST + "|" + c500.COD_MUN_DEST + "|" + c500.COD_CTA + "|");
                            }
                            else if (Convert.ToDateTime(DataInicial) < Convert.ToDateTime("01.01.2020"))
                            {
                                //Modelo de sped para até 2019
                                writer.WriteLine("|" + c500.REG + "|" + c500.IND_OPER + "|" + c500.IND_EMIT + "|" + c500.COD_PART + "|" + c500.COD_MOD + "|" + c500.COD_SIT + "|" + c500.SER + "|" + c500.SUB + "|" + c500.COD_CONS + "|" + c500.NUM_DOC + "|" +
                                       c500.DT_DOC + "|" + c500.DT_E_S + "|" + c500.VL_DOC + "|" + c500.VL_DESC + "|" + c500.VL_FORN + "|" + c500.VL_SERV_NT + "|" + c500.VL_TERC + "|" + c500.VL_DA + "|" + c500.VL_BC_ICMS + "|" + c500.VL_ICMS + "|" + c500.VL_BC_ICMS_ST + "|" +
                                       c500.VL_ICMS_ST + "|" + c500.COD_INF + "|" + c500.VL_PIS + "|" + c500.VL_COFINS + "|" + c500.TP_LIGACAO + "|" + c500.COD_GRUPO_TENSAO + "|");
                            }
                            else if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022"))
                            {
                                //Modelo de sped para 2022
                                writer.WriteLine("|" + c500.REG + "|" + c500.IND_OPER + "|" + c500.IND_EMIT + "|" + c500.COD_PART + "|" + c500.COD_MOD + "|" + c500.COD_SIT + "|" + c500.SER + "|" + c500.SUB + "|" + c500.COD_CONS + "|" + c500.NUM_DOC + "|" +
                                        c500.DT_DOC + "|" + c500.DT_E_S + "|" + c500.VL_DOC + "|" + c500.VL_DESC + "|" + c500.VL_FORN + "|" + c500.VL_SERV_NT + "|" + c500.VL_TERC + "|" + c500.VL_DA + "|" + c500.VL_BC_ICMS + "|" + c500.VL_ICMS + "|" + c500.VL_BC_ICMS_ST + "|" +
                                        c500.VL_ICMS_ST + "|" + c500.COD_INF + "|" + c500.VL_PIS + "|" + c500.VL_COFINS + "|" + c500.TP_LIGACAO + "|" + c500.COD_GRUPO_TENSAO + "|" + c500.CHV_DOCe + "|" + c500.FIN_DOCe + "|" + c500.CHV_DOCe_REF + "|" + c500.IND_DEST + "|" + c500.COD_MUN_DEST + "|" + c500.COD_CTA + "||||||||");
                            }
                            else
                            {
                                //Demais períodos seguem o modelo de 2020
                                writer.WriteLine("|" + c500.REG + "|" + c500.IND_OPER + "|" + c500.IND_EMIT + "|" + c500.COD_PART + "|" + c500.COD_MOD + "|" + c500.COD_SIT + "|" + c500.SER + "|" + c500.SUB + "|" + c500.COD_CONS + "|" + c500.NUM_DOC + "|" +
                                        c500.DT_DOC + "|" + c500.DT_E_S + "|" + c500.VL_DOC + "|" + c500.VL_DESC + "|" + c500.VL_FORN + "|" + c500.VL_SERV_NT + "|" + c500.VL_TERC + "|" + c500.VL_DA + "|" + c500.VL_BC_ICMS + "|" + c500.VL_ICMS + "|" + c500.VL_BC_ICMS_ST + "|" +
                                        c500.VL_ICMS_ST + "|" + c500.COD_INF + "|" + c500.VL_PIS + "|" + c500.VL_COFINS + "|" + c500.TP_LIGACAO + "|" + c500.COD_GRUPO_TENSAO + "|" + c500.CHV_DOCe + "|" + c500.FIN_DOCe + "|" + c500.CHV_DOCe_REF + "|" + c500.IND_DEST + "|" + c500.COD_MUN_DEST + "|" + c500.COD_CTA + "|");
                            }
                            

                            writer.Close();
                            writer.Dispose();
                        }

                        // Counted only after the C500 line is written. The running count is also
                        // what the progress message shows.
                        BlockC500RecordCount += 1;

                        MensagemProcesando = "Processando... REGISTRO C500 " + BlockC500RecordCount;

                        // Set only after a C500 line is written, so a write failure on the first
                        // bill leaves it false.
                        ExisteRegistroC500 = true;

                        // Opens a separate connection for each bill. The C590 is built from the
                        // single NfEntradaItens that LocalizarRegistroItensServicos returns for
                        // nf_saida_id.
                        using (SqlConnection cn = new ConexaoSql().Open())
                        {
                            SpedFiscalDAO spedentradaC500 = new SpedFiscalDAO(cn);
                            NfEntradaItens rm1 = new NfEntradaItens();
                            rm1 = spedentradaC500.LocalizarRegistroItensServicos(nf_saida_id.ToString());

                            // A bill with no item row gets no C590 and adds nothing to the credit.
                            if (rm1 != null)
                            {
                                RegistroC590 c590 = new RegistroC590();

                                c590.REG = "C590";
                                c590.CST_ICMS = rm1.cst;
                                c590.CFOP = rm1.cfop;
                                c590.ALIQ_ICMS = UteisForms.FormataValorSPED(rm1.aliquota_icms_credito);
                                c590.VL_OPR = UteisForms.FormataValorSPED(rm1.valor_total);
                                c590.VL_BC_ICMS = UteisForms.FormataValorSPED(rm1.base_calc_icms);
                                c590.VL_ICMS = UteisForms.FormataValorSPED(rm1.valor_icms);
                                // The C590 substitution and base-reduction fields are always
                                // written as zero.
                                c590.VL_BC_ICMS_ST = "0,00";
                                c590.VL_ICMS_ST = "0,00";
                                c590.VL_RED_BC = "0,00";
                                c590.COD_OBS = "";

                                using (writer = File.AppendText(CaminhoGerado))
                                {
                                    //Grava bloco registro C590
                                    writer.WriteLine("|" + c590.REG + "|" + c590.CST_ICMS + "|" + c590.CFOP + "|" + c590.ALIQ_ICMS + "|" + c590.VL_OPR + "|" + c590.VL_BC_ICMS + "|" +
                                        c590.VL_ICMS + "|" + c590.VL_BC_ICMS_ST + "|" + c590.VL_ICMS_ST + "|" + c590.VL_RED_BC + "|" + c590.COD_OBS + "|");

                                    writer.Close();
                                    writer.Dispose();
                                }

                                // The credit adds the bill's own valor_icms from the C500 source,
                                // not the item's valor_icms. It is added only when a C590 was
                                // written.
                                TotalCreditoIcms += rm.valor_icms;

                                BlockC590RecordCount += 1;

                                MensagemProcesando = "Processando... REGISTRO C590 " + BlockC590RecordCount;
                            }

                        }
                } 
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
