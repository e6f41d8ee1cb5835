/*
 * Shows a message in a red fixed window without a control box, centered on screen. The text given
 * to the constructor replaces the designer placeholder at Load, and Escape, a click on the text or
 * the close button each close the window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FORMS
{
    public class FrmMensagemProduto : Form
    {
        private System.ComponentModel.IContainer components;
        public Label lblMensagem;
        private Button btnSair;
        private string _Mensagem = "";
        public FrmMensagemProduto(string Mensagem, string Tipo)
        {
            _Mensagem = Mensagem;
            InitializeComponent();
            // Only an exact empty Tipo hides the close button; null or any other value leaves it
            // shown.
            if (Tipo == "")
            {
                btnSair.Visible = false;
            }
        }
        private void FrmMensagemProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape even when the button has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        private void FrmMensagemProduto_Load(object sender, EventArgs e)
        {
            lblMensagem.Text = _Mensagem;
        }
        private void lblMensagem_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMensagemProduto));
            this.lblMensagem = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMensagem
            // 
            this.lblMensagem.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMensagem.Font = new System.Drawing.Font("Verdana", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.ForeColor = System.Drawing.Color.White;
            this.lblMensagem.Location = new System.Drawing.Point(0, 0);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(702, 393);
            this.lblMensagem.TabIndex = 53;
            this.lblMensagem.Text = "Todas as mensagens devem ser carregadas nesse local";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMensagem.Click += new System.EventHandler(this.lblMensagem_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.Location = new System.Drawing.Point(679, 0);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(23, 29);
            this.btnSair.TabIndex = 54;
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmMensagemProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(702, 393);
            this.ControlBox = false;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.lblMensagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmMensagemProduto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMensagemProduto_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMensagemProduto_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
