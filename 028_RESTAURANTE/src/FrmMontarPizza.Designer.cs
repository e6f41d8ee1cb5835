namespace RESTAURANTE
{
    partial class FrmMontarPizza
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMontarPizza));
            this.btnSair = new System.Windows.Forms.Button();
            this.btnFinalizar = new System.Windows.Forms.Button();
            this.gridPizza = new System.Windows.Forms.DataGridView();
            this.gbTipoPizza = new System.Windows.Forms.GroupBox();
            this.ctl_m = new System.Windows.Forms.RadioButton();
            this.ctl_g = new System.Windows.Forms.RadioButton();
            this.ctl_p = new System.Windows.Forms.RadioButton();
            this.edtQuantidade = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ListaPizzas = new System.Windows.Forms.ListBox();
            this.bntTeclado = new System.Windows.Forms.Button();
            this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_observacoes = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridPizza)).BeginInit();
            this.gbTipoPizza.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.Transparent;
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSair.Location = new System.Drawing.Point(544, 693);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(139, 32);
            this.btnSair.TabIndex = 40;
            this.btnSair.TabStop = false;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.BackColor = System.Drawing.Color.Transparent;
            this.btnFinalizar.FlatAppearance.BorderSize = 0;
            this.btnFinalizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinalizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinalizar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFinalizar.Location = new System.Drawing.Point(305, 673);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new System.Drawing.Size(224, 48);
            this.btnFinalizar.TabIndex = 39;
            this.btnFinalizar.TabStop = false;
            this.btnFinalizar.UseVisualStyleBackColor = false;
            this.btnFinalizar.Click += new System.EventHandler(this.btnFinalizar_Click);
            // 
            // gridPizza
            // 
            this.gridPizza.AllowUserToAddRows = false;
            this.gridPizza.AllowUserToDeleteRows = false;
            this.gridPizza.BackgroundColor = System.Drawing.Color.White;
            this.gridPizza.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPizza.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridPizza.Location = new System.Drawing.Point(38, 238);
            this.gridPizza.Name = "gridPizza";
            this.gridPizza.Size = new System.Drawing.Size(263, 400);
            this.gridPizza.TabIndex = 4;
            this.gridPizza.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPizza_CellDoubleClick);
            // 
            // gbTipoPizza
            // 
            this.gbTipoPizza.BackColor = System.Drawing.Color.White;
            this.gbTipoPizza.Controls.Add(this.ctl_m);
            this.gbTipoPizza.Controls.Add(this.ctl_g);
            this.gbTipoPizza.Controls.Add(this.ctl_p);
            this.gbTipoPizza.Location = new System.Drawing.Point(650, 504);
            this.gbTipoPizza.Name = "gbTipoPizza";
            this.gbTipoPizza.Size = new System.Drawing.Size(113, 120);
            this.gbTipoPizza.TabIndex = 56;
            this.gbTipoPizza.TabStop = false;
            // 
            // ctl_m
            // 
            this.ctl_m.AutoSize = true;
            this.ctl_m.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_m.Location = new System.Drawing.Point(18, 53);
            this.ctl_m.Name = "ctl_m";
            this.ctl_m.Size = new System.Drawing.Size(47, 29);
            this.ctl_m.TabIndex = 2;
            this.ctl_m.Text = "M";
            this.ctl_m.UseVisualStyleBackColor = true;
            this.ctl_m.Click += new System.EventHandler(this.ctl_m_Click);
            // 
            // ctl_g
            // 
            this.ctl_g.AutoSize = true;
            this.ctl_g.Checked = true;
            this.ctl_g.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_g.Location = new System.Drawing.Point(18, 85);
            this.ctl_g.Name = "ctl_g";
            this.ctl_g.Size = new System.Drawing.Size(45, 29);
            this.ctl_g.TabIndex = 1;
            this.ctl_g.TabStop = true;
            this.ctl_g.Text = "G";
            this.ctl_g.UseVisualStyleBackColor = true;
            this.ctl_g.Click += new System.EventHandler(this.ctl_g_Click);
            // 
            // ctl_p
            // 
            this.ctl_p.AutoSize = true;
            this.ctl_p.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_p.Location = new System.Drawing.Point(18, 18);
            this.ctl_p.Name = "ctl_p";
            this.ctl_p.Size = new System.Drawing.Size(43, 29);
            this.ctl_p.TabIndex = 0;
            this.ctl_p.Text = "P";
            this.ctl_p.UseVisualStyleBackColor = true;
            this.ctl_p.Click += new System.EventHandler(this.ctl_p_Click);
            // 
            // edtQuantidade
            // 
            this.edtQuantidade.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtQuantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtQuantidade.Location = new System.Drawing.Point(668, 382);
            this.edtQuantidade.Name = "edtQuantidade";
            this.edtQuantidade.Size = new System.Drawing.Size(95, 28);
            this.edtQuantidade.TabIndex = 55;
            this.edtQuantidade.Text = "1";
            this.edtQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ListaPizzas);
            this.panel1.Location = new System.Drawing.Point(331, 238);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 400);
            this.panel1.TabIndex = 57;
            // 
            // ListaPizzas
            // 
            this.ListaPizzas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListaPizzas.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaPizzas.FormattingEnabled = true;
            this.ListaPizzas.ItemHeight = 25;
            this.ListaPizzas.Location = new System.Drawing.Point(0, 0);
            this.ListaPizzas.Name = "ListaPizzas";
            this.ListaPizzas.Size = new System.Drawing.Size(266, 400);
            this.ListaPizzas.TabIndex = 1642;
            // 
            // bntTeclado
            // 
            this.bntTeclado.BackColor = System.Drawing.Color.Transparent;
            this.bntTeclado.FlatAppearance.BorderSize = 0;
            this.bntTeclado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntTeclado.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bntTeclado.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntTeclado.Location = new System.Drawing.Point(688, 197);
            this.bntTeclado.Name = "bntTeclado";
            this.bntTeclado.Size = new System.Drawing.Size(65, 83);
            this.bntTeclado.TabIndex = 165;
            this.bntTeclado.TabStop = false;
            this.bntTeclado.UseVisualStyleBackColor = false;
            this.bntTeclado.Click += new System.EventHandler(this.bntTeclado_Click);
            // 
            // gridCardapioImpressora
            // 
            this.gridCardapioImpressora.AllowUserToAddRows = false;
            this.gridCardapioImpressora.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCardapioImpressora.Location = new System.Drawing.Point(546, 64);
            this.gridCardapioImpressora.Name = "gridCardapioImpressora";
            this.gridCardapioImpressora.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCardapioImpressora.Size = new System.Drawing.Size(217, 46);
            this.gridCardapioImpressora.TabIndex = 1674;
            this.gridCardapioImpressora.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.ctl_observacoes);
            this.groupBox1.Location = new System.Drawing.Point(12, 644);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 81);
            this.groupBox1.TabIndex = 1675;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Observações";
            // 
            // ctl_observacoes
            // 
            this.ctl_observacoes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_observacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_observacoes.Location = new System.Drawing.Point(6, 19);
            this.ctl_observacoes.Multiline = true;
            this.ctl_observacoes.Name = "ctl_observacoes";
            this.ctl_observacoes.Size = new System.Drawing.Size(275, 56);
            this.ctl_observacoes.TabIndex = 56;
            // 
            // FrmMontarPizza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(816, 737);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gridCardapioImpressora);
            this.Controls.Add(this.bntTeclado);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.edtQuantidade);
            this.Controls.Add(this.gbTipoPizza);
            this.Controls.Add(this.gridPizza);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnFinalizar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMontarPizza";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Montar PIZZA";
            this.Load += new System.EventHandler(this.FrmMontarPizza_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMontarPizza_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridPizza)).EndInit();
            this.gbTipoPizza.ResumeLayout(false);
            this.gbTipoPizza.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        public static int IdContaMesa;
        private POJOS.ContaMesa rmContaMesa;
        private DB.ConexaoSql conexaoSQL_TRAN;
        private System.Data.SqlClient.SqlConnection conn_TRAN;
        private DAO.ContaMesaDAO rmContaMesaDAO;
        private DAO.ContaMesaItensDAO rmContaMesaItensDAO;
        private DAO.MesaDAO rmMesaDAO;
        private System.Data.SqlClient.SqlTransaction tran;
        private string _NomeMesa = "";
        private int _IdVendedor;
        private int _pessoa_id;
        private System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunas = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnFinalizar;
        private System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
        private System.Windows.Forms.TextBox edtQuantidade;
        private System.Windows.Forms.DataGridView gridPizza;
        private BLL.GerenciadorMesaBLL gerenciadorMesaBLL = new BLL.GerenciadorMesaBLL();
        private System.Windows.Forms.GroupBox gbTipoPizza;
        private System.Windows.Forms.RadioButton ctl_m;
        private System.Windows.Forms.RadioButton ctl_g;
        private System.Windows.Forms.RadioButton ctl_p;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox ListaPizzas;
        decimal _Quantidade = 1;
        private System.Windows.Forms.Button bntTeclado;
        private System.Windows.Forms.DataGridView gridCardapioImpressora;
        System.Collections.Generic.List<POJOS.ImprimeComanda> ListaImprimeComanda = new System.Collections.Generic.List<POJOS.ImprimeComanda>();
        System.Collections.Generic.List<POJOS.CardapioItens> ListaCardapioProduto = new System.Collections.Generic.List<POJOS.CardapioItens>();
        decimal ComissaoGarcon;
        private decimal _taxa_entrega;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ctl_observacoes;
        private int SetorId;

    }
}
