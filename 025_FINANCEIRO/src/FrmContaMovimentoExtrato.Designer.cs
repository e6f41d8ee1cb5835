namespace FINANCEIRO
{
    partial class FrmContaMovimentoExtrato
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContaMovimentoExtrato));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_historico_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_centro_receita_id = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.ctl_centro_custo_id = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTipo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_balancete = new System.Windows.Forms.RadioButton();
            this.ctl_movimentacao = new System.Windows.Forms.RadioButton();
            this.ctl_extrato_conta = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 339);
            this.panel1.Size = new System.Drawing.Size(542, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(443, 11);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.groupBox1);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_historico_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_centro_receita_id);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_conta_bancaria_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.ctl_centro_custo_id);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.lblTipo);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Location = new System.Drawing.Point(3, 84);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(542, 187);
            this.gbFiltro.TabIndex = 144;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(6, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(536, 44);
            this.groupBox1.TabIndex = 145;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(507, 138);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 221;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_historico_id
            // 
            this.ctl_historico_id.FormattingEnabled = true;
            this.ctl_historico_id.Location = new System.Drawing.Point(107, 140);
            this.ctl_historico_id.Name = "ctl_historico_id";
            this.ctl_historico_id.Size = new System.Drawing.Size(391, 21);
            this.ctl_historico_id.TabIndex = 220;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(50, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 219;
            this.label3.Text = "Histórico";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(507, 110);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 218;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_centro_receita_id
            // 
            this.ctl_centro_receita_id.FormattingEnabled = true;
            this.ctl_centro_receita_id.Location = new System.Drawing.Point(107, 110);
            this.ctl_centro_receita_id.Name = "ctl_centro_receita_id";
            this.ctl_centro_receita_id.Size = new System.Drawing.Size(391, 21);
            this.ctl_centro_receita_id.TabIndex = 216;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 215;
            this.label1.Text = "Centro de Receita";
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(506, 19);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 214;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(107, 19);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(393, 21);
            this.ctl_conta_bancaria_id.TabIndex = 213;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(507, 48);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 206;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(507, 78);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 205;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FINANCEIRO.Properties.Resources._10_Search_24x24;
            this.pictureBox1.Location = new System.Drawing.Point(472, 46);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 27);
            this.pictureBox1.TabIndex = 204;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(107, 47);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(359, 21);
            this.ctl_planoconta_id.TabIndex = 202;
            // 
            // ctl_centro_custo_id
            // 
            this.ctl_centro_custo_id.FormattingEnabled = true;
            this.ctl_centro_custo_id.Location = new System.Drawing.Point(107, 78);
            this.ctl_centro_custo_id.Name = "ctl_centro_custo_id";
            this.ctl_centro_custo_id.Size = new System.Drawing.Size(391, 21);
            this.ctl_centro_custo_id.TabIndex = 201;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 199;
            this.label6.Text = "Conta Bancária";
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new System.Drawing.Point(16, 81);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(83, 13);
            this.lblTipo.TabIndex = 195;
            this.lblTipo.Text = "Centro de Custo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Plano de Conta";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_balancete);
            this.groupBox3.Controls.Add(this.ctl_movimentacao);
            this.groupBox3.Controls.Add(this.ctl_extrato_conta);
            this.groupBox3.Location = new System.Drawing.Point(3, 277);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(542, 48);
            this.groupBox3.TabIndex = 145;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo";
            // 
            // ctl_balancete
            // 
            this.ctl_balancete.AutoSize = true;
            this.ctl_balancete.Location = new System.Drawing.Point(284, 21);
            this.ctl_balancete.Name = "ctl_balancete";
            this.ctl_balancete.Size = new System.Drawing.Size(73, 17);
            this.ctl_balancete.TabIndex = 2;
            this.ctl_balancete.TabStop = true;
            this.ctl_balancete.Text = "Balancete";
            this.ctl_balancete.UseVisualStyleBackColor = true;
            // 
            // ctl_movimentacao
            // 
            this.ctl_movimentacao.AutoSize = true;
            this.ctl_movimentacao.Location = new System.Drawing.Point(149, 21);
            this.ctl_movimentacao.Name = "ctl_movimentacao";
            this.ctl_movimentacao.Size = new System.Drawing.Size(95, 17);
            this.ctl_movimentacao.TabIndex = 1;
            this.ctl_movimentacao.TabStop = true;
            this.ctl_movimentacao.Text = "Movimentação";
            this.ctl_movimentacao.UseVisualStyleBackColor = true;
            // 
            // ctl_extrato_conta
            // 
            this.ctl_extrato_conta.AutoSize = true;
            this.ctl_extrato_conta.Checked = true;
            this.ctl_extrato_conta.Location = new System.Drawing.Point(24, 21);
            this.ctl_extrato_conta.Name = "ctl_extrato_conta";
            this.ctl_extrato_conta.Size = new System.Drawing.Size(89, 17);
            this.ctl_extrato_conta.TabIndex = 0;
            this.ctl_extrato_conta.TabStop = true;
            this.ctl_extrato_conta.Text = "Extrato Conta";
            this.ctl_extrato_conta.UseVisualStyleBackColor = true;
            // 
            // FrmContaMovimentoExtrato
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 395);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmContaMovimentoExtrato";
            this.Text = "Extrato Conta Corrente";
            this.Load += new System.EventHandler(this.FrmContaMovimentoExtrato_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox ctl_conta_bancaria_id;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox ctl_planoconta_id;
        private System.Windows.Forms.ComboBox ctl_centro_custo_id;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.ComboBox ctl_centro_receita_id;
        private System.Windows.Forms.Button button4;
        public System.Windows.Forms.ComboBox ctl_historico_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_balancete;
        private System.Windows.Forms.RadioButton ctl_movimentacao;
        private System.Windows.Forms.RadioButton ctl_extrato_conta;
    }
}
