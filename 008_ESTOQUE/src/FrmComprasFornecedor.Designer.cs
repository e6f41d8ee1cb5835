namespace ESTOQUE
{
    partial class FrmComprasFornecedor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComprasFornecedor));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_fiscal_id = new System.Windows.Forms.ComboBox();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 200);
            this.panel1.Size = new System.Drawing.Size(471, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(369, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_natureza_operacao_id);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_fiscal_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(471, 114);
            this.gbFiltro.TabIndex = 33;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(432, 72);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 152;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_natureza_operacao_id
            // 
            this.ctl_natureza_operacao_id.FormattingEnabled = true;
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(71, 72);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_natureza_operacao_id.TabIndex = 151;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 150;
            this.label4.Text = "Nat. Op.";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(432, 45);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 145;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 142;
            this.label1.Text = "Modelo";
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(432, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 141;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_tipo_documento_fiscal_id
            // 
            this.ctl_tipo_documento_fiscal_id.FormattingEnabled = true;
            this.ctl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(71, 18);
            this.ctl_tipo_documento_fiscal_id.Name = "ctl_tipo_documento_fiscal_id";
            this.ctl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_tipo_documento_fiscal_id.TabIndex = 4;
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new System.Drawing.Point(150, 48);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(95, 17);
            this.lblFornecedor.TabIndex = 1612;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(129, 46);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1611;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(71, 47);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1610;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 1608;
            this.label7.Text = "Fornecedor";
            // 
            // FrmComprasFornecedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 256);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmComprasFornecedor";
            this.Text = "Compras - Fornecedor";
            this.Load += new System.EventHandler(this.FrmComprasFormaPagamento_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_tipo_documento_fiscal_id;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox ctl_natureza_operacao_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_fornecedor_id;
        private System.Windows.Forms.Label label7;
    }
}
