namespace ESTOQUE
{
    partial class FrmProdutoRecontagemEstoque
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProdutoRecontagemEstoque));
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_qtde_atual = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.txtCodProduto = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.gridEstoque = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtdataInicial = new System.Windows.Forms.MaskedTextBox();
            this.txtdataFinal = new System.Windows.Forms.MaskedTextBox();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.btncoletor = new System.Windows.Forms.Button();
            this.gbProduto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstoque)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.txtLocalEstoque);
            this.gbProduto.Controls.Add(this.ctl_nome_produto);
            this.gbProduto.Controls.Add(this.label7);
            this.gbProduto.Controls.Add(this.ctl_quantidade);
            this.gbProduto.Controls.Add(this.label3);
            this.gbProduto.Controls.Add(this.lbl_qtde_atual);
            this.gbProduto.Controls.Add(this.button5);
            this.gbProduto.Controls.Add(this.label1);
            this.gbProduto.Controls.Add(this.ctl_ean);
            this.gbProduto.Controls.Add(this.txtCodProduto);
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.lblCodigo);
            this.gbProduto.Location = new System.Drawing.Point(2, 12);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(835, 90);
            this.gbProduto.TabIndex = 97;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Novo Produto";
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(110, 16);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(456, 21);
            this.txtLocalEstoque.TabIndex = 191;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.Location = new System.Drawing.Point(191, 63);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(375, 20);
            this.ctl_nome_produto.TabIndex = 2;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(16, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 22);
            this.label7.TabIndex = 192;
            this.label7.Text = "Local Estoque";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Custom;
            this.ctl_quantidade.Location = new System.Drawing.Point(745, 66);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(86, 20);
            this.ctl_quantidade.TabIndex = 3;
            this.ctl_quantidade.Text = "0,0000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown_1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(569, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 17);
            this.label3.TabIndex = 1563;
            this.label3.Text = "Qtde Atual";
            // 
            // lbl_qtde_atual
            // 
            this.lbl_qtde_atual.AutoSize = true;
            this.lbl_qtde_atual.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qtde_atual.Location = new System.Drawing.Point(614, 66);
            this.lbl_qtde_atual.Name = "lbl_qtde_atual";
            this.lbl_qtde_atual.Size = new System.Drawing.Size(40, 17);
            this.lbl_qtde_atual.TabIndex = 1562;
            this.lbl_qtde_atual.Text = "0,00";
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(193, 42);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 21);
            this.button5.TabIndex = 1560;
            this.button5.TabStop = false;
            this.button5.Text = "F2";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(743, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 93;
            this.label1.Text = "Quantidade";
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(79, 63);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(106, 20);
            this.ctl_ean.TabIndex = 1;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            // 
            // txtCodProduto
            // 
            this.txtCodProduto.Location = new System.Drawing.Point(9, 63);
            this.txtCodProduto.Name = "txtCodProduto";
            this.txtCodProduto.Size = new System.Drawing.Size(64, 20);
            this.txtCodProduto.TabIndex = 0;
            this.txtCodProduto.TextChanged += new System.EventHandler(this.txtCodProduto_TextChanged);
            this.txtCodProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodProduto_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(74, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Cod.Barra\\EAN";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(6, 43);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(58, 17);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código";
            // 
            // gridEstoque
            // 
            this.gridEstoque.AllowUserToAddRows = false;
            this.gridEstoque.AllowUserToDeleteRows = false;
            this.gridEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEstoque.Location = new System.Drawing.Point(2, 108);
            this.gridEstoque.Name = "gridEstoque";
            this.gridEstoque.Size = new System.Drawing.Size(835, 369);
            this.gridEstoque.TabIndex = 98;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtdataInicial);
            this.groupBox3.Controls.Add(this.txtdataFinal);
            this.groupBox3.Location = new System.Drawing.Point(1, 493);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(205, 41);
            this.groupBox3.TabIndex = 189;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filtrar";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 186;
            this.label2.Text = "a";
            // 
            // txtdataInicial
            // 
            this.txtdataInicial.Location = new System.Drawing.Point(17, 15);
            this.txtdataInicial.Mask = "00/00/0000";
            this.txtdataInicial.Name = "txtdataInicial";
            this.txtdataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtdataInicial.TabIndex = 183;
            this.txtdataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // txtdataFinal
            // 
            this.txtdataFinal.Location = new System.Drawing.Point(111, 14);
            this.txtdataFinal.Mask = "00/00/0000";
            this.txtdataFinal.Name = "txtdataFinal";
            this.txtdataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtdataFinal.TabIndex = 185;
            this.txtdataFinal.ValidatingType = typeof(System.DateTime);
            this.txtdataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtdataFinal_KeyDown);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(225, 493);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 190;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btncoletor
            // 
            this.btncoletor.Image = global::ESTOQUE.Properties.Resources.wizard;
            this.btncoletor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncoletor.Location = new System.Drawing.Point(388, 495);
            this.btncoletor.Name = "btncoletor";
            this.btncoletor.Size = new System.Drawing.Size(93, 39);
            this.btncoletor.TabIndex = 191;
            this.btncoletor.TabStop = false;
            this.btncoletor.Text = "Coletor";
            this.btncoletor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btncoletor.UseVisualStyleBackColor = true;
            this.btncoletor.Click += new System.EventHandler(this.btncoletor_Click);
            // 
            // FrmProdutoRecontagemEstoque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 542);
            this.Controls.Add(this.btncoletor);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gridEstoque);
            this.Controls.Add(this.gbProduto);
            this.KeyPreview = true;
            this.Name = "FrmProdutoRecontagemEstoque";
            this.Text = "Recontagem de Estoque - Manual";
            this.Load += new System.EventHandler(this.FrmProdutoRecontagemEstoque_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmProdutoRecontagemEstoque_KeyDown);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstoque)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox txtCodProduto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label lbl_qtde_atual;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView gridEstoque;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox txtdataInicial;
        private System.Windows.Forms.MaskedTextBox txtdataFinal;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        public System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.ComboBox txtLocalEstoque;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btncoletor;
    }
}
