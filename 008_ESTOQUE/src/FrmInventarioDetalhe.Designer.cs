namespace ESTOQUE
{
    partial class FrmInventarioDetalhe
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInventarioDetalhe));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.v = new System.Windows.Forms.TabPage();
            this.lbl_total_itens = new System.Windows.Forms.Label();
            this.lbl_total_inventario = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridInventario = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.ctl_preco_custo = new MaskedNumber.MaskedNumber();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_quantidade = new System.Windows.Forms.TextBox();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.txtCodProduto = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.ctl_data_inventario = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_balanco = new System.Windows.Forms.Label();
            this.ctl_nome_inventario = new System.Windows.Forms.TextBox();
            this.lbl_nome_inventario = new System.Windows.Forms.Label();
            this.ctl_inventario_id = new System.Windows.Forms.TextBox();
            this.lbl_inventario_id = new System.Windows.Forms.Label();
            this.ctl_importar_txt = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.ctl_exportar = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.v.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInventario)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gbProduto.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ctl_exportar);
            this.panel1.Controls.Add(this.ctl_importar_txt);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Location = new System.Drawing.Point(1, 535);
            this.panel1.Size = new System.Drawing.Size(804, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_importar_txt, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_exportar, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(705, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.v);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 64);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(797, 451);
            this.tabControl1.TabIndex = 46;
            // 
            // v
            // 
            this.v.Controls.Add(this.lbl_total_itens);
            this.v.Controls.Add(this.lbl_total_inventario);
            this.v.Controls.Add(this.label3);
            this.v.Controls.Add(this.label2);
            this.v.Controls.Add(this.gridInventario);
            this.v.Location = new System.Drawing.Point(4, 22);
            this.v.Name = "v";
            this.v.Padding = new System.Windows.Forms.Padding(3);
            this.v.Size = new System.Drawing.Size(789, 425);
            this.v.TabIndex = 0;
            this.v.Text = "Produtos";
            this.v.UseVisualStyleBackColor = true;
            // 
            // lbl_total_itens
            // 
            this.lbl_total_itens.AutoSize = true;
            this.lbl_total_itens.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_itens.Location = new System.Drawing.Point(173, 385);
            this.lbl_total_itens.Name = "lbl_total_itens";
            this.lbl_total_itens.Size = new System.Drawing.Size(17, 17);
            this.lbl_total_itens.TabIndex = 99;
            this.lbl_total_itens.Text = "0";
            // 
            // lbl_total_inventario
            // 
            this.lbl_total_inventario.AutoSize = true;
            this.lbl_total_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_inventario.Location = new System.Drawing.Point(694, 385);
            this.lbl_total_inventario.Name = "lbl_total_inventario";
            this.lbl_total_inventario.Size = new System.Drawing.Size(40, 17);
            this.lbl_total_inventario.TabIndex = 98;
            this.lbl_total_inventario.Text = "0,00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(423, 385);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 17);
            this.label3.TabIndex = 97;
            this.label3.Text = "Valor Total do Inventário:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(21, 385);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 96;
            this.label2.Text = "Total de Itens:";
            // 
            // gridInventario
            // 
            this.gridInventario.AllowUserToAddRows = false;
            this.gridInventario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridInventario.ContextMenuStrip = this.contextMenuStrip1;
            this.gridInventario.Location = new System.Drawing.Point(6, 6);
            this.gridInventario.Name = "gridInventario";
            this.gridInventario.Size = new System.Drawing.Size(777, 358);
            this.gridInventario.TabIndex = 95;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirItemToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 26);
            // 
            // excluirItemToolStripMenuItem
            // 
            this.excluirItemToolStripMenuItem.Name = "excluirItemToolStripMenuItem";
            this.excluirItemToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.excluirItemToolStripMenuItem.Text = "Excluir Item";
            this.excluirItemToolStripMenuItem.Click += new System.EventHandler(this.excluirItemToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbProduto);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(789, 425);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Lançamento";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.ctl_preco_custo);
            this.gbProduto.Controls.Add(this.label6);
            this.gbProduto.Controls.Add(this.ctl_nome_produto);
            this.gbProduto.Controls.Add(this.label5);
            this.gbProduto.Controls.Add(this.button5);
            this.gbProduto.Controls.Add(this.label1);
            this.gbProduto.Controls.Add(this.ctl_quantidade);
            this.gbProduto.Controls.Add(this.ctl_ean);
            this.gbProduto.Controls.Add(this.txtCodProduto);
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.lblCodigo);
            this.gbProduto.Location = new System.Drawing.Point(26, 29);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(729, 62);
            this.gbProduto.TabIndex = 96;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Novo Produto";
            // 
            // ctl_preco_custo
            // 
            this.ctl_preco_custo.CustomFormat = "0:0";
            this.ctl_preco_custo.Format = MaskedNumber.MaskedNumberFormat.Custom;
            this.ctl_preco_custo.Location = new System.Drawing.Point(557, 34);
            this.ctl_preco_custo.Name = "ctl_preco_custo";
            this.ctl_preco_custo.Size = new System.Drawing.Size(90, 20);
            this.ctl_preco_custo.TabIndex = 6;
            this.ctl_preco_custo.Text = "0,0000";
            this.ctl_preco_custo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(180, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 17);
            this.label6.TabIndex = 1564;
            this.label6.Text = "Descricao";
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.Location = new System.Drawing.Point(179, 35);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(372, 20);
            this.ctl_nome_produto.TabIndex = 5;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(554, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 17);
            this.label5.TabIndex = 1562;
            this.label5.Text = "Pr.Custo";
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(516, 12);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 21);
            this.button5.TabIndex = 1560;
            this.button5.Text = "F2";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(650, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 17);
            this.label1.TabIndex = 93;
            this.label1.Text = "Quant.";
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.Location = new System.Drawing.Point(653, 33);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(70, 20);
            this.ctl_quantidade.TabIndex = 7;
            this.ctl_quantidade.Tag = "0";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(80, 34);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(99, 20);
            this.ctl_ean.TabIndex = 4;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            // 
            // txtCodProduto
            // 
            this.txtCodProduto.Location = new System.Drawing.Point(10, 34);
            this.txtCodProduto.Name = "txtCodProduto";
            this.txtCodProduto.Size = new System.Drawing.Size(64, 20);
            this.txtCodProduto.TabIndex = 3;
            this.txtCodProduto.TextChanged += new System.EventHandler(this.txtCodProduto_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(77, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Cod.Barra";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(7, 14);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(58, 17);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código";
            // 
            // ctl_data_inventario
            // 
            this.ctl_data_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_inventario.Location = new System.Drawing.Point(81, 37);
            this.ctl_data_inventario.Mask = "00/00/0000";
            this.ctl_data_inventario.Name = "ctl_data_inventario";
            this.ctl_data_inventario.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inventario.TabIndex = 41;
            this.ctl_data_inventario.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_balanco
            // 
            this.lbl_data_balanco.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_balanco.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_balanco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_balanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_balanco.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_balanco.Location = new System.Drawing.Point(12, 36);
            this.lbl_data_balanco.Name = "lbl_data_balanco";
            this.lbl_data_balanco.Size = new System.Drawing.Size(63, 20);
            this.lbl_data_balanco.TabIndex = 45;
            this.lbl_data_balanco.Text = "Data";
            this.lbl_data_balanco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_inventario
            // 
            this.ctl_nome_inventario.BackColor = System.Drawing.Color.White;
            this.ctl_nome_inventario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_inventario.Location = new System.Drawing.Point(225, 38);
            this.ctl_nome_inventario.MaxLength = 60;
            this.ctl_nome_inventario.Name = "ctl_nome_inventario";
            this.ctl_nome_inventario.Size = new System.Drawing.Size(448, 20);
            this.ctl_nome_inventario.TabIndex = 42;
            // 
            // lbl_nome_inventario
            // 
            this.lbl_nome_inventario.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_inventario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_inventario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_inventario.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_inventario.Location = new System.Drawing.Point(156, 37);
            this.lbl_nome_inventario.Name = "lbl_nome_inventario";
            this.lbl_nome_inventario.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_inventario.TabIndex = 44;
            this.lbl_nome_inventario.Text = "Descrição";
            this.lbl_nome_inventario.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_inventario_id
            // 
            this.ctl_inventario_id.Enabled = false;
            this.ctl_inventario_id.Location = new System.Drawing.Point(81, 6);
            this.ctl_inventario_id.Name = "ctl_inventario_id";
            this.ctl_inventario_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_inventario_id.TabIndex = 40;
            this.ctl_inventario_id.Tag = "0";
            this.ctl_inventario_id.TextChanged += new System.EventHandler(this.ctl_inventario_id_TextChanged);
            this.ctl_inventario_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_inventario_id_KeyPress);
            // 
            // lbl_inventario_id
            // 
            this.lbl_inventario_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_inventario_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_inventario_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_inventario_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_inventario_id.Location = new System.Drawing.Point(12, 6);
            this.lbl_inventario_id.Name = "lbl_inventario_id";
            this.lbl_inventario_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_inventario_id.TabIndex = 43;
            this.lbl_inventario_id.Text = "Código";
            this.lbl_inventario_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_importar_txt
            // 
            this.ctl_importar_txt.Image = ((System.Drawing.Image)(resources.GetObject("ctl_importar_txt.Image")));
            this.ctl_importar_txt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_importar_txt.Location = new System.Drawing.Point(400, 3);
            this.ctl_importar_txt.Name = "ctl_importar_txt";
            this.ctl_importar_txt.Size = new System.Drawing.Size(93, 39);
            this.ctl_importar_txt.TabIndex = 45;
            this.ctl_importar_txt.TabStop = false;
            this.ctl_importar_txt.Text = "Importar";
            this.ctl_importar_txt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_importar_txt.UseVisualStyleBackColor = true;
            this.ctl_importar_txt.Click += new System.EventHandler(this.ctl_importar_txt_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = global::ESTOQUE.Properties.Resources.printer;
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new System.Drawing.Point(598, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(93, 39);
            this.btnImprimir.TabIndex = 44;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // ctl_exportar
            // 
            this.ctl_exportar.Image = global::ESTOQUE.Properties.Resources.wizard;
            this.ctl_exportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_exportar.Location = new System.Drawing.Point(499, 3);
            this.ctl_exportar.Name = "ctl_exportar";
            this.ctl_exportar.Size = new System.Drawing.Size(93, 39);
            this.ctl_exportar.TabIndex = 46;
            this.ctl_exportar.TabStop = false;
            this.ctl_exportar.Text = "Exportar";
            this.ctl_exportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_exportar.UseVisualStyleBackColor = true;
            this.ctl_exportar.Click += new System.EventHandler(this.ctl_exportar_Click);
            // 
            // FrmInventarioDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(839, 585);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ctl_data_inventario);
            this.Controls.Add(this.lbl_data_balanco);
            this.Controls.Add(this.ctl_nome_inventario);
            this.Controls.Add(this.lbl_nome_inventario);
            this.Controls.Add(this.ctl_inventario_id);
            this.Controls.Add(this.lbl_inventario_id);
            this.Name = "FrmInventarioDetalhe";
            this.Text = "Inventário";
            this.Load += new System.EventHandler(this.FrmInventarioDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_inventario_id, 0);
            this.Controls.SetChildIndex(this.ctl_inventario_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_inventario, 0);
            this.Controls.SetChildIndex(this.ctl_nome_inventario, 0);
            this.Controls.SetChildIndex(this.lbl_data_balanco, 0);
            this.Controls.SetChildIndex(this.ctl_data_inventario, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.v.ResumeLayout(false);
            this.v.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInventario)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage v;
        private System.Windows.Forms.Label lbl_total_itens;
        private System.Windows.Forms.Label lbl_total_inventario;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridInventario;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_quantidade;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox txtCodProduto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.MaskedTextBox ctl_data_inventario;
        private System.Windows.Forms.Label lbl_data_balanco;
        private System.Windows.Forms.TextBox ctl_nome_inventario;
        private System.Windows.Forms.Label lbl_nome_inventario;
        private System.Windows.Forms.TextBox ctl_inventario_id;
        private System.Windows.Forms.Label lbl_inventario_id;
        private System.Windows.Forms.Button ctl_importar_txt;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirItemToolStripMenuItem;
        private System.Windows.Forms.Button ctl_exportar;
    }
}
