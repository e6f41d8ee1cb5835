namespace FORMS
{
    partial class FrmPlanoConta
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanoConta));
            this.grpPlanoConta = new System.Windows.Forms.GroupBox();
            this.ckFluxoCaixa = new System.Windows.Forms.CheckBox();
            this.gbTipoDespesa = new System.Windows.Forms.GroupBox();
            this.rbFixa = new System.Windows.Forms.RadioButton();
            this.rbVariavel = new System.Windows.Forms.RadioButton();
            this.gbClassificacao = new System.Windows.Forms.GroupBox();
            this.rbMovimentacao = new System.Windows.Forms.RadioButton();
            this.rbDespesa = new System.Windows.Forms.RadioButton();
            this.rbReceita = new System.Windows.Forms.RadioButton();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.rbSintetico = new System.Windows.Forms.RadioButton();
            this.rbAnalitico = new System.Windows.Forms.RadioButton();
            this.txtCodPai = new System.Windows.Forms.TextBox();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.lblCodPai = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.txtCodConta = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtPesqTreeView = new System.Windows.Forms.TextBox();
            this.tvPlanoContas = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabConsulta = new System.Windows.Forms.TabPage();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.btnSair = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnNovo = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_inativo = new System.Windows.Forms.CheckBox();
            this.grpPlanoConta.SuspendLayout();
            this.gbTipoDespesa.SuspendLayout();
            this.gbClassificacao.SuspendLayout();
            this.gbTipo.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabConsulta.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPlanoConta
            // 
            this.grpPlanoConta.Controls.Add(this.ctl_inativo);
            this.grpPlanoConta.Controls.Add(this.ckFluxoCaixa);
            this.grpPlanoConta.Controls.Add(this.gbTipoDespesa);
            this.grpPlanoConta.Controls.Add(this.gbClassificacao);
            this.grpPlanoConta.Controls.Add(this.gbTipo);
            this.grpPlanoConta.Controls.Add(this.txtCodPai);
            this.grpPlanoConta.Controls.Add(this.btnSalvar);
            this.grpPlanoConta.Controls.Add(this.lblCodPai);
            this.grpPlanoConta.Controls.Add(this.btnCancelar);
            this.grpPlanoConta.Controls.Add(this.txtCodConta);
            this.grpPlanoConta.Controls.Add(this.label4);
            this.grpPlanoConta.Controls.Add(this.label2);
            this.grpPlanoConta.Controls.Add(this.label1);
            this.grpPlanoConta.Controls.Add(this.txtDescricao);
            this.grpPlanoConta.Controls.Add(this.txtCodigo);
            this.grpPlanoConta.Location = new System.Drawing.Point(22, 15);
            this.grpPlanoConta.Name = "grpPlanoConta";
            this.grpPlanoConta.Size = new System.Drawing.Size(909, 370);
            this.grpPlanoConta.TabIndex = 5;
            this.grpPlanoConta.TabStop = false;
            this.grpPlanoConta.Text = "Plano de Conta";
            // 
            // ckFluxoCaixa
            // 
            this.ckFluxoCaixa.AutoSize = true;
            this.ckFluxoCaixa.Enabled = false;
            this.ckFluxoCaixa.Location = new System.Drawing.Point(748, 19);
            this.ckFluxoCaixa.Name = "ckFluxoCaixa";
            this.ckFluxoCaixa.Size = new System.Drawing.Size(137, 17);
            this.ckFluxoCaixa.TabIndex = 18;
            this.ckFluxoCaixa.Text = "Exibir no Fluxo de caixa";
            this.ckFluxoCaixa.UseVisualStyleBackColor = true;
            // 
            // gbTipoDespesa
            // 
            this.gbTipoDespesa.Controls.Add(this.rbFixa);
            this.gbTipoDespesa.Controls.Add(this.rbVariavel);
            this.gbTipoDespesa.Enabled = false;
            this.gbTipoDespesa.Location = new System.Drawing.Point(34, 251);
            this.gbTipoDespesa.Name = "gbTipoDespesa";
            this.gbTipoDespesa.Size = new System.Drawing.Size(427, 37);
            this.gbTipoDespesa.TabIndex = 17;
            this.gbTipoDespesa.TabStop = false;
            this.gbTipoDespesa.Text = "Tipo de Despesa";
            // 
            // rbFixa
            // 
            this.rbFixa.AutoSize = true;
            this.rbFixa.Checked = true;
            this.rbFixa.Location = new System.Drawing.Point(83, 14);
            this.rbFixa.Name = "rbFixa";
            this.rbFixa.Size = new System.Drawing.Size(44, 17);
            this.rbFixa.TabIndex = 2;
            this.rbFixa.TabStop = true;
            this.rbFixa.Text = "Fixa";
            this.rbFixa.UseVisualStyleBackColor = true;
            // 
            // rbVariavel
            // 
            this.rbVariavel.AutoSize = true;
            this.rbVariavel.Location = new System.Drawing.Point(208, 14);
            this.rbVariavel.Name = "rbVariavel";
            this.rbVariavel.Size = new System.Drawing.Size(63, 17);
            this.rbVariavel.TabIndex = 0;
            this.rbVariavel.Text = "Variável";
            this.rbVariavel.UseVisualStyleBackColor = true;
            // 
            // gbClassificacao
            // 
            this.gbClassificacao.Controls.Add(this.rbMovimentacao);
            this.gbClassificacao.Controls.Add(this.rbDespesa);
            this.gbClassificacao.Controls.Add(this.rbReceita);
            this.gbClassificacao.Enabled = false;
            this.gbClassificacao.Location = new System.Drawing.Point(34, 183);
            this.gbClassificacao.Name = "gbClassificacao";
            this.gbClassificacao.Size = new System.Drawing.Size(427, 46);
            this.gbClassificacao.TabIndex = 16;
            this.gbClassificacao.TabStop = false;
            this.gbClassificacao.Text = "Classificação";
            // 
            // rbMovimentacao
            // 
            this.rbMovimentacao.AutoSize = true;
            this.rbMovimentacao.Location = new System.Drawing.Point(312, 19);
            this.rbMovimentacao.Name = "rbMovimentacao";
            this.rbMovimentacao.Size = new System.Drawing.Size(95, 17);
            this.rbMovimentacao.TabIndex = 2;
            this.rbMovimentacao.Text = "Movimentação";
            this.rbMovimentacao.UseVisualStyleBackColor = true;
            this.rbMovimentacao.Click += new System.EventHandler(this.rbMovimentacao_Click);
            // 
            // rbDespesa
            // 
            this.rbDespesa.AutoSize = true;
            this.rbDespesa.Location = new System.Drawing.Point(204, 19);
            this.rbDespesa.Name = "rbDespesa";
            this.rbDespesa.Size = new System.Drawing.Size(67, 17);
            this.rbDespesa.TabIndex = 1;
            this.rbDespesa.Text = "Despesa";
            this.rbDespesa.UseVisualStyleBackColor = true;
            this.rbDespesa.Click += new System.EventHandler(this.rbDespesa_Click);
            // 
            // rbReceita
            // 
            this.rbReceita.AutoSize = true;
            this.rbReceita.Checked = true;
            this.rbReceita.Cursor = System.Windows.Forms.Cursors.No;
            this.rbReceita.Location = new System.Drawing.Point(83, 19);
            this.rbReceita.Name = "rbReceita";
            this.rbReceita.Size = new System.Drawing.Size(62, 17);
            this.rbReceita.TabIndex = 0;
            this.rbReceita.TabStop = true;
            this.rbReceita.Text = "Receita";
            this.rbReceita.UseVisualStyleBackColor = true;
            this.rbReceita.Click += new System.EventHandler(this.rbReceita_Click);
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.rbSintetico);
            this.gbTipo.Controls.Add(this.rbAnalitico);
            this.gbTipo.Enabled = false;
            this.gbTipo.Location = new System.Drawing.Point(34, 126);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(427, 37);
            this.gbTipo.TabIndex = 15;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo da Conta";
            this.gbTipo.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // rbSintetico
            // 
            this.rbSintetico.AutoSize = true;
            this.rbSintetico.Checked = true;
            this.rbSintetico.Location = new System.Drawing.Point(79, 14);
            this.rbSintetico.Name = "rbSintetico";
            this.rbSintetico.Size = new System.Drawing.Size(66, 17);
            this.rbSintetico.TabIndex = 2;
            this.rbSintetico.TabStop = true;
            this.rbSintetico.Text = "Sintético";
            this.rbSintetico.UseVisualStyleBackColor = true;
            // 
            // rbAnalitico
            // 
            this.rbAnalitico.AutoSize = true;
            this.rbAnalitico.Location = new System.Drawing.Point(204, 14);
            this.rbAnalitico.Name = "rbAnalitico";
            this.rbAnalitico.Size = new System.Drawing.Size(65, 17);
            this.rbAnalitico.TabIndex = 0;
            this.rbAnalitico.Text = "Analitico";
            this.rbAnalitico.UseVisualStyleBackColor = true;
            // 
            // txtCodPai
            // 
            this.txtCodPai.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodPai.Enabled = false;
            this.txtCodPai.Location = new System.Drawing.Point(126, 14);
            this.txtCodPai.Name = "txtCodPai";
            this.txtCodPai.Size = new System.Drawing.Size(190, 20);
            this.txtCodPai.TabIndex = 14;
            this.txtCodPai.Visible = false;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSalvar.Location = new System.Drawing.Point(370, 305);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(93, 39);
            this.btnSalvar.TabIndex = 3;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // lblCodPai
            // 
            this.lblCodPai.AutoSize = true;
            this.lblCodPai.Location = new System.Drawing.Point(59, 17);
            this.lblCodPai.Name = "lblCodPai";
            this.lblCodPai.Size = new System.Drawing.Size(61, 13);
            this.lblCodPai.TabIndex = 13;
            this.lblCodPai.Text = "Código Pai:";
            this.lblCodPai.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelar.Image")));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCancelar.Location = new System.Drawing.Point(254, 305);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(89, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtCodConta
            // 
            this.txtCodConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodConta.Enabled = false;
            this.txtCodConta.Location = new System.Drawing.Point(126, 66);
            this.txtCodConta.Name = "txtCodConta";
            this.txtCodConta.Size = new System.Drawing.Size(337, 20);
            this.txtCodConta.TabIndex = 12;
            this.txtCodConta.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Código da Conta:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Descrição:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Código:";
            // 
            // txtDescricao
            // 
            this.txtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescricao.Enabled = false;
            this.txtDescricao.Location = new System.Drawing.Point(126, 92);
            this.txtDescricao.MaxLength = 100;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(337, 20);
            this.txtDescricao.TabIndex = 1;
            // 
            // txtCodigo
            // 
            this.txtCodigo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(126, 40);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(190, 20);
            this.txtCodigo.TabIndex = 0;
            // 
            // txtPesqTreeView
            // 
            this.txtPesqTreeView.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPesqTreeView.Location = new System.Drawing.Point(10, 27);
            this.txtPesqTreeView.MaxLength = 100;
            this.txtPesqTreeView.Name = "txtPesqTreeView";
            this.txtPesqTreeView.Size = new System.Drawing.Size(578, 20);
            this.txtPesqTreeView.TabIndex = 0;
            this.txtPesqTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPesqTreeView_KeyDown);
            // 
            // tvPlanoContas
            // 
            this.tvPlanoContas.ContextMenuStrip = this.contextMenuStrip1;
            this.tvPlanoContas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPlanoContas.Location = new System.Drawing.Point(3, 3);
            this.tvPlanoContas.Margin = new System.Windows.Forms.Padding(4);
            this.tvPlanoContas.Name = "tvPlanoContas";
            this.tvPlanoContas.Size = new System.Drawing.Size(950, 383);
            this.tvPlanoContas.TabIndex = 4;
            this.tvPlanoContas.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPlanoContas_AfterSelect);
            this.tvPlanoContas.DoubleClick += new System.EventHandler(this.tvPlanoContas_DoubleClick);
            this.tvPlanoContas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvPlanoContas_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirToolStripMenuItem,
            this.excluirToolStripMenuItem,
            this.excluirToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(110, 70);
            // 
            // incluirToolStripMenuItem
            // 
            this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
            this.incluirToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.incluirToolStripMenuItem.Text = "Incluir";
            this.incluirToolStripMenuItem.Click += new System.EventHandler(this.incluirToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.excluirToolStripMenuItem.Text = "Alterar";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem1
            // 
            this.excluirToolStripMenuItem1.Name = "excluirToolStripMenuItem1";
            this.excluirToolStripMenuItem1.Size = new System.Drawing.Size(109, 22);
            this.excluirToolStripMenuItem1.Text = "Excluir";
            this.excluirToolStripMenuItem1.Click += new System.EventHandler(this.excluirToolStripMenuItem1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabConsulta);
            this.tabControl1.Controls.Add(this.tabCadastro);
            this.tabControl1.Location = new System.Drawing.Point(10, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(964, 415);
            this.tabControl1.TabIndex = 16;
            // 
            // tabConsulta
            // 
            this.tabConsulta.Controls.Add(this.tvPlanoContas);
            this.tabConsulta.Location = new System.Drawing.Point(4, 22);
            this.tabConsulta.Name = "tabConsulta";
            this.tabConsulta.Padding = new System.Windows.Forms.Padding(3);
            this.tabConsulta.Size = new System.Drawing.Size(956, 389);
            this.tabConsulta.TabIndex = 0;
            this.tabConsulta.Text = "Consulta";
            this.tabConsulta.UseVisualStyleBackColor = true;
            // 
            // tabCadastro
            // 
            this.tabCadastro.Controls.Add(this.grpPlanoConta);
            this.tabCadastro.Location = new System.Drawing.Point(4, 22);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadastro.Size = new System.Drawing.Size(956, 389);
            this.tabCadastro.TabIndex = 1;
            this.tabCadastro.Text = "Cadastro";
            this.tabCadastro.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(874, 475);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 5;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.Location = new System.Drawing.Point(104, 475);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(93, 39);
            this.button2.TabIndex = 4;
            this.button2.TabStop = false;
            this.button2.Text = "&Pesquisar";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnNovo.Image = ((System.Drawing.Image)(resources.GetObject("btnNovo.Image")));
            this.btnNovo.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnNovo.Location = new System.Drawing.Point(3, 474);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(93, 39);
            this.btnNovo.TabIndex = 1;
            this.btnNovo.TabStop = false;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 15);
            this.label3.TabIndex = 30;
            this.label3.Text = "Pesquisar em:      ";
            // 
            // ctl_inativo
            // 
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new System.Drawing.Point(748, 43);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new System.Drawing.Size(58, 17);
            this.ctl_inativo.TabIndex = 34;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            // 
            // FrmPlanoConta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 526);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnNovo);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.txtPesqTreeView);
            this.KeyPreview = true;
            this.Name = "FrmPlanoConta";
            this.Text = "Plano de Conta";
            this.Activated += new System.EventHandler(this.FrmPlanoConta_Activated);
            this.Load += new System.EventHandler(this.FrmPlanoConta_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPlanoConta_KeyDown);
            this.grpPlanoConta.ResumeLayout(false);
            this.grpPlanoConta.PerformLayout();
            this.gbTipoDespesa.ResumeLayout(false);
            this.gbTipoDespesa.PerformLayout();
            this.gbClassificacao.ResumeLayout(false);
            this.gbClassificacao.PerformLayout();
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabConsulta.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox grpPlanoConta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.TreeView tvPlanoContas;
        private System.Windows.Forms.TextBox txtCodConta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCodPai;
        private System.Windows.Forms.Label lblCodPai;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem1;
        private System.Windows.Forms.TextBox txtPesqTreeView;
        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton rbSintetico;
        private System.Windows.Forms.RadioButton rbAnalitico;
        private System.Windows.Forms.GroupBox gbTipoDespesa;
        private System.Windows.Forms.RadioButton rbFixa;
        private System.Windows.Forms.RadioButton rbVariavel;
        private System.Windows.Forms.GroupBox gbClassificacao;
        private System.Windows.Forms.RadioButton rbMovimentacao;
        private System.Windows.Forms.RadioButton rbDespesa;
        private System.Windows.Forms.RadioButton rbReceita;
        private System.Windows.Forms.CheckBox ckFluxoCaixa;
        private System.Windows.Forms.ToolStripMenuItem incluirToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabConsulta;
        private System.Windows.Forms.TabPage tabCadastro;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button btnNovo;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ctl_inativo;
    }
}
