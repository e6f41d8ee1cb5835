namespace ESTOQUE
{
    partial class FrmNfSaidaGeraNotaPreVenda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNfSaidaGeraNotaPreVenda));
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtPessoa = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.ctl_numero_nota_inicial = new System.Windows.Forms.TextBox();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_resultado = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_numero_nota_final = new System.Windows.Forms.TextBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.gridNfEC = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnFiltarSelecionados = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(3, 12);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 59);
            this.groupBox15.TabIndex = 102;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.Click += new System.EventHandler(this.txtDataFinal_Click);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(572, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 20);
            this.label4.TabIndex = 1622;
            this.label4.Text = "Nº Nota Inical";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(173, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(354, 20);
            this.label23.TabIndex = 1619;
            this.label23.Text = "Cliente";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPessoa
            // 
            this.txtPessoa.ForeColor = System.Drawing.Color.Black;
            this.txtPessoa.Location = new System.Drawing.Point(237, 47);
            this.txtPessoa.Name = "txtPessoa";
            this.txtPessoa.Size = new System.Drawing.Size(330, 20);
            this.txtPessoa.TabIndex = 3;
            this.txtPessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPessoa_KeyDown);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(174, 47);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_pessoa_id.TabIndex = 2;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.Leave += new System.EventHandler(this.ctl_pessoa_id_Leave);
            // 
            // ctl_numero_nota_inicial
            // 
            this.ctl_numero_nota_inicial.Location = new System.Drawing.Point(572, 47);
            this.ctl_numero_nota_inicial.MaxLength = 9;
            this.ctl_numero_nota_inicial.Name = "ctl_numero_nota_inicial";
            this.ctl_numero_nota_inicial.Size = new System.Drawing.Size(92, 20);
            this.ctl_numero_nota_inicial.TabIndex = 4;
            this.ctl_numero_nota_inicial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_numero_nota_KeyDown);
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuatidade.Location = new System.Drawing.Point(223, 503);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(17, 17);
            this.lblQuatidade.TabIndex = 1624;
            this.lblQuatidade.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 503);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(231, 17);
            this.label1.TabIndex = 1623;
            this.label1.Text = "Total de NF-es selecionadas : ";
            this.label1.Visible = false;
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(94, 530);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 1626;
            this.lblTotalNf.Text = "0,00";
            this.lblTotalNf.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(1, 530);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 20);
            this.label2.TabIndex = 1625;
            this.label2.Text = "Total NF.:";
            this.label2.Visible = false;
            // 
            // ctl_resultado
            // 
            this.ctl_resultado.Location = new System.Drawing.Point(62, 553);
            this.ctl_resultado.Name = "ctl_resultado";
            this.ctl_resultado.Size = new System.Drawing.Size(767, 20);
            this.ctl_resultado.TabIndex = 1627;
            this.ctl_resultado.Visible = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(670, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.TabIndex = 1631;
            this.label5.Text = "Nº Nota Final";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_numero_nota_final
            // 
            this.ctl_numero_nota_final.Location = new System.Drawing.Point(670, 47);
            this.ctl_numero_nota_final.MaxLength = 9;
            this.ctl_numero_nota_final.Name = "ctl_numero_nota_final";
            this.ctl_numero_nota_final.Size = new System.Drawing.Size(84, 20);
            this.ctl_numero_nota_final.TabIndex = 5;
            this.ctl_numero_nota_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_numero_nota_final_KeyDown);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(748, 505);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 1629;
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
            this.btnSalvar.Location = new System.Drawing.Point(649, 505);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(93, 39);
            this.btnSalvar.TabIndex = 1628;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(527, 24);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(41, 21);
            this.button6.TabIndex = 1620;
            this.button6.TabStop = false;
            this.button6.Text = "F2 ";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // gridNfEC
            // 
            this.gridNfEC.AllowUserToAddRows = false;
            this.gridNfEC.AllowUserToDeleteRows = false;
            this.gridNfEC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNfEC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1});
            this.gridNfEC.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridNfEC.Location = new System.Drawing.Point(5, 73);
            this.gridNfEC.Name = "gridNfEC";
            this.gridNfEC.Size = new System.Drawing.Size(836, 423);
            this.gridNfEC.TabIndex = 1639;
            this.gridNfEC.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridNfEC_RowPrePaint);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "x";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // btnFiltarSelecionados
            // 
            this.btnFiltarSelecionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltarSelecionados.Image = ((System.Drawing.Image)(resources.GetObject("btnFiltarSelecionados.Image")));
            this.btnFiltarSelecionados.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnFiltarSelecionados.Location = new System.Drawing.Point(451, 504);
            this.btnFiltarSelecionados.Name = "btnFiltarSelecionados";
            this.btnFiltarSelecionados.Size = new System.Drawing.Size(117, 40);
            this.btnFiltarSelecionados.TabIndex = 1645;
            this.btnFiltarSelecionados.Text = "&Filtrar Selecionados";
            this.btnFiltarSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFiltarSelecionados.UseVisualStyleBackColor = true;
            this.btnFiltarSelecionados.Click += new System.EventHandler(this.btnFiltarSelecionados_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.Location = new System.Drawing.Point(312, 505);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(117, 39);
            this.button1.TabIndex = 1644;
            this.button1.Text = "&Selecionar Todos";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmNfSaidaGeraNotaPreVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 575);
            this.Controls.Add(this.btnFiltarSelecionados);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.gridNfEC);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ctl_numero_nota_final);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.ctl_resultado);
            this.Controls.Add(this.lblTotalNf);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQuatidade);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtPessoa);
            this.Controls.Add(this.ctl_pessoa_id);
            this.Controls.Add(this.ctl_numero_nota_inicial);
            this.Controls.Add(this.groupBox15);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmNfSaidaGeraNotaPreVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gerar Nota Fiscal - Modelo 55 - (Pre-Vendas)";
            this.Load += new System.EventHandler(this.FrmNfSaidaGeraNota55_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNfSaidaGeraNota55_KeyDown);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtPessoa;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.TextBox ctl_numero_nota_inicial;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTotalNf;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        public System.Windows.Forms.TextBox ctl_resultado;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ctl_numero_nota_final;
        private System.Windows.Forms.DataGridView gridNfEC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.Button btnFiltarSelecionados;
        private System.Windows.Forms.Button button1;
    }
}
