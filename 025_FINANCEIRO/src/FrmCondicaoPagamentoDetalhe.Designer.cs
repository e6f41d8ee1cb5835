namespace FINANCEIRO
{
    partial class FrmCondicaoPagamentoDetalhe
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.ctl_nome_condicao_pagamento = new System.Windows.Forms.TextBox();
            this.lbl_nome_condicao_pagamento = new System.Windows.Forms.Label();
            this.ctl_condicao_pagamento_id = new System.Windows.Forms.TextBox();
            this.lbl_condicao_pagamento_id = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.txtPrazo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gridCondicaoPagamentoPrazo = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCondicaoPagamentoPrazo)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 535);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(421, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 154;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(406, 17);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 153;
            this.label59.Text = "F2";
            // 
            // ctl_nome_condicao_pagamento
            // 
            this.ctl_nome_condicao_pagamento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_condicao_pagamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_condicao_pagamento.Location = new System.Drawing.Point(141, 34);
            this.ctl_nome_condicao_pagamento.MaxLength = 60;
            this.ctl_nome_condicao_pagamento.Name = "ctl_nome_condicao_pagamento";
            this.ctl_nome_condicao_pagamento.Size = new System.Drawing.Size(298, 20);
            this.ctl_nome_condicao_pagamento.TabIndex = 1;
            this.ctl_nome_condicao_pagamento.Leave += new System.EventHandler(this.ctl_nome_condicao_pagamento_Leave);
            this.ctl_nome_condicao_pagamento.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_condicao_pagamento_Validating);
            // 
            // lbl_nome_condicao_pagamento
            // 
            this.lbl_nome_condicao_pagamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_condicao_pagamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_condicao_pagamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_condicao_pagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_condicao_pagamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_condicao_pagamento.Location = new System.Drawing.Point(6, 34);
            this.lbl_nome_condicao_pagamento.Name = "lbl_nome_condicao_pagamento";
            this.lbl_nome_condicao_pagamento.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_condicao_pagamento.TabIndex = 152;
            this.lbl_nome_condicao_pagamento.Text = "Descrição";
            this.lbl_nome_condicao_pagamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_condicao_pagamento_id
            // 
            this.ctl_condicao_pagamento_id.Enabled = false;
            this.ctl_condicao_pagamento_id.Location = new System.Drawing.Point(141, 9);
            this.ctl_condicao_pagamento_id.Name = "ctl_condicao_pagamento_id";
            this.ctl_condicao_pagamento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_condicao_pagamento_id.TabIndex = 0;
            this.ctl_condicao_pagamento_id.TextChanged += new System.EventHandler(this.ctl_condicao_pagamento_id_TextChanged);
            this.ctl_condicao_pagamento_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_condicao_pagamento_id_KeyPress);
            // 
            // lbl_condicao_pagamento_id
            // 
            this.lbl_condicao_pagamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_condicao_pagamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_condicao_pagamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_condicao_pagamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_condicao_pagamento_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_condicao_pagamento_id.Name = "lbl_condicao_pagamento_id";
            this.lbl_condicao_pagamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_condicao_pagamento_id.TabIndex = 151;
            this.lbl_condicao_pagamento_id.Text = "Código";
            this.lbl_condicao_pagamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button12);
            this.groupBox1.Controls.Add(this.button13);
            this.groupBox1.Controls.Add(this.txtPrazo);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.gridCondicaoPagamentoPrazo);
            this.groupBox1.Location = new System.Drawing.Point(6, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(866, 469);
            this.groupBox1.TabIndex = 172;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Itens Lançados";
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(224, 18);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(21, 20);
            this.button12.TabIndex = 179;
            this.button12.Text = "-";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(198, 18);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(21, 20);
            this.button13.TabIndex = 178;
            this.button13.Text = "+";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // txtPrazo
            // 
            this.txtPrazo.Location = new System.Drawing.Point(141, 19);
            this.txtPrazo.Name = "txtPrazo";
            this.txtPrazo.Size = new System.Drawing.Size(48, 20);
            this.txtPrazo.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label7.Location = new System.Drawing.Point(6, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(129, 20);
            this.label7.TabIndex = 176;
            this.label7.Text = "Prazo";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridCondicaoPagamentoPrazo
            // 
            this.gridCondicaoPagamentoPrazo.AllowUserToAddRows = false;
            this.gridCondicaoPagamentoPrazo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCondicaoPagamentoPrazo.Location = new System.Drawing.Point(6, 47);
            this.gridCondicaoPagamentoPrazo.Name = "gridCondicaoPagamentoPrazo";
            this.gridCondicaoPagamentoPrazo.Size = new System.Drawing.Size(854, 416);
            this.gridCondicaoPagamentoPrazo.TabIndex = 0;
            this.gridCondicaoPagamentoPrazo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCondicaoPagamentoPrazo_CellDoubleClick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmCondicaoPagamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(883, 585);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.ctl_nome_condicao_pagamento);
            this.Controls.Add(this.lbl_nome_condicao_pagamento);
            this.Controls.Add(this.ctl_condicao_pagamento_id);
            this.Controls.Add(this.lbl_condicao_pagamento_id);
            this.Name = "FrmCondicaoPagamentoDetalhe";
            this.Text = "Condição de Pagamento";
            this.Activated += new System.EventHandler(this.FrmCondicaoPagamentoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCondicaoPagamentoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_condicao_pagamento_id, 0);
            this.Controls.SetChildIndex(this.ctl_condicao_pagamento_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_condicao_pagamento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_condicao_pagamento, 0);
            this.Controls.SetChildIndex(this.label59, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCondicaoPagamentoPrazo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox ctl_nome_condicao_pagamento;
        private System.Windows.Forms.Label lbl_nome_condicao_pagamento;
        private System.Windows.Forms.TextBox ctl_condicao_pagamento_id;
        private System.Windows.Forms.Label lbl_condicao_pagamento_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView gridCondicaoPagamentoPrazo;
        private System.Windows.Forms.TextBox txtPrazo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
