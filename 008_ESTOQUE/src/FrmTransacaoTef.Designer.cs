namespace ESTOQUE
{
    partial class FrmTransacaoTef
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransacaoTef));
            this.dgbPesquisa = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_terminal_id = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.gbDados = new System.Windows.Forms.GroupBox();
            this.gridDados = new System.Windows.Forms.DataGridView();
            this.btnComprovante = new System.Windows.Forms.Button();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.dgbPesquisa.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.gbDados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDados)).BeginInit();
            this.SuspendLayout();
            // 
            // dgbPesquisa
            // 
            this.dgbPesquisa.Controls.Add(this.button3);
            this.dgbPesquisa.Controls.Add(this.label1);
            this.dgbPesquisa.Controls.Add(this.ctl_terminal_id);
            this.dgbPesquisa.Controls.Add(this.groupBox15);
            this.dgbPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgbPesquisa.Location = new System.Drawing.Point(12, 12);
            this.dgbPesquisa.Name = "dgbPesquisa";
            this.dgbPesquisa.Size = new System.Drawing.Size(970, 100);
            this.dgbPesquisa.TabIndex = 1;
            this.dgbPesquisa.TabStop = false;
            this.dgbPesquisa.Text = "Pesquisa";
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(577, 59);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 143;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(249, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 17);
            this.label1.TabIndex = 142;
            this.label1.Text = "Terminal";
            // 
            // ctl_terminal_id
            // 
            this.ctl_terminal_id.FormattingEnabled = true;
            this.ctl_terminal_id.Location = new System.Drawing.Point(326, 59);
            this.ctl_terminal_id.Name = "ctl_terminal_id";
            this.ctl_terminal_id.Size = new System.Drawing.Size(245, 24);
            this.ctl_terminal_id.TabIndex = 141;
            this.ctl_terminal_id.SelectedIndexChanged += new System.EventHandler(this.ctl_terminal_id_SelectedIndexChanged);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.ctl_data_final);
            this.groupBox15.Controls.Add(this.ctl_data_inicial);
            this.groupBox15.Location = new System.Drawing.Point(6, 20);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(233, 69);
            this.groupBox15.TabIndex = 102;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(124, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(43, 17);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(50, 17);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(127, 40);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(99, 23);
            this.ctl_data_final.TabIndex = 100;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            this.ctl_data_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_final_KeyDown);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(12, 40);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(99, 23);
            this.ctl_data_inicial.TabIndex = 99;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // gbDados
            // 
            this.gbDados.Controls.Add(this.gridDados);
            this.gbDados.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDados.Location = new System.Drawing.Point(12, 118);
            this.gbDados.Name = "gbDados";
            this.gbDados.Size = new System.Drawing.Size(970, 410);
            this.gbDados.TabIndex = 2;
            this.gbDados.TabStop = false;
            this.gbDados.Text = "Dados";
            // 
            // gridDados
            // 
            this.gridDados.AllowUserToAddRows = false;
            this.gridDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDados.Location = new System.Drawing.Point(3, 19);
            this.gridDados.Name = "gridDados";
            this.gridDados.Size = new System.Drawing.Size(964, 388);
            this.gridDados.TabIndex = 2;
            // 
            // btnComprovante
            // 
            this.btnComprovante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnComprovante.Image = ((System.Drawing.Image)(resources.GetObject("btnComprovante.Image")));
            this.btnComprovante.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnComprovante.Location = new System.Drawing.Point(15, 534);
            this.btnComprovante.Name = "btnComprovante";
            this.btnComprovante.Size = new System.Drawing.Size(87, 39);
            this.btnComprovante.TabIndex = 185;
            this.btnComprovante.Text = "Comp.";
            this.btnComprovante.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnComprovante.UseVisualStyleBackColor = true;
            this.btnComprovante.Click += new System.EventHandler(this.btnComprovante_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(108, 534);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(87, 39);
            this.btnRelatorio.TabIndex = 186;
            this.btnRelatorio.Text = "Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // FrmTransacaoTef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 585);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.btnComprovante);
            this.Controls.Add(this.gbDados);
            this.Controls.Add(this.dgbPesquisa);
            this.KeyPreview = true;
            this.Name = "FrmTransacaoTef";
            this.Text = "Transações TEF";
            this.Load += new System.EventHandler(this.FrmTransacaoTef_Load);
            this.dgbPesquisa.ResumeLayout(false);
            this.dgbPesquisa.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.gbDados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDados)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox dgbPesquisa;
        private System.Windows.Forms.GroupBox gbDados;
        private System.Windows.Forms.DataGridView gridDados;
        private System.Windows.Forms.Button btnComprovante;
        private System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox ctl_data_final;
        private System.Windows.Forms.MaskedTextBox ctl_data_inicial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ctl_terminal_id;
        private System.Windows.Forms.Button button3;
    }
}
