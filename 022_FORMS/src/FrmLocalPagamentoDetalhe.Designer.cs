namespace FORMS
{
    partial class FrmLocalPagamentoDetalhe
    {
        private System.ComponentModel.IContainer components = null;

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
            this.ctl_nome_local_pagamento = new System.Windows.Forms.TextBox();
            this.lbl_nome_local_pagamento = new System.Windows.Forms.Label();
            this.ctl_local_pagamento_id = new System.Windows.Forms.TextBox();
            this.lbl_local_pagamento_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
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
            this.panel1.Location = new System.Drawing.Point(1, 75);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_local_pagamento
            // 
            this.ctl_nome_local_pagamento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_local_pagamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_local_pagamento.Location = new System.Drawing.Point(150, 37);
            this.ctl_nome_local_pagamento.MaxLength = 60;
            this.ctl_nome_local_pagamento.Name = "ctl_nome_local_pagamento";
            this.ctl_nome_local_pagamento.Size = new System.Drawing.Size(298, 20);
            this.ctl_nome_local_pagamento.TabIndex = 91;
            this.ctl_nome_local_pagamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_local_pagamento_KeyDown);
            this.ctl_nome_local_pagamento.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_local_pagamento_Validating);
            // 
            // lbl_nome_local_pagamento
            // 
            this.lbl_nome_local_pagamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_local_pagamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_local_pagamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_local_pagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_local_pagamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_local_pagamento.Location = new System.Drawing.Point(15, 37);
            this.lbl_nome_local_pagamento.Name = "lbl_nome_local_pagamento";
            this.lbl_nome_local_pagamento.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_local_pagamento.TabIndex = 93;
            this.lbl_nome_local_pagamento.Text = "Descrição";
            this.lbl_nome_local_pagamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_local_pagamento_id
            // 
            this.ctl_local_pagamento_id.Enabled = false;
            this.ctl_local_pagamento_id.Location = new System.Drawing.Point(150, 12);
            this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
            this.ctl_local_pagamento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_local_pagamento_id.TabIndex = 90;
            this.ctl_local_pagamento_id.TextChanged += new System.EventHandler(this.ctl_local_pagamento_id_TextChanged);
            this.ctl_local_pagamento_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_local_pagamento_id_KeyPress);
            // 
            // lbl_local_pagamento_id
            // 
            this.lbl_local_pagamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_local_pagamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_local_pagamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_local_pagamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_local_pagamento_id.Location = new System.Drawing.Point(15, 12);
            this.lbl_local_pagamento_id.Name = "lbl_local_pagamento_id";
            this.lbl_local_pagamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_local_pagamento_id.TabIndex = 92;
            this.lbl_local_pagamento_id.Text = "Código";
            this.lbl_local_pagamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(430, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 95;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(415, 20);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 94;
            this.label59.Text = "F2";
            // 
            // FrmLocalPagamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(642, 125);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.ctl_nome_local_pagamento);
            this.Controls.Add(this.lbl_nome_local_pagamento);
            this.Controls.Add(this.ctl_local_pagamento_id);
            this.Controls.Add(this.lbl_local_pagamento_id);
            this.Name = "FrmLocalPagamentoDetalhe";
            this.Text = "Local de Pagamento";
            this.AutoSizeChanged += new System.EventHandler(this.FrmLocalPagamentoDetalhe_AutoSizeChanged);
            this.Activated += new System.EventHandler(this.FrmLocalPagamentoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmLocalPagamentoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_local_pagamento_id, 0);
            this.Controls.SetChildIndex(this.ctl_local_pagamento_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_local_pagamento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_local_pagamento, 0);
            this.Controls.SetChildIndex(this.label59, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ctl_nome_local_pagamento;
        private System.Windows.Forms.Label lbl_nome_local_pagamento;
        private System.Windows.Forms.TextBox ctl_local_pagamento_id;
        private System.Windows.Forms.Label lbl_local_pagamento_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
    }
}
