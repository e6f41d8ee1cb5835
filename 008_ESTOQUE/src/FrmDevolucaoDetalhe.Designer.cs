namespace ESTOQUE
{
    partial class FrmDevolucaoDetalhe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDevolucaoDetalhe));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_credito_destino = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ctl_nf_saida_id_destino = new System.Windows.Forms.Label();
            this.ctl_total_devolucoes = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_nf_saida_id_origem = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ctl_data_devolucao = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_devolucao_id = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Dados = new System.Windows.Forms.TabControl();
            this.tabItensNota = new System.Windows.Forms.TabPage();
            this.gridItensNF = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabFechamento = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gridFaturas = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnEstornar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Dados.SuspendLayout();
            this.tabItensNota.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).BeginInit();
            this.tabFechamento.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFaturas)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ctl_credito_destino);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.ctl_nf_saida_id_destino);
            this.groupBox1.Controls.Add(this.ctl_total_devolucoes);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.ctl_nf_saida_id_origem);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ctl_data_devolucao);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.ctl_devolucao_id);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(828, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(480, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 17);
            this.label3.TabIndex = 1642;
            this.label3.Text = "Valor R$";
            this.label3.UseWaitCursor = true;
            // 
            // ctl_credito_destino
            // 
            this.ctl_credito_destino.AutoSize = true;
            this.ctl_credito_destino.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_credito_destino.Location = new System.Drawing.Point(113, 54);
            this.ctl_credito_destino.Name = "ctl_credito_destino";
            this.ctl_credito_destino.Size = new System.Drawing.Size(21, 17);
            this.ctl_credito_destino.TabIndex = 9;
            this.ctl_credito_destino.Text = "id";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(10, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 17);
            this.label10.TabIndex = 8;
            this.label10.Text = "Tipo/Credito";
            // 
            // ctl_nf_saida_id_destino
            // 
            this.ctl_nf_saida_id_destino.AutoSize = true;
            this.ctl_nf_saida_id_destino.Location = new System.Drawing.Point(735, 27);
            this.ctl_nf_saida_id_destino.Name = "ctl_nf_saida_id_destino";
            this.ctl_nf_saida_id_destino.Size = new System.Drawing.Size(15, 13);
            this.ctl_nf_saida_id_destino.TabIndex = 7;
            this.ctl_nf_saida_id_destino.Text = "id";
            // 
            // ctl_total_devolucoes
            // 
            this.ctl_total_devolucoes.AutoSize = true;
            this.ctl_total_devolucoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_devolucoes.Location = new System.Drawing.Point(621, 54);
            this.ctl_total_devolucoes.Name = "ctl_total_devolucoes";
            this.ctl_total_devolucoes.Size = new System.Drawing.Size(40, 17);
            this.ctl_total_devolucoes.TabIndex = 1639;
            this.ctl_total_devolucoes.Text = "0,00";
            this.ctl_total_devolucoes.UseWaitCursor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(631, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Id Nota Destino:";
            // 
            // ctl_nf_saida_id_origem
            // 
            this.ctl_nf_saida_id_origem.AutoSize = true;
            this.ctl_nf_saida_id_origem.Location = new System.Drawing.Point(573, 27);
            this.ctl_nf_saida_id_origem.Name = "ctl_nf_saida_id_origem";
            this.ctl_nf_saida_id_origem.Size = new System.Drawing.Size(15, 13);
            this.ctl_nf_saida_id_origem.TabIndex = 5;
            this.ctl_nf_saida_id_origem.Text = "id";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(470, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Id Nota Origem:";
            // 
            // ctl_data_devolucao
            // 
            this.ctl_data_devolucao.AutoSize = true;
            this.ctl_data_devolucao.Location = new System.Drawing.Point(289, 27);
            this.ctl_data_devolucao.Name = "ctl_data_devolucao";
            this.ctl_data_devolucao.Size = new System.Drawing.Size(28, 13);
            this.ctl_data_devolucao.TabIndex = 3;
            this.ctl_data_devolucao.Text = "data";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Data:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(7, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Nº Devolução:";
            // 
            // ctl_devolucao_id
            // 
            this.ctl_devolucao_id.AutoSize = true;
            this.ctl_devolucao_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_devolucao_id.Location = new System.Drawing.Point(103, 27);
            this.ctl_devolucao_id.Name = "ctl_devolucao_id";
            this.ctl_devolucao_id.Size = new System.Drawing.Size(104, 13);
            this.ctl_devolucao_id.TabIndex = 0;
            this.ctl_devolucao_id.Text = "ctl_devolucao_id";
            this.ctl_devolucao_id.TextChanged += new System.EventHandler(this.ctl_devolucao_id_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Dados);
            this.groupBox2.Location = new System.Drawing.Point(12, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(828, 327);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // Dados
            // 
            this.Dados.Controls.Add(this.tabItensNota);
            this.Dados.Controls.Add(this.tabFechamento);
            this.Dados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dados.Location = new System.Drawing.Point(3, 16);
            this.Dados.Name = "Dados";
            this.Dados.SelectedIndex = 0;
            this.Dados.Size = new System.Drawing.Size(822, 308);
            this.Dados.TabIndex = 1;
            // 
            // tabItensNota
            // 
            this.tabItensNota.Controls.Add(this.gridItensNF);
            this.tabItensNota.Controls.Add(this.label1);
            this.tabItensNota.Controls.Add(this.lblTotalNf);
            this.tabItensNota.Controls.Add(this.lblQuatidade);
            this.tabItensNota.Controls.Add(this.label2);
            this.tabItensNota.Location = new System.Drawing.Point(4, 22);
            this.tabItensNota.Name = "tabItensNota";
            this.tabItensNota.Padding = new System.Windows.Forms.Padding(3);
            this.tabItensNota.Size = new System.Drawing.Size(814, 282);
            this.tabItensNota.TabIndex = 1;
            this.tabItensNota.Text = "Ítens ";
            this.tabItensNota.UseVisualStyleBackColor = true;
            // 
            // gridItensNF
            // 
            this.gridItensNF.AllowUserToAddRows = false;
            this.gridItensNF.AllowUserToDeleteRows = false;
            this.gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNF.Location = new System.Drawing.Point(6, 5);
            this.gridItensNF.Name = "gridItensNF";
            this.gridItensNF.Size = new System.Drawing.Size(802, 271);
            this.gridItensNF.TabIndex = 1642;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(542, 393);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 17);
            this.label1.TabIndex = 1634;
            this.label1.Text = "Total de de Itens:";
            this.label1.UseWaitCursor = true;
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(871, 393);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 1637;
            this.lblTotalNf.Text = "0,00";
            this.lblTotalNf.UseWaitCursor = true;
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuatidade.Location = new System.Drawing.Point(703, 393);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(17, 17);
            this.lblQuatidade.TabIndex = 1635;
            this.lblQuatidade.Text = "0";
            this.lblQuatidade.UseWaitCursor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(753, 393);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 20);
            this.label2.TabIndex = 1636;
            this.label2.Text = "Total R$:";
            this.label2.UseWaitCursor = true;
            // 
            // tabFechamento
            // 
            this.tabFechamento.Controls.Add(this.groupBox4);
            this.tabFechamento.Location = new System.Drawing.Point(4, 22);
            this.tabFechamento.Name = "tabFechamento";
            this.tabFechamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabFechamento.Size = new System.Drawing.Size(814, 282);
            this.tabFechamento.TabIndex = 2;
            this.tabFechamento.Text = "Faturas";
            this.tabFechamento.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.gridFaturas);
            this.groupBox4.Location = new System.Drawing.Point(8, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(803, 270);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Faturas";
            // 
            // gridFaturas
            // 
            this.gridFaturas.AllowUserToAddRows = false;
            this.gridFaturas.AllowUserToDeleteRows = false;
            this.gridFaturas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFaturas.Location = new System.Drawing.Point(3, 13);
            this.gridFaturas.Name = "gridFaturas";
            this.gridFaturas.Size = new System.Drawing.Size(797, 251);
            this.gridFaturas.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button1.Location = new System.Drawing.Point(15, 415);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 48);
            this.button1.TabIndex = 43;
            this.button1.TabStop = false;
            this.button1.Text = "Imprimir";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(723, 415);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(110, 48);
            this.btnSair.TabIndex = 1639;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnEstornar
            // 
            this.btnEstornar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEstornar.Image = ((System.Drawing.Image)(resources.GetObject("btnEstornar.Image")));
            this.btnEstornar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnEstornar.Location = new System.Drawing.Point(129, 415);
            this.btnEstornar.Name = "btnEstornar";
            this.btnEstornar.Size = new System.Drawing.Size(108, 48);
            this.btnEstornar.TabIndex = 1640;
            this.btnEstornar.TabStop = false;
            this.btnEstornar.Text = "Excluir";
            this.btnEstornar.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnEstornar.UseVisualStyleBackColor = true;
            this.btnEstornar.Click += new System.EventHandler(this.btnEstornar_Click);
            // 
            // FrmDevolucaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 475);
            this.Controls.Add(this.btnEstornar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmDevolucaoDetalhe";
            this.Text = "Devolução";
            this.Load += new System.EventHandler(this.FrmDevolucaoDetalhe_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.Dados.ResumeLayout(false);
            this.tabItensNota.ResumeLayout(false);
            this.tabItensNota.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).EndInit();
            this.tabFechamento.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFaturas)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl Dados;
        private System.Windows.Forms.TabPage tabItensNota;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTotalNf;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabFechamento;
        private System.Windows.Forms.Label ctl_total_devolucoes;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.DataGridView gridFaturas;
        private System.Windows.Forms.Label ctl_credito_destino;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label ctl_nf_saida_id_destino;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label ctl_nf_saida_id_origem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label ctl_data_devolucao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label ctl_devolucao_id;
        private System.Windows.Forms.DataGridView gridItensNF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnEstornar;
    }
}
