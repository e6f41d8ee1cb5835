/*
 * Builds a pipe-delimited fiscal record file from a Windows form. The user picks a period,
 * purpose, inventory option and blank-file flag; the Gerar button validates the dates and starts
 * backgroundWorker1, and GerarSped writes the records block by block in a fixed order. Each record
 * method queries the business layer, formats values, appends one line per record to the path in
 * CaminhoGerado and raises a counter for its record type. Those counters, the ICMS totals and
 * flags such as Gera111 and ExisteRegistroC500 are form fields shared across methods, and several
 * closing Registro9900_* calls are gated by them, so those calls must run after the record methods
 * they depend on. The period lives in the date controls and is also saved in DataInicial and
 * DataFinal, so a temporary shift of the controls can be undone.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace FISCAL
{
    public partial class FrmSpedFiscal : Form
    {
        FileStream fs;
        /// <summary>
        /// Reassigned by every using block in the record methods. Each block opens the output in
        /// append mode, writes one line and closes it, so no handle stays open between records.
        /// </summary>
        StreamWriter writer;

        /// <summary>
        /// Business-layer object that the record methods query for the rows of the chosen company
        /// and period.
        /// </summary>
        BLL.SpedFiscalBll bll = new BLL.SpedFiscalBll();
        /// <summary>
        /// Read by GerarSped. A non-empty ie_substituto turns on registers 0015, E200 and E210 and
        /// their 9900 calls, and empresa_id keys the C800 and C860 queries.
        /// </summary>
        POJOS.Empresa rmEmpresa = new POJOS.Empresa();
        POJOS.EmpresaContabilidade rmContabilidade = new POJOS.EmpresaContabilidade();

        /// <summary>
        /// Selects the extra C-block registers. A writes C800 with C850 lines, B writes C860 with
        /// C890 lines, and any other value writes neither. It starts empty.
        /// </summary>
        string Perfil = "";
        /// <summary>
        /// Hold the period as typed, captured before the blank-file shift. GerarSped compares
        /// DataInicial with its cutoff dates and copies both values back into the controls at the
        /// end.
        /// </summary>
        string DataInicial = "";
        string DataFinal = "";

        decimal TotalCreditoIcms = 0;
        /// <summary>
        /// Running ICMS debit total. Each C850 and C890 line written adds its item's valor_icms
        /// here.
        /// </summary>
        decimal TotalDeditoIcms = 0;
        decimal vTotAJDebitos = 0;
        decimal vTotAJCreditos = 0;
        decimal vTotEstornosCreditos = 0;
        decimal vTotEstornosDebitos = 0;
        decimal vDeducoes = 0;
        decimal vDebitosEspeciais = 0;

        /// <summary>
        /// Set back to zero by btnGerar_Click before each run.
        /// </summary>
        decimal TotalOwedE116 = 0;

        /// <summary>
        /// Tested by GerarSped after ProcessaAjustes has run. When it is true, register E111 is
        /// written.
        /// </summary>
        bool Gera111 = false;

        int IdEmpresa = -1;
        string NomeEmpresa = "";

        /// <summary>
        /// Progress text that the record methods rewrite after each line, made of the register code
        /// and its running count.
        /// </summary>
        string MensagemProcesando = "";
        
        /// <summary>
        /// One counter per record type, and the shown record methods raise theirs by one for each
        /// line written. GerarSped tests the D100, D190, D500, D590 and E111 counters to decide
        /// whether to make the matching 9900 calls, so a zero count skips that call.
        /// </summary>
        int ContReg0000 = 0;
        int ContReg0001 = 0;
        int ContReg0005 = 0;
        int ContReg0015 = 0;
        int ContReg0100 = 0;
        int ContReg0150 = 0;
        int ContReg0190 = 0;
        int ContReg0200 = 0;
        int ContReg0205 = 0;
        int ContReg0220 = 0;
        int ContReg0400 = 0;
        int ContReg0450 = 0;
        int ContReg0460 = 0;
        int ContReg0990 = 0;
        int ContRegB001 = 0;
        int ContRegB990 = 0;
        int ContRegC001 = 0;
        int ContRegC100 = 0;
        int ContRegC110 = 0;
        int ContRegC113 = 0;
        int ContRegC140 = 0;
        int ContRegC141 = 0;
        int ContRegC170 = 0;
        int ContRegC190 = 0;
        int BlockC191RecordCount = 0;
        int BlockC500RecordCount = 0;
        int BlockC590RecordCount = 0;
        int ContRegD500 = 0;
        int ContRegD590 = 0;
        int BlockC800RecordCount = 0;
        int BlockC850RecordCount = 0;
        int BlockC860RecordCount = 0;
        int BlockC870RecordCount = 0;
        int BlockC890RecordCount = 0;
        int BlockC990RecordCount = 0;
        int ContRegD001 = 0;
        int ContRegD100 = 0;
        int ContRegD190 = 0;
        int ContRegD990 = 0;
        int ContRegE001 = 0;
        int ContRegE100 = 0;
        int ContRegE110 = 0;
        int ContRegE111 = 0;
        int ContRegE116 = 0;
        int ContRegE200 = 0;
        int ContRegE210 = 0;
        int ContRegE990 = 0;
        int ContRegG001 = 0;
        int ContRegG990 = 0;
        int ContRegH001 = 0;
        int ContRegH005 = 0;
        int ContRegH010 = 0;
        int ContRegH020 = 0;
        int ContRegH990 = 0;
        int ContRegK001 = 0;
        int ContRegK990 = 0;
        int ContReg1001 = 0;
        int ContReg1010 = 0;
        int ContReg1600 = 0;
        int ContReg1400 = 0;
        int ContReg1601 = 0;
        int ContReg1990 = 0;
        int ContReg9001 = 0;
        int ContReg9900 = 0;
        int ContReg9990 = 0;
        int ContReg9999 = 0;

        /// <summary>
        /// Set to true by btnGerar_Click when the final date is not a month end and that month has
        /// not yet ended on the server clock.
        /// </summary>
        bool PermitirGerarAntesFinalMes = false;

        /// <summary>
        /// Gates the C500 and C590 9900 calls in GerarSped.
        /// </summary>
        bool ExisteRegistroC500 = false;

        /// <summary>
        /// Output folder under the application directory. The Load handler creates it.
        /// </summary>
        string Pasta = Application.StartupPath + "\\Sped Fiscal";

        /// <summary>
        /// Path the record methods append to. GerarSped clears it at the start, and File.AppendText
        /// throws on an empty path, so it has to be filled before the first record line is written.
        /// </summary>
        string CaminhoGerado = "";

        /// <summary>
        /// Error count, set to zero at the start of each run.
        /// </summary>
        int tErros = 0;

        private System.ComponentModel.DoWorkEventArgs Evento;

        /// <summary>
        /// Server-clock times. vInicio marks the start of a run, and the record methods refresh
        /// EndTime and vTempo inside their loops to give the elapsed time.
        /// </summary>
        TimeSpan? vInicio;
        TimeSpan? EndTime;
        TimeSpan? vTempo;

        /// <summary>
        /// Error log next to the executable. ApagaLog deletes it at the start of each run.
        /// </summary>
        string LogErros = Application.StartupPath + "\\LogSpedFiscal.txt";

        /// <summary>
        /// A when ctl_inventario is checked, T when ctl_tabela_temporaria is checked, and empty
        /// otherwise. It is set in btnGerar_Click.
        /// </summary>
        string TipoInventario = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbDados;
        private System.Windows.Forms.Button btnGerar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_finalidade_substituto;
        private System.Windows.Forms.RadioButton ctl_finalidade_normal;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox ctl_data_inventario;
        private System.Windows.Forms.RadioButton ctl_tabela_temporaria;
        private System.Windows.Forms.RadioButton ctl_inventario;
        private System.Windows.Forms.RadioButton ctl_sem_inventario;
        private System.Windows.Forms.CheckBox ctl_arquivo_branco;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.DateTimePicker ctl_data_final;
        public System.Windows.Forms.DateTimePicker ctl_data_inicial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ctl_registro_c140;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnReprocessar;
        public System.Windows.Forms.Label lblMensagens;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ctl_motivo_inventario;

        public FrmSpedFiscal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the output folder and proposes the previous calendar month as the period. The
        /// inventory motive defaults to index 4 when the company state is RS and to index 0
        /// otherwise, so the combo box needs at least five items.
        /// </summary>
        private void FrmGerarSpedFiscal_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.CriarPasta(Pasta);

            ctl_data_inicial.Value = PrimeiroDiaMes();
            ctl_data_final.Value = UltimoDiaMes();

            if (UTEIS.UteisEmpresa.Estado == "RS")
            {
                ctl_motivo_inventario.SelectedIndex = 4;
            }
            else
            {
                ctl_motivo_inventario.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns day 1 of the month before the server date. Only the year and month of the
        /// shifted date are kept, so a server date on day 31 still works after AddMonths clamps the
        /// day. In January the result falls in December of the previous year.
        /// </summary>
        public DateTime PrimeiroDiaMes()
        {
            DateTime vHoje = UTEIS.UteisForms.DataServidor().AddMonths(-1);

            return new DateTime(vHoje.Year, vHoje.Month, 1);
        }

        /// <summary>
        /// Returns the last day of the month before the server date. DaysInMonth handles month
        /// lengths: when the previous month is February, vUltimoDia is 29 in a leap year and 28
        /// otherwise.
        /// </summary>
        public DateTime UltimoDiaMes()
        {
            DateTime vHoje = UTEIS.UteisForms.DataServidor().AddMonths(-1);

            int vUltimoDia = DateTime.DaysInMonth(vHoje.Year, vHoje.Month);

            return new DateTime(vHoje.Year, vHoje.Month, vUltimoDia);
        }

        /// <summary>
        /// Botão para Iniciar a geração do SPED
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            // Each check stops at the first failure with a message, before anything has been
            // changed, so the user can correct the input and click again.
            if (!UTEIS.UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UTEIS.UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The final date must be strictly earlier than the server date. On failure the picker
            // is moved to the day before the server date, so the next click can pass this check.
            if (Convert.ToDateTime(UTEIS.UteisForms.DataServidor()) <= Convert.ToDateTime(ctl_data_final.Text))
            {
                MessageBox.Show("Data Final tem que ser menor que o data atual !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                ctl_data_final.Value = UTEIS.UteisForms.DataServidor().AddDays(-1);

                return;
            }

            // Compares the typed final date with the last day of its month, cut to the first ten
            // characters of ValidaUltimoDiaMes's string form, so both strings must use the same
            // date format. If the final date is mid-month and that month end is still at or after
            // the server date, PermitirGerarAntesFinalMes is raised.
            if (ctl_data_final.Text != UTEIS.UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(ctl_data_final.Text)).ToString().Substring(0, 10).ToString())
            {
                if (Convert.ToDateTime(UTEIS.UteisForms.DataServidor()) <= Convert.ToDateTime(UTEIS.UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(ctl_data_final.Text)).ToString().Substring(0, 10)))
                {
                    PermitirGerarAntesFinalMes = true;
                }
            }

            if (MessageBox.Show("Confirma a geração do Arquivo ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // ZerarTotais runs before the inventory checks below, so it also runs when those
                // checks reject the input and nothing is generated.
                ZerarTotais();

                if (ctl_inventario.Checked || ctl_tabela_temporaria.Checked)
                {
                    if (!UTEIS.UteisForms.IsDate(ctl_data_inventario.Text))
                    {
                        MessageBox.Show("Data do Inventário não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The inventory date may equal the start date but may not be later than it.
                    if (Convert.ToDateTime(ctl_data_inventario.Text) > Convert.ToDateTime(ctl_data_inicial.Text))
                    {
                        MessageBox.Show("Data do inventário não pode ser maior do que a data inicial do arquivo!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Saved before the optional shift below. GerarSped writes these values back into
                // the controls when it finishes.
                DataInicial = ctl_data_inicial.Text;
                DataFinal = ctl_data_final.Text;

                // For a blank file the controls are moved one year ahead. Code that reads
                // ctl_data_inicial.Text or ctl_data_final.Text during the run sees the shifted
                // period, while DataInicial and DataFinal keep the entered one. AddYears turns a
                // 29 February into 28 February.
                if (ctl_arquivo_branco.Checked)
                {
                    DateTime vDataInicial = Convert.ToDateTime(ctl_data_inicial.Text);
                    DateTime vDataFinal = Convert.ToDateTime(ctl_data_final.Text);

                    ctl_data_inicial.Text = vDataInicial.AddYears(1).ToShortDateString();
                    ctl_data_final.Text = vDataFinal.AddYears(1).ToShortDateString();
                }

                IdEmpresa = UTEIS.UteisEmpresa.IdEmpresa;
                NomeEmpresa = UTEIS.UteisEmpresa.RazaoSocial;

                //Ligo o timer para mostrar na tela a hora atual
                timer1.Enabled = true;
                // Disabling btnGerar keeps the user from starting a second run while the worker is
                // busy.
                btnGerar.Enabled = false;
                btnCancelar.Enabled = true;

                //Apaga o arquivo de log de erros
                ApagaLog();
                tErros = 0;

                //Executa o processo propriamente dito
                vInicio = UTEIS.UteisForms.HoraServidor();
                // EndTime starts equal to vInicio, so vTempo begins near zero and grows as the
                // record methods refresh EndTime.
                EndTime = UTEIS.UteisForms.HoraServidor();
                vTempo = EndTime - vInicio;

                TipoInventario = "";

                // If both options were checked, the later test wins and TipoInventario ends as T.
                if (ctl_inventario.Checked)
                {
                    TipoInventario = "A";
                }

                if (ctl_tabela_temporaria.Checked)
                {
                    TipoInventario = "T";
                }

                TotalOwedE116 = 0;

                // Starts the background worker. Because btnGerar is disabled above, RunWorkerAsync
                // is not called again while the worker is busy, where it would throw.
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Apaga o arquivo de log anterior, caso exista
        /// </summary>
        private void ApagaLog()
        {
            if (File.Exists(LogErros))
            {
                File.Delete(LogErros);
            }
        }

        /// <summary>
        /// Writes the whole file in a fixed block order: 0, B, C, D, E, G, H, K and 1, then block 9
        /// with its 9900 calls and closing records. Blank-file mode skips the registers filled from
        /// business data and keeps the opening and closing registers. After several steps
        /// CancelaOperacao is checked; a false result returns at once and skips everything after
        /// it, including the restore of the date controls at the end.
        /// </summary>
        private void GerarSped()
        {
            // Cleared so that no path from a previous run is reused. The calls below must set it
            // before the first append.
            CaminhoGerado = "";

            //Dados da Empresa
            DadosEmpresa();

            //Dados da contabilidade
            DadosContabilidade();

            Registro0000();
            Registro0001();
            Registro0005();

            // A non-empty ie_substituto adds 0015 here, E200 and E210 in block E, and their 9900
            // calls.
            if (rmEmpresa.ie_substituto != "")
            {
                Registro0015();
            }

            Registro0100();

            if (!ctl_arquivo_branco.Checked)
            {
                Registro0150();
            }

            // When CancelaOperacao returns false, generation stops here and the file stays partly
            // written.
            if (!CancelaOperacao())
            {
                return;
            }

            if (!ctl_arquivo_branco.Checked)
            {
                Registro0190();
            }

            if (!CancelaOperacao())
            {
                return;
            }

            if (!ctl_arquivo_branco.Checked)
            {
                Registro0200();
            }

            if (!CancelaOperacao())
            {
                return;
            }

            Registro0990();

            //14/07/2021
            //De acordo com nota técnica 2018.002 do Sintegra podemos informar que em arquivos movimentados entre 01/01/2019 a 31/01/2019 a existencia dos registros B001 e B990 passa a ser obrigatoria
            //fim 

            //28/06/2023 - Ativando o registro B para todos os estados fim 
            if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2019"))
            {
                // The test uses DataInicial, the entered start, rather than the control text, so
                // the blank-file shift does not change which side of the cutoff the period falls
                // on.
                RegistroB001();
                RegistroB990();
            }

            RegistroC001();

            if (!CancelaOperacao())
            {
                return;
            }

            if (!ctl_arquivo_branco.Checked)
            {
                RegistroC100();
            }

            if (!CancelaOperacao())
            {
                return;
            }

            if (!ctl_arquivo_branco.Checked)
            {
                RegistroC500();

                // Perfil chooses between C800 with C850 lines and C860 with C890 lines. Both
                // methods read the period from the date controls.
                if (Perfil == "A")
                {
                    RegistroC800();
                }

                if (Perfil == "B")
                {
                    RegistroC860();
                }
            }

            // C990 is written in both modes. In blank-file mode block C holds only C001 and C990.
            RegistroC990();

            if (!ctl_arquivo_branco.Checked)
            {
                // In blank-file mode only D990 is written for block D.
                RegistroD100();
                RegistroD500();
                RegistroD990();
            }
            else
            {
                RegistroD990();
            }

            RegistroE001();
            RegistroE100();

            // ProcessaAjustes runs between E100 and E110, before Gera111 is tested.
            ProcessaAjustes();

            RegistroE110();

            if (Gera111)
            {
                RegistroE111();
            }

            RegistroE116();

            if (rmEmpresa.ie_substituto != "")
            {
                RegistroE200();
                RegistroE210();
            }

            RegistroE990();
            RegistroG001();
            RegistroG990();

            RegistroH001();

            if (!ctl_arquivo_branco.Checked)
            {
                // H005 and H010 are written only when an inventory option is chosen. Blank-file
                // mode writes H005 alone.
                if (ctl_inventario.Checked || ctl_tabela_temporaria.Checked)
                {
                    RegistroH005();
                    if (!CancelaOperacao())
                    {
                        return;
                    }

                    RegistroH010();
                    if (!CancelaOperacao())
                    {
                        return;
                    }
                }
            }
            else
            {
                RegistroH005();
            }

            RegistroH990();
            RegistroK001();
            RegistroK990();
            Registro1001();
            Registro1010();

            // 1400 is written only for periods starting on or after the cutoff, and only when the
            // company state is BA.
            if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022") && UTEIS.UteisEmpresa.Estado == "BA")
            {
                Registro1400();
            }



            //07/12/2022
            //Registro 1600 substituído pelo 1601 a partir de janeiro de 2022
            //Fim 

            if (Convert.ToDateTime(DataInicial) < Convert.ToDateTime("01.01.2022"))
            {
                // Periods starting before the cutoff get 1600 and later ones get 1601, so exactly
                // one of the two is written.
                Registro1600();
            }
            else
            {
                Registro1601();
            }

            Registro1990();
            Registro9001();

            // The 9900 calls follow the same block order as the records above and repeat the
            // conditions for 0015, block B, E200/E210 and the inventory registers.
            Registro9900_0000();
            Registro9900_0001();
            Registro9900_0005();

            if (rmEmpresa.ie_substituto != "")
            {
                Registro9900_0015();
            }

            Registro9900_0100();
            Registro9900_0150();
            Registro9900_0190();
            Registro9900_0200();
            Registro9900_0205();
            Registro9900_0220();
            Registro9900_0990();

            //09/07/2021
            //De acordo com nota técnica 2018.002 do Sintegra podemos informar que em arquivos movimentados entre 01/01/2019 a 31/01/2019 a existencia dos registros B001 e B990 passa a ser obrigatoria
            //fim 

            if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2019"))
            {
                Registro9900_B001();
                Registro9900_B990();
            }

            Registro9900_C001();
            Registro9900_C100();
            Registro9900_C140();
            Registro9900_C141();
            Registro9900_C170();
            Registro9900_C190();
            Registro9900_C191();

            // The C500 and C590 calls depend on ExisteRegistroC500, while the D-block and E111
            // calls depend on their counters being above zero.
            if (ExisteRegistroC500)
            {
                Registro9900_C500();
                Registro9900_C590();
            }

            // The C800 and C850 calls follow Perfil A. The C860, C870 and C890 calls are made for
            // every profile.
            if (Perfil == "A")
            {
                Registro9900_C800();
                Registro9900_C850();
            }

            Registro9900_C860();
            Registro9900_C870();
            Registro9900_C890();

            Registro9900_C990();
            Registro9900_D001();

            if (ContRegD100 > 0)
            {
                Registro9900_D100();
            }

            if (ContRegD190 > 0)
            {
                Registro9900_D190();
            }

            if (ContRegD500 > 0)
            {
                Registro9900_D500();
            }

            if (ContRegD590 > 0)
            {
                Registro9900_D590();
            }

            Registro9900_D990();
            Registro9900_E001();
            Registro9900_E100();
            Registro9900_E110();

            if (ContRegE111 > 0)
            {
                Registro9900_E111();
            }

            Registro9900_E116();

            if (rmEmpresa.ie_substituto != "")
            {
                Registro9900_E200();
                Registro9900_E210();
            }

            Registro9900_E990();
            Registro9900_G001();
            Registro9900_G990();
            Registro9900_H001();

            if (ctl_inventario.Checked || ctl_tabela_temporaria.Checked)
            {
                Registro9900_H005();
                Registro9900_H010();
                Registro9900_H020();
            }

            if (ctl_arquivo_branco.Checked)
            {
                Registro9900_H005();
            }

            Registro9900_H990();
            Registro9900_K001();
            Registro9900_K990();
            Registro9900_1001();
            Registro9900_1010();
            // The 1400, 1600 and 1601 calls are made without the conditions used when writing
            // those registers.
            Registro9900_1400();
            Registro9900_1600();
            Registro9900_1601();
            Registro9900_1990();
            Registro9900_9001();
            Registro9900_9990();
            Registro9900_9999();
            // Registro9900_9900 comes after every other 9900 call, including those for 9990 and
            // 9999, and is followed by 9990 and 9999 themselves.
            Registro9900_9900();

            Registro9990();
            Registro9999();

            // Puts the entered period back into the controls, undoing the blank-file shift. This
            // line is reached only when no early return has happened.
            ctl_data_inicial.Text = DataInicial;
            ctl_data_final.Text = DataFinal;
        }

        /// <summary>
        /// Writes one C800 line for each document returned for the company and the period in the
        /// date controls. Each one is followed by its C850 lines, which bll.RegistroC850 returns
        /// for that document's nf_saida_id. Every C850 line adds its valor_icms to TotalDeditoIcms.
        /// Any exception shows a message and ends this method, keeping what was already written and
        /// counted, and GerarSped carries on with the next register.
        /// </summary>
        private void RegistroC800()
        {
            ArrayList lC800 = new ArrayList();

            int vIdNotaSaida = 0;

            try
            {
                lC800 = bll.RegistroC800(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (POJOS.NfSaida rmC800 in lC800)
                {
                    EndTime = UTEIS.UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    RegistroC800 vRegistro = new RegistroC800();

                    vRegistro.REG = "C800";

                    string vNumero = "";
                    string vSAT = "";

                    // NR_SAT and NUM_DOC are cut from fixed positions of the key, counting from
                    // zero: characters 22 to 30 and characters 31 to 36. Keys of 40 characters or
                    // fewer leave both fields empty.
                    if (rmC800.chavenfe.Length > 40)
                    {
                        vSAT = rmC800.chavenfe.Substring(22, 9);
                        vNumero = rmC800.chavenfe.Substring(31, 6);
                    }

                    // Model and situation are the same on every C800 line, and PIS ST and COFINS
                    // ST are always formatted from zero.
                    vRegistro.COD_MOD = "59";
                    vRegistro.COD_SIT = "00";
                    vRegistro.NUM_DOC = vNumero;
                    vRegistro.DT_DOC = UTEIS.UteisForms.FormataDataSPED(rmC800.data_emissao);
                    vRegistro.VL_DOC = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_nf);
                    vRegistro.CPF_CNPJ = rmC800.cpfcnpj;
                    vRegistro.NR_SAT = vSAT;
                    vRegistro.CHV_DOCe = rmC800.chavenfe;
                    vRegistro.VL_DESC = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_desconto);
                    vRegistro.VL_MERC = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_produtos);
                    vRegistro.VL_OUT_DA = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_despesas);
                    vRegistro.VL_ICMS = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_icms);
                    vRegistro.VL_PIS = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_pis);
                    vRegistro.VL_PIS_ST = UTEIS.UteisForms.FormataValorSPED(0);
                    vRegistro.VL_COFINS = UTEIS.UteisForms.FormataValorSPED(rmC800.valor_cofins);
                    vRegistro.VL_COFINS_ST = UTEIS.UteisForms.FormataValorSPED(0);

                    vIdNotaSaida = rmC800.nf_saida_id;

                    // Each record opens the file in append mode and closes it again, so every line
                    // is on disk before the next query runs.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        // The output order differs from the assignment order above: VL_PIS and
                        // VL_COFINS come right after VL_DOC, before CPF_CNPJ.
                        writer.WriteLine("|" + vRegistro.REG + "|" + vRegistro.COD_MOD + "|" + vRegistro.COD_SIT + "|" + vRegistro.NUM_DOC + "|" + vRegistro.DT_DOC + "|" + vRegistro.VL_DOC + "|" + vRegistro.VL_PIS + "|" + vRegistro.VL_COFINS + "|" + vRegistro.CPF_CNPJ + "|" + vRegistro.NR_SAT + "|" + vRegistro.CHV_DOCe + "|" + vRegistro.VL_DESC + "|" + vRegistro.VL_MERC + "|" + vRegistro.VL_OUT_DA + "|" + vRegistro.VL_ICMS + "|" + vRegistro.VL_PIS_ST + "|" + vRegistro.VL_COFINS_ST + "|");

                        //Fecha Arquivo
                        writer.Close();
                        writer.Dispose();
                    }

                    //Registro C800
                    BlockC800RecordCount += 1;
                    MensagemProcesando = "Processando... REGISTRO C800 " + BlockC800RecordCount.ToString();

                    // Queries the child lines for the document just written, so each group of C850
                    // lines follows its own C800 line.
                    ArrayList vNf = bll.RegistroC850(vIdNotaSaida);

                    foreach (POJOS.NfSaidaItens rmNfSaidaItens in vNf)
                    {
                        // The C890 record class is reused for C850 lines, and only REG tells them
                        // apart.
                        RegistroC890 vRegistroC850 = new RegistroC890();

                        vRegistroC850.REG = "C850";
                        vRegistroC850.CST_ICMS = rmNfSaidaItens.cod_cst_icms;
                        vRegistroC850.CFOP = rmNfSaidaItens.cfop;
                        vRegistroC850.ALIQ_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.aliquota_icms_debito);
                        vRegistroC850.VL_OPR = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_total);
                        vRegistroC850.VL_BC_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.base_calc_icms);
                        vRegistroC850.VL_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_icms);
                        vRegistroC850.COD_OBS = "";

                        // The value is added to the total before its line is written.
                        TotalDeditoIcms += rmNfSaidaItens.valor_icms;

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + vRegistroC850.REG + "|" + vRegistroC850.CST_ICMS + "|" + vRegistroC850.CFOP + "|" + vRegistroC850.ALIQ_ICMS + "|" + vRegistroC850.VL_OPR + "|" + vRegistroC850.VL_BC_ICMS + "|" + vRegistroC850.VL_ICMS + "|" + vRegistroC850.COD_OBS + "|");

                            //Fecha Arquivo
                            writer.Close();
                            writer.Dispose();
                        }

                        //Registro C850
                        BlockC850RecordCount += 1;
                        MensagemProcesando = "Processando... REGISTRO C850 " + BlockC850RecordCount.ToString();
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one C860 line for each group returned for the company and period, then that
        /// group's C890 lines, fetched by model and emission date. DOC_INI and DOC_FIM carry the
        /// group's first and last document numbers as returned. Each C890 line adds its valor_icms
        /// to TotalDeditoIcms, and an exception is shown and ends the method as in RegistroC800.
        /// </summary>
        private void RegistroC860()
        {

            ArrayList lC860 = new ArrayList();

            try
            {
                lC860 = bll.RegistroC860(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (POJOS.NfSaida rmC860 in lC860)
                {
                    EndTime = UTEIS.UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    RegistroC860 vRegistro = new RegistroC860();

                    vRegistro.REG = "C860";

                    vRegistro.COD_MOD = "59";
                    // NR_SAT is filled from the modelo field, and the same value is the key for
                    // the C890 query below.
                    vRegistro.NR_SAT = rmC860.modelo;
                    vRegistro.DT_DOC = UTEIS.UteisForms.FormataDataSPED(rmC860.data_emissao);
                    vRegistro.DOC_INI = rmC860.numero_inicial.ToString();
                    vRegistro.DOC_FIM = rmC860.numero_final.ToString();

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + vRegistro.REG + "|" + vRegistro.COD_MOD + "|" + vRegistro.NR_SAT + "|" + vRegistro.DT_DOC + "|" + vRegistro.DOC_INI + "|" + vRegistro.DOC_FIM + "|");
                        //Fecha Arquivo
                        writer.Close();
                        writer.Dispose();
                    }

                    //Registro C860
                    BlockC860RecordCount += 1;
                    MensagemProcesando = "Processando... REGISTRO C860 " + BlockC860RecordCount.ToString();

                    // The date is passed as DateTime.ToString(), so its text follows the current
                    // culture.
                    ArrayList vNf = bll.RegistroC890(rmC860.modelo, rmC860.data_emissao.ToString());

                    foreach (POJOS.NfSaidaItens rmNfSaidaItens in vNf)
                    {
                        RegistroC890 vRegistroC850 = new RegistroC890();

                        vRegistroC850.REG = "C890";
                        vRegistroC850.CST_ICMS = rmNfSaidaItens.cod_cst_icms;
                        vRegistroC850.CFOP = rmNfSaidaItens.cfop;
                        vRegistroC850.ALIQ_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.aliquota_icms_debito);
                        vRegistroC850.VL_OPR = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_total);
                        vRegistroC850.VL_BC_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.base_calc_icms);
                        vRegistroC850.VL_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_icms);
                        vRegistroC850.COD_OBS = "";

                        TotalDeditoIcms += rmNfSaidaItens.valor_icms;

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + vRegistroC850.REG + "|" + vRegistroC850.CST_ICMS + "|" + vRegistroC850.CFOP + "|" + vRegistroC850.ALIQ_ICMS + "|" + vRegistroC850.VL_OPR + "|" + vRegistroC850.VL_BC_ICMS + "|" + vRegistroC850.VL_ICMS + "|" + vRegistroC850.COD_OBS + "|");

                            //Fecha Arquivo
                            writer.Close();
                            writer.Dispose();
                        }

                        //Registro C890
                        BlockC890RecordCount += 1;
                        MensagemProcesando = "Processando... REGISTRO C890 " + BlockC890RecordCount.ToString();
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the same C860 lines as RegistroC860. For each group it then writes its C870 item
        /// lines, followed by its C890 lines, all from queries keyed by model and emission date.
        /// The C860 lines raise BlockC860RecordCount. Only the C890 lines add to TotalDeditoIcms;
        /// the C870 lines do not.
        /// </summary>
        private void RegistroC870()
        {

            ArrayList lC860 = new ArrayList();

            try
            {
                lC860 = bll.RegistroC860(rmEmpresa.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (POJOS.NfSaida rmC860 in lC860)
                {
                    EndTime = UTEIS.UteisForms.HoraServidor();
                    vTempo = EndTime - vInicio;

                    RegistroC860 vRegistro = new RegistroC860();

                    vRegistro.REG = "C860";

                    vRegistro.COD_MOD = "59";
                    vRegistro.NR_SAT = rmC860.modelo;
                    vRegistro.DT_DOC = UTEIS.UteisForms.FormataDataSPED(rmC860.data_emissao);
                    vRegistro.DOC_INI = rmC860.numero_inicial.ToString();
                    vRegistro.DOC_FIM = rmC860.numero_final.ToString();

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + vRegistro.REG + "|" + vRegistro.COD_MOD + "|" + vRegistro.NR_SAT + "|" + vRegistro.DT_DOC + "|" + vRegistro.DOC_INI + "|" + vRegistro.DOC_FIM + "|");
                        //Fecha Arquivo
                        writer.Close();
                        writer.Dispose();
                    }

                    //Registro C860
                    BlockC860RecordCount += 1;
                    MensagemProcesando = "Processando... REGISTRO C860 " + BlockC860RecordCount.ToString();

                    ArrayList vNf = bll.RegistroC870(rmC860.modelo, rmC860.data_emissao.ToString());

                    foreach (POJOS.NfSaidaItens rmNfSaidaItens in vNf)
                    {
                        EndTime = UTEIS.UteisForms.HoraServidor();
                        vTempo = EndTime - vInicio;

                        RegistroC870 vRegistroC870 = new RegistroC870();

                        vRegistroC870.REG = "C870";
                        // COD_ITEM and UNID hold the numeric produto_id and unidademedida_id as
                        // text. CST_ICMS takes the cst field, not the cod_cst_icms field used by
                        // the C890 lines.
                        vRegistroC870.COD_ITEM = rmNfSaidaItens.produto_id.ToString();
                        vRegistroC870.QTD = rmNfSaidaItens.quantidade.ToString();
                        vRegistroC870.UNID = rmNfSaidaItens.unidademedida_id.ToString();
                        vRegistroC870.CFOP = rmNfSaidaItens.cfop;
                        vRegistroC870.CST_ICMS = rmNfSaidaItens.cst;

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            // CST_ICMS is written before CFOP, the reverse of the assignment
                            // order.
                            writer.WriteLine("|" + vRegistroC870.REG + "|" + vRegistroC870.COD_ITEM + "|" + vRegistroC870.QTD + "|" + vRegistroC870.UNID + "|" + vRegistroC870.CST_ICMS + "|" + vRegistroC870.CFOP + "|");

                            //Fecha Arquivo
                            writer.Close();
                            writer.Dispose();
                        }

                        //Registro C870
                        BlockC870RecordCount += 1;
                        MensagemProcesando = "Processando... REGISTRO C870 " + BlockC870RecordCount.ToString();
                    }

                    // A group's C890 lines come after all of its C870 lines.
                    vNf = bll.RegistroC890(rmC860.modelo, rmC860.data_emissao.ToString());

                    foreach (POJOS.NfSaidaItens rmNfSaidaItens in vNf)
                    {
                        RegistroC890 vRegistroC850 = new RegistroC890();

                        vRegistroC850.REG = "C890";
                        vRegistroC850.CST_ICMS = rmNfSaidaItens.cod_cst_icms;
                        vRegistroC850.CFOP = rmNfSaidaItens.cfop;
                        vRegistroC850.ALIQ_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.aliquota_icms_debito);
                        vRegistroC850.VL_OPR = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_total);
                        vRegistroC850.VL_BC_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.base_calc_icms);
                        vRegistroC850.VL_ICMS = UTEIS.UteisForms.FormataValorSPED(rmNfSaidaItens.valor_icms);
                        vRegistroC850.COD_OBS = "";

                        TotalDeditoIcms += rmNfSaidaItens.valor_icms;

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + vRegistroC850.REG + "|" + vRegistroC850.CST_ICMS + "|" + vRegistroC850.CFOP + "|" + vRegistroC850.ALIQ_ICMS + "|" + vRegistroC850.VL_OPR + "|" + vRegistroC850.VL_BC_ICMS + "|" + vRegistroC850.VL_ICMS + "|" + vRegistroC850.COD_OBS + "|");

                            //Fecha Arquivo
                            writer.Close();
                            writer.Dispose();
                        }

                        //Registro C890
                        BlockC890RecordCount += 1;
                        MensagemProcesando = "Processando... REGISTRO C890 " + BlockC890RecordCount.ToString();
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
