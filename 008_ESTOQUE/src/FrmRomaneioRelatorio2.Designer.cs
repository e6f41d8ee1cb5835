namespace ESTOQUE
{
    partial class FrmRomaneioRelatorio2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRomaneioRelatorio2));
            this.lblVendedor = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_nota_fiscal = new System.Windows.Forms.RadioButton();
            this.ctl_romaneios = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbFiltro.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 186);
            this.panel1.Size = new System.Drawing.Size(551, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(443, 9);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(147, 35);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(122, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1595;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(68, 34);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblVendedor);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.ctl_vendedor_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 58);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(551, 71);
            this.gbFiltro.TabIndex = 1596;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 1619;
            this.label6.Text = "Vendedor";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_nota_fiscal);
            this.groupBox3.Controls.Add(this.ctl_romaneios);
            this.groupBox3.Location = new System.Drawing.Point(9, 135);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(351, 43);
            this.groupBox3.TabIndex = 1597;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo";
            // 
            // ctl_nota_fiscal
            // 
            this.ctl_nota_fiscal.AutoSize = true;
            this.ctl_nota_fiscal.Location = new System.Drawing.Point(179, 19);
            this.ctl_nota_fiscal.Name = "ctl_nota_fiscal";
            this.ctl_nota_fiscal.Size = new System.Drawing.Size(88, 17);
            this.ctl_nota_fiscal.TabIndex = 3;
            this.ctl_nota_fiscal.Text = "Notas Fiscais";
            this.ctl_nota_fiscal.UseVisualStyleBackColor = true;
            // 
            // ctl_romaneios
            // 
            this.ctl_romaneios.AutoSize = true;
            this.ctl_romaneios.Checked = true;
            this.ctl_romaneios.Location = new System.Drawing.Point(57, 19);
            this.ctl_romaneios.Name = "ctl_romaneios";
            this.ctl_romaneios.Size = new System.Drawing.Size(78, 17);
            this.ctl_romaneios.TabIndex = 2;
            this.ctl_romaneios.TabStop = true;
            this.ctl_romaneios.Text = "Romaneios";
            this.ctl_romaneios.UseVisualStyleBackColor = true;
            // 
            // FrmRomaneioRelatorio2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 242);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmRomaneioRelatorio2";
            this.Text = "Relatorio de Romaneios";
            this.Load += new System.EventHandler(this.FrmVendasResumoPDV_Load);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_nota_fiscal;
        private System.Windows.Forms.RadioButton ctl_romaneios;
    }
}
