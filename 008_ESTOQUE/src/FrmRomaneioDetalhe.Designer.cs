namespace ESTOQUE
{
    partial class FrmRomaneioDetalhe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRomaneioDetalhe));
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.ctl_rota2_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_vendedor_id = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.lstPreVenda = new System.Windows.Forms.ListBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.gbRota = new System.Windows.Forms.GroupBox();
            this.ctl_rota_id = new System.Windows.Forms.ComboBox();
            this.gbobs = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalRegistros = new System.Windows.Forms.Label();
            this.gridPreVenda = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnSelecionarTodos = new System.Windows.Forms.Button();
            this.groupBox15.SuspendLayout();
            this.gbRota.SuspendLayout();
            this.gbobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.btnPesquisar);
            this.groupBox15.Controls.Add(this.button1);
            this.groupBox15.Controls.Add(this.button16);
            this.groupBox15.Controls.Add(this.ctl_rota2_id);
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Controls.Add(this.ctl_vendedor_id);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label1);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(2, 12);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(979, 66);
            this.groupBox15.TabIndex = 103;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Filtros";
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPesquisar.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisar.Image")));
            this.btnPesquisar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnPesquisar.Location = new System.Drawing.Point(880, 19);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(93, 39);
            this.btnPesquisar.TabIndex = 1636;
            this.btnPesquisar.TabStop = false;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // button1
            // 
            this.button1.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button1.Location = new System.Drawing.Point(819, 38);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(27, 20);
            this.button1.TabIndex = 224;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button16
            // 
            this.button16.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button16.Location = new System.Drawing.Point(482, 36);
            this.button16.Margin = new System.Windows.Forms.Padding(2);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(27, 20);
            this.button16.TabIndex = 223;
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // ctl_rota2_id
            // 
            this.ctl_rota2_id.FormattingEnabled = true;
            this.ctl_rota2_id.Location = new System.Drawing.Point(514, 35);
            this.ctl_rota2_id.Name = "ctl_rota2_id";
            this.ctl_rota2_id.Size = new System.Drawing.Size(300, 21);
            this.ctl_rota2_id.TabIndex = 106;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(514, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 105;
            this.label3.Text = "Rota";
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.FormattingEnabled = true;
            this.ctl_vendedor_id.Location = new System.Drawing.Point(175, 35);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(302, 21);
            this.ctl_vendedor_id.TabIndex = 104;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(172, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 103;
            this.label2.Text = "Vendedor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "Período";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(81, 39);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(13, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "a";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(100, 36);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(6, 36);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // lstPreVenda
            // 
            this.lstPreVenda.FormattingEnabled = true;
            this.lstPreVenda.Location = new System.Drawing.Point(958, 90);
            this.lstPreVenda.Name = "lstPreVenda";
            this.lstPreVenda.Size = new System.Drawing.Size(12, 433);
            this.lstPreVenda.TabIndex = 1634;
            this.lstPreVenda.Visible = false;
            this.lstPreVenda.DoubleClick += new System.EventHandler(this.lstPreVenda_DoubleClick);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(877, 552);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 1636;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSalvar.Location = new System.Drawing.Point(119, 533);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(93, 39);
            this.btnSalvar.TabIndex = 1635;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // gbRota
            // 
            this.gbRota.Controls.Add(this.ctl_rota_id);
            this.gbRota.Location = new System.Drawing.Point(218, 574);
            this.gbRota.Name = "gbRota";
            this.gbRota.Size = new System.Drawing.Size(463, 40);
            this.gbRota.TabIndex = 1637;
            this.gbRota.TabStop = false;
            this.gbRota.Text = "Gerar romaneio para a Rota:";
            this.gbRota.Visible = false;
            // 
            // ctl_rota_id
            // 
            this.ctl_rota_id.FormattingEnabled = true;
            this.ctl_rota_id.Location = new System.Drawing.Point(6, 15);
            this.ctl_rota_id.Name = "ctl_rota_id";
            this.ctl_rota_id.Size = new System.Drawing.Size(447, 21);
            this.ctl_rota_id.TabIndex = 2;
            // 
            // gbobs
            // 
            this.gbobs.Controls.Add(this.ctl_observacao);
            this.gbobs.Location = new System.Drawing.Point(218, 533);
            this.gbobs.Name = "gbobs";
            this.gbobs.Size = new System.Drawing.Size(463, 36);
            this.gbobs.TabIndex = 1638;
            this.gbobs.TabStop = false;
            this.gbobs.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Location = new System.Drawing.Point(6, 15);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(447, 20);
            this.ctl_observacao.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(716, 533);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 15);
            this.label4.TabIndex = 1640;
            this.label4.Text = "Total de Registros";
            // 
            // lblTotalRegistros
            // 
            this.lblTotalRegistros.AutoSize = true;
            this.lblTotalRegistros.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistros.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistros.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistros.Location = new System.Drawing.Point(813, 553);
            this.lblTotalRegistros.Name = "lblTotalRegistros";
            this.lblTotalRegistros.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistros.TabIndex = 1639;
            this.lblTotalRegistros.Text = "0";
            // 
            // gridPreVenda
            // 
            this.gridPreVenda.AllowUserToAddRows = false;
            this.gridPreVenda.AllowUserToDeleteRows = false;
            this.gridPreVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreVenda.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1});
            this.gridPreVenda.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridPreVenda.Location = new System.Drawing.Point(2, 82);
            this.gridPreVenda.Name = "gridPreVenda";
            this.gridPreVenda.Size = new System.Drawing.Size(968, 441);
            this.gridPreVenda.TabIndex = 1641;
            this.gridPreVenda.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridPreVenda_RowPrePaint);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "x";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // btnSelecionarTodos
            // 
            this.btnSelecionarTodos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSelecionarTodos.Image = ((System.Drawing.Image)(resources.GetObject("btnSelecionarTodos.Image")));
            this.btnSelecionarTodos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelecionarTodos.Location = new System.Drawing.Point(12, 531);
            this.btnSelecionarTodos.Name = "btnSelecionarTodos";
            this.btnSelecionarTodos.Size = new System.Drawing.Size(93, 41);
            this.btnSelecionarTodos.TabIndex = 1651;
            this.btnSelecionarTodos.TabStop = false;
            this.btnSelecionarTodos.Text = "Selecionar Todos";
            this.btnSelecionarTodos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelecionarTodos.UseVisualStyleBackColor = true;
            this.btnSelecionarTodos.Click += new System.EventHandler(this.btnSelecionarTodos_Click);
            // 
            // FrmRomaneioDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 628);
            this.Controls.Add(this.btnSelecionarTodos);
            this.Controls.Add(this.gbRota);
            this.Controls.Add(this.gridPreVenda);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblTotalRegistros);
            this.Controls.Add(this.gbobs);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.lstPreVenda);
            this.Controls.Add(this.groupBox15);
            this.KeyPreview = true;
            this.Name = "FrmRomaneioDetalhe";
            this.Text = "Romaneio";
            this.Load += new System.EventHandler(this.FrmRomaneioDetalhe_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRomaneioDetalhe_KeyDown);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.gbRota.ResumeLayout(false);
            this.gbobs.ResumeLayout(false);
            this.gbobs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.ListBox lstPreVenda;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.GroupBox gbRota;
        private System.Windows.Forms.ComboBox ctl_rota_id;
        private System.Windows.Forms.ComboBox ctl_rota2_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ctl_vendedor_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button16;
        public System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.GroupBox gbobs;
        private System.Windows.Forms.TextBox ctl_observacao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTotalRegistros;
        private System.Windows.Forms.DataGridView gridPreVenda;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        public System.Windows.Forms.Button btnSelecionarTodos;
    }
}
