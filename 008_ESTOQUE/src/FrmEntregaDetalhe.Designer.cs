namespace ESTOQUE
{
    partial class FrmEntregaDetalhe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEntregaDetalhe));
            this.gridEntrega = new System.Windows.Forms.DataGridView();
            this.dbLancamentoItem = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEntrega = new System.Windows.Forms.MaskedTextBox();
            this.txtQuantidade = new MaskedNumber.MaskedNumber();
            this.label26 = new System.Windows.Forms.Label();
            this.txtProduto = new System.Windows.Forms.TextBox();
            this.txtCodProduto = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_motorista = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtObservacao = new System.Windows.Forms.RichTextBox();
            this.gridEntregaItem = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_nf_saida_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.lbl_nome_pessoa = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnEntregaTotal = new System.Windows.Forms.Button();
            this.lbl_tipo = new System.Windows.Forms.Label();
            this.lbl_pre_venda_id = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_data_entrega = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_entrega_final = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntrega)).BeginInit();
            this.dbLancamentoItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntregaItem)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(320, 3);
            this.btnPesquisar.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(122, 3);
            this.btnNovo.Visible = false;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(221, 3);
            this.btnSalvar.Visible = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Location = new System.Drawing.Point(1, 560);
            this.panel1.Size = new System.Drawing.Size(737, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(644, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(23, 3);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(414, 3);
            this.btnAuditoria.Visible = false;
            // 
            // gridEntrega
            // 
            this.gridEntrega.AllowUserToAddRows = false;
            this.gridEntrega.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEntrega.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEntrega.Location = new System.Drawing.Point(3, 16);
            this.gridEntrega.Name = "gridEntrega";
            this.gridEntrega.Size = new System.Drawing.Size(701, 149);
            this.gridEntrega.TabIndex = 11;
            this.gridEntrega.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEntrega_CellDoubleClick);
            // 
            // dbLancamentoItem
            // 
            this.dbLancamentoItem.Controls.Add(this.txtCodigo);
            this.dbLancamentoItem.Controls.Add(this.label1);
            this.dbLancamentoItem.Controls.Add(this.label11);
            this.dbLancamentoItem.Controls.Add(this.txtEntrega);
            this.dbLancamentoItem.Controls.Add(this.txtQuantidade);
            this.dbLancamentoItem.Controls.Add(this.label26);
            this.dbLancamentoItem.Controls.Add(this.txtProduto);
            this.dbLancamentoItem.Controls.Add(this.txtCodProduto);
            this.dbLancamentoItem.Controls.Add(this.label23);
            this.dbLancamentoItem.Location = new System.Drawing.Point(24, 271);
            this.dbLancamentoItem.Name = "dbLancamentoItem";
            this.dbLancamentoItem.Size = new System.Drawing.Size(714, 64);
            this.dbLancamentoItem.TabIndex = 12;
            this.dbLancamentoItem.TabStop = false;
            this.dbLancamentoItem.Text = "Lançamento Item";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(604, 35);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(96, 20);
            this.txtCodigo.TabIndex = 329;
            this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(498, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 19);
            this.label1.TabIndex = 328;
            this.label1.Text = "Data Entrega";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label11.Location = new System.Drawing.Point(604, 12);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 20);
            this.label11.TabIndex = 330;
            this.label11.Text = "Id. Entrega";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtEntrega
            // 
            this.txtEntrega.Location = new System.Drawing.Point(498, 35);
            this.txtEntrega.Mask = "00/00/0000";
            this.txtEntrega.Name = "txtEntrega";
            this.txtEntrega.Size = new System.Drawing.Size(69, 20);
            this.txtEntrega.TabIndex = 322;
            this.txtEntrega.ValidatingType = typeof(System.DateTime);
            this.txtEntrega.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEntrega_KeyDown);
            // 
            // txtQuantidade
            // 
            this.txtQuantidade.CustomFormat = "0:0";
            this.txtQuantidade.Format = MaskedNumber.MaskedNumberFormat.decimal_mask;
            this.txtQuantidade.Location = new System.Drawing.Point(404, 35);
            this.txtQuantidade.Name = "txtQuantidade";
            this.txtQuantidade.Size = new System.Drawing.Size(80, 20);
            this.txtQuantidade.TabIndex = 321;
            this.txtQuantidade.Text = "1,0000";
            this.txtQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(404, 17);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 19);
            this.label26.TabIndex = 325;
            this.label26.Text = "Qtde.";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduto
            // 
            this.txtProduto.Enabled = false;
            this.txtProduto.ForeColor = System.Drawing.Color.Black;
            this.txtProduto.Location = new System.Drawing.Point(63, 36);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(335, 20);
            this.txtProduto.TabIndex = 320;
            // 
            // txtCodProduto
            // 
            this.txtCodProduto.Enabled = false;
            this.txtCodProduto.Location = new System.Drawing.Point(3, 36);
            this.txtCodProduto.Name = "txtCodProduto";
            this.txtCodProduto.Size = new System.Drawing.Size(54, 20);
            this.txtCodProduto.TabIndex = 319;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(3, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(395, 20);
            this.label23.TabIndex = 322;
            this.label23.Text = "Produto";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(30, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 19);
            this.label3.TabIndex = 333;
            this.label3.Text = "Motorista:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_motorista
            // 
            this.ctl_motorista.Location = new System.Drawing.Point(90, 53);
            this.ctl_motorista.Name = "ctl_motorista";
            this.ctl_motorista.Size = new System.Drawing.Size(637, 19);
            this.ctl_motorista.TabIndex = 0;
            this.ctl_motorista.Text = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(30, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 19);
            this.label2.TabIndex = 331;
            this.label2.Text = "Obs:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtObservacao
            // 
            this.txtObservacao.Location = new System.Drawing.Point(90, 75);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(637, 19);
            this.txtObservacao.TabIndex = 1;
            this.txtObservacao.Text = "";
            this.txtObservacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacaoItem_KeyDown);
            // 
            // gridEntregaItem
            // 
            this.gridEntregaItem.AllowUserToAddRows = false;
            this.gridEntregaItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEntregaItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEntregaItem.Location = new System.Drawing.Point(3, 16);
            this.gridEntregaItem.Name = "gridEntregaItem";
            this.gridEntregaItem.Size = new System.Drawing.Size(708, 166);
            this.gridEntregaItem.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridEntrega);
            this.groupBox1.Location = new System.Drawing.Point(27, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(707, 168);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Produtos a Entregar";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridEntregaItem);
            this.groupBox2.Location = new System.Drawing.Point(24, 341);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(714, 185);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Produtos Entregues";
            // 
            // ctl_nf_saida_id
            // 
            this.ctl_nf_saida_id.Enabled = false;
            this.ctl_nf_saida_id.Location = new System.Drawing.Point(347, 528);
            this.ctl_nf_saida_id.Name = "ctl_nf_saida_id";
            this.ctl_nf_saida_id.ReadOnly = true;
            this.ctl_nf_saida_id.Size = new System.Drawing.Size(67, 20);
            this.ctl_nf_saida_id.TabIndex = 330;
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.AutoSize = true;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.Location = new System.Drawing.Point(24, 21);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(41, 20);
            this.lbl_pessoa_id.TabIndex = 331;
            this.lbl_pessoa_id.Text = "Cod";
            // 
            // lbl_nome_pessoa
            // 
            this.lbl_nome_pessoa.AutoSize = true;
            this.lbl_nome_pessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_pessoa.Location = new System.Drawing.Point(103, 21);
            this.lbl_nome_pessoa.Name = "lbl_nome_pessoa";
            this.lbl_nome_pessoa.Size = new System.Drawing.Size(55, 20);
            this.lbl_nome_pessoa.TabIndex = 332;
            this.lbl_nome_pessoa.Text = "Nome";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnImprimir.Location = new System.Drawing.Point(513, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(87, 39);
            this.btnImprimir.TabIndex = 185;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnEntregaTotal
            // 
            this.btnEntregaTotal.Location = new System.Drawing.Point(604, 21);
            this.btnEntregaTotal.Name = "btnEntregaTotal";
            this.btnEntregaTotal.Size = new System.Drawing.Size(120, 27);
            this.btnEntregaTotal.TabIndex = 333;
            this.btnEntregaTotal.Text = "Entregar Total";
            this.btnEntregaTotal.UseVisualStyleBackColor = true;
            this.btnEntregaTotal.Click += new System.EventHandler(this.btnEntregaTotal_Click);
            // 
            // lbl_tipo
            // 
            this.lbl_tipo.AutoSize = true;
            this.lbl_tipo.Location = new System.Drawing.Point(511, 532);
            this.lbl_tipo.Name = "lbl_tipo";
            this.lbl_tipo.Size = new System.Drawing.Size(35, 13);
            this.lbl_tipo.TabIndex = 334;
            this.lbl_tipo.Text = "label3";
            // 
            // lbl_pre_venda_id
            // 
            this.lbl_pre_venda_id.AutoSize = true;
            this.lbl_pre_venda_id.Location = new System.Drawing.Point(696, 529);
            this.lbl_pre_venda_id.Name = "lbl_pre_venda_id";
            this.lbl_pre_venda_id.Size = new System.Drawing.Size(35, 13);
            this.lbl_pre_venda_id.TabIndex = 335;
            this.lbl_pre_venda_id.Text = "label3";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(28, 529);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 19);
            this.label4.TabIndex = 337;
            this.label4.Text = "Filtrar";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_data_entrega
            // 
            this.ctl_data_entrega.Location = new System.Drawing.Point(87, 528);
            this.ctl_data_entrega.Mask = "00/00/0000";
            this.ctl_data_entrega.Name = "ctl_data_entrega";
            this.ctl_data_entrega.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_entrega.TabIndex = 336;
            this.ctl_data_entrega.ValidatingType = typeof(System.DateTime);
            this.ctl_data_entrega.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_entrega_KeyDown);
            // 
            // ctl_data_entrega_final
            // 
            this.ctl_data_entrega_final.Location = new System.Drawing.Point(188, 529);
            this.ctl_data_entrega_final.Mask = "00/00/0000";
            this.ctl_data_entrega_final.Name = "ctl_data_entrega_final";
            this.ctl_data_entrega_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_entrega_final.TabIndex = 338;
            this.ctl_data_entrega_final.ValidatingType = typeof(System.DateTime);
            this.ctl_data_entrega_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_entrega_final_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(169, 531);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 339;
            this.label5.Text = "a";
            // 
            // FrmEntregaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(749, 610);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ctl_data_entrega_final);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ctl_data_entrega);
            this.Controls.Add(this.lbl_pre_venda_id);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_tipo);
            this.Controls.Add(this.ctl_motorista);
            this.Controls.Add(this.btnEntregaTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_nome_pessoa);
            this.Controls.Add(this.txtObservacao);
            this.Controls.Add(this.lbl_pessoa_id);
            this.Controls.Add(this.ctl_nf_saida_id);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dbLancamentoItem);
            this.Name = "FrmEntregaDetalhe";
            this.Text = "Entrega";
            this.Activated += new System.EventHandler(this.FrmEntregaDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmEntregaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.dbLancamentoItem, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.ctl_nf_saida_id, 0);
            this.Controls.SetChildIndex(this.lbl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.txtObservacao, 0);
            this.Controls.SetChildIndex(this.lbl_nome_pessoa, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.btnEntregaTotal, 0);
            this.Controls.SetChildIndex(this.ctl_motorista, 0);
            this.Controls.SetChildIndex(this.lbl_tipo, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.lbl_pre_venda_id, 0);
            this.Controls.SetChildIndex(this.ctl_data_entrega, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.ctl_data_entrega_final, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEntrega)).EndInit();
            this.dbLancamentoItem.ResumeLayout(false);
            this.dbLancamentoItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntregaItem)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView gridEntrega;
        private System.Windows.Forms.GroupBox dbLancamentoItem;
        private System.Windows.Forms.DataGridView gridEntregaItem;
        private System.Windows.Forms.RichTextBox txtObservacao;
        private MaskedNumber.MaskedNumber txtQuantidade;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtProduto;
        private System.Windows.Forms.TextBox txtCodProduto;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox txtEntrega;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox ctl_nf_saida_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.Label lbl_nome_pessoa;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnEntregaTotal;
        private System.Windows.Forms.Label lbl_tipo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox ctl_motorista;
        private System.Windows.Forms.Label lbl_pre_venda_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox ctl_data_entrega;
        private System.Windows.Forms.MaskedTextBox ctl_data_entrega_final;
        private System.Windows.Forms.Label label5;
    }
}
