namespace ESTOQUE
{
    partial class FrmCurvaABCCompra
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
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.ctl_secao = new System.Windows.Forms.RadioButton();
            this.ctl_fornecedor = new System.Windows.Forms.RadioButton();
            this.ctl_produto_valor = new System.Windows.Forms.RadioButton();
            this.ctl_grupos = new System.Windows.Forms.RadioButton();
            this.ctl_estados = new System.Windows.Forms.RadioButton();
            this.ctl_produtos_quantidade = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_registros = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 204);
            this.panel1.Size = new System.Drawing.Size(500, 51);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(6, 8);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(206, 45);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(393, 8);
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(105, 20);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(6, 20);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_secao);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor);
            this.gbFiltro.Controls.Add(this.ctl_grupos);
            this.gbFiltro.Controls.Add(this.ctl_estados);
            this.gbFiltro.Controls.Add(this.ctl_produtos_quantidade);
            this.gbFiltro.Location = new System.Drawing.Point(9, 55);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(260, 143);
            this.gbFiltro.TabIndex = 147;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // ctl_secao
            // 
            this.ctl_secao.AutoSize = true;
            this.ctl_secao.Location = new System.Drawing.Point(20, 112);
            this.ctl_secao.Name = "ctl_secao";
            this.ctl_secao.Size = new System.Drawing.Size(56, 17);
            this.ctl_secao.TabIndex = 10;
            this.ctl_secao.Text = "Seção";
            this.ctl_secao.UseVisualStyleBackColor = true;
            // 
            // ctl_fornecedor
            // 
            this.ctl_fornecedor.AutoSize = true;
            this.ctl_fornecedor.Location = new System.Drawing.Point(20, 89);
            this.ctl_fornecedor.Name = "ctl_fornecedor";
            this.ctl_fornecedor.Size = new System.Drawing.Size(79, 17);
            this.ctl_fornecedor.TabIndex = 9;
            this.ctl_fornecedor.Text = "Fornecedor";
            this.ctl_fornecedor.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_valor
            // 
            this.ctl_produto_valor.AutoSize = true;
            this.ctl_produto_valor.Location = new System.Drawing.Point(287, 153);
            this.ctl_produto_valor.Name = "ctl_produto_valor";
            this.ctl_produto_valor.Size = new System.Drawing.Size(155, 17);
            this.ctl_produto_valor.TabIndex = 7;
            this.ctl_produto_valor.Text = "Produtos - Ordenar p/ Valor";
            this.ctl_produto_valor.UseVisualStyleBackColor = true;
            this.ctl_produto_valor.Visible = false;
            // 
            // ctl_grupos
            // 
            this.ctl_grupos.AutoSize = true;
            this.ctl_grupos.Location = new System.Drawing.Point(20, 43);
            this.ctl_grupos.Name = "ctl_grupos";
            this.ctl_grupos.Size = new System.Drawing.Size(59, 17);
            this.ctl_grupos.TabIndex = 6;
            this.ctl_grupos.Text = "Grupos";
            this.ctl_grupos.UseVisualStyleBackColor = true;
            // 
            // ctl_estados
            // 
            this.ctl_estados.AutoSize = true;
            this.ctl_estados.Location = new System.Drawing.Point(20, 66);
            this.ctl_estados.Name = "ctl_estados";
            this.ctl_estados.Size = new System.Drawing.Size(63, 17);
            this.ctl_estados.TabIndex = 5;
            this.ctl_estados.Text = "Estados";
            this.ctl_estados.UseVisualStyleBackColor = true;
            // 
            // ctl_produtos_quantidade
            // 
            this.ctl_produtos_quantidade.AutoSize = true;
            this.ctl_produtos_quantidade.Checked = true;
            this.ctl_produtos_quantidade.Location = new System.Drawing.Point(20, 19);
            this.ctl_produtos_quantidade.Name = "ctl_produtos_quantidade";
            this.ctl_produtos_quantidade.Size = new System.Drawing.Size(186, 17);
            this.ctl_produtos_quantidade.TabIndex = 1;
            this.ctl_produtos_quantidade.TabStop = true;
            this.ctl_produtos_quantidade.Text = "Produtos - Ordenar p/ Quantidade";
            this.ctl_produtos_quantidade.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ctl_registros);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(215, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 37);
            this.groupBox1.TabIndex = 148;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtrar os";
            this.groupBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Registros";
            // 
            // ctl_registros
            // 
            this.ctl_registros.Location = new System.Drawing.Point(161, 12);
            this.ctl_registros.Name = "ctl_registros";
            this.ctl_registros.Size = new System.Drawing.Size(30, 20);
            this.ctl_registros.TabIndex = 1;
            this.ctl_registros.Text = "50";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mostrar somente os Primeiros :";
            // 
            // FrmCurvaABCCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 258);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctl_produto_valor);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmCurvaABCCompra";
            this.Text = "Compras - Curva ABC";
            this.Load += new System.EventHandler(this.FrmCurvaABC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCurvaABC_KeyDown);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.ctl_produto_valor, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.RadioButton ctl_grupos;
        private System.Windows.Forms.RadioButton ctl_estados;
        private System.Windows.Forms.RadioButton ctl_produtos_quantidade;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctl_registros;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_produto_valor;
        private System.Windows.Forms.RadioButton ctl_fornecedor;
        private System.Windows.Forms.RadioButton ctl_secao;
    }
}
