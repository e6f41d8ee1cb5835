/*
 * After the user confirms, runs a background pass over active products not flagged in use whose
 * gtin_valido is 'N', and sends each zero-padded EAN to ConsultarGTIN.Consultar. When the answer
 * carries status "9490", its NCM and CEST are normalized and written back through
 * ProdutoDAO.AtualizarStatusGTIN on a separate connection. The worker thread only writes
 * MensagemProcesando, and timer1 copies it to the status bar on the UI thread. Cancel requests are
 * polled once per product through CancelaOperacao, which marks the stored DoWork arguments as
 * cancelled so that RunWorkerCompleted restores the buttons in its cancelled branch.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FORMSPADRAO;
using DB;
using GTINSERVICES;
using POJOS;
using UTEIS;

using DAO;

namespace ESTOQUE
{
    public class FrmAtualizarGTINSefaz : Form
    {
        // Declaração de Variáveis do Sistema
        private DoWorkEventArgs Evento; //informação de evento de Trabalho.
        private int _tipo;
        private IContainer components;
        public Button btnSair;
        public Button btn_carga;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Timer timer1;
        private BackgroundWorker backgroundWorker1;
        private Button btnCancelar;
        public Label label1;
        public Label label2;
        public Label label3;
        /// <summary>
        /// Written by the worker and by RunWorkerCompleted, and read only by timer1_Tick; the
        /// worker never sets any control text itself.
        /// </summary>
        private string MensagemProcesando = "";

        public FrmAtualizarGTINSefaz()
        {
            InitializeComponent();
        }
         
        // botão que inicia a atualização dos produtos em segundo plano.
        private void btn_carga_Click(object sender, EventArgs e)
        {
            // The buttons are switched before RunWorkerAsync so that, while the pass runs, the
            // user can cancel but cannot start it again or exit.
            if (MessageBox.Show("Confirma a atualização dos Produtos ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                btn_carga.Enabled = false;
                btnCancelar.Enabled = true;
                btnSair.Enabled = false;
                timer1.Enabled = true;
                backgroundWorker1.RunWorkerAsync();
            }
        }
         
        private void Sincronizar()
        {
                      
            int Linha = 0;
              
            try
            {
                using (SqlConnection TS_SQL = new ConexaoSql().Open()) // abrir conexao de produção
                {                   
                    ProdutoDAO produtoDAO = new ProdutoDAO(TS_SQL);                        
                    String ComplementoQuery = "";

                    // Only products with INATIVO, produto_uso and gtin_valido all equal to 'N' are
                    // read, in produto_id order.
                    ComplementoQuery = " WHERE p.INATIVO = 'N' AND P.produto_uso = 'N' AND P.gtin_valido = 'N' ORDER BY p.produto_id ";

                    // LER TODOS OS PRODUTOS  - Com campo do gtins válidos marcados como N
                    foreach (Produto produto in produtoDAO.TodosRegistros_validarGTIN(ComplementoQuery))
                    {
                        // VERIFICA SE CANCELA A OPERAÇÃO
                        if (!CancelaOperacao())
                        {

                            // CancelaOperacao returns false when cancellation is pending, so false
                            // here means stop the loop.
                            break;
                        }

                        Linha += 1;

                        // VARIAVEIS
                        int produto_id = produto.produto_id;
                        // Left-pads with zeros to 14 characters, e.g. the 8-character "12345670"
                        // becomes "00000012345670"; longer values are left unchanged.
                        String ean = produto.ean_principal.PadLeft(14, '0');
    
                        // EXIBIR MENSAGEM EM TEMPO DE EXECUÇÃO 
                        MensagemProcesando = "Processando Produto.." + Linha.ToString();

                        // CHAMAR METODO  BUSCAR DADOS DO GTIN
                        this.buscaGtin(ean, produto_id);                        
                     
                    } // fim do foreach principal de produto.

                }

            }
            catch (Exception er)
            {
                
                // Any exception that escapes the loop ends the whole pass, and Linha then tells
                // how many products had been started. Because the exception is caught here,
                // RunWorkerCompleted sees the run as finished without error.
                MessageBox.Show("Erro: Linha : " + Linha.ToString() + "\n" + er.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }


        private void buscaGtin(string ean, int IdProduto)
        {
            try
            {

               RetornoConsultaGTIN Obj = ConsultarGTIN.Consultar(ean);

               // A null result or any other status leaves the product untouched.
               if (Obj != null && Obj.cSTAT == "9490") 
               {
                  // The padding runs before removeCaracteresEspeciais, so the eight-character
                  // width applies to the value as returned, not to the stripped one.
                  string ncm = UteisForms.removeCaracteresEspeciais(Obj.NCM.PadLeft(8, '0')).Trim();

                  string cest = ""; 
                  if (Obj.CEST != null) 
                  {
                      cest = UteisForms.removeCaracteresEspeciais(Obj.CEST).Trim();
                      // CEST is padded after stripping, e.g. "1234" becomes "0001234"; when CEST
                      // is null, an empty string is passed on.
                      cest = cest.PadLeft(7, '0');
                  }

                  // função para Atualizara  tabela produto.
                  AtualizaStatusGTIN(IdProduto, ncm, cest);


               }                              


            }
            catch (Exception Erro)
            {
                // A failure for one product is reported, and the loop then moves on to the next
                // product.
                MessageBox.Show(Erro.Message, "Resultado da Pesquisa", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        private void FrmCargaTerminalConsulta_Load(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer interval is not set in InitializeComponent, so the WinForms default of 100
            // ms applies.
            toolStripStatusLabel1.Text = MensagemProcesando;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Kept so that CancelaOperacao, called from inside the loop, can set Cancel on this
            // run's arguments.
            Evento = e;
            
            Sincronizar();

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true only when CancelaOperacao set Evento.Cancel before DoWork
            // returned.
            if (e.Cancelled)
            {
                Cursor = Cursors.Default;
                btn_carga.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MensagemProcesando = "Processo cancelado pelo Usuário!";
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Error != null)
            {

                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                Cursor = Cursors.Default;
                btn_carga.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                timer1.Enabled = false;
                btn_carga.Enabled = true;
                btnSair.Enabled = true;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {

            if (backgroundWorker1.IsBusy)
            {
                // CancelAsync only raises CancellationPending; the worker stops at its next loop
                // check, after the current product's query and update finish.
                backgroundWorker1.CancelAsync();
                btnCancelar.Enabled = false;
                btn_carga.Enabled = true;
                btnSair.Enabled = true;
            }
        }

        private Boolean CancelaOperacao()
        {
            if (backgroundWorker1.CancellationPending)
            {
                // Setting Cancel makes RunWorkerCompleted take its cancelled branch.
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


        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it.
            this.Dispose();
        }


        private void AtualizaStatusGTIN(int IdProduto, string NCM, string CEST)
        {

            try
            {

                // Each update opens its own connection and passes no transaction, so it is
                // separate from the connection used for reading the products.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO DAO = new ProdutoDAO(conn);
                    DAO.AtualizarStatusGTIN(IdProduto, NCM, CEST, (SqlTransaction)null);
                }



            }
            catch (Exception Erro)
            {
               // Update errors are only written to the error log, so a failed write neither stops
               // the pass nor shows a message.
               UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", Erro.Message);
            }

          }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerSupportsCancellation and WorkerReportsProgress must be true, otherwise CancelAsync
        /// and ReportProgress throw InvalidOperationException.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAtualizarGTINSefaz));
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.timer1 = new Timer(this.components);
            this.backgroundWorker1 = new BackgroundWorker();
            this.btnCancelar = new Button();
            this.btnSair = new Button();
            this.btn_carga = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Location = new Point(0, 273);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(592, 22);
            this.statusStrip1.TabIndex = 245;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Location = new Point(111, 212);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(83, 39);
            this.btnCancelar.TabIndex = 246;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSair.Image = (Image)resources.GetObject("btnSair.Image");
            this.btnSair.ImageAlign = ContentAlignment.BottomLeft;
            this.btnSair.Location = new Point(483, 212);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(93, 39);
            this.btnSair.TabIndex = 244;
            this.btnSair.Text = "&Sair";
            this.btnSair.TextAlign = ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // btn_carga
            // 
            this.btn_carga.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btn_carga.Image = (Image)resources.GetObject("btn_carga.Image");
            this.btn_carga.ImageAlign = ContentAlignment.BottomLeft;
            this.btn_carga.Location = new Point(12, 212);
            this.btn_carga.Name = "btn_carga";
            this.btn_carga.Size = new Size(93, 39);
            this.btn_carga.TabIndex = 243;
            this.btn_carga.Text = "Atualizar";
            this.btn_carga.TextAlign = ContentAlignment.MiddleRight;
            this.btn_carga.UseVisualStyleBackColor = true;
            this.btn_carga.Click += new EventHandler(this.btn_carga_Click);
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(76, 55);
            this.label1.Name = "label1";
            this.label1.Size = new Size(443, 73);
            this.label1.TabIndex = 247;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Verdana", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(174, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(213, 45);
            this.label2.TabIndex = 248;
            this.label2.Text = "A T E N Ç Ã O";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Blue;
            this.label3.Location = new Point(9, 128);
            this.label3.Name = "label3";
            this.label3.Size = new Size(443, 73);
            this.label3.TabIndex = 249;
            this.label3.Text = "OBS. Os produtos com GTIN válido, o sistema recuperá o NCM e o CEST da base da Sefaz e setará nos produtos .";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FrmAtualizarGTINSefaz
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(592, 295);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btn_carga);
            this.Name = "FrmAtualizarGTINSefaz";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Atualizar GTIN - SEFAZ";
            this.Load += new EventHandler(this.FrmCargaTerminalConsulta_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
