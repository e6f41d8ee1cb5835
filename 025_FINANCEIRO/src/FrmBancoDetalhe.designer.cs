using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FINANCEIRO
{
    public partial class FrmBancoDetalhe
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_banco = new System.Windows.Forms.TextBox();
            this.lbl__nome_banco = new System.Windows.Forms.Label();
            this.ctl_codbanco = new System.Windows.Forms.TextBox();
            this.ctl_banco_id = new System.Windows.Forms.TextBox();
            this.lbl_codbanco = new System.Windows.Forms.Label();
            this.lbl_banco_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 118);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_banco
            // 
            this.ctl_nome_banco.BackColor = System.Drawing.Color.White;
            this.ctl_nome_banco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_banco.Location = new System.Drawing.Point(152, 76);
            this.ctl_nome_banco.MaxLength = 60;
            this.ctl_nome_banco.Name = "ctl_nome_banco";
            this.ctl_nome_banco.Size = new System.Drawing.Size(363, 20);
            this.ctl_nome_banco.TabIndex = 31;
            this.ctl_nome_banco.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_banco_Validating);
            // 
            // lbl__nome_banco
            // 
            this.lbl__nome_banco.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl__nome_banco.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl__nome_banco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl__nome_banco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl__nome_banco.ForeColor = System.Drawing.Color.Black;
            this.lbl__nome_banco.Location = new System.Drawing.Point(33, 76);
            this.lbl__nome_banco.Name = "lbl__nome_banco";
            this.lbl__nome_banco.Size = new System.Drawing.Size(111, 20);
            this.lbl__nome_banco.TabIndex = 32;
            this.lbl__nome_banco.Text = "Banco";
            this.lbl__nome_banco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_codbanco
            // 
            this.ctl_codbanco.BackColor = System.Drawing.Color.White;
            this.ctl_codbanco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_codbanco.Location = new System.Drawing.Point(150, 50);
            this.ctl_codbanco.MaxLength = 60;
            this.ctl_codbanco.Name = "ctl_codbanco";
            this.ctl_codbanco.Size = new System.Drawing.Size(363, 20);
            this.ctl_codbanco.TabIndex = 26;
            this.ctl_codbanco.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_codbanco_Validating);
            // 
            // ctl_banco_id
            // 
            this.ctl_banco_id.Enabled = false;
            this.ctl_banco_id.Location = new System.Drawing.Point(150, 24);
            this.ctl_banco_id.Name = "ctl_banco_id";
            this.ctl_banco_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_banco_id.TabIndex = 25;
            this.ctl_banco_id.TextChanged += new System.EventHandler(this.ctl_banco_id_TextChanged);
            // 
            // lbl_codbanco
            // 
            this.lbl_codbanco.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_codbanco.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_codbanco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_codbanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_codbanco.ForeColor = System.Drawing.Color.Black;
            this.lbl_codbanco.Location = new System.Drawing.Point(33, 49);
            this.lbl_codbanco.Name = "lbl_codbanco";
            this.lbl_codbanco.Size = new System.Drawing.Size(111, 20);
            this.lbl_codbanco.TabIndex = 27;
            this.lbl_codbanco.Text = "Cód. Banco";
            this.lbl_codbanco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_banco_id
            // 
            this.lbl_banco_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_banco_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_banco_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_banco_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_banco_id.Location = new System.Drawing.Point(33, 23);
            this.lbl_banco_id.Name = "lbl_banco_id";
            this.lbl_banco_id.Size = new System.Drawing.Size(111, 20);
            this.lbl_banco_id.TabIndex = 28;
            this.lbl_banco_id.Text = "Código";
            this.lbl_banco_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // FrmBancoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(643, 168);
            this.Controls.Add(this.ctl_nome_banco);
            this.Controls.Add(this.lbl__nome_banco);
            this.Controls.Add(this.ctl_codbanco);
            this.Controls.Add(this.ctl_banco_id);
            this.Controls.Add(this.lbl_codbanco);
            this.Controls.Add(this.lbl_banco_id);
            this.Name = "FrmBancoDetalhe";
            this.Text = "Banco";
            this.Activated += new System.EventHandler(this.FrmBancoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmBancoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_banco_id, 0);
            this.Controls.SetChildIndex(this.lbl_codbanco, 0);
            this.Controls.SetChildIndex(this.ctl_banco_id, 0);
            this.Controls.SetChildIndex(this.ctl_codbanco, 0);
            this.Controls.SetChildIndex(this.lbl__nome_banco, 0);
            this.Controls.SetChildIndex(this.ctl_nome_banco, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox ctl_nome_banco;
        private Label lbl__nome_banco;
        private TextBox ctl_codbanco;
        private TextBox ctl_banco_id;
        private Label lbl_codbanco;
        private Label lbl_banco_id;
        private ErrorProvider errorProvider1;
        private ToolTip toolTip1;
    }
}
