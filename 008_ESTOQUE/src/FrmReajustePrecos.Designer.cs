namespace ESTOQUE
{
    partial class FrmReajustePrecos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReajustePrecos));
            this.gpTipo = new System.Windows.Forms.GroupBox();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_fornecedor = new System.Windows.Forms.RadioButton();
            this.ctl_fabricante = new System.Windows.Forms.RadioButton();
            this.ctl_grupo = new System.Windows.Forms.RadioButton();
            this.gbProdutoGrupo = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_subgrupo_id = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.btnFiltarSelecionados = new System.Windows.Forms.Button();
            this.gbFabricante = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_fabricante_id = new System.Windows.Forms.ComboBox();
            this.gbFornecedor = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_fornecedor_id = new System.Windows.Forms.ComboBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.gbPercentual = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_percentual = new MaskedNumber.MaskedNumber();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_preco_custo = new System.Windows.Forms.RadioButton();
            this.ctl_custo_final = new System.Windows.Forms.RadioButton();
            this.ctl_preco_venda = new System.Windows.Forms.RadioButton();
            this.ctl_custo_liquido = new System.Windows.Forms.RadioButton();
            this.ctl_preco_atacado = new System.Windows.Forms.RadioButton();
            this.ctl_opt_patacado = new System.Windows.Forms.RadioButton();
            this.ctl_opt_pvenda = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gpTipo.SuspendLayout();
            this.gbProdutoGrupo.SuspendLayout();
            this.gbFabricante.SuspendLayout();
            this.gbFornecedor.SuspendLayout();
            this.gbPercentual.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpTipo
            // 
            this.gpTipo.Controls.Add(this.ctl_todos);
            this.gpTipo.Controls.Add(this.ctl_fornecedor);
            this.gpTipo.Controls.Add(this.ctl_fabricante);
            this.gpTipo.Controls.Add(this.ctl_grupo);
            this.gpTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpTipo.Location = new System.Drawing.Point(40, 8);
            this.gpTipo.Name = "gpTipo";
            this.gpTipo.Size = new System.Drawing.Size(163, 107);
            this.gpTipo.TabIndex = 1;
            this.gpTipo.TabStop = false;
            this.gpTipo.Text = "Tipo";
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(27, 19);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(131, 17);
            this.ctl_todos.TabIndex = 5;
            this.ctl_todos.Text = "Todos os Produtos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            this.ctl_todos.CheckedChanged += new System.EventHandler(this.ctl_todos_CheckedChanged);
            // 
            // ctl_fornecedor
            // 
            this.ctl_fornecedor.AutoSize = true;
            this.ctl_fornecedor.Location = new System.Drawing.Point(27, 86);
            this.ctl_fornecedor.Name = "ctl_fornecedor";
            this.ctl_fornecedor.Size = new System.Drawing.Size(89, 17);
            this.ctl_fornecedor.TabIndex = 4;
            this.ctl_fornecedor.Text = "Fornecedor";
            this.ctl_fornecedor.UseVisualStyleBackColor = true;
            this.ctl_fornecedor.CheckedChanged += new System.EventHandler(this.ctl_fornecedor_CheckedChanged);
            // 
            // ctl_fabricante
            // 
            this.ctl_fabricante.AutoSize = true;
            this.ctl_fabricante.Location = new System.Drawing.Point(27, 63);
            this.ctl_fabricante.Name = "ctl_fabricante";
            this.ctl_fabricante.Size = new System.Drawing.Size(85, 17);
            this.ctl_fabricante.TabIndex = 3;
            this.ctl_fabricante.Text = "Fabricante";
            this.ctl_fabricante.UseVisualStyleBackColor = true;
            this.ctl_fabricante.CheckedChanged += new System.EventHandler(this.ctl_fabricante_CheckedChanged);
            // 
            // ctl_grupo
            // 
            this.ctl_grupo.AutoSize = true;
            this.ctl_grupo.Checked = true;
            this.ctl_grupo.Location = new System.Drawing.Point(27, 40);
            this.ctl_grupo.Name = "ctl_grupo";
            this.ctl_grupo.Size = new System.Drawing.Size(59, 17);
            this.ctl_grupo.TabIndex = 2;
            this.ctl_grupo.TabStop = true;
            this.ctl_grupo.Text = "Grupo";
            this.ctl_grupo.UseVisualStyleBackColor = true;
            this.ctl_grupo.CheckedChanged += new System.EventHandler(this.ctl_grupo_CheckedChanged);
            // 
            // gbProdutoGrupo
            // 
            this.gbProdutoGrupo.Controls.Add(this.label3);
            this.gbProdutoGrupo.Controls.Add(this.label2);
            this.gbProdutoGrupo.Controls.Add(this.button4);
            this.gbProdutoGrupo.Controls.Add(this.ctl_subgrupo_id);
            this.gbProdutoGrupo.Controls.Add(this.button3);
            this.gbProdutoGrupo.Controls.Add(this.ctl_grupo_id);
            this.gbProdutoGrupo.Location = new System.Drawing.Point(209, 11);
            this.gbProdutoGrupo.Name = "gbProdutoGrupo";
            this.gbProdutoGrupo.Size = new System.Drawing.Size(392, 100);
            this.gbProdutoGrupo.TabIndex = 3;
            this.gbProdutoGrupo.TabStop = false;
            this.gbProdutoGrupo.Text = "Produto - Grupo";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 154;
            this.label3.Text = "Sub. Grupo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 153;
            this.label2.Text = "Grupo";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(352, 56);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 152;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Enabled = false;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new System.Drawing.Point(71, 56);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_subgrupo_id.TabIndex = 151;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(352, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 150;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(71, 22);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_grupo_id.TabIndex = 149;
            this.ctl_grupo_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_id_SelectedIndexChanged);
            // 
            // btnFiltarSelecionados
            // 
            this.btnFiltarSelecionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltarSelecionados.Image = global::ESTOQUE.Properties.Resources._15_Tick_32x32;
            this.btnFiltarSelecionados.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnFiltarSelecionados.Location = new System.Drawing.Point(508, 148);
            this.btnFiltarSelecionados.Name = "btnFiltarSelecionados";
            this.btnFiltarSelecionados.Size = new System.Drawing.Size(93, 39);
            this.btnFiltarSelecionados.TabIndex = 40;
            this.btnFiltarSelecionados.Text = "&Confirmar";
            this.btnFiltarSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFiltarSelecionados.UseVisualStyleBackColor = true;
            this.btnFiltarSelecionados.Click += new System.EventHandler(this.btnFiltarSelecionados_Click);
            // 
            // gbFabricante
            // 
            this.gbFabricante.Controls.Add(this.label4);
            this.gbFabricante.Controls.Add(this.button2);
            this.gbFabricante.Controls.Add(this.ctl_fabricante_id);
            this.gbFabricante.Location = new System.Drawing.Point(203, 12);
            this.gbFabricante.Name = "gbFabricante";
            this.gbFabricante.Size = new System.Drawing.Size(392, 96);
            this.gbFabricante.TabIndex = 41;
            this.gbFabricante.TabStop = false;
            this.gbFabricante.Text = "Fabricante";
            this.gbFabricante.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 153;
            this.label4.Text = "Fabricante";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(352, 30);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 150;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_fabricante_id
            // 
            this.ctl_fabricante_id.FormattingEnabled = true;
            this.ctl_fabricante_id.Location = new System.Drawing.Point(71, 30);
            this.ctl_fabricante_id.Name = "ctl_fabricante_id";
            this.ctl_fabricante_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_fabricante_id.TabIndex = 149;
            // 
            // gbFornecedor
            // 
            this.gbFornecedor.Controls.Add(this.label1);
            this.gbFornecedor.Controls.Add(this.button1);
            this.gbFornecedor.Controls.Add(this.ctl_fornecedor_id);
            this.gbFornecedor.Location = new System.Drawing.Point(209, 12);
            this.gbFornecedor.Name = "gbFornecedor";
            this.gbFornecedor.Size = new System.Drawing.Size(392, 96);
            this.gbFornecedor.TabIndex = 42;
            this.gbFornecedor.TabStop = false;
            this.gbFornecedor.Text = "Forncedor";
            this.gbFornecedor.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 153;
            this.label1.Text = "Fornecedor";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(352, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 150;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.FormattingEnabled = true;
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(71, 30);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_fornecedor_id.TabIndex = 149;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(508, 197);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 43;
            this.btnSair.Text = "&Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click_1);
            // 
            // gbPercentual
            // 
            this.gbPercentual.Controls.Add(this.label5);
            this.gbPercentual.Controls.Add(this.ctl_percentual);
            this.gbPercentual.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPercentual.Location = new System.Drawing.Point(280, 118);
            this.gbPercentual.Name = "gbPercentual";
            this.gbPercentual.Size = new System.Drawing.Size(172, 55);
            this.gbPercentual.TabIndex = 44;
            this.gbPercentual.TabStop = false;
            this.gbPercentual.Text = "Percentual %";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(130, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 20);
            this.label5.TabIndex = 45;
            this.label5.Text = "%";
            // 
            // ctl_percentual
            // 
            this.ctl_percentual.CustomFormat = "0:0";
            this.ctl_percentual.Format = MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_percentual.Location = new System.Drawing.Point(34, 25);
            this.ctl_percentual.Name = "ctl_percentual";
            this.ctl_percentual.Size = new System.Drawing.Size(90, 26);
            this.ctl_percentual.TabIndex = 80;
            this.ctl_percentual.Text = "0,0000";
            this.ctl_percentual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_preco_atacado);
            this.groupBox1.Controls.Add(this.ctl_preco_custo);
            this.groupBox1.Controls.Add(this.ctl_custo_final);
            this.groupBox1.Controls.Add(this.ctl_preco_venda);
            this.groupBox1.Controls.Add(this.ctl_custo_liquido);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(44, 121);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 127);
            this.groupBox1.TabIndex = 45;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Aplicar Reajuste a Partir do Preço";
            // 
            // ctl_preco_custo
            // 
            this.ctl_preco_custo.AutoSize = true;
            this.ctl_preco_custo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_custo.Location = new System.Drawing.Point(7, 19);
            this.ctl_preco_custo.Name = "ctl_preco_custo";
            this.ctl_preco_custo.Size = new System.Drawing.Size(109, 17);
            this.ctl_preco_custo.TabIndex = 3;
            this.ctl_preco_custo.Text = "Custo Fornecedor";
            this.ctl_preco_custo.UseVisualStyleBackColor = true;
            // 
            // ctl_custo_final
            // 
            this.ctl_custo_final.AutoSize = true;
            this.ctl_custo_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_final.Location = new System.Drawing.Point(7, 53);
            this.ctl_custo_final.Name = "ctl_custo_final";
            this.ctl_custo_final.Size = new System.Drawing.Size(77, 17);
            this.ctl_custo_final.TabIndex = 2;
            this.ctl_custo_final.Text = "Custo Final";
            this.ctl_custo_final.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.AutoSize = true;
            this.ctl_preco_venda.Checked = true;
            this.ctl_preco_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_venda.Location = new System.Drawing.Point(7, 88);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(102, 17);
            this.ctl_preco_venda.TabIndex = 1;
            this.ctl_preco_venda.Text = "Preço de Venda";
            this.ctl_preco_venda.UseVisualStyleBackColor = true;
            // 
            // ctl_custo_liquido
            // 
            this.ctl_custo_liquido.AutoSize = true;
            this.ctl_custo_liquido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_liquido.Location = new System.Drawing.Point(7, 35);
            this.ctl_custo_liquido.Name = "ctl_custo_liquido";
            this.ctl_custo_liquido.Size = new System.Drawing.Size(91, 17);
            this.ctl_custo_liquido.TabIndex = 0;
            this.ctl_custo_liquido.Text = "Custo Líquido";
            this.ctl_custo_liquido.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_atacado
            // 
            this.ctl_preco_atacado.AutoSize = true;
            this.ctl_preco_atacado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_atacado.Location = new System.Drawing.Point(7, 70);
            this.ctl_preco_atacado.Name = "ctl_preco_atacado";
            this.ctl_preco_atacado.Size = new System.Drawing.Size(111, 17);
            this.ctl_preco_atacado.TabIndex = 4;
            this.ctl_preco_atacado.Text = "Preço de Atacado";
            this.ctl_preco_atacado.UseVisualStyleBackColor = true;
            // 
            // ctl_opt_patacado
            // 
            this.ctl_opt_patacado.AutoSize = true;
            this.ctl_opt_patacado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_opt_patacado.Location = new System.Drawing.Point(13, 44);
            this.ctl_opt_patacado.Name = "ctl_opt_patacado";
            this.ctl_opt_patacado.Size = new System.Drawing.Size(111, 17);
            this.ctl_opt_patacado.TabIndex = 82;
            this.ctl_opt_patacado.Text = "Preço de Atacado";
            this.ctl_opt_patacado.UseVisualStyleBackColor = true;
            // 
            // ctl_opt_pvenda
            // 
            this.ctl_opt_pvenda.AutoSize = true;
            this.ctl_opt_pvenda.Checked = true;
            this.ctl_opt_pvenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_opt_pvenda.Location = new System.Drawing.Point(13, 25);
            this.ctl_opt_pvenda.Name = "ctl_opt_pvenda";
            this.ctl_opt_pvenda.Size = new System.Drawing.Size(102, 17);
            this.ctl_opt_pvenda.TabIndex = 81;
            this.ctl_opt_pvenda.Text = "Preço de Venda";
            this.ctl_opt_pvenda.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_opt_pvenda);
            this.groupBox2.Controls.Add(this.ctl_opt_patacado);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(280, 176);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(172, 72);
            this.groupBox2.TabIndex = 83;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reajustar Preço ?";
            // 
            // FrmReajustePrecos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 260);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbProdutoGrupo);
            this.Controls.Add(this.gbPercentual);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.gbFabricante);
            this.Controls.Add(this.btnFiltarSelecionados);
            this.Controls.Add(this.gpTipo);
            this.Controls.Add(this.gbFornecedor);
            this.Name = "FrmReajustePrecos";
            this.Text = "Reajuste de Preços";
            this.Load += new System.EventHandler(this.FrmReajustePrecos_Load);
            this.gpTipo.ResumeLayout(false);
            this.gpTipo.PerformLayout();
            this.gbProdutoGrupo.ResumeLayout(false);
            this.gbProdutoGrupo.PerformLayout();
            this.gbFabricante.ResumeLayout(false);
            this.gbFabricante.PerformLayout();
            this.gbFornecedor.ResumeLayout(false);
            this.gbFornecedor.PerformLayout();
            this.gbPercentual.ResumeLayout(false);
            this.gbPercentual.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpTipo;
        private System.Windows.Forms.RadioButton ctl_fornecedor;
        private System.Windows.Forms.RadioButton ctl_fabricante;
        private System.Windows.Forms.RadioButton ctl_grupo;
        private System.Windows.Forms.GroupBox gbProdutoGrupo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox ctl_subgrupo_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Button btnFiltarSelecionados;
        private System.Windows.Forms.GroupBox gbFabricante;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_fabricante_id;
        private System.Windows.Forms.GroupBox gbFornecedor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_fornecedor_id;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.GroupBox gbPercentual;
        private System.Windows.Forms.Label label5;
        private MaskedNumber.MaskedNumber ctl_percentual;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_preco_custo;
        private System.Windows.Forms.RadioButton ctl_custo_final;
        private System.Windows.Forms.RadioButton ctl_preco_venda;
        private System.Windows.Forms.RadioButton ctl_custo_liquido;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_preco_atacado;
        private System.Windows.Forms.RadioButton ctl_opt_patacado;
        private System.Windows.Forms.RadioButton ctl_opt_pvenda;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
