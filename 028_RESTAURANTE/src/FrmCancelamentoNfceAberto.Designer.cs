namespace RESTAURANTE
{
    partial class FrmCancelamentoNfceAberto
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
            this.gridCancelamentos = new System.Windows.Forms.DataGridView();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.ctl_data_movimento = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_turno_id = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridCancelamentos)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridCancelamentos
            // 
            this.gridCancelamentos.AllowUserToAddRows = false;
            this.gridCancelamentos.AllowUserToDeleteRows = false;
            this.gridCancelamentos.BackgroundColor = System.Drawing.Color.LightYellow;
            this.gridCancelamentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCancelamentos.Location = new System.Drawing.Point(12, 88);
            this.gridCancelamentos.Name = "gridCancelamentos";
            this.gridCancelamentos.Size = new System.Drawing.Size(1026, 486);
            this.gridCancelamentos.TabIndex = 189;
            this.gridCancelamentos.TabStop = false;
            this.gridCancelamentos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCancelamentos_CellContentClick);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(93, 580);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 35);
            this.btnSair.TabIndex = 191;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sair (Esc)";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(12, 580);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(75, 35);
            this.btnImprimir.TabIndex = 190;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir (F1)";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // ctl_data_movimento
            // 
            this.ctl_data_movimento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_data_movimento.Location = new System.Drawing.Point(15, 21);
            this.ctl_data_movimento.Mask = "00/00/0000";
            this.ctl_data_movimento.Name = "ctl_data_movimento";
            this.ctl_data_movimento.Size = new System.Drawing.Size(69, 13);
            this.ctl_data_movimento.TabIndex = 192;
            this.ctl_data_movimento.ValidatingType = typeof(System.DateTime);
            this.ctl_data_movimento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_movimento_KeyDown);
            this.ctl_data_movimento.Leave += new System.EventHandler(this.ctl_data_movimento_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(405, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 26);
            this.label2.TabIndex = 196;
            this.label2.Text = "CANCELAMENTOS ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_data_movimento);
            this.groupBox1.Location = new System.Drawing.Point(12, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(103, 45);
            this.groupBox1.TabIndex = 197;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Movimento";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_turno_id);
            this.groupBox2.Location = new System.Drawing.Point(121, 37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(205, 45);
            this.groupBox2.TabIndex = 199;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Turno";
            // 
            // ctl_turno_id
            // 
            this.ctl_turno_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_turno_id.FormattingEnabled = true;
            this.ctl_turno_id.Location = new System.Drawing.Point(16, 18);
            this.ctl_turno_id.Name = "ctl_turno_id";
            this.ctl_turno_id.Size = new System.Drawing.Size(167, 21);
            this.ctl_turno_id.TabIndex = 194;
            this.ctl_turno_id.SelectedIndexChanged += new System.EventHandler(this.ctl_turno_id_SelectedIndexChanged);
            // 
            // FrmCancelamentoNfceAberto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(1050, 627);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridCancelamentos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmCancelamentoNfceAberto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCancelamentoNfceAberto_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCancelamentoNfceAberto_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridCancelamentos)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView gridCancelamentos;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.MaskedTextBox ctl_data_movimento;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox ctl_turno_id;
    }
}
