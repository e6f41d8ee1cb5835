namespace FORMS
{
    partial class FrmCargaMobile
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
            this.components = new System.ComponentModel.Container();
            this.gbTabelas = new System.Windows.Forms.GroupBox();
            this.ctl_info_vendedor = new System.Windows.Forms.CheckBox();
            this.ctl_vendedores = new System.Windows.Forms.CheckBox();
            this.ctl_contas_receber = new System.Windows.Forms.CheckBox();
            this.ctl_clientes = new System.Windows.Forms.CheckBox();
            this.ctl_forma_pagamento = new System.Windows.Forms.CheckBox();
            this.ctl_grupos = new System.Windows.Forms.CheckBox();
            this.ctl_produtos = new System.Windows.Forms.CheckBox();
            this.dbRecado = new System.Windows.Forms.GroupBox();
            this.ctl_descricao_recado = new System.Windows.Forms.RichTextBox();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_ultimos_7_dias = new System.Windows.Forms.RadioButton();
            this.ctl_ultimos_30_dias = new System.Windows.Forms.RadioButton();
            this.ctl_produto_estoque = new System.Windows.Forms.CheckBox();
            this.ctl_recado = new System.Windows.Forms.CheckBox();
            this.gbTipoPreco = new System.Windows.Forms.GroupBox();
            this.ctl_preco_especial = new System.Windows.Forms.RadioButton();
            this.ctl_preco_atacado = new System.Windows.Forms.RadioButton();
            this.ctl_preco_5 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_3 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_4 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_2 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_1 = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnSair = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.ctl_Cidades = new System.Windows.Forms.CheckBox();
            this.gbTabelas.SuspendLayout();
            this.dbRecado.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.gbTipoPreco.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTabelas
            // 
            this.gbTabelas.Controls.Add(this.ctl_Cidades);
            this.gbTabelas.Controls.Add(this.ctl_info_vendedor);
            this.gbTabelas.Controls.Add(this.ctl_vendedores);
            this.gbTabelas.Controls.Add(this.ctl_contas_receber);
            this.gbTabelas.Controls.Add(this.ctl_clientes);
            this.gbTabelas.Controls.Add(this.ctl_forma_pagamento);
            this.gbTabelas.Controls.Add(this.ctl_grupos);
            this.gbTabelas.Controls.Add(this.ctl_produtos);
            this.gbTabelas.Location = new System.Drawing.Point(21, 28);
            this.gbTabelas.Name = "gbTabelas";
            this.gbTabelas.Size = new System.Drawing.Size(354, 125);
            this.gbTabelas.TabIndex = 0;
            this.gbTabelas.TabStop = false;
            this.gbTabelas.Text = "Tabelas";
            // 
            // ctl_info_vendedor
            // 
            this.ctl_info_vendedor.AutoSize = true;
            this.ctl_info_vendedor.Checked = true;
            this.ctl_info_vendedor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_info_vendedor.Location = new System.Drawing.Point(16, 100);
            this.ctl_info_vendedor.Name = "ctl_info_vendedor";
            this.ctl_info_vendedor.Size = new System.Drawing.Size(123, 17);
            this.ctl_info_vendedor.TabIndex = 6;
            this.ctl_info_vendedor.Text = "Informações Vendas";
            this.ctl_info_vendedor.UseVisualStyleBackColor = true;
            // 
            // ctl_vendedores
            // 
            this.ctl_vendedores.AutoSize = true;
            this.ctl_vendedores.Checked = true;
            this.ctl_vendedores.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_vendedores.Location = new System.Drawing.Point(190, 54);
            this.ctl_vendedores.Name = "ctl_vendedores";
            this.ctl_vendedores.Size = new System.Drawing.Size(83, 17);
            this.ctl_vendedores.TabIndex = 5;
            this.ctl_vendedores.Text = "Vendedores";
            this.ctl_vendedores.UseVisualStyleBackColor = true;
            // 
            // ctl_contas_receber
            // 
            this.ctl_contas_receber.AutoSize = true;
            this.ctl_contas_receber.Checked = true;
            this.ctl_contas_receber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_contas_receber.Location = new System.Drawing.Point(190, 77);
            this.ctl_contas_receber.Name = "ctl_contas_receber";
            this.ctl_contas_receber.Size = new System.Drawing.Size(112, 17);
            this.ctl_contas_receber.TabIndex = 4;
            this.ctl_contas_receber.Text = "Contas a Receber";
            this.ctl_contas_receber.UseVisualStyleBackColor = true;
            // 
            // ctl_clientes
            // 
            this.ctl_clientes.AutoSize = true;
            this.ctl_clientes.Checked = true;
            this.ctl_clientes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_clientes.Location = new System.Drawing.Point(190, 31);
            this.ctl_clientes.Name = "ctl_clientes";
            this.ctl_clientes.Size = new System.Drawing.Size(63, 17);
            this.ctl_clientes.TabIndex = 3;
            this.ctl_clientes.Text = "Clientes";
            this.ctl_clientes.UseVisualStyleBackColor = true;
            // 
            // ctl_forma_pagamento
            // 
            this.ctl_forma_pagamento.AutoSize = true;
            this.ctl_forma_pagamento.Checked = true;
            this.ctl_forma_pagamento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_forma_pagamento.Location = new System.Drawing.Point(16, 77);
            this.ctl_forma_pagamento.Name = "ctl_forma_pagamento";
            this.ctl_forma_pagamento.Size = new System.Drawing.Size(117, 17);
            this.ctl_forma_pagamento.TabIndex = 2;
            this.ctl_forma_pagamento.Text = "Formas Pagamento";
            this.ctl_forma_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_grupos
            // 
            this.ctl_grupos.AutoSize = true;
            this.ctl_grupos.Checked = true;
            this.ctl_grupos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_grupos.Location = new System.Drawing.Point(16, 54);
            this.ctl_grupos.Name = "ctl_grupos";
            this.ctl_grupos.Size = new System.Drawing.Size(60, 17);
            this.ctl_grupos.TabIndex = 1;
            this.ctl_grupos.Text = "Grupos";
            this.ctl_grupos.UseVisualStyleBackColor = true;
            // 
            // ctl_produtos
            // 
            this.ctl_produtos.AutoSize = true;
            this.ctl_produtos.Checked = true;
            this.ctl_produtos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_produtos.Location = new System.Drawing.Point(16, 31);
            this.ctl_produtos.Name = "ctl_produtos";
            this.ctl_produtos.Size = new System.Drawing.Size(68, 17);
            this.ctl_produtos.TabIndex = 0;
            this.ctl_produtos.Text = "Produtos";
            this.ctl_produtos.UseVisualStyleBackColor = true;
            // 
            // dbRecado
            // 
            this.dbRecado.Controls.Add(this.ctl_descricao_recado);
            this.dbRecado.Location = new System.Drawing.Point(381, 28);
            this.dbRecado.Name = "dbRecado";
            this.dbRecado.Size = new System.Drawing.Size(345, 105);
            this.dbRecado.TabIndex = 1;
            this.dbRecado.TabStop = false;
            this.dbRecado.Text = "Recado para Vendedores";
            // 
            // ctl_descricao_recado
            // 
            this.ctl_descricao_recado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_descricao_recado.Location = new System.Drawing.Point(3, 16);
            this.ctl_descricao_recado.Name = "ctl_descricao_recado";
            this.ctl_descricao_recado.Size = new System.Drawing.Size(339, 86);
            this.ctl_descricao_recado.TabIndex = 0;
            this.ctl_descricao_recado.Text = "";
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_todos);
            this.gbFiltro.Controls.Add(this.ctl_ultimos_7_dias);
            this.gbFiltro.Controls.Add(this.ctl_ultimos_30_dias);
            this.gbFiltro.Location = new System.Drawing.Point(209, 274);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(253, 67);
            this.gbFiltro.TabIndex = 2;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            this.gbFiltro.Visible = false;
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Checked = true;
            this.ctl_todos.Location = new System.Drawing.Point(10, 19);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 2;
            this.ctl_todos.TabStop = true;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_ultimos_7_dias
            // 
            this.ctl_ultimos_7_dias.AutoSize = true;
            this.ctl_ultimos_7_dias.Location = new System.Drawing.Point(10, 44);
            this.ctl_ultimos_7_dias.Name = "ctl_ultimos_7_dias";
            this.ctl_ultimos_7_dias.Size = new System.Drawing.Size(137, 17);
            this.ctl_ultimos_7_dias.TabIndex = 1;
            this.ctl_ultimos_7_dias.Text = "Alterados Últimos 7 dias";
            this.ctl_ultimos_7_dias.UseVisualStyleBackColor = true;
            // 
            // ctl_ultimos_30_dias
            // 
            this.ctl_ultimos_30_dias.AutoSize = true;
            this.ctl_ultimos_30_dias.Location = new System.Drawing.Point(10, 67);
            this.ctl_ultimos_30_dias.Name = "ctl_ultimos_30_dias";
            this.ctl_ultimos_30_dias.Size = new System.Drawing.Size(143, 17);
            this.ctl_ultimos_30_dias.TabIndex = 0;
            this.ctl_ultimos_30_dias.Text = "Alterados Últimos 30 dias";
            this.ctl_ultimos_30_dias.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_estoque
            // 
            this.ctl_produto_estoque.AutoSize = true;
            this.ctl_produto_estoque.Location = new System.Drawing.Point(21, 159);
            this.ctl_produto_estoque.Name = "ctl_produto_estoque";
            this.ctl_produto_estoque.Size = new System.Drawing.Size(217, 17);
            this.ctl_produto_estoque.TabIndex = 3;
            this.ctl_produto_estoque.Text = "Exportar somente Produtos com estoque";
            this.ctl_produto_estoque.UseVisualStyleBackColor = true;
            // 
            // ctl_recado
            // 
            this.ctl_recado.AutoSize = true;
            this.ctl_recado.Location = new System.Drawing.Point(21, 182);
            this.ctl_recado.Name = "ctl_recado";
            this.ctl_recado.Size = new System.Drawing.Size(173, 17);
            this.ctl_recado.TabIndex = 4;
            this.ctl_recado.Text = "Exportar recado para vendedor";
            this.ctl_recado.UseVisualStyleBackColor = true;
            // 
            // gbTipoPreco
            // 
            this.gbTipoPreco.Controls.Add(this.ctl_preco_especial);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_atacado);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_5);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_3);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_4);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_2);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_1);
            this.gbTipoPreco.Location = new System.Drawing.Point(21, 212);
            this.gbTipoPreco.Name = "gbTipoPreco";
            this.gbTipoPreco.Size = new System.Drawing.Size(597, 42);
            this.gbTipoPreco.TabIndex = 153;
            this.gbTipoPreco.TabStop = false;
            this.gbTipoPreco.Text = "Tipo Preço";
            // 
            // ctl_preco_especial
            // 
            this.ctl_preco_especial.AutoSize = true;
            this.ctl_preco_especial.Location = new System.Drawing.Point(421, 19);
            this.ctl_preco_especial.Name = "ctl_preco_especial";
            this.ctl_preco_especial.Size = new System.Drawing.Size(65, 17);
            this.ctl_preco_especial.TabIndex = 6;
            this.ctl_preco_especial.Text = "Especial";
            this.ctl_preco_especial.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_atacado
            // 
            this.ctl_preco_atacado.AutoSize = true;
            this.ctl_preco_atacado.Location = new System.Drawing.Point(350, 19);
            this.ctl_preco_atacado.Name = "ctl_preco_atacado";
            this.ctl_preco_atacado.Size = new System.Drawing.Size(65, 17);
            this.ctl_preco_atacado.TabIndex = 5;
            this.ctl_preco_atacado.Text = "Atacado";
            this.ctl_preco_atacado.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_5
            // 
            this.ctl_preco_5.AutoSize = true;
            this.ctl_preco_5.Location = new System.Drawing.Point(282, 19);
            this.ctl_preco_5.Name = "ctl_preco_5";
            this.ctl_preco_5.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_5.TabIndex = 4;
            this.ctl_preco_5.Text = "Preço 5";
            this.ctl_preco_5.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_3
            // 
            this.ctl_preco_3.AutoSize = true;
            this.ctl_preco_3.Location = new System.Drawing.Point(139, 19);
            this.ctl_preco_3.Name = "ctl_preco_3";
            this.ctl_preco_3.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_3.TabIndex = 3;
            this.ctl_preco_3.Text = "Preço 3";
            this.ctl_preco_3.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_4
            // 
            this.ctl_preco_4.AutoSize = true;
            this.ctl_preco_4.Location = new System.Drawing.Point(214, 19);
            this.ctl_preco_4.Name = "ctl_preco_4";
            this.ctl_preco_4.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_4.TabIndex = 2;
            this.ctl_preco_4.Text = "Preço 4";
            this.ctl_preco_4.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_2
            // 
            this.ctl_preco_2.AutoSize = true;
            this.ctl_preco_2.Location = new System.Drawing.Point(80, 19);
            this.ctl_preco_2.Name = "ctl_preco_2";
            this.ctl_preco_2.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_2.TabIndex = 1;
            this.ctl_preco_2.Text = "Preço 2";
            this.ctl_preco_2.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_1
            // 
            this.ctl_preco_1.AutoSize = true;
            this.ctl_preco_1.Checked = true;
            this.ctl_preco_1.Location = new System.Drawing.Point(19, 19);
            this.ctl_preco_1.Name = "ctl_preco_1";
            this.ctl_preco_1.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_1.TabIndex = 0;
            this.ctl_preco_1.TabStop = true;
            this.ctl_preco_1.Text = "Preço 1";
            this.ctl_preco_1.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(510, 283);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(105, 45);
            this.btnSair.TabIndex = 239;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new System.Drawing.Point(21, 283);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(105, 45);
            this.btnEnviar.TabIndex = 238;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 351);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(738, 22);
            this.statusStrip1.TabIndex = 242;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.MensagemHora.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(723, 17);
            this.MensagemHora.Spring = true;
            this.MensagemHora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_Cidades
            // 
            this.ctl_Cidades.AutoSize = true;
            this.ctl_Cidades.Checked = true;
            this.ctl_Cidades.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_Cidades.Location = new System.Drawing.Point(190, 100);
            this.ctl_Cidades.Name = "ctl_Cidades";
            this.ctl_Cidades.Size = new System.Drawing.Size(64, 17);
            this.ctl_Cidades.TabIndex = 7;
            this.ctl_Cidades.Text = "Cidades";
            this.ctl_Cidades.UseVisualStyleBackColor = true;
            // 
            // FrmCargaMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 373);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.gbTipoPreco);
            this.Controls.Add(this.ctl_recado);
            this.Controls.Add(this.ctl_produto_estoque);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.dbRecado);
            this.Controls.Add(this.gbTabelas);
            this.Name = "FrmCargaMobile";
            this.Text = "Carga Mobile";
            this.Load += new System.EventHandler(this.FrmCargaMobile_Load);
            this.gbTabelas.ResumeLayout(false);
            this.gbTabelas.PerformLayout();
            this.dbRecado.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.gbTipoPreco.ResumeLayout(false);
            this.gbTipoPreco.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbTabelas;
        private System.Windows.Forms.CheckBox ctl_vendedores;
        private System.Windows.Forms.CheckBox ctl_contas_receber;
        private System.Windows.Forms.CheckBox ctl_clientes;
        private System.Windows.Forms.CheckBox ctl_forma_pagamento;
        private System.Windows.Forms.CheckBox ctl_grupos;
        private System.Windows.Forms.CheckBox ctl_produtos;
        private System.Windows.Forms.GroupBox dbRecado;
        private System.Windows.Forms.RichTextBox ctl_descricao_recado;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_ultimos_7_dias;
        private System.Windows.Forms.RadioButton ctl_ultimos_30_dias;
        private System.Windows.Forms.CheckBox ctl_produto_estoque;
        private System.Windows.Forms.CheckBox ctl_recado;
        private System.Windows.Forms.GroupBox gbTipoPreco;
        private System.Windows.Forms.RadioButton ctl_preco_especial;
        private System.Windows.Forms.RadioButton ctl_preco_atacado;
        private System.Windows.Forms.RadioButton ctl_preco_5;
        private System.Windows.Forms.RadioButton ctl_preco_3;
        private System.Windows.Forms.RadioButton ctl_preco_4;
        private System.Windows.Forms.RadioButton ctl_preco_2;
        private System.Windows.Forms.RadioButton ctl_preco_1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.CheckBox ctl_info_vendedor;
        private System.Windows.Forms.CheckBox ctl_Cidades;
    }
}
