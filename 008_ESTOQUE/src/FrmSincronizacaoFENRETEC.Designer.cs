namespace ESTOQUE
{
    partial class FrmSincronizacaoFENRETEC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSincronizacaoFENRETEC));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_importar_arquivo_zip = new System.Windows.Forms.RadioButton();
            this.ctl_sincronizar_tabela_produtos_produto_tributacao = new System.Windows.Forms.RadioButton();
            this.ctl_baixar__todos_tabela = new System.Windows.Forms.RadioButton();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.ctl_enviar_produtos_nao_cadastrados_texto = new System.Windows.Forms.RadioButton();
            this.ctl_baixar_arquivo_zip = new System.Windows.Forms.RadioButton();
            this.ctl_sicronizar = new System.Windows.Forms.RadioButton();
            this.ctl_enviar_carga_inical_produtos = new System.Windows.Forms.RadioButton();
            this.ctl_enviar_tabela = new System.Windows.Forms.RadioButton();
            this.ctl_baixar_tabela = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGerar = new System.Windows.Forms.Button();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.btn_sair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_importar_arquivo_zip);
            this.groupBox1.Controls.Add(this.ctl_sincronizar_tabela_produtos_produto_tributacao);
            this.groupBox1.Controls.Add(this.ctl_baixar__todos_tabela);
            this.groupBox1.Controls.Add(this.lblMensagens);
            this.groupBox1.Controls.Add(this.ctl_enviar_produtos_nao_cadastrados_texto);
            this.groupBox1.Controls.Add(this.ctl_baixar_arquivo_zip);
            this.groupBox1.Controls.Add(this.ctl_sicronizar);
            this.groupBox1.Controls.Add(this.ctl_enviar_carga_inical_produtos);
            this.groupBox1.Controls.Add(this.ctl_enviar_tabela);
            this.groupBox1.Controls.Add(this.ctl_baixar_tabela);
            this.groupBox1.Location = new System.Drawing.Point(11, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 334);
            this.groupBox1.TabIndex = 231;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Finalidade do Arquivo";
            // 
            // ctl_importar_arquivo_zip
            // 
            this.ctl_importar_arquivo_zip.AutoSize = true;
            this.ctl_importar_arquivo_zip.Location = new System.Drawing.Point(11, 84);
            this.ctl_importar_arquivo_zip.Name = "ctl_importar_arquivo_zip";
            this.ctl_importar_arquivo_zip.Size = new System.Drawing.Size(185, 17);
            this.ctl_importar_arquivo_zip.TabIndex = 57;
            this.ctl_importar_arquivo_zip.Text = "Importar Arquivo (**ZIP Baixado**)";
            this.ctl_importar_arquivo_zip.UseVisualStyleBackColor = true;
            // 
            // ctl_sincronizar_tabela_produtos_produto_tributacao
            // 
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.AutoSize = true;
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.Location = new System.Drawing.Point(11, 232);
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.Name = "ctl_sincronizar_tabela_produtos_produto_tributacao";
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.Size = new System.Drawing.Size(267, 17);
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.TabIndex = 56;
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.Text = "Sincronizar Tabela Produtos X Produtos Tributação";
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.UseVisualStyleBackColor = true;
            this.ctl_sincronizar_tabela_produtos_produto_tributacao.Visible = false;
            // 
            // ctl_baixar__todos_tabela
            // 
            this.ctl_baixar__todos_tabela.AutoSize = true;
            this.ctl_baixar__todos_tabela.ForeColor = System.Drawing.Color.Red;
            this.ctl_baixar__todos_tabela.Location = new System.Drawing.Point(9, 176);
            this.ctl_baixar__todos_tabela.Name = "ctl_baixar__todos_tabela";
            this.ctl_baixar__todos_tabela.Size = new System.Drawing.Size(288, 17);
            this.ctl_baixar__todos_tabela.TabIndex = 55;
            this.ctl_baixar__todos_tabela.Text = "Atualizar Tributação  (Todos os Produtos) - WebService";
            this.ctl_baixar__todos_tabela.UseVisualStyleBackColor = true;
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.Red;
            this.lblMensagens.Location = new System.Drawing.Point(18, 267);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(426, 47);
            this.lblMensagens.TabIndex = 53;
            this.lblMensagens.Text = "OBS.: Somente executar os procedimentos destacados em vermelho mediante orientação do suporte técnico";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_enviar_produtos_nao_cadastrados_texto
            // 
            this.ctl_enviar_produtos_nao_cadastrados_texto.AutoSize = true;
            this.ctl_enviar_produtos_nao_cadastrados_texto.Location = new System.Drawing.Point(10, 130);
            this.ctl_enviar_produtos_nao_cadastrados_texto.Name = "ctl_enviar_produtos_nao_cadastrados_texto";
            this.ctl_enviar_produtos_nao_cadastrados_texto.Size = new System.Drawing.Size(258, 17);
            this.ctl_enviar_produtos_nao_cadastrados_texto.TabIndex = 5;
            this.ctl_enviar_produtos_nao_cadastrados_texto.Text = "Enviar Produtos não Cadastrados - Arquivo Texto";
            this.ctl_enviar_produtos_nao_cadastrados_texto.UseVisualStyleBackColor = true;
            // 
            // ctl_baixar_arquivo_zip
            // 
            this.ctl_baixar_arquivo_zip.AutoSize = true;
            this.ctl_baixar_arquivo_zip.Location = new System.Drawing.Point(11, 61);
            this.ctl_baixar_arquivo_zip.Name = "ctl_baixar_arquivo_zip";
            this.ctl_baixar_arquivo_zip.Size = new System.Drawing.Size(257, 17);
            this.ctl_baixar_arquivo_zip.TabIndex = 4;
            this.ctl_baixar_arquivo_zip.Text = "Baixar e Importar Tabela Tributação - Arquivo Zip";
            this.ctl_baixar_arquivo_zip.UseVisualStyleBackColor = true;
            // 
            // ctl_sicronizar
            // 
            this.ctl_sicronizar.AutoSize = true;
            this.ctl_sicronizar.Location = new System.Drawing.Point(10, 107);
            this.ctl_sicronizar.Name = "ctl_sicronizar";
            this.ctl_sicronizar.Size = new System.Drawing.Size(177, 17);
            this.ctl_sicronizar.TabIndex = 3;
            this.ctl_sicronizar.Text = "Atualizar Tributação  - Pendente";
            this.ctl_sicronizar.UseVisualStyleBackColor = true;
            // 
            // ctl_enviar_carga_inical_produtos
            // 
            this.ctl_enviar_carga_inical_produtos.AutoSize = true;
            this.ctl_enviar_carga_inical_produtos.Checked = true;
            this.ctl_enviar_carga_inical_produtos.Location = new System.Drawing.Point(11, 38);
            this.ctl_enviar_carga_inical_produtos.Name = "ctl_enviar_carga_inical_produtos";
            this.ctl_enviar_carga_inical_produtos.Size = new System.Drawing.Size(176, 17);
            this.ctl_enviar_carga_inical_produtos.TabIndex = 2;
            this.ctl_enviar_carga_inical_produtos.TabStop = true;
            this.ctl_enviar_carga_inical_produtos.Text = "Enviar Carga Inicial de Produtos";
            this.ctl_enviar_carga_inical_produtos.UseVisualStyleBackColor = true;
            // 
            // ctl_enviar_tabela
            // 
            this.ctl_enviar_tabela.AutoSize = true;
            this.ctl_enviar_tabela.ForeColor = System.Drawing.Color.Red;
            this.ctl_enviar_tabela.Location = new System.Drawing.Point(10, 199);
            this.ctl_enviar_tabela.Name = "ctl_enviar_tabela";
            this.ctl_enviar_tabela.Size = new System.Drawing.Size(251, 17);
            this.ctl_enviar_tabela.TabIndex = 1;
            this.ctl_enviar_tabela.Text = "Enviar Produtos não Cadastrados - WebService";
            this.ctl_enviar_tabela.UseVisualStyleBackColor = true;
            this.ctl_enviar_tabela.Visible = false;
            // 
            // ctl_baixar_tabela
            // 
            this.ctl_baixar_tabela.AutoSize = true;
            this.ctl_baixar_tabela.ForeColor = System.Drawing.Color.Black;
            this.ctl_baixar_tabela.Location = new System.Drawing.Point(10, 153);
            this.ctl_baixar_tabela.Name = "ctl_baixar_tabela";
            this.ctl_baixar_tabela.Size = new System.Drawing.Size(295, 17);
            this.ctl_baixar_tabela.TabIndex = 0;
            this.ctl_baixar_tabela.Text = "Atualizar Tributação  (Produtos Pendentes) - WebService";
            this.ctl_baixar_tabela.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(17, 326);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(443, 73);
            this.label1.TabIndex = 54;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(12, 430);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(75, 23);
            this.btnGerar.TabIndex = 232;
            this.btnGerar.Text = "Confirmar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // btn_sair
            // 
            this.btn_sair.Location = new System.Drawing.Point(386, 430);
            this.btn_sair.Name = "btn_sair";
            this.btn_sair.Size = new System.Drawing.Size(75, 23);
            this.btn_sair.TabIndex = 233;
            this.btn_sair.Text = "Sair";
            this.btn_sair.UseVisualStyleBackColor = true;
            this.btn_sair.Click += new System.EventHandler(this.btn_sair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 456);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(473, 22);
            this.statusStrip1.TabIndex = 236;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FrmSincronizacaoFENRETEC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 478);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_sair);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmSincronizacaoFENRETEC";
            this.Text = "Sincronização FENRETEC - Consultoria";
            this.Load += new System.EventHandler(this.FrmSincronizacaoFENRETEC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_enviar_tabela;
        private System.Windows.Forms.RadioButton ctl_baixar_tabela;
        private System.Windows.Forms.RadioButton ctl_enviar_carga_inical_produtos;
        private System.Windows.Forms.RadioButton ctl_sicronizar;
        private System.Windows.Forms.Button btnGerar;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.Button btn_sair;
        private System.Windows.Forms.RadioButton ctl_baixar_arquivo_zip;
        private System.Windows.Forms.RadioButton ctl_enviar_produtos_nao_cadastrados_texto;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.Label lblMensagens;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_baixar__todos_tabela;
        private System.Windows.Forms.RadioButton ctl_sincronizar_tabela_produtos_produto_tributacao;
        private System.Windows.Forms.RadioButton ctl_importar_arquivo_zip;
    }
}
