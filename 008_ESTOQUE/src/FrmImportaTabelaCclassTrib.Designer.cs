namespace ESTOQUE
{
    partial class FrmImportaTabelaCclassTrib
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnEscolherArquivo;
        private System.Windows.Forms.TextBox txtFonte;
        private System.Windows.Forms.RadioButton rdbArquivo;
        private System.Windows.Forms.RadioButton rdbUrl;
        private System.Windows.Forms.CheckBox chkCabecalho;
        private System.Windows.Forms.ComboBox cboPlanilha;
        private System.Windows.Forms.ComboBox cboDestino;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.DataGridView dgvPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnImportarWEB;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnEscolherArquivo = new System.Windows.Forms.Button();
            txtFonte = new System.Windows.Forms.TextBox();
            rdbArquivo = new System.Windows.Forms.RadioButton();
            rdbUrl = new System.Windows.Forms.RadioButton();
            chkCabecalho = new System.Windows.Forms.CheckBox();
            cboPlanilha = new System.Windows.Forms.ComboBox();
            cboDestino = new System.Windows.Forms.ComboBox();
            btnCarregar = new System.Windows.Forms.Button();
            btnImportar = new System.Windows.Forms.Button();
            lblStatus = new System.Windows.Forms.Label();
            dgvPreview = new System.Windows.Forms.DataGridView();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnSair = new System.Windows.Forms.Button();
            btnImportarWEB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvPreview).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // btnEscolherArquivo
            // 
            btnEscolherArquivo.Location = new System.Drawing.Point(29, 559);
            btnEscolherArquivo.Name = "btnEscolherArquivo";
            btnEscolherArquivo.Size = new System.Drawing.Size(143, 44);
            btnEscolherArquivo.TabIndex = 0;
            btnEscolherArquivo.Text = "Selecionar Arquivo";
            btnEscolherArquivo.UseVisualStyleBackColor = true;
            btnEscolherArquivo.Click += btnEscolherArquivo_Click;
            // 
            // txtFonte
            // 
            txtFonte.Location = new System.Drawing.Point(60, 26);
            txtFonte.Name = "txtFonte";
            txtFonte.Size = new System.Drawing.Size(462, 20);
            txtFonte.TabIndex = 1;
            // 
            // rdbArquivo
            // 
            rdbArquivo.AutoSize = true;
            rdbArquivo.Location = new System.Drawing.Point(91, 52);
            rdbArquivo.Name = "rdbArquivo";
            rdbArquivo.Size = new System.Drawing.Size(61, 17);
            rdbArquivo.TabIndex = 2;
            rdbArquivo.TabStop = true;
            rdbArquivo.Text = "Arquivo";
            rdbArquivo.UseVisualStyleBackColor = true;
            // 
            // rdbUrl
            // 
            rdbUrl.AutoSize = true;
            rdbUrl.Location = new System.Drawing.Point(23, 52);
            rdbUrl.Name = "rdbUrl";
            rdbUrl.Size = new System.Drawing.Size(47, 17);
            rdbUrl.TabIndex = 3;
            rdbUrl.TabStop = true;
            rdbUrl.Text = "URL";
            rdbUrl.UseVisualStyleBackColor = true;
            // 
            // chkCabecalho
            // 
            chkCabecalho.AutoSize = true;
            chkCabecalho.Checked = true;
            chkCabecalho.CheckState = System.Windows.Forms.CheckState.Checked;
            chkCabecalho.Location = new System.Drawing.Point(828, 492);
            chkCabecalho.Name = "chkCabecalho";
            chkCabecalho.Size = new System.Drawing.Size(77, 17);
            chkCabecalho.TabIndex = 4;
            chkCabecalho.Text = "Cabeçalho";
            chkCabecalho.UseVisualStyleBackColor = true;
            // 
            // cboPlanilha
            // 
            cboPlanilha.FormattingEnabled = true;
            cboPlanilha.Location = new System.Drawing.Point(66, 26);
            cboPlanilha.Name = "cboPlanilha";
            cboPlanilha.Size = new System.Drawing.Size(121, 21);
            cboPlanilha.TabIndex = 5;
            cboPlanilha.SelectedIndexChanged += cboPlanilha_SelectedIndexChanged;
            // 
            // cboDestino
            // 
            cboDestino.Enabled = false;
            cboDestino.FormattingEnabled = true;
            cboDestino.Location = new System.Drawing.Point(65, 54);
            cboDestino.Name = "cboDestino";
            cboDestino.Size = new System.Drawing.Size(121, 21);
            cboDestino.TabIndex = 6;
            // 
            // btnCarregar
            // 
            btnCarregar.Location = new System.Drawing.Point(302, 559);
            btnCarregar.Name = "btnCarregar";
            btnCarregar.Size = new System.Drawing.Size(123, 44);
            btnCarregar.TabIndex = 7;
            btnCarregar.Text = "Carregar Dados";
            btnCarregar.UseVisualStyleBackColor = true;
            btnCarregar.Visible = false;
            btnCarregar.Click += btnCarregar_Click;
            // 
            // btnImportar
            // 
            btnImportar.Location = new System.Drawing.Point(431, 559);
            btnImportar.Name = "btnImportar";
            btnImportar.Size = new System.Drawing.Size(129, 44);
            btnImportar.TabIndex = 8;
            btnImportar.Text = "Importar/Salvar Dados";
            btnImportar.UseVisualStyleBackColor = true;
            btnImportar.Click += btnImportar_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(26, 420);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(10, 13);
            lblStatus.TabIndex = 9;
            lblStatus.Text = ".";
            // 
            // dgvPreview
            // 
            dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPreview.Location = new System.Drawing.Point(12, 12);
            dgvPreview.Name = "dgvPreview";
            dgvPreview.Size = new System.Drawing.Size(1038, 395);
            dgvPreview.TabIndex = 10;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 29);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 13);
            label1.TabIndex = 11;
            label1.Text = "Planilha";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(16, 57);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 13);
            label2.TabIndex = 12;
            label2.Text = "Destino";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(20, 29);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(34, 13);
            label3.TabIndex = 13;
            label3.Text = "Fonte";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtFonte);
            groupBox1.Controls.Add(rdbUrl);
            groupBox1.Controls.Add(rdbArquivo);
            groupBox1.Location = new System.Drawing.Point(29, 453);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(531, 100);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;
            groupBox1.Text = "Origem";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(cboPlanilha);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(cboDestino);
            groupBox2.Location = new System.Drawing.Point(566, 455);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(201, 98);
            groupBox2.TabIndex = 15;
            groupBox2.TabStop = false;
            groupBox2.Text = "Destino";
            // 
            // btnSair
            // 
            btnSair.Location = new System.Drawing.Point(921, 559);
            btnSair.Name = "btnSair";
            btnSair.Size = new System.Drawing.Size(129, 44);
            btnSair.TabIndex = 16;
            btnSair.Text = "SAIR";
            btnSair.UseVisualStyleBackColor = true;
            btnSair.Click += btnSair_Click;
            // 
            // btnImportarWEB
            // 
            btnImportarWEB.Location = new System.Drawing.Point(178, 559);
            btnImportarWEB.Name = "btnImportarWEB";
            btnImportarWEB.Size = new System.Drawing.Size(118, 44);
            btnImportarWEB.TabIndex = 17;
            btnImportarWEB.Text = "Importar Dados (URL)";
            btnImportarWEB.UseVisualStyleBackColor = true;
            btnImportarWEB.Click += btnImportarWEB_Click;
            // 
            // FrmImportaTabelaCclassTrib
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1065, 615);
            Controls.Add(btnImportarWEB);
            Controls.Add(btnSair);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(dgvPreview);
            Controls.Add(lblStatus);
            Controls.Add(btnImportar);
            Controls.Add(btnCarregar);
            Controls.Add(chkCabecalho);
            Controls.Add(btnEscolherArquivo);
            Name = "FrmImportaTabelaCclassTrib";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Importa Tabelas CST / CclassTrib / Crédito Presumido";
            ((System.ComponentModel.ISupportInitialize)dgvPreview).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
