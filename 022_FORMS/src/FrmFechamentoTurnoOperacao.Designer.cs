namespace FORMS
{
    partial class FrmFechamentoTurnoOperacao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFechamentoTurnoOperacao));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_caixa_turnos_id = new System.Windows.Forms.ComboBox();
            this.Terminal = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_terminal_id = new System.Windows.Forms.ComboBox();
            this.gbOperacao = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_operacao = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.Terminal.SuspendLayout();
            this.gbOperacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 304);
            this.panel1.Size = new System.Drawing.Size(402, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Text = "Periodo";
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(308, 5);
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Leave += new System.EventHandler(this.ctl_data_inicial_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.ctl_caixa_turnos_id);
            this.groupBox3.Location = new System.Drawing.Point(6, 136);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(401, 62);
            this.groupBox3.TabIndex = 34;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Turno";
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(356, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 139;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_caixa_turnos_id
            // 
            this.ctl_caixa_turnos_id.Enabled = false;
            this.ctl_caixa_turnos_id.FormattingEnabled = true;
            this.ctl_caixa_turnos_id.Location = new System.Drawing.Point(8, 20);
            this.ctl_caixa_turnos_id.Name = "ctl_caixa_turnos_id";
            this.ctl_caixa_turnos_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_caixa_turnos_id.TabIndex = 136;
            // 
            // Terminal
            // 
            this.Terminal.Controls.Add(this.button1);
            this.Terminal.Controls.Add(this.ctl_terminal_id);
            this.Terminal.Location = new System.Drawing.Point(6, 75);
            this.Terminal.Name = "Terminal";
            this.Terminal.Size = new System.Drawing.Size(399, 55);
            this.Terminal.TabIndex = 35;
            this.Terminal.TabStop = false;
            this.Terminal.Text = "Terminal";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(356, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_terminal_id
            // 
            this.ctl_terminal_id.FormattingEnabled = true;
            this.ctl_terminal_id.Location = new System.Drawing.Point(8, 20);
            this.ctl_terminal_id.Name = "ctl_terminal_id";
            this.ctl_terminal_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_terminal_id.TabIndex = 136;
            this.ctl_terminal_id.SelectedIndexChanged += new System.EventHandler(this.ctl_terminal_id_SelectedIndexChanged);
            // 
            // gbOperacao
            // 
            this.gbOperacao.Controls.Add(this.button3);
            this.gbOperacao.Controls.Add(this.ctl_operacao);
            this.gbOperacao.Location = new System.Drawing.Point(3, 215);
            this.gbOperacao.Name = "gbOperacao";
            this.gbOperacao.Size = new System.Drawing.Size(399, 72);
            this.gbOperacao.TabIndex = 36;
            this.gbOperacao.TabStop = false;
            this.gbOperacao.Text = "Operação";
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(356, 20);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 139;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_operacao
            // 
            this.ctl_operacao.FormattingEnabled = true;
            this.ctl_operacao.Items.AddRange(new object[] {
            "0 - Venda Bruta",
            "1 - Suprimento",
            "2 - Fundo de Caixa",
            "3 - Sangria",
            "4 - Recebimento",
            "5 - Cancelamento",
            "6 - Vale Funcionário",
            "7 - CORBAN",
            "8 - Recarga de Celular",
            "9 - Cartão SMART",
            "10 - Devolução"});
            this.ctl_operacao.Location = new System.Drawing.Point(8, 20);
            this.ctl_operacao.Name = "ctl_operacao";
            this.ctl_operacao.Size = new System.Drawing.Size(342, 21);
            this.ctl_operacao.TabIndex = 136;
            // 
            // FrmFechamentoTurnoOperacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 360);
            this.Controls.Add(this.gbOperacao);
            this.Controls.Add(this.Terminal);
            this.Controls.Add(this.groupBox3);
            this.Name = "FrmFechamentoTurnoOperacao";
            this.Text = "Fechamento Turno - Operação";
            this.Load += new System.EventHandler(this.FrmFechamentoTurnoOperacao_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.Terminal, 0);
            this.Controls.SetChildIndex(this.gbOperacao, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.Terminal.ResumeLayout(false);
            this.gbOperacao.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_caixa_turnos_id;
        private System.Windows.Forms.GroupBox Terminal;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_terminal_id;
        private System.Windows.Forms.GroupBox gbOperacao;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_operacao;
    }
}
