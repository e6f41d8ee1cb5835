namespace FORMS
{
    partial class FrmAgendadorTarefaDetalhe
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_nome_tarefa = new System.Windows.Forms.TextBox();
            this.lbl_nome_tarefa = new System.Windows.Forms.Label();
            this.ctl_agendador_tarefa_id = new System.Windows.Forms.TextBox();
            this.lbl_agendador_tarefa_id = new System.Windows.Forms.Label();
            this.lbl_comando = new System.Windows.Forms.Label();
            this.ctl_comando = new System.Windows.Forms.ComboBox();
            this.ctl_data_tarefa = new System.Windows.Forms.MaskedTextBox();
            this.ctl_hora_tarefa = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_tarefa = new System.Windows.Forms.Label();
            this.lbl_hora_tarefa = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 230);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(451, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(434, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 41;
            this.label6.Text = "F2";
            // 
            // ctl_nome_tarefa
            // 
            this.ctl_nome_tarefa.BackColor = System.Drawing.Color.White;
            this.ctl_nome_tarefa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tarefa.Location = new System.Drawing.Point(105, 62);
            this.ctl_nome_tarefa.MaxLength = 60;
            this.ctl_nome_tarefa.Name = "ctl_nome_tarefa";
            this.ctl_nome_tarefa.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_tarefa.TabIndex = 1;
            // 
            // lbl_nome_tarefa
            // 
            this.lbl_nome_tarefa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tarefa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tarefa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tarefa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_tarefa.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tarefa.Location = new System.Drawing.Point(36, 62);
            this.lbl_nome_tarefa.Name = "lbl_nome_tarefa";
            this.lbl_nome_tarefa.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_tarefa.TabIndex = 40;
            this.lbl_nome_tarefa.Text = "Descrição";
            this.lbl_nome_tarefa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_agendador_tarefa_id
            // 
            this.ctl_agendador_tarefa_id.Enabled = false;
            this.ctl_agendador_tarefa_id.Location = new System.Drawing.Point(105, 25);
            this.ctl_agendador_tarefa_id.Name = "ctl_agendador_tarefa_id";
            this.ctl_agendador_tarefa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_agendador_tarefa_id.TabIndex = 0;
            this.ctl_agendador_tarefa_id.Tag = "0";
            this.ctl_agendador_tarefa_id.TextChanged += new System.EventHandler(this.ctl_agendador_tarefa_id_TextChanged);
            this.ctl_agendador_tarefa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_agendador_tarefa_id_KeyPress);
            // 
            // lbl_agendador_tarefa_id
            // 
            this.lbl_agendador_tarefa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_agendador_tarefa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_agendador_tarefa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_agendador_tarefa_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_agendador_tarefa_id.Location = new System.Drawing.Point(36, 25);
            this.lbl_agendador_tarefa_id.Name = "lbl_agendador_tarefa_id";
            this.lbl_agendador_tarefa_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_agendador_tarefa_id.TabIndex = 39;
            this.lbl_agendador_tarefa_id.Text = "Código";
            this.lbl_agendador_tarefa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_comando
            // 
            this.lbl_comando.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_comando.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comando.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comando.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comando.ForeColor = System.Drawing.Color.Black;
            this.lbl_comando.Location = new System.Drawing.Point(36, 95);
            this.lbl_comando.Name = "lbl_comando";
            this.lbl_comando.Size = new System.Drawing.Size(63, 20);
            this.lbl_comando.TabIndex = 43;
            this.lbl_comando.Text = "Comando";
            this.lbl_comando.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_comando
            // 
            this.ctl_comando.FormattingEnabled = true;
            this.ctl_comando.Items.AddRange(new object[] {
            "REPROCESSAR_SPED_FISCAL;01/01/2000;30/01/2000;",
            "REPROCESSAR_SPED_PISCOFINS;01/01/2000;30/01/2000;",
            "ARQUIVAR_XML;01/01/2000;30/01/2000;"});
            this.ctl_comando.Location = new System.Drawing.Point(105, 96);
            this.ctl_comando.Name = "ctl_comando";
            this.ctl_comando.Size = new System.Drawing.Size(365, 21);
            this.ctl_comando.TabIndex = 2;
            // 
            // ctl_data_tarefa
            // 
            this.ctl_data_tarefa.Location = new System.Drawing.Point(115, 128);
            this.ctl_data_tarefa.Mask = "00/00/0000";
            this.ctl_data_tarefa.Name = "ctl_data_tarefa";
            this.ctl_data_tarefa.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_tarefa.TabIndex = 3;
            this.ctl_data_tarefa.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_hora_tarefa
            // 
            this.ctl_hora_tarefa.Location = new System.Drawing.Point(287, 129);
            this.ctl_hora_tarefa.Mask = "00:00";
            this.ctl_hora_tarefa.Name = "ctl_hora_tarefa";
            this.ctl_hora_tarefa.Size = new System.Drawing.Size(45, 20);
            this.ctl_hora_tarefa.TabIndex = 4;
            this.ctl_hora_tarefa.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_tarefa
            // 
            this.lbl_data_tarefa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_tarefa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_tarefa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_tarefa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_tarefa.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_tarefa.Location = new System.Drawing.Point(36, 127);
            this.lbl_data_tarefa.Name = "lbl_data_tarefa";
            this.lbl_data_tarefa.Size = new System.Drawing.Size(73, 20);
            this.lbl_data_tarefa.TabIndex = 103;
            this.lbl_data_tarefa.Text = "Data Tarefa:";
            this.lbl_data_tarefa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_hora_tarefa
            // 
            this.lbl_hora_tarefa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_hora_tarefa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_hora_tarefa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_hora_tarefa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hora_tarefa.ForeColor = System.Drawing.Color.Black;
            this.lbl_hora_tarefa.Location = new System.Drawing.Point(201, 128);
            this.lbl_hora_tarefa.Name = "lbl_hora_tarefa";
            this.lbl_hora_tarefa.Size = new System.Drawing.Size(80, 20);
            this.lbl_hora_tarefa.TabIndex = 104;
            this.lbl_hora_tarefa.Text = "Hora Tarefa:";
            this.lbl_hora_tarefa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(33, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(472, 13);
            this.label1.TabIndex = 105;
            this.label1.Text = "OBS: APÓS AGENDAR UMA NOVA TAREFA, NÃO ESQUEÇA DE REINICIAR O AGENDADOR. ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(62, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "PORQUE A NOVA TAREFA SÓ SERÁ ACIONADA, CASO O AGENDADOR FOR REINICIADO.";
            // 
            // FrmAgendadorTarefaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 280);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_hora_tarefa);
            this.Controls.Add(this.lbl_data_tarefa);
            this.Controls.Add(this.ctl_data_tarefa);
            this.Controls.Add(this.ctl_hora_tarefa);
            this.Controls.Add(this.ctl_comando);
            this.Controls.Add(this.lbl_comando);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_tarefa);
            this.Controls.Add(this.lbl_nome_tarefa);
            this.Controls.Add(this.ctl_agendador_tarefa_id);
            this.Controls.Add(this.lbl_agendador_tarefa_id);
            this.Name = "FrmAgendadorTarefaDetalhe";
            this.Text = "FrmAgendadorTarefaDetalhe";
            this.Load += new System.EventHandler(this.FrmAgendadorTarefaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_agendador_tarefa_id, 0);
            this.Controls.SetChildIndex(this.ctl_agendador_tarefa_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tarefa, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tarefa, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lbl_comando, 0);
            this.Controls.SetChildIndex(this.ctl_comando, 0);
            this.Controls.SetChildIndex(this.ctl_hora_tarefa, 0);
            this.Controls.SetChildIndex(this.ctl_data_tarefa, 0);
            this.Controls.SetChildIndex(this.lbl_data_tarefa, 0);
            this.Controls.SetChildIndex(this.lbl_hora_tarefa, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ctl_nome_tarefa;
        private System.Windows.Forms.Label lbl_nome_tarefa;
        private System.Windows.Forms.TextBox ctl_agendador_tarefa_id;
        private System.Windows.Forms.Label lbl_agendador_tarefa_id;
        private System.Windows.Forms.Label lbl_comando;
        private System.Windows.Forms.ComboBox ctl_comando;
        private System.Windows.Forms.MaskedTextBox ctl_data_tarefa;
        private System.Windows.Forms.MaskedTextBox ctl_hora_tarefa;
        private System.Windows.Forms.Label lbl_data_tarefa;
        private System.Windows.Forms.Label lbl_hora_tarefa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
