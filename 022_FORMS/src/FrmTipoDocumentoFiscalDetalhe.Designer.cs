using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace FORMS
{
    public partial class FrmTipoDocumentoFiscalDetalhe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_cod_tipo_documento_fiscal = new System.Windows.Forms.TextBox();
            this.lbl_cod_tipo_documento_fiscal = new System.Windows.Forms.Label();
            this.ctl_tipo_documento_fiscal_id = new System.Windows.Forms.TextBox();
            this.lbl_tipo_documento_fiscal_id = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_nome_tipo_documento_fiscal = new System.Windows.Forms.TextBox();
            this.lbl_nome_tipo_documento_fiscal = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(302, 5);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(5, 5);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(104, 5);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 142);
            this.panel1.Size = new System.Drawing.Size(667, 56);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(511, 5);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(203, 5);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(401, 5);
            // 
            // ctl_cod_tipo_documento_fiscal
            // 
            this.ctl_cod_tipo_documento_fiscal.BackColor = System.Drawing.Color.White;
            this.ctl_cod_tipo_documento_fiscal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_tipo_documento_fiscal.Location = new System.Drawing.Point(164, 66);
            this.ctl_cod_tipo_documento_fiscal.MaxLength = 3;
            this.ctl_cod_tipo_documento_fiscal.Name = "ctl_cod_tipo_documento_fiscal";
            this.ctl_cod_tipo_documento_fiscal.Size = new System.Drawing.Size(64, 20);
            this.ctl_cod_tipo_documento_fiscal.TabIndex = 1;
            this.ctl_cod_tipo_documento_fiscal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cod_tipo_documento_fiscal_KeyDown);
            this.ctl_cod_tipo_documento_fiscal.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_cod_tipo_documento_fiscal_Validating);
            // 
            // lbl_cod_tipo_documento_fiscal
            // 
            this.lbl_cod_tipo_documento_fiscal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_tipo_documento_fiscal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_tipo_documento_fiscal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_tipo_documento_fiscal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cod_tipo_documento_fiscal.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_tipo_documento_fiscal.Location = new System.Drawing.Point(29, 66);
            this.lbl_cod_tipo_documento_fiscal.Name = "lbl_cod_tipo_documento_fiscal";
            this.lbl_cod_tipo_documento_fiscal.Size = new System.Drawing.Size(129, 20);
            this.lbl_cod_tipo_documento_fiscal.TabIndex = 37;
            this.lbl_cod_tipo_documento_fiscal.Text = "Tipo de Documento";
            this.lbl_cod_tipo_documento_fiscal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_documento_fiscal_id
            // 
            this.ctl_tipo_documento_fiscal_id.Enabled = false;
            this.ctl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(164, 27);
            this.ctl_tipo_documento_fiscal_id.Name = "ctl_tipo_documento_fiscal_id";
            this.ctl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_tipo_documento_fiscal_id.TabIndex = 0;
            this.ctl_tipo_documento_fiscal_id.TextChanged += new System.EventHandler(this.ctl_tipo_documento_fiscal_id_TextChanged);
            // 
            // lbl_tipo_documento_fiscal_id
            // 
            this.lbl_tipo_documento_fiscal_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_fiscal_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_fiscal_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_fiscal_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(29, 27);
            this.lbl_tipo_documento_fiscal_id.Name = "lbl_tipo_documento_fiscal_id";
            this.lbl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_tipo_documento_fiscal_id.TabIndex = 36;
            this.lbl_tipo_documento_fiscal_id.Text = "Código";
            this.lbl_tipo_documento_fiscal_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(211, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(196, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "F2";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_nome_tipo_documento_fiscal
            // 
            this.ctl_nome_tipo_documento_fiscal.BackColor = System.Drawing.Color.White;
            this.ctl_nome_tipo_documento_fiscal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo_documento_fiscal.Location = new System.Drawing.Point(164, 99);
            this.ctl_nome_tipo_documento_fiscal.MaxLength = 60;
            this.ctl_nome_tipo_documento_fiscal.Name = "ctl_nome_tipo_documento_fiscal";
            this.ctl_nome_tipo_documento_fiscal.Size = new System.Drawing.Size(354, 20);
            this.ctl_nome_tipo_documento_fiscal.TabIndex = 2;
            this.ctl_nome_tipo_documento_fiscal.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_tipo_documento_fiscal_Validating);
            // 
            // lbl_nome_tipo_documento_fiscal
            // 
            this.lbl_nome_tipo_documento_fiscal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo_documento_fiscal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo_documento_fiscal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo_documento_fiscal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_tipo_documento_fiscal.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo_documento_fiscal.Location = new System.Drawing.Point(29, 99);
            this.lbl_nome_tipo_documento_fiscal.Name = "lbl_nome_tipo_documento_fiscal";
            this.lbl_nome_tipo_documento_fiscal.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_tipo_documento_fiscal.TabIndex = 41;
            this.lbl_nome_tipo_documento_fiscal.Text = "Descrição";
            this.lbl_nome_tipo_documento_fiscal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmTipoDocumentoFiscalDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(612, 192);
            this.Controls.Add(this.ctl_nome_tipo_documento_fiscal);
            this.Controls.Add(this.lbl_nome_tipo_documento_fiscal);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_cod_tipo_documento_fiscal);
            this.Controls.Add(this.lbl_cod_tipo_documento_fiscal);
            this.Controls.Add(this.ctl_tipo_documento_fiscal_id);
            this.Controls.Add(this.lbl_tipo_documento_fiscal_id);
            this.Name = "FrmTipoDocumentoFiscalDetalhe";
            this.Text = "Tipo de Documento Fiscal";
            this.Activated += new System.EventHandler(this.FrmTipoDocumentoFiscalDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTipoDocumentoFiscalDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_documento_fiscal_id, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_documento_fiscal_id, 0);
            this.Controls.SetChildIndex(this.lbl_cod_tipo_documento_fiscal, 0);
            this.Controls.SetChildIndex(this.ctl_cod_tipo_documento_fiscal, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_documento_fiscal, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo_documento_fiscal, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_cod_tipo_documento_fiscal;
        private System.Windows.Forms.Label lbl_cod_tipo_documento_fiscal;
        private System.Windows.Forms.TextBox ctl_tipo_documento_fiscal_id;
        private System.Windows.Forms.Label lbl_tipo_documento_fiscal_id;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox ctl_nome_tipo_documento_fiscal;
        private System.Windows.Forms.Label lbl_nome_tipo_documento_fiscal;
    }
}
