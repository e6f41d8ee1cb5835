namespace FORMS
{
    partial class FrmFechamentoTurno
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFechamentoTurno));
            this.Terminal = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_terminal_id = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_notas = new System.Windows.Forms.RadioButton();
            this.ctl_sentetico = new System.Windows.Forms.RadioButton();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_caixa_turnos_id = new System.Windows.Forms.ComboBox();
            this.ctl_notas_fiscais = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Terminal.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 294);
            this.panel1.Size = new System.Drawing.Size(416, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(9, 3);
            this.groupBox2.Size = new System.Drawing.Size(154, 48);
            this.groupBox2.Text = "Data do Movimento";
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(323, 9);
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(111, 45);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(5, 19);
            this.ctl_data_inicial.Leave += new System.EventHandler(this.ctl_data_inicial_Leave);
            // 
            // Terminal
            // 
            this.Terminal.Controls.Add(this.button1);
            this.Terminal.Controls.Add(this.ctl_terminal_id);
            this.Terminal.Location = new System.Drawing.Point(9, 74);
            this.Terminal.Name = "Terminal";
            this.Terminal.Size = new System.Drawing.Size(410, 45);
            this.Terminal.TabIndex = 29;
            this.Terminal.TabStop = false;
            this.Terminal.Text = "Terminal";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(374, 19);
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
            this.ctl_terminal_id.Size = new System.Drawing.Size(360, 21);
            this.ctl_terminal_id.TabIndex = 136;
            this.ctl_terminal_id.SelectedIndexChanged += new System.EventHandler(this.ctl_terminal_id_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_notas_fiscais);
            this.groupBox1.Controls.Add(this.ctl_notas);
            this.groupBox1.Controls.Add(this.ctl_sentetico);
            this.groupBox1.Controls.Add(this.ctl_analitico);
            this.groupBox1.Location = new System.Drawing.Point(3, 205);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 47);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_notas
            // 
            this.ctl_notas.AutoSize = true;
            this.ctl_notas.Location = new System.Drawing.Point(269, 19);
            this.ctl_notas.Name = "ctl_notas";
            this.ctl_notas.Size = new System.Drawing.Size(129, 17);
            this.ctl_notas.TabIndex = 3;
            this.ctl_notas.Text = "Notas Fiscais  - (Itens)";
            this.ctl_notas.UseVisualStyleBackColor = true;
            // 
            // ctl_sentetico
            // 
            this.ctl_sentetico.AutoSize = true;
            this.ctl_sentetico.Checked = true;
            this.ctl_sentetico.Location = new System.Drawing.Point(8, 19);
            this.ctl_sentetico.Name = "ctl_sentetico";
            this.ctl_sentetico.Size = new System.Drawing.Size(66, 17);
            this.ctl_sentetico.TabIndex = 2;
            this.ctl_sentetico.TabStop = true;
            this.ctl_sentetico.Text = "Sintético";
            this.ctl_sentetico.UseVisualStyleBackColor = true;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(80, 19);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(67, 17);
            this.ctl_analitico.TabIndex = 0;
            this.ctl_analitico.Text = "Analítico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.ctl_caixa_turnos_id);
            this.groupBox3.Location = new System.Drawing.Point(9, 125);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 45);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Turno";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(371, 19);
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
            this.ctl_caixa_turnos_id.Size = new System.Drawing.Size(357, 21);
            this.ctl_caixa_turnos_id.TabIndex = 136;
            // 
            // ctl_notas_fiscais
            // 
            this.ctl_notas_fiscais.AutoSize = true;
            this.ctl_notas_fiscais.Location = new System.Drawing.Point(166, 19);
            this.ctl_notas_fiscais.Name = "ctl_notas_fiscais";
            this.ctl_notas_fiscais.Size = new System.Drawing.Size(88, 17);
            this.ctl_notas_fiscais.TabIndex = 4;
            this.ctl_notas_fiscais.Text = "Notas Fiscais";
            this.ctl_notas_fiscais.UseVisualStyleBackColor = true;
            // 
            // FrmFechamentoTurno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 350);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Terminal);
            this.Name = "FrmFechamentoTurno";
            this.Text = "Fechamento de Turno";
            this.Load += new System.EventHandler(this.FrmFechamentoTurno_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.Terminal, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.Terminal.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox Terminal;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_terminal_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_sentetico;
        private System.Windows.Forms.RadioButton ctl_analitico;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_caixa_turnos_id;
        private System.Windows.Forms.RadioButton ctl_notas;
        private System.Windows.Forms.RadioButton ctl_notas_fiscais;
    }
}
