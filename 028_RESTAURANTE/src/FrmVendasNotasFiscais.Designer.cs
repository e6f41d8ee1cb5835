namespace RESTAURANTE
{
    partial class FrmVendasNotasFiscais
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVendasNotasFiscais));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_status_aberta = new System.Windows.Forms.RadioButton();
            this.ctl_status_fechada = new System.Windows.Forms.RadioButton();
            this.button9 = new System.Windows.Forms.Button();
            this.ctl_guia_id = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblVendedor = new System.Windows.Forms.Label();
            this.picVendedor = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_imprimir_arquivo = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVendedor)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ctl_imprimir_arquivo);
            this.panel1.Location = new System.Drawing.Point(3, 242);
            this.panel1.Size = new System.Drawing.Size(568, 52);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_imprimir_arquivo, 0);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Text = "&Imprimir";
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(472, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.groupBox1);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Controls.Add(this.ctl_guia_id);
            this.gbFiltro.Controls.Add(this.label8);
            this.gbFiltro.Controls.Add(this.lblVendedor);
            this.gbFiltro.Controls.Add(this.picVendedor);
            this.gbFiltro.Controls.Add(this.ctl_vendedor_id);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Location = new System.Drawing.Point(3, 58);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(591, 178);
            this.gbFiltro.TabIndex = 32;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_status_aberta);
            this.groupBox1.Controls.Add(this.ctl_status_fechada);
            this.groupBox1.Location = new System.Drawing.Point(95, 117);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 49);
            this.groupBox1.TabIndex = 1614;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status";
            // 
            // ctl_status_aberta
            // 
            this.ctl_status_aberta.AutoSize = true;
            this.ctl_status_aberta.Location = new System.Drawing.Point(138, 20);
            this.ctl_status_aberta.Name = "ctl_status_aberta";
            this.ctl_status_aberta.Size = new System.Drawing.Size(61, 17);
            this.ctl_status_aberta.TabIndex = 3;
            this.ctl_status_aberta.Text = "Abertas";
            this.ctl_status_aberta.UseVisualStyleBackColor = true;
            // 
            // ctl_status_fechada
            // 
            this.ctl_status_fechada.AutoSize = true;
            this.ctl_status_fechada.Checked = true;
            this.ctl_status_fechada.Location = new System.Drawing.Point(54, 19);
            this.ctl_status_fechada.Name = "ctl_status_fechada";
            this.ctl_status_fechada.Size = new System.Drawing.Size(72, 17);
            this.ctl_status_fechada.TabIndex = 2;
            this.ctl_status_fechada.TabStop = true;
            this.ctl_status_fechada.Text = "Fechadas";
            this.ctl_status_fechada.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(543, 67);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 1613;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // ctl_guia_id
            // 
            this.ctl_guia_id.FormattingEnabled = true;
            this.ctl_guia_id.Location = new System.Drawing.Point(95, 67);
            this.ctl_guia_id.Name = "ctl_guia_id";
            this.ctl_guia_id.Size = new System.Drawing.Size(427, 21);
            this.ctl_guia_id.TabIndex = 1612;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(55, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 1611;
            this.label8.Text = "Guia";
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(177, 41);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1592;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // picVendedor
            // 
            this.picVendedor.Image = ((System.Drawing.Image)(resources.GetObject("picVendedor.Image")));
            this.picVendedor.Location = new System.Drawing.Point(149, 38);
            this.picVendedor.Name = "picVendedor";
            this.picVendedor.Size = new System.Drawing.Size(19, 23);
            this.picVendedor.TabIndex = 1591;
            this.picVendedor.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(95, 38);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1590;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 141;
            this.label2.Text = "Vendedor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(543, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_imprimir_arquivo
            // 
            this.ctl_imprimir_arquivo.AutoSize = true;
            this.ctl_imprimir_arquivo.Location = new System.Drawing.Point(121, 24);
            this.ctl_imprimir_arquivo.Name = "ctl_imprimir_arquivo";
            this.ctl_imprimir_arquivo.Size = new System.Drawing.Size(121, 17);
            this.ctl_imprimir_arquivo.TabIndex = 151;
            this.ctl_imprimir_arquivo.Text = "Escolher Impressora";
            this.ctl_imprimir_arquivo.UseVisualStyleBackColor = true;
            // 
            // FrmVendasNotasFiscais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 296);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmVendasNotasFiscais";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vendas - Notas Fiscais";
            this.Load += new System.EventHandler(this.FrmVendasNotasFiscais_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVendasNotasFiscais_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVendedor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.PictureBox picVendedor;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.CheckBox ctl_imprimir_arquivo;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.ComboBox ctl_guia_id;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_status_aberta;
        private System.Windows.Forms.RadioButton ctl_status_fechada;
    }
}
