namespace FINANCEIRO
{
    partial class FrmDRE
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_data_competencia = new System.Windows.Forms.RadioButton();
            this.ctl_data_lancamento = new System.Windows.Forms.RadioButton();
            this.ctl_exibir_impostos_dre = new System.Windows.Forms.CheckBox();
            this.ctl_exibir_venda_cartao = new System.Windows.Forms.CheckBox();
            this.exibir_somente_vendas = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 156);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_data_competencia);
            this.groupBox3.Controls.Add(this.ctl_data_lancamento);
            this.groupBox3.Location = new System.Drawing.Point(233, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(249, 40);
            this.groupBox3.TabIndex = 151;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filtrar por:";
            // 
            // ctl_data_competencia
            // 
            this.ctl_data_competencia.AutoSize = true;
            this.ctl_data_competencia.Location = new System.Drawing.Point(130, 18);
            this.ctl_data_competencia.Name = "ctl_data_competencia";
            this.ctl_data_competencia.Size = new System.Drawing.Size(113, 17);
            this.ctl_data_competencia.TabIndex = 1;
            this.ctl_data_competencia.Text = "Data Competência";
            this.ctl_data_competencia.UseVisualStyleBackColor = true;
            // 
            // ctl_data_lancamento
            // 
            this.ctl_data_lancamento.AutoSize = true;
            this.ctl_data_lancamento.Checked = true;
            this.ctl_data_lancamento.Location = new System.Drawing.Point(14, 18);
            this.ctl_data_lancamento.Name = "ctl_data_lancamento";
            this.ctl_data_lancamento.Size = new System.Drawing.Size(105, 17);
            this.ctl_data_lancamento.TabIndex = 0;
            this.ctl_data_lancamento.TabStop = true;
            this.ctl_data_lancamento.Text = "Data Pagamento";
            this.ctl_data_lancamento.UseVisualStyleBackColor = true;
            // 
            // ctl_exibir_impostos_dre
            // 
            this.ctl_exibir_impostos_dre.AutoSize = true;
            this.ctl_exibir_impostos_dre.Location = new System.Drawing.Point(12, 74);
            this.ctl_exibir_impostos_dre.Name = "ctl_exibir_impostos_dre";
            this.ctl_exibir_impostos_dre.Size = new System.Drawing.Size(137, 17);
            this.ctl_exibir_impostos_dre.TabIndex = 174;
            this.ctl_exibir_impostos_dre.Text = "Exibir Impostos na DRE";
            this.ctl_exibir_impostos_dre.UseVisualStyleBackColor = true;
            // 
            // ctl_exibir_venda_cartao
            // 
            this.ctl_exibir_venda_cartao.AutoSize = true;
            this.ctl_exibir_venda_cartao.Location = new System.Drawing.Point(12, 120);
            this.ctl_exibir_venda_cartao.Name = "ctl_exibir_venda_cartao";
            this.ctl_exibir_venda_cartao.Size = new System.Drawing.Size(225, 17);
            this.ctl_exibir_venda_cartao.TabIndex = 175;
            this.ctl_exibir_venda_cartao.Text = "Exibir - Conciliação de Vendas em Cartões";
            this.ctl_exibir_venda_cartao.UseVisualStyleBackColor = true;
            this.ctl_exibir_venda_cartao.Visible = false;
            // 
            // exibir_somente_vendas
            // 
            this.exibir_somente_vendas.AutoSize = true;
            this.exibir_somente_vendas.Checked = true;
            this.exibir_somente_vendas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exibir_somente_vendas.Location = new System.Drawing.Point(12, 97);
            this.exibir_somente_vendas.Name = "exibir_somente_vendas";
            this.exibir_somente_vendas.Size = new System.Drawing.Size(242, 17);
            this.exibir_somente_vendas.TabIndex = 176;
            this.exibir_somente_vendas.Text = "Receitas ( Exibir somente dados de VENDAS)";
            this.exibir_somente_vendas.UseVisualStyleBackColor = true;
            this.exibir_somente_vendas.CheckedChanged += new System.EventHandler(this.exibir_somente_vendas_CheckedChanged);
            // 
            // FrmDRE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 212);
            this.Controls.Add(this.exibir_somente_vendas);
            this.Controls.Add(this.ctl_exibir_venda_cartao);
            this.Controls.Add(this.ctl_exibir_impostos_dre);
            this.Controls.Add(this.groupBox3);
            this.Name = "FrmDRE";
            this.Text = "DRE - Demonstrativo de Resultado do Exercício";
            this.Load += new System.EventHandler(this.FrmDRE_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.ctl_exibir_impostos_dre, 0);
            this.Controls.SetChildIndex(this.ctl_exibir_venda_cartao, 0);
            this.Controls.SetChildIndex(this.exibir_somente_vendas, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_data_competencia;
        private System.Windows.Forms.RadioButton ctl_data_lancamento;
        private System.Windows.Forms.CheckBox ctl_exibir_impostos_dre;
        private System.Windows.Forms.CheckBox ctl_exibir_venda_cartao;
        private System.Windows.Forms.CheckBox exibir_somente_vendas;
    }
}
