namespace ESTOQUE
{
    partial class FrmEtiquetaConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtiquetaConfig));
            this.ctl_etiquetas_modelo_id = new System.Windows.Forms.ComboBox();
            this.ctl_linguagem = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.gridNfEC = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bntRecuperarOriginal = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.ctl_descricao_quebra_linha = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_tamanho_descricao = new System.Windows.Forms.TextBox();
            this.picPPLB = new System.Windows.Forms.PictureBox();
            this.picPPLA = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPLA)).BeginInit();
            this.SuspendLayout();
            // 
            // ctl_etiquetas_modelo_id
            // 
            this.ctl_etiquetas_modelo_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_etiquetas_modelo_id.FormattingEnabled = true;
            this.ctl_etiquetas_modelo_id.Location = new System.Drawing.Point(29, 38);
            this.ctl_etiquetas_modelo_id.Name = "ctl_etiquetas_modelo_id";
            this.ctl_etiquetas_modelo_id.Size = new System.Drawing.Size(454, 21);
            this.ctl_etiquetas_modelo_id.TabIndex = 0;
            this.ctl_etiquetas_modelo_id.SelectedIndexChanged += new System.EventHandler(this.ctl_etiquetas_modelo_id_SelectedIndexChanged);
            // 
            // ctl_linguagem
            // 
            this.ctl_linguagem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_linguagem.FormattingEnabled = true;
            this.ctl_linguagem.Items.AddRange(new object[] {
            "PPLA",
            "PPLB",
            "EZPL",
            "ZPL"});
            this.ctl_linguagem.Location = new System.Drawing.Point(489, 38);
            this.ctl_linguagem.Name = "ctl_linguagem";
            this.ctl_linguagem.Size = new System.Drawing.Size(175, 21);
            this.ctl_linguagem.TabIndex = 1;
            this.ctl_linguagem.SelectedIndexChanged += new System.EventHandler(this.ctl_linguagem_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_observacao);
            this.groupBox1.Location = new System.Drawing.Point(29, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 240);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comandos";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(634, 221);
            this.ctl_observacao.TabIndex = 111;
            this.ctl_observacao.Text = "";
            // 
            // gridNfEC
            // 
            this.gridNfEC.AllowUserToAddRows = false;
            this.gridNfEC.AllowUserToDeleteRows = false;
            this.gridNfEC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNfEC.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridNfEC.Location = new System.Drawing.Point(675, 90);
            this.gridNfEC.Name = "gridNfEC";
            this.gridNfEC.Size = new System.Drawing.Size(34, 224);
            this.gridNfEC.TabIndex = 4;
            this.gridNfEC.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Modelo Etiqueta";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(486, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Linguagem";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // bntRecuperarOriginal
            // 
            this.bntRecuperarOriginal.Location = new System.Drawing.Point(32, 357);
            this.bntRecuperarOriginal.Name = "bntRecuperarOriginal";
            this.bntRecuperarOriginal.Size = new System.Drawing.Size(120, 21);
            this.bntRecuperarOriginal.TabIndex = 5;
            this.bntRecuperarOriginal.Text = "Recuperar (Original)";
            this.bntRecuperarOriginal.UseVisualStyleBackColor = true;
            this.bntRecuperarOriginal.Click += new System.EventHandler(this.bntRecuperarOriginal_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(158, 356);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(120, 21);
            this.btnImprimir.TabIndex = 6;
            this.btnImprimir.Text = "Teste Impressão";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(503, 357);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(120, 21);
            this.btnSalvar.TabIndex = 7;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // ctl_descricao_quebra_linha
            // 
            this.ctl_descricao_quebra_linha.AutoSize = true;
            this.ctl_descricao_quebra_linha.Location = new System.Drawing.Point(32, 317);
            this.ctl_descricao_quebra_linha.Name = "ctl_descricao_quebra_linha";
            this.ctl_descricao_quebra_linha.Size = new System.Drawing.Size(153, 17);
            this.ctl_descricao_quebra_linha.TabIndex = 8;
            this.ctl_descricao_quebra_linha.Text = "Quebrar linha na descrição";
            this.ctl_descricao_quebra_linha.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(257, 317);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Tamanho Descrição:";
            // 
            // ctl_tamanho_descricao
            // 
            this.ctl_tamanho_descricao.Location = new System.Drawing.Point(383, 314);
            this.ctl_tamanho_descricao.Name = "ctl_tamanho_descricao";
            this.ctl_tamanho_descricao.Size = new System.Drawing.Size(35, 20);
            this.ctl_tamanho_descricao.TabIndex = 10;
            this.ctl_tamanho_descricao.Text = "50";
            // 
            // picPPLB
            // 
            this.picPPLB.Image = ((System.Drawing.Image)(resources.GetObject("picPPLB.Image")));
            this.picPPLB.Location = new System.Drawing.Point(675, 22);
            this.picPPLB.Name = "picPPLB";
            this.picPPLB.Size = new System.Drawing.Size(297, 292);
            this.picPPLB.TabIndex = 11;
            this.picPPLB.TabStop = false;
            this.picPPLB.Visible = false;
            // 
            // picPPLA
            // 
            this.picPPLA.Image = ((System.Drawing.Image)(resources.GetObject("picPPLA.Image")));
            this.picPPLA.Location = new System.Drawing.Point(675, 22);
            this.picPPLA.Name = "picPPLA";
            this.picPPLA.Size = new System.Drawing.Size(297, 292);
            this.picPPLA.TabIndex = 12;
            this.picPPLA.TabStop = false;
            this.picPPLA.Visible = false;
            // 
            // FrmEtiquetaConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(977, 389);
            this.Controls.Add(this.picPPLA);
            this.Controls.Add(this.picPPLB);
            this.Controls.Add(this.ctl_tamanho_descricao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctl_descricao_quebra_linha);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridNfEC);
            this.Controls.Add(this.bntRecuperarOriginal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctl_linguagem);
            this.Controls.Add(this.ctl_etiquetas_modelo_id);
            this.Name = "FrmEtiquetaConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração de Etiquetas";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPLA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox ctl_etiquetas_modelo_id;
        private System.Windows.Forms.ComboBox ctl_linguagem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridNfEC;
        private System.Windows.Forms.Button bntRecuperarOriginal;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.CheckBox ctl_descricao_quebra_linha;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctl_tamanho_descricao;
        private System.Windows.Forms.PictureBox picPPLB;
        private System.Windows.Forms.PictureBox picPPLA;
    }
}
