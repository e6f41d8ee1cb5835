/*
 * Writes the pipe-delimited text lines of a SPED fiscal file for one company and period, with one
 * method per record type, and counts how many lines of each type were written. Registro0000 builds
 * the output path from the folder, the period and the CNPJ, deletes any existing file and creates
 * a new one. Every other record method appends to that same CaminhoGerado, so 0000 must run first,
 * and only after DadosEmpresa, plus DadosContabilidade for 0100, has filled rmEmpresa and
 * rmContabilidade. Each record method fills a POJO, writes one "|field|...|" line, bumps its
 * counter and updates MensagemProcesando. Exceptions are shown in a message box and swallowed;
 * data problems go to LogErros and raise tErros. The run happens on backgroundWorker1 between
 * ZerarTotais, which clears the counters, and RunWorkerCompleted, which reports the outcome.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BLL;
using UTEIS;
using POJOS;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace FISCAL
{
    public partial class FrmSpedFiscal : Form
    {
        /// <summary>
        /// Maps each sales item in the local list to a C890 line, using the item's CST, CFOP, ICMS
        /// rate, operation total, ICMS base and ICMS value.
        /// </summary>
        void RegistroC890()
        {

            ArrayList array_nfSaidaItens = new ArrayList();
            try
            {
                foreach (NfSaidaItens nfSaidaItens in array_nfSaidaItens)
                {

                    RegistroC890 registroC890 = new RegistroC890();

                    registroC890.REG = "C890";

                    registroC890.CST_ICMS = nfSaidaItens.cst;
                    registroC890.CFOP = nfSaidaItens.cfop;
                    // The rate and the three amounts go through FormataValorSPED, so the file
                    // holds that helper's SPED text rather than the decimal's default ToString
                    // output.
                    registroC890.ALIQ_ICMS = UteisForms.FormataValorSPED(nfSaidaItens.aliquota_icms_debito);
                    registroC890.VL_OPR = UteisForms.FormataValorSPED(nfSaidaItens.valor_total);
                    registroC890.VL_BC_ICMS = UteisForms.FormataValorSPED(nfSaidaItens.base_calc_icms);
                    registroC890.VL_ICMS = UteisForms.FormataValorSPED(nfSaidaItens.valor_icms);                  
                    // COD_OBS is blank, so every C890 line ends with an empty field, giving "||"
                    // at the end of the line.
                    registroC890.COD_OBS = "";

                    // The using block assigns the shared writer field. File.AppendText opens the
                    // file for each record and creates it if it is missing, so lines land in the
                    // order the record methods are called.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                        "|" + registroC890.REG + 
                                        "|" + registroC890.CST_ICMS +   
                                        "|" + registroC890.CFOP +   
                                        "|" + registroC890.ALIQ_ICMS +   
                                        "|" + registroC890.VL_OPR +  
                                        "|" + registroC890.VL_BC_ICMS +   
                                        "|" + registroC890.VL_ICMS +   
                                        "|" + registroC890.COD_OBS + "|" 
                                        );

                        writer.Close();
                        writer.Dispose();
                    }
                    // BlockC890RecordCount is part of SomaBlocoC, so each line written here adds
                    // one to the block C and overall totals.
                    BlockC890RecordCount++;

                    MensagemProcesando = "Processando... REGISTRO C890 " + BlockC990RecordCount.ToString();

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop, and the remaining items are not written. The method
                // then returns normally, so the caller goes on with the next record type.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        /// <summary>
        /// Writes the 0205 lines for one product, one per row that bll.Registro0205 returns for
        /// that product id and the period typed in the form. Registro0200 calls it right after
        /// writing each product's 0200 line, so these lines follow their product.
        /// </summary>
        void Registro0205(int ProdutoId)
        {
            try
            {

                // The product id and both period bounds are passed as text; the dates are the raw
                // Text of the form controls.
                ArrayList array_Registro0205 = bll.Registro0205(ProdutoId.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (POJOS.Registro0205 registro0205 in array_Registro0205)
                {

                    Registro0205 Registro0205 = new Registro0205();
                    Registro0205.REG = "0205";
                    Registro0205.COD_ANT_ITEM = registro0205.cod_ant_item;
                    // DESCR_ANT_ITEM is always blank here. Only the old item code and the two
                    // dates come from the query.
                    Registro0205.DESCR_ANT_ITEM = "";
                    // Both dates go through FormataDataSPED before being concatenated into the
                    // line.
                    Registro0205.DT_INI = UteisForms.FormataDataSPED(registro0205.data_ini);
                    Registro0205.DT_FIM = UteisForms.FormataDataSPED(registro0205.data_fim);

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                        "|" + Registro0205.REG + 
                                        "|" + Registro0205.DESCR_ANT_ITEM + 
                                        "|" + Registro0205.DT_INI + 
                                        "|" + Registro0205.DT_FIM + 
                                        "|" + Registro0205.COD_ANT_ITEM + "|" 
                                        );

                        writer.Close();
                        writer.Dispose();
                    }
                    // ContReg0205 feeds SomaBloco0, so 0205 lines count toward block 0.
                    ContReg0205++;

                    MensagemProcesando = "Processando... REGISTRO C890 " + BlockC990RecordCount.ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        /// <summary>
        /// Adds every block 0 counter. For example, ContReg0000 = 1, ContReg0150 = 3 and all others
        /// 0 gives 4. A counter is included only if it is listed here.
        /// </summary>
        Int32 SomaBloco0()
        {
            return ContReg0000 + ContReg0001 + ContReg0005 + ContReg0015 + ContReg0100 + ContReg0150 + ContReg0190 + ContReg0200 + ContReg0205 + ContReg0220 + ContReg0400 + ContReg0450 + ContReg0460 + ContReg0990;
        }

        /// <summary>
        /// Adds the block C counters, including the C990 one. The ContReg* and Block*RecordCount
        /// names both take part, so a new C record needs its counter added to this expression.
        /// </summary>
        Int32 SomaBlocoC()
        {
            return ContRegC001 + ContRegC100 + ContRegC140 + ContRegC141 + ContRegC170 + ContRegC190 + BlockC191RecordCount + BlockC500RecordCount + BlockC590RecordCount + BlockC800RecordCount + BlockC850RecordCount + BlockC860RecordCount + BlockC870RecordCount + BlockC890RecordCount + BlockC990RecordCount;
        }

        /// <summary>
        /// Adds the block D counters, including D500 and D590 along with D001, D100, D190 and D990.
        /// </summary>
        Int32 SomaBlocoD()
        {
            return ContRegD001 + ContRegD100 + ContRegD190 + ContRegD500 + ContRegD590 + ContRegD990;
        }

        /// <summary>
        /// Adds the block E counters, from E001 through E990, including E111 and E116.
        /// </summary>
        Int32 SomaBlocoE()
        {
            return ContRegE001 + ContRegE100 + ContRegE110 + ContRegE111 + ContRegE116 + ContRegE200 + ContRegE210 + ContRegE990;
        }

        Int32 SomaBlocoG()
        {
            return ContRegG001 + ContRegG990;
        }

        Int32 SomaBlocoH()
        {
            return ContRegH001 + ContRegH005 + ContRegH010 + ContRegH020 + ContRegH990;
        }

        Int32 SomaBlocoK()
        {
            return ContRegK001 + ContRegK990;
        }

        Int32 SomaBlocoB()
        {
            return ContRegB001 + ContRegB990;
        }

        Int32 SomaBloco1()
        {
            return ContReg1001 + ContReg1010 + ContReg1400 + ContReg1600 + ContReg1601 + ContReg1990;
        }

        Int32 SomaBloco9()
        {
            return ContReg9001 + ContReg9900 + ContReg9990 + ContReg9999;
        }

        /// <summary>
        /// Totals all ten block sums (0, B, C, D, E, G, K, H, 1 and 9) as an Int32. Addition order
        /// does not change the result.
        /// </summary>
        public Int32 SomaBlocos()
        {
            return SomaBloco0() + SomaBlocoB() + SomaBlocoC() + SomaBlocoD() + SomaBlocoE() + SomaBlocoG() + SomaBlocoK() + SomaBlocoH() + SomaBloco1() + SomaBloco9();
        }

        /// <summary>
        /// Runs GerarSped on the worker thread. Afterwards it marks the run as cancelled if
        /// cancellation was requested while it ran.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Keeps the DoWork arguments in the Evento field so code outside this handler can
                // reach them during the run.
                Evento = e;
                // Any exception from GerarSped is caught just below and shown as a message box, so
                // it does not reach RunWorkerCompleted as e.Error.
                GerarSped();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            //Verifica se o processo em segundo plano foi solicitado para ser cancelado
            if (backgroundWorker1.CancellationPending == true)
            {
                //Se o processo foi cancelado, então setamos a propriedade e.Cancel para True 
                //Obs.1: Nao esquecer, esta propriedade (e.Cancel) esta em "e" e nao na sender 
                e.Cancel = true;
                // The cancel flag is checked only after GerarSped has returned. Setting e.Cancel
                // makes RunWorkerCompleted take its cancelled branch.
                return;

            }



        }

        /// <summary>
        /// Clears the ICMS running totals, the ExisteRegistroC500 and Gera111 flags, and every
        /// record counter. The counters only ever grow through ++, so without this call a second
        /// generation in the same form would add to the previous run's counts.
        /// </summary>
        void ZerarTotais()
        {
            ExisteRegistroC500 = false;
            TotalCreditoIcms = 0;
            TotalDeditoIcms = 0;
            vTotAJDebitos = 0;
            vTotAJCreditos = 0;
            vTotEstornosCreditos = 0;
            vTotEstornosDebitos = 0;
            vDeducoes = 0;
            vDebitosEspeciais = 0;
            TotalOwedE116 = 0;
            Gera111 = false;
            ContReg0000 = 0;
            ContReg0001 = 0;
            ContReg0005 = 0;
            ContReg0015 = 0;
            ContReg0100 = 0;
            ContReg0150 = 0;
            ContReg0190 = 0;
            ContReg0200 = 0;
            ContReg0205 = 0;
            ContReg0220 = 0;
            ContReg0400 = 0;
            ContReg0450 = 0;
            ContReg0460 = 0;
            ContReg0990 = 0;
            ContRegB001 = 0;
            ContRegB990 = 0;
            ContRegC001 = 0;
            ContRegC100 = 0;
            ContRegC110 = 0;
            ContRegC113 = 0;
            ContRegC140 = 0;
            ContRegC141 = 0;
            ContRegC170 = 0;
            ContRegC190 = 0;
            BlockC191RecordCount = 0;
            BlockC500RecordCount = 0;
            BlockC590RecordCount = 0;
            BlockC800RecordCount = 0;
            BlockC850RecordCount = 0;
            BlockC860RecordCount = 0;
            BlockC870RecordCount = 0;
            BlockC890RecordCount = 0;
            ContRegD500 = 0;
            ContRegD590 = 0;
            BlockC990RecordCount = 0;
            ContRegD001 = 0;
            ContRegD100 = 0;
            ContRegD190 = 0;
            ContRegD990 = 0;
            ContRegE001 = 0;
            ContRegE100 = 0;
            ContRegE110 = 0;
            ContRegE111 = 0;
            ContRegE116 = 0;
            ContRegE200 = 0;
            ContRegE210 = 0;
            ContRegE990 = 0;
            ContRegG001 = 0;
            ContRegG990 = 0;
            ContRegH001 = 0;
            ContRegH005 = 0;
            ContRegH010 = 0;
            ContRegH020 = 0;
            ContRegH990 = 0;
            ContRegK001 = 0;
            ContRegK990 = 0;
            ContReg1001 = 0;
            ContReg1010 = 0;
            ContReg1400 = 0;
            ContReg1600 = 0;
            ContReg1601 = 0;
            ContReg1990 = 0;
            ContReg9001 = 0;
            ContReg9900 = 0;
            ContReg9990 = 0;
            ContReg9999 = 0;
        }
        /// <summary>
        /// Picks one of three outcomes in order: cancelled, then e.Error set, then success. On
        /// success it reports errors when tErros is above zero. timer1 is disabled in every branch.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            //Verifica se o processo foi cancelado
            if (e.Cancelled == true)
            {
                // On cancel the timer stops and the status label is set; btnGerar is not touched
                // in this branch.
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";

            }

            //Na linha debaixo, verifica se ocorreu algum erro durante a execução do processo 
            else if (e.Error != null)
            {

                // This branch runs only for exceptions that escape DoWork, since those from
                // GerarSped are caught there.
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                btnGerar.Enabled = true;
            }
            else
            {
                //Executou Tarefa com Sucesso! 
                if (tErros > 0)
                {
                    // tErros is raised by the record methods whenever they log a data problem to
                    // LogErros, so a single logged problem is enough to turn the success message
                    // into this warning.
                    MessageBox.Show("Operaçaõ concluída com erro(s)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Opens the log file collected during the run so the user can see which
                    // records were flagged.
                    UteisForms.AbreArquivoLog(LogErros);
                }
                else
                {
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Clears the status text and re-enables the button so another generation can
                // start.
                MensagemProcessada.Text = "";
                btnGerar.Enabled = true;
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the opening 0000 line and is also the only method that creates the output file.
        /// Every later record method appends to CaminhoGerado as set here.
        /// </summary>
        void Registro0000()
        {

            // Perfil is reset before the try so a failure below leaves it empty rather than
            // holding the previous run's value.
            Perfil = "";
            try
            {
                Registro0000 registro0000 = new Registro0000();

                registro0000.REG = "0000";
                registro0000.COD_VER = POJOS.ConfiguracaoSistema.VersaoSpedFiscal;

                // COD_FIN is "0" for the normal option and "1" for the substitute option. If
                // neither is checked, it stays unset and is written as empty text.
                if (ctl_finalidade_normal.Checked == true)
                {
                    registro0000.COD_FIN = "0";
                }

                if (ctl_finalidade_substituto.Checked == true)
                {
                    registro0000.COD_FIN = "1";
                }

                // Removing the slashes turns a dd/MM/yyyy text into ddMMyyyy.
                registro0000.DT_INI = DataInicial.Replace("/", "");

                if (PermitirGerarAntesFinalMes == true)
                {
                    // Takes the value returned by ValidaUltimoDiaMes for the typed final date and
                    // keeps its first 10 characters. When ToString gives "dd/MM/yyyy HH:mm:ss",
                    // that is the date part, which becomes ddMMyyyy below.
                    String DataOriginal = UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(ctl_data_final.Text)).ToString();
                    String DataFinal1 = DataOriginal.Substring(0, 10);

                    registro0000.DT_FIN = DataFinal1.Replace("/", "");
                }
                else
                {
                    // Without the flag, DT_FIN comes straight from DataFinal. The file name below
                    // always uses DataFinal in either case.
                    registro0000.DT_FIN = DataFinal.Replace("/", "");
                }
                registro0000.NOME = rmEmpresa.razao_social;

                //Verifica se o CNPJ 
                if (rmEmpresa.cnpj.Length == 14)
                {
                    // The same cnpj field holds either document. Length 14 fills CNPJ and length
                    // 11 fills CPF. Any other length leaves both null, which concatenation writes
                    // as empty text.
                    registro0000.CNPJ = rmEmpresa.cnpj;
                    registro0000.CPF = "";
                }
                //Verifica se o CPF 
                if (rmEmpresa.cnpj.Length == 11)
                {
                    registro0000.CNPJ = "";
                    registro0000.CPF = rmEmpresa.cnpj;
                }

                registro0000.UF = rmEmpresa.estado;
                registro0000.IE = rmEmpresa.ie;
                registro0000.COD_MUN = rmEmpresa.codibge;

                if (rmEmpresa.im != "")
                {
                    registro0000.IM = rmEmpresa.im;
                }
                else
                {
                    registro0000.IM = "";
                }


                registro0000.SUFRAMA = rmEmpresa.suframa;

                // ind_perfil 0 maps to "A" and 1 to "B"; every other value, including negatives,
                // maps to "C".
                if (rmEmpresa.ind_perfil == 0)
                {
                    Perfil = "A";
                }
                else if (rmEmpresa.ind_perfil == 1)
                {
                    Perfil = "B";
                }
                else
                {
                    Perfil = "C";
                }

                registro0000.IND_PERFIL = Perfil;
                registro0000.IND_ATIV = rmEmpresa.ind_ativ.ToString();



                if (ctl_finalidade_normal.Checked == true)
                {
                    // For example, Pasta "C:\out", dates "dd/MM/yyyy" and cnpj 14 digits give
                    // C:\out\sped_fiscal-ddMMyyyy-ddMMyyyy-<cnpj>.txt. The substitute option adds
                    // "_ret" before ".txt".
                    CaminhoGerado = Pasta + "\\sped_fiscal-" + DataInicial.Replace("/", "") + "-" + DataFinal.Replace("/", "") + "-" + rmEmpresa.cnpj.ToString() + ".txt";
                }
                if (ctl_finalidade_substituto.Checked == true)
                {
                    CaminhoGerado = Pasta + "\\sped_fiscal-" + DataInicial.Replace("/", "") + "-" + DataFinal.Replace("/", "") + "-" + rmEmpresa.cnpj.ToString() + "_ret.txt";
                }

                // Deleting first and then File.Create means a rerun for the same company and
                // period replaces the old file instead of appending to it.
                UteisForms.ApagaArquivo(CaminhoGerado);
                // Both fs and writer are form fields assigned by these using statements. The
                // nested using disposes the writer and then the stream.
                using (fs = File.Create(CaminhoGerado))
                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine("" +
                                        "|" + registro0000.REG +
                                        "|" + registro0000.COD_VER +
                                        "|" + registro0000.COD_FIN +
                                        "|" + registro0000.DT_INI +
                                        "|" + registro0000.DT_FIN +
                                        "|" + registro0000.NOME +
                                        "|" + registro0000.CNPJ +
                                        "|" + registro0000.CPF +
                                        "|" + registro0000.UF +
                                        "|" + registro0000.IE +
                                        "|" + registro0000.COD_MUN +
                                        "|" + registro0000.IM +
                                        "|" + registro0000.SUFRAMA +
                                        "|" + registro0000.IND_PERFIL +
                                        "|" + registro0000.IND_ATIV + "|"
                                        );

                    writer.Close();
                    writer.Dispose();
                }
                // ContReg0000 is incremented only after the line is written; an exception before
                // this point leaves it at its previous value.
                ContReg0000++;

                MensagemProcesando = "Processando... REGISTRO 0000 " + ContReg0000.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }


        }




        /// <summary>
        /// Loads the company for IdEmpresa into rmEmpresa, which 0000, 0005, 0015, 0150, 0190, 0200
        /// and 0400 read. If the lookup throws, the message is shown and rmEmpresa keeps whatever
        /// it held before.
        /// </summary>
        void DadosEmpresa()
        {
            //Preenche os dados da Empresa
            try
            {
                rmEmpresa = bll.LocalizarEmpresa(IdEmpresa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        /// <summary>
        /// Loads the accounting firm for IdEmpresa into rmContabilidade. Registro0100 checks that
        /// field for null before using it.
        /// </summary>
        void DadosContabilidade()
        {

            try
            {
                rmContabilidade = bll.LocalizarEmpresaContabilidade(IdEmpresa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Writes the 0001 line that opens block 0, with ND_MOV always set to "0".
        /// </summary>
        void Registro0001()
        {
            try
            {
                Registro0001 registro0001 = new Registro0001();

                registro0001.REG = "0001";
                registro0001.ND_MOV = "0";



                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("" +
                                        "|" + registro0001.REG +
                                        "|" + registro0001.ND_MOV + "|"
                                        );

                    writer.Close();
                    writer.Dispose();
                }
                ContReg0001++;

                MensagemProcesando = "Processando... REGISTRO 0001 " + ContReg0000.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }





        /// <summary>
        /// Writes the 0005 line with the company's trade name, address, phone and email from
        /// rmEmpresa. FAX is always blank.
        /// </summary>
        void Registro0005()
        {
            try
            {
                Registro0005 registro0005 = new Registro0005();

                registro0005.REG = "0005";
                registro0005.FANTASIA = rmEmpresa.nome_empresa;
                registro0005.CEP = rmEmpresa.cep;
                registro0005.END = rmEmpresa.logradouro;
                registro0005.NUM = rmEmpresa.numero;

                if (rmEmpresa.complemento != "")
                {
                    registro0005.COMPL = rmEmpresa.complemento;
                }
                else
                {
                    registro0005.COMPL = "";
                }

                registro0005.BAIRRO = rmEmpresa.bairro;

                if (rmEmpresa.telefone != "")
                {
                    // Only parentheses are removed, so "(11)5555-0000" becomes "115555-0000";
                    // spaces and hyphens stay.
                    registro0005.FONE = rmEmpresa.telefone.Replace("(", "").Replace(")", "");
                }
                else
                {
                    registro0005.FONE = "";
                }

                registro0005.FAX = "";

                if (rmEmpresa.email != "")
                {
                    registro0005.EMAIL = rmEmpresa.email;
                }
                else
                {
                    registro0005.EMAIL = "";
                }

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("" +
                                        "|" + registro0005.REG +
                                        "|" + registro0005.FANTASIA +
                                        "|" + registro0005.CEP +
                                        "|" + registro0005.END +
                                        "|" + registro0005.NUM +
                                        "|" + registro0005.COMPL +
                                        "|" + registro0005.BAIRRO +
                                        "|" + registro0005.FONE +
                                        "|" + registro0005.FAX +
                                        "|" + registro0005.EMAIL + "|"
                                        );

                    writer.Close();
                    writer.Dispose();
                }
                ContReg0005++;

                MensagemProcesando = "Processando... REGISTRO 0005 " + ContReg0005.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Writes the 0015 line with IE_ST taken from the company's ie_substituto and UF_ST from
        /// the company's own state.
        /// </summary>
        void Registro0015()
        {
            try
            {
                Registro0015 registro0015 = new Registro0015();

                registro0015.REG = "0015";
                registro0015.IE_ST = rmEmpresa.ie_substituto;
                registro0015.UF_ST = rmEmpresa.estado;

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // The line writes UF_ST before IE_ST, whatever order they were filled in
                    // above.
                    writer.WriteLine("" +
                                        "|" + registro0015.REG +
                                        "|" + registro0015.UF_ST +
                                        "|" + registro0015.IE_ST + "|"
                                        );

                    writer.Close();
                    writer.Dispose();
                }
                ContReg0015++;


                MensagemProcesando = "Processando... REGISTRO 0015 " + ContReg0015.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }



        /// <summary>
        /// Writes the 0100 line for the accountant from rmContabilidade. A missing email is logged
        /// as an error, but the line is still written.
        /// </summary>
        void Registro0100()
        {
            try
            {

                // With no accounting data loaded, the method warns and returns. No 0100 line is
                // written and ContReg0100 stays unchanged.
                if (rmContabilidade == null)
                {
                    MessageBox.Show("NÃO FOI DEFINIDO OS DADOS DA CONTABILIDADE !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Registro0100 registro0100 = new Registro0100();

                registro0100.REG = "0100";
                registro0100.NOME = rmContabilidade.nome_contador;
                registro0100.CPF = rmContabilidade.cpf_empresa_contabilidade;
                registro0100.CRC = rmContabilidade.crc_empresa_contabilidade;

                //Verifica se o CNPJ é maior que 0 caracter para gerar no SPED
                if (rmContabilidade.cnpj_empresa_contabilidade != "")
                {
                    registro0100.CNPJ = rmContabilidade.cnpj_empresa_contabilidade;
                }
                else
                {
                    registro0100.CNPJ = "";
                }

                registro0100.CEP = rmContabilidade.cep_empresa_contabilidade;
                registro0100.END = rmContabilidade.logradouro_empresa_contabilidade;
                registro0100.NUM = rmContabilidade.numero_empresa_contabilidade;


                if (rmContabilidade.complemento_empresa_contabilidade != "")
                {
                    registro0100.COMPL = rmContabilidade.complemento_empresa_contabilidade;
                }
                else
                {
                    registro0100.COMPL = "";
                }

                registro0100.BAIRRO = rmContabilidade.bairro_empresa_contabilidade;

                if (rmContabilidade.telefone_empresa_contabilidade != "")
                {
                    registro0100.FONE = rmContabilidade.telefone_empresa_contabilidade;
                }
                else
                {
                    registro0100.FONE = "";
                }

                registro0100.FAX = "";

                if (rmContabilidade.email_empresa_contabilidade != "")
                {
                    registro0100.EMAIL = rmContabilidade.email_empresa_contabilidade;
                }
                else
                {
                    registro0100.EMAIL = "";
                }

                // An empty email adds a LogErros entry and raises tErros, which later makes
                // RunWorkerCompleted report the run as finished with errors.
                if (rmContabilidade.email_empresa_contabilidade == "")
                {
                    UteisForms.ArquivoLog(LogErros, "Email do Contador é campo obrigatório.");
                    tErros++;
                }




                // COD_MUN is the last field on the line and comes from the accounting firm's IBGE
                // code.
                registro0100.COD_MUN = rmContabilidade.codibge_empresa_contabilidade;


                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("" +
                                        "|" + registro0100.REG +
                                        "|" + registro0100.NOME +
                                        "|" + registro0100.CPF +
                                        "|" + registro0100.CRC +
                                        "|" + registro0100.CNPJ +
                                        "|" + registro0100.CEP +
                                        "|" + registro0100.END +
                                        "|" + registro0100.NUM +
                                        "|" + registro0100.COMPL +
                                        "|" + registro0100.BAIRRO +
                                        "|" + registro0100.FONE +
                                        "|" + registro0100.FAX +
                                        "|" + registro0100.EMAIL +
                                        "|" + registro0100.COD_MUN + "|" 
                                        );

                    writer.Close();
                    writer.Dispose();
                }
                    // Reached only when the line was written, so the counter matches the lines in
                    // the file.
                    ContReg0100++;

                MensagemProcesando = "Processando... REGISTRO 0015 " + ContReg0100.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Writes one 0150 participant line per row that bll.Registro0150 returns for the company
        /// and period, filling the address fields from the sale.
        /// </summary>
        void Registro0150()
        {

            ArrayList array_nfsaida = new ArrayList();
            try
            {
                array_nfsaida = bll.Registro0150(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (NfSaida nfsaida in array_nfsaida)
                {

                    Registro0150 registro0150 = new Registro0150();


                    registro0150.REG = "0150";
                    registro0150.COD_PART = nfsaida.pessoa_id.ToString();
                    registro0150.NOME = nfsaida.nome_pessoa.Trim();
                    // The country code is always "1058"; no field from the row is used for it.
                    registro0150.COD_PAIS = "1058";

                    // The length is checked before Trim, so a value padded with spaces matches
                    // neither 14 nor 11. Both CNPJ and CPF then stay null and are written empty.
                    if (nfsaida.cpfcnpj.Length == 14)
                    {
                        registro0150.CNPJ = nfsaida.cpfcnpj.Trim();
                        registro0150.CPF = "";

                    }

                    if (nfsaida.cpfcnpj.Length == 11)
                    {
                        registro0150.CNPJ = "";
                        registro0150.CPF = nfsaida.cpfcnpj.Trim();
                    }
                    if (nfsaida.IE != "")
                    {
                        

                        // The comparison upper-cases the IE, so "isento", "Isento" and "ISENTO"
                        // all produce an empty IE field.
                        if (nfsaida.IE.ToUpper() == "ISENTO")
                        {
                            registro0150.IE = "";
                        }
                        else
                        {
                            registro0150.IE = nfsaida.IE.Trim();
                        }
                    }
                    else
                    {
                        registro0150.IE = "";
                    }


                    if (nfsaida.cod_mun != "")
                    {
                        registro0150.COD_MUN = nfsaida.cod_mun;
                    }
                    else
                    {
                        registro0150.COD_MUN = "";
                    }

                    // SUFRAMA is always blank for participants, even though the company's own
                    // SUFRAMA is filled in 0000.
                    registro0150.SUFRAMA = "";
                    registro0150.END = nfsaida.logradouro.Trim();
                    if (nfsaida.numero != "")
                    {
                        registro0150.NUM = nfsaida.numero.Trim();
                    }
                    else
                    {
                        registro0150.NUM = "";
                    }
                    if (nfsaida.complemento != "")
                    {
                        registro0150.COMPL = nfsaida.complemento.Trim();
                    }
                    else
                    {
                        registro0150.COMPL = "";
                    }
                    if (nfsaida.bairro != "")
                    {
                        registro0150.BAIRRO = nfsaida.bairro.Trim();
                    }
                    else
                    {
                        registro0150.BAIRRO = "";
                    }

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                            "|" + registro0150.REG +
                                            "|" + registro0150.COD_PART +
                                            "|" + registro0150.NOME +
                                            "|" + registro0150.COD_PAIS +
                                            "|" + registro0150.CNPJ +
                                            "|" + registro0150.CPF +
                                            "|" + registro0150.IE +
                                            "|" + registro0150.COD_MUN +
                                            "|" + registro0150.SUFRAMA +
                                            "|" + registro0150.END +
                                            "|" + registro0150.NUM +
                                            "|" + registro0150.COMPL +
                                            "|" + registro0150.BAIRRO + "|" 
                                            );

                        writer.Close();
                        writer.Dispose();
                    }

                    ContReg0150++;

                    MensagemProcesando = "Processando... REGISTRO 0150 " + ContReg0150.ToString();


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Writes one 0190 unit-of-measure line per distinct unit among the items returned for the
        /// company, the period and the optional inventory date.
        /// </summary>
        void Registro0190()
        {
            ArrayList array_nfSaidaItens = new ArrayList();

            string DataInventario = "";
            try
            {
                // A typed inventory date is passed only when it parses as a date; otherwise the
                // query receives an empty string.
                if (UteisForms.IsDate(ctl_data_inventario.Text))
                {
                    DataInventario = ctl_data_inventario.Text;
                }
                else
                {
                    DataInventario = "";
                }

                array_nfSaidaItens = bll.Registro0190(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text, DataInventario, TipoInventario);

                List<NfSaidaItens> list = new List<NfSaidaItens>();

                // Copies only the upper-cased Unidade and sigla into new objects, so units
                // differing only in case, such as "un" and "UN", look the same.
                foreach (NfSaidaItens obj in array_nfSaidaItens)
                {
                    NfSaidaItens obj2 = new NfSaidaItens();
                    obj2.Unidade = (obj.Unidade.ToUpper());
                    obj2.sigla = (obj.sigla.ToUpper());
                    list.Add(obj2);
                }

                // Distinct uses NfSaidaItens' default equality comparer, so copies are merged only
                // if that type compares by value; with reference equality every copy stays.
                foreach (var nfSaidaItens in list.Distinct().ToList())
                {
                    // vTempo holds the elapsed time since vInicio, using the server clock from
                    // HoraServidor, and is refreshed on every pass.
                    EndTime = UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    // The loop stops at the first item for which CancelaOperacao returns false;
                    // the units already written stay in the file.
                    if (CancelaOperacao() == false)
                    {
                        break;
                    }

                    Registro0190 registro0190 = new Registro0190();


                    registro0190.REG = "0190";
                    registro0190.UNID = nfSaidaItens.sigla;
                    //Criar Unidade de Medida
                    if (nfSaidaItens.Unidade != "")
                    {
                        // When Unidade is empty, the sigla is used as both the code and the
                        // description, so the line is never left without a description.
                        registro0190.DESCR = nfSaidaItens.Unidade;
                    }
                    else
                    {
                        registro0190.DESCR = nfSaidaItens.sigla;
                    }
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                            "|" + registro0190.REG +
                                            "|" + registro0190.UNID +
                                            "|" + registro0190.DESCR + "|"
                                            );

                        writer.Close();
                        writer.Dispose();
                    }
                    ContReg0190++;

                    MensagemProcesando = "Processando... REGISTRO 0190 " + ContReg0190.ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Writes one 0200 product line per item returned for the company, period and inventory
        /// options. It logs products without an ICMS rate and follows each product with its 0205
        /// lines.
        /// </summary>
        void Registro0200()
        {
            ArrayList array_nfSaidaItens = new ArrayList();

            string DataInventario = "";

            try
            {
                if (UteisForms.IsDate(ctl_data_inventario.Text))
                {
                    DataInventario = ctl_data_inventario.Text;
                }
                else
                {
                    DataInventario = "";
                }


                array_nfSaidaItens = bll.Registro0200(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text, DataInventario, TipoInventario);

                foreach (NfSaidaItens nfSaidaItens in array_nfSaidaItens)
                {
                    EndTime = UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    if (CancelaOperacao() == false)
                    {
                        break;
                    }

                    Registro0200 registro0200 = new Registro0200();

                    registro0200.REG = "0200";
                    registro0200.COD_ITEM = nfSaidaItens.produto_id.ToString();


                    // The product name is trimmed and passed through removeCaracteresEspeciais
                    // before it is written as DESCR_ITEM.
                    registro0200.DESCR_ITEM = UteisForms.removeCaracteresEspeciais(nfSaidaItens.NomeProduto.Trim());

                    String EAN = nfSaidaItens.EAN;
                    // An EAN that fails UteisNfe.verificaDigito is replaced by an empty COD_BARRA
                    // rather than written as it is.
                    if (UteisNfe.verificaDigito(EAN) == false)
                    {
                        EAN = "";
                    }

                    registro0200.COD_BARRA = EAN;

                    registro0200.COD_ANT_ITEM = "";
                    registro0200.UNID_INV = nfSaidaItens.sigla;
                    registro0200.TIPO_ITEM = nfSaidaItens.cod_tipo_produto_sped;
                    registro0200.COD_NCM = nfSaidaItens.Ncm;
                    registro0200.EX_IPI = "";
                    registro0200.COD_GEN = "";
                    registro0200.COD_LST = "";
                    registro0200.ALIQ_ICMS = UteisForms.FormataValorSPED(nfSaidaItens.aliquota_icms_debito);
                    registro0200.CEST = nfSaidaItens.Cest;

                    // If the CEST code is found, it is kept only when its final validity date is
                    // on or before the typed period end; otherwise it is blanked. If it is not
                    // found, the item's CEST set above stays.
                    Cest cest = bll.LocalizarCest(nfSaidaItens.Cest);
                    if (cest != null)
                    {
                        if (cest.data_vigencia_final <= Convert.ToDateTime(ctl_data_final.Text))
                        {
                            registro0200.CEST = nfSaidaItens.Cest;
                        }
                        else
                        {
                            registro0200.CEST = "";
                        }
                    }
                    // aliquota_ecf_id 0 is logged under the barcode field and counted in tErros,
                    // but the product line is still written below.
                    if (nfSaidaItens.aliquota_ecf_id == 0)
                    {
                        UteisForms.ArquivoLog(LogErros, "Produto : " + registro0200.COD_BARRA + " sem alíquota de ICMS cadastrada.");
                        tErros++;
                    }

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                            "|" + registro0200.REG +
                                            "|" + registro0200.COD_ITEM +
                                            "|" + registro0200.DESCR_ITEM +
                                            "|" + registro0200.COD_BARRA +
                                            "|" + registro0200.COD_ANT_ITEM +
                                            "|" + registro0200.UNID_INV +
                                            "|" + registro0200.TIPO_ITEM +
                                            "|" + registro0200.COD_NCM +
                                            "|" + registro0200.EX_IPI +
                                            "|" + registro0200.COD_GEN +
                                            "|" + registro0200.COD_LST +
                                            "|" + registro0200.ALIQ_ICMS +
                                            "|" + registro0200.CEST + "|" 
                                            );

                        writer.Close();
                        writer.Dispose();
                    }


                    // Called after this product's line is written and before the counter moves, so
                    // the product's 0205 lines always follow its 0200 line.
                    Registro0205(nfSaidaItens.produto_id);

                    ContReg0200++;

                    MensagemProcesando = "Processando... REGISTRO 0220 " + ContReg0200.ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Passes straight through to bll.QuantidadeInventario with no try/catch, so any exception
        /// goes to the caller, unlike the record methods.
        /// </summary>
        decimal QuantidadeInventario(string IdEmpresa, string DataInventario, string IdProduto, string Tipo)
        {
            decimal retorno = 0;

            retorno = bll.QuantidadeInventario(IdEmpresa, DataInventario, IdProduto, Tipo);

            return retorno;
        }

        /// <summary>
        /// Writes one 0400 line per nature-of-operation row from bll.Registro0400, using its code
        /// and name. Unlike 0190 and 0200, this loop never checks CancelaOperacao.
        /// </summary>
        void Registro0400()
        {
            ArrayList array_nfsaidaitens = new ArrayList();

            try
            {
                array_nfsaidaitens = bll.Registro0400(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (NfSaidaItens nfsaidaitens in array_nfsaidaitens)
                {
                    EndTime = UteisForms.HoraServidor();
                    // Only the elapsed time is refreshed here; nothing in this loop reads vTempo.
                    vTempo = EndTime - vInicio;

                    Registro0400 registro0400 = new Registro0400();

                    registro0400.REG = "0400";
                    registro0400.COD_NAT = nfsaidaitens.cod_natureza_receita;
                    registro0400.DESCR_NAT = nfsaidaitens.nome_natureza_receita;

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("" +
                                            "|" + registro0400.REG +
                                            "|" + registro0400.COD_NAT +
                                            "|" + registro0400.DESCR_NAT + "|"
                                            );

                        writer.Close();
                        writer.Dispose();
                    }
                    // ContReg0400 is part of SomaBloco0, so each line written here counts toward
                    // the block 0 total.
                    ContReg0400++;

                    MensagemProcesando = "Processando... REGISTRO 0400 " + ContReg0400.ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
    }
}
