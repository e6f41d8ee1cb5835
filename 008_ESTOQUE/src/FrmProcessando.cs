/*
 * A centered wait screen with no control box that shows "Aguarde ..." in large type. On Load it
 * starts a timer and a BackgroundWorker. The worker's only job is EncerraFormulario, which
 * disposes the form once the message label reads "FIM". The completion handler stops the timer and
 * reports cancellation, error or success. Each timer tick sets both the label and the shared
 * UteisForms._MensagemProcessamento to an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace ESTOQUE
{
    public class FrmProcessando : System.Windows.Forms.Form
    {
        private IContainer components;
        private Label lblMensagem;
        private Label lblTempo;
        private Timer timer1;
        private BackgroundWorker backgroundWorker1;

        public FrmProcessando()
        {
            InitializeComponent();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The chained assignment sets the shared static message to the empty string and then
            // puts that same value into the label.
            lblMensagem.Text = UteisForms._MensagemProcessamento = "";          
        }

        private void FrmProcessando_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
           
        }

        /// <summary>
        /// Every branch stops the timer. On success, the message box is shown before the label is
        /// cleared.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                lblMensagem.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)
            {
                timer1.Enabled = false;
                lblMensagem.Text = "Aconteceu um erro durante a execução do processo!";
            }
            else
            {
                MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                lblMensagem.Text = "";
                timer1.Enabled = false;
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            EncerraFormulario();
            // Setting e.Cancel makes RunWorkerCompleted see Cancelled and show the cancellation
            // text.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }     
        }

        /// <summary>
        /// Does nothing unless the label text is exactly "FIM"; in that case it stops the timer and
        /// disposes the form.
        /// </summary>
        private void EncerraFormulario()
        {
            if (lblMensagem.Text == "FIM")
            {
                timer1.Enabled = false;
                Dispose();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.lblTempo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblMensagem
            // 
            this.lblMensagem.AutoSize = true;
            this.lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.Location = new System.Drawing.Point(177, 80);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(270, 55);
            this.lblMensagem.TabIndex = 0;
            this.lblMensagem.Text = "Aguarde ...";
            // 
            // lblTempo
            // 
            this.lblTempo.AutoSize = true;
            this.lblTempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTempo.Location = new System.Drawing.Point(12, 156);
            this.lblTempo.Name = "lblTempo";
            this.lblTempo.Size = new System.Drawing.Size(38, 55);
            this.lblTempo.TabIndex = 1;
            this.lblTempo.Text = ".";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // FrmProcessando
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(619, 220);
            this.ControlBox = false;
            this.Controls.Add(this.lblTempo);
            this.Controls.Add(this.lblMensagem);
            this.KeyPreview = true;
            this.Name = "FrmProcessando";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmProcessando_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
