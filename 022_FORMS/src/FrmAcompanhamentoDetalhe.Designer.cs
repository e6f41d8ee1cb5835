using System;
namespace FORMS
{
    partial class FrmAcompanhamentoDetalhe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ctl_nome_acompanhamento = new System.Windows.Forms.TextBox();
            this.lbl_nome_acompanhamento = new System.Windows.Forms.Label();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.lbl_grupo_id = new System.Windows.Forms.Label();
            this.ctl_acompanhamento_id = new System.Windows.Forms.TextBox();
            this.lbl_acompanhamento_id = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 117);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_acompanhamento
            // 
            this.ctl_nome_acompanhamento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_acompanhamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_acompanhamento.Location = new System.Drawing.Point(105, 44);
            this.ctl_nome_acompanhamento.MaxLength = 60;
            this.ctl_nome_acompanhamento.Name = "ctl_nome_acompanhamento";
            this.ctl_nome_acompanhamento.Size = new System.Drawing.Size(264, 20);
            this.ctl_nome_acompanhamento.TabIndex = 252;
            // 
            // lbl_nome_acompanhamento
            // 
            this.lbl_nome_acompanhamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_acompanhamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_acompanhamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_acompanhamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_acompanhamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_acompanhamento.Location = new System.Drawing.Point(8, 44);
            this.lbl_nome_acompanhamento.Name = "lbl_nome_acompanhamento";
            this.lbl_nome_acompanhamento.Size = new System.Drawing.Size(93, 20);
            this.lbl_nome_acompanhamento.TabIndex = 251;
            this.lbl_nome_acompanhamento.Text = "Descrição";
            this.lbl_nome_acompanhamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(105, 70);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(264, 21);
            this.ctl_grupo_id.TabIndex = 250;
            // 
            // lbl_grupo_id
            // 
            this.lbl_grupo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_grupo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_grupo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_grupo_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_grupo_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_grupo_id.Location = new System.Drawing.Point(10, 71);
            this.lbl_grupo_id.Name = "lbl_grupo_id";
            this.lbl_grupo_id.Size = new System.Drawing.Size(91, 20);
            this.lbl_grupo_id.TabIndex = 249;
            this.lbl_grupo_id.Text = "Grupo";
            this.lbl_grupo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_acompanhamento_id
            // 
            this.ctl_acompanhamento_id.Enabled = false;
            this.ctl_acompanhamento_id.Location = new System.Drawing.Point(105, 16);
            this.ctl_acompanhamento_id.Name = "ctl_acompanhamento_id";
            this.ctl_acompanhamento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_acompanhamento_id.TabIndex = 247;
            this.ctl_acompanhamento_id.TextChanged += new System.EventHandler(this.ctl_acompanhamento_id_TextChanged);
            this.ctl_acompanhamento_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_acompanhamento_id_KeyPress);
            // 
            // lbl_acompanhamento_id
            // 
            this.lbl_acompanhamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_acompanhamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_acompanhamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_acompanhamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_acompanhamento_id.Location = new System.Drawing.Point(10, 16);
            this.lbl_acompanhamento_id.Name = "lbl_acompanhamento_id";
            this.lbl_acompanhamento_id.Size = new System.Drawing.Size(89, 20);
            this.lbl_acompanhamento_id.TabIndex = 248;
            this.lbl_acompanhamento_id.Text = "Código";
            this.lbl_acompanhamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmAcompanhamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 167);
            this.Controls.Add(this.ctl_nome_acompanhamento);
            this.Controls.Add(this.lbl_nome_acompanhamento);
            this.Controls.Add(this.ctl_grupo_id);
            this.Controls.Add(this.lbl_grupo_id);
            this.Controls.Add(this.ctl_acompanhamento_id);
            this.Controls.Add(this.lbl_acompanhamento_id);
            this.Name = "FrmAcompanhamentoDetalhe";
            this.Text = "Acompanhamento";
            this.Load += new System.EventHandler(this.FrmAcompanhamentoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_acompanhamento_id, 0);
            this.Controls.SetChildIndex(this.ctl_acompanhamento_id, 0);
            this.Controls.SetChildIndex(this.lbl_grupo_id, 0);
            this.Controls.SetChildIndex(this.ctl_grupo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_acompanhamento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_acompanhamento, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_nome_acompanhamento;
        private System.Windows.Forms.Label lbl_nome_acompanhamento;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Label lbl_grupo_id;
        private System.Windows.Forms.TextBox ctl_acompanhamento_id;
        private System.Windows.Forms.Label lbl_acompanhamento_id;
    }
}
