/*
 * Full-screen message card that shows the text passed to the constructor and closes on Escape, a
 * click on the text, or the VOLTAR button. The text is held in _Mensagem and copied into
 * lblMensagem only on Load, after the theme colours are applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    public class FrmMensagemProduto : Form
    {
        private System.ComponentModel.IContainer components;
        public Label lblMensagem;
        private Button btnSair;
        private Panel pnlFundo;
        private Panel pnlCard;
        private Button btnVoltar;
        private string _Mensagem = "";

        /// <summary>
        /// An empty Tipo hides btnSair, which is already created hidden at 1x1; VOLTAR stays as the
        /// visible way out.
        /// </summary>
        public FrmMensagemProduto(string Mensagem, string Tipo)
        {
            _Mensagem = Mensagem;
            InitializeComponent();

            if (Tipo == "")
            {
                btnSair.Visible = false;
            }
        }

        private void FrmMensagemProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void FrmMensagemProduto_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);
            lblMensagem.Text = _Mensagem;
        }

        private void lblMensagem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnVoltar is wired to btnSair_Click, so both buttons close the form the same way.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFundo = new Panel();
            this.pnlCard = new Panel();
            this.lblMensagem = new Label();
            this.btnVoltar = new Button();
            this.btnSair = new Button();
            this.pnlFundo.SuspendLayout();
            this.pnlCard.SuspendLayout();
            this.SuspendLayout();

            this.pnlFundo.BackColor = Color.FromArgb(18, 22, 60);
            this.pnlFundo.Controls.Add((Control)this.pnlCard);
            this.pnlFundo.Dock = DockStyle.Fill;
            this.pnlFundo.Location = new Point(0, 0);
            this.pnlFundo.Name = "pnlFundo";
            this.pnlFundo.Size = new Size(1280, 720);

            this.pnlCard.Anchor = AnchorStyles.None;
            this.pnlCard.BackColor = Color.FromArgb(25, 30, 65);
            this.pnlCard.Controls.Add((Control)this.lblMensagem);
            this.pnlCard.Controls.Add((Control)this.btnVoltar);
            this.pnlCard.Location = new Point(240, 140);
            this.pnlCard.Name = "pnlCard";
            this.pnlCard.Size = new Size(800, 440);

            this.lblMensagem.BackColor = Color.Transparent;
            this.lblMensagem.Font = new Font("Segoe UI", 32f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblMensagem.ForeColor = Color.White;
            this.lblMensagem.Location = new Point(40, 40);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new Size(720, 230);
            this.lblMensagem.TabIndex = 0;
            this.lblMensagem.Text = "Mensagem";
            this.lblMensagem.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMensagem.Click += new EventHandler(this.lblMensagem_Click);

            this.btnVoltar.Anchor = AnchorStyles.None;
            this.btnVoltar.BackColor = Color.FromArgb(39, 174, 96);
            this.btnVoltar.Cursor = Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = FlatStyle.Flat;
            this.btnVoltar.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
            this.btnVoltar.ForeColor = Color.White;
            this.btnVoltar.Location = new Point(200, 320);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new Size(400, 80);
            this.btnVoltar.TabIndex = 1;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new EventHandler(this.btnSair_Click);

            this.btnSair.Location = new Point(0, 0);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(1, 1);
            this.btnSair.Visible = false;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(18, 22, 60);
            this.ClientSize = new Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add((Control)this.btnSair);
            this.Controls.Add((Control)this.pnlFundo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMensagemProduto";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmMensagemProduto_Load);
            this.KeyDown += new KeyEventHandler(this.FrmMensagemProduto_KeyDown);
            this.pnlFundo.ResumeLayout(false);
            this.pnlCard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
