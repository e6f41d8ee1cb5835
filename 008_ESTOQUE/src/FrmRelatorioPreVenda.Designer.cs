namespace ESTOQUE
{
    partial class FrmRelatorioPreVenda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRelatorioPreVenda));
            this.lblVendedor = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_sem_nota = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_fechadas = new System.Windows.Forms.RadioButton();
            this.ctl_abertas = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 235);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(150, 81);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(125, 80);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1595;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(64, 81);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_abertas);
            this.groupBox3.Controls.Add(this.ctl_fechadas);
            this.groupBox3.Controls.Add(this.ctl_sem_nota);
            this.groupBox3.Location = new System.Drawing.Point(3, 143);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(538, 58);
            this.groupBox3.TabIndex = 1612;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Status";
            // 
            // ctl_sem_nota
            // 
            this.ctl_sem_nota.AutoSize = true;
            this.ctl_sem_nota.Location = new System.Drawing.Point(9, 37);
            this.ctl_sem_nota.Name = "ctl_sem_nota";
            this.ctl_sem_nota.Size = new System.Drawing.Size(170, 17);
            this.ctl_sem_nota.TabIndex = 1613;
            this.ctl_sem_nota.Text = "Pendente de Emissão de Nota";
            this.ctl_sem_nota.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(508, 105);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 1617;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // ctl_empresa_id
            // 
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(64, 107);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(438, 21);
            this.ctl_empresa_id.TabIndex = 1616;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 1615;
            this.label4.Text = "Empresa";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1618;
            this.label1.Text = "Vendedor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_fechadas
            // 
            this.ctl_fechadas.AutoSize = true;
            this.ctl_fechadas.Checked = true;
            this.ctl_fechadas.Location = new System.Drawing.Point(393, 12);
            this.ctl_fechadas.Name = "ctl_fechadas";
            this.ctl_fechadas.Size = new System.Drawing.Size(72, 17);
            this.ctl_fechadas.TabIndex = 1614;
            this.ctl_fechadas.TabStop = true;
            this.ctl_fechadas.Text = "Fechadas";
            this.ctl_fechadas.UseVisualStyleBackColor = true;
            // 
            // ctl_abertas
            // 
            this.ctl_abertas.AutoSize = true;
            this.ctl_abertas.Location = new System.Drawing.Point(393, 35);
            this.ctl_abertas.Name = "ctl_abertas";
            this.ctl_abertas.Size = new System.Drawing.Size(74, 17);
            this.ctl_abertas.TabIndex = 1615;
            this.ctl_abertas.Text = "Em Aberto";
            this.ctl_abertas.UseVisualStyleBackColor = true;
            // 
            // FrmRelatorioPreVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 291);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVendedor);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.ctl_empresa_id);
            this.Controls.Add(this.ctl_vendedor_id);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Name = "FrmRelatorioPreVenda";
            this.Text = "Pré Venda";
            this.Load += new System.EventHandler(this.FrmRelatorioPreVenda_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.ctl_vendedor_id, 0);
            this.Controls.SetChildIndex(this.ctl_empresa_id, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lblVendedor, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox ctl_sem_nota;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ComboBox ctl_empresa_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_abertas;
        private System.Windows.Forms.RadioButton ctl_fechadas;
    }
}
