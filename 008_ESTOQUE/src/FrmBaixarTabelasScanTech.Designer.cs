namespace ESTOQUE
{
    partial class FrmBaixarTabelasScanTech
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
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_balanco = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_enviar_fechamento = new System.Windows.Forms.RadioButton();
            this.ctl_enviar_vendas = new System.Windows.Forms.RadioButton();
            this.ctl_enviar_tudo = new System.Windows.Forms.RadioButton();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnAtualizarTabelas = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(453, 34);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(130, 32);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Enviar";
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_inicial.Location = new System.Drawing.Point(97, 33);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inicial.TabIndex = 38;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_balanco
            // 
            this.lbl_data_balanco.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_balanco.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_balanco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_balanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_balanco.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_balanco.Location = new System.Drawing.Point(7, 33);
            this.lbl_data_balanco.Name = "lbl_data_balanco";
            this.lbl_data_balanco.Size = new System.Drawing.Size(84, 20);
            this.lbl_data_balanco.TabIndex = 39;
            this.lbl_data_balanco.Text = "Data Inicial:";
            this.lbl_data_balanco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_data_final);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ctl_data_inicial);
            this.groupBox1.Controls.Add(this.lbl_data_balanco);
            this.groupBox1.Location = new System.Drawing.Point(31, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 60);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_final.Location = new System.Drawing.Point(291, 33);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_final.TabIndex = 40;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(201, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.TabIndex = 41;
            this.label1.Text = "Data Final:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_enviar_fechamento);
            this.groupBox2.Controls.Add(this.ctl_enviar_vendas);
            this.groupBox2.Controls.Add(this.ctl_enviar_tudo);
            this.groupBox2.Location = new System.Drawing.Point(31, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(399, 55);
            this.groupBox2.TabIndex = 41;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tipo de Envio";
            // 
            // ctl_enviar_fechamento
            // 
            this.ctl_enviar_fechamento.AutoSize = true;
            this.ctl_enviar_fechamento.Location = new System.Drawing.Point(279, 19);
            this.ctl_enviar_fechamento.Name = "ctl_enviar_fechamento";
            this.ctl_enviar_fechamento.Size = new System.Drawing.Size(114, 17);
            this.ctl_enviar_fechamento.TabIndex = 2;
            this.ctl_enviar_fechamento.Text = "Fechamento Diário";
            this.ctl_enviar_fechamento.UseVisualStyleBackColor = true;
            // 
            // ctl_enviar_vendas
            // 
            this.ctl_enviar_vendas.AutoSize = true;
            this.ctl_enviar_vendas.Location = new System.Drawing.Point(182, 19);
            this.ctl_enviar_vendas.Name = "ctl_enviar_vendas";
            this.ctl_enviar_vendas.Size = new System.Drawing.Size(61, 17);
            this.ctl_enviar_vendas.TabIndex = 1;
            this.ctl_enviar_vendas.Text = "Vendas";
            this.ctl_enviar_vendas.UseVisualStyleBackColor = true;
            // 
            // ctl_enviar_tudo
            // 
            this.ctl_enviar_tudo.AutoSize = true;
            this.ctl_enviar_tudo.Checked = true;
            this.ctl_enviar_tudo.Location = new System.Drawing.Point(21, 19);
            this.ctl_enviar_tudo.Name = "ctl_enviar_tudo";
            this.ctl_enviar_tudo.Size = new System.Drawing.Size(125, 17);
            this.ctl_enviar_tudo.TabIndex = 0;
            this.ctl_enviar_tudo.TabStop = true;
            this.ctl_enviar_tudo.Text = "Vendas/Fechamento";
            this.ctl_enviar_tudo.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(453, 167);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(130, 32);
            this.btnSair.TabIndex = 42;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnAtualizarTabelas
            // 
            this.btnAtualizarTabelas.Location = new System.Drawing.Point(453, 72);
            this.btnAtualizarTabelas.Name = "btnAtualizarTabelas";
            this.btnAtualizarTabelas.Size = new System.Drawing.Size(130, 32);
            this.btnAtualizarTabelas.TabIndex = 43;
            this.btnAtualizarTabelas.Text = "Atualizar Tabelas";
            this.btnAtualizarTabelas.UseVisualStyleBackColor = true;
            this.btnAtualizarTabelas.Click += new System.EventHandler(this.btnAtualizarTabelas_Click);
            // 
            // FrmBaixarTabelasScanTech
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 232);
            this.Controls.Add(this.btnAtualizarTabelas);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConfirmar);
            this.Name = "FrmBaixarTabelasScanTech";
            this.Text = "Envio de Vendas/Fechamentos - ScannTech";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.MaskedTextBox ctl_data_inicial;
        private System.Windows.Forms.Label lbl_data_balanco;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox ctl_data_final;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton ctl_enviar_fechamento;
        private System.Windows.Forms.RadioButton ctl_enviar_vendas;
        private System.Windows.Forms.RadioButton ctl_enviar_tudo;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnAtualizarTabelas;
    }
}
