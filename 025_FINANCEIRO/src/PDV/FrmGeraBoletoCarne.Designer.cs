namespace PDV
{
    partial class FrmGeraBoletoCarne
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGeraBoletoCarne));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_id = new System.Windows.Forms.Label();
            this.ctl_boleto = new System.Windows.Forms.RadioButton();
            this.ctl_carne = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridTitulosAbertos = new System.Windows.Forms.DataGridView();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTitulosAbertos)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_conta_bancaria_id);
            this.groupBox1.Controls.Add(this.lbl_conta_bancaria_id);
            this.groupBox1.Controls.Add(this.ctl_boleto);
            this.groupBox1.Controls.Add(this.ctl_carne);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(970, 10);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo";
            this.groupBox1.Visible = false;
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(211, 56);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(460, 24);
            this.ctl_conta_bancaria_id.TabIndex = 50;
            this.ctl_conta_bancaria_id.Visible = false;
            // 
            // lbl_conta_bancaria_id
            // 
            this.lbl_conta_bancaria_id.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_conta_bancaria_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_conta_bancaria_id.Location = new System.Drawing.Point(103, 58);
            this.lbl_conta_bancaria_id.Name = "lbl_conta_bancaria_id";
            this.lbl_conta_bancaria_id.Size = new System.Drawing.Size(102, 20);
            this.lbl_conta_bancaria_id.TabIndex = 51;
            this.lbl_conta_bancaria_id.Text = "Conta Bancária";
            this.lbl_conta_bancaria_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_id.Visible = false;
            // 
            // ctl_boleto
            // 
            this.ctl_boleto.AutoSize = true;
            this.ctl_boleto.Location = new System.Drawing.Point(18, 58);
            this.ctl_boleto.Name = "ctl_boleto";
            this.ctl_boleto.Size = new System.Drawing.Size(72, 21);
            this.ctl_boleto.TabIndex = 2;
            this.ctl_boleto.Text = "Boleto";
            this.ctl_boleto.UseVisualStyleBackColor = true;
            // 
            // ctl_carne
            // 
            this.ctl_carne.AutoSize = true;
            this.ctl_carne.Checked = true;
            this.ctl_carne.Location = new System.Drawing.Point(18, 34);
            this.ctl_carne.Name = "ctl_carne";
            this.ctl_carne.Size = new System.Drawing.Size(69, 21);
            this.ctl_carne.TabIndex = 1;
            this.ctl_carne.TabStop = true;
            this.ctl_carne.Text = "Carnê";
            this.ctl_carne.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridTitulosAbertos);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(970, 374);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Títulos";
            // 
            // gridTitulosAbertos
            // 
            this.gridTitulosAbertos.AllowUserToAddRows = false;
            this.gridTitulosAbertos.AllowUserToDeleteRows = false;
            this.gridTitulosAbertos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTitulosAbertos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTitulosAbertos.Location = new System.Drawing.Point(3, 19);
            this.gridTitulosAbertos.Name = "gridTitulosAbertos";
            this.gridTitulosAbertos.Size = new System.Drawing.Size(964, 352);
            this.gridTitulosAbertos.TabIndex = 2;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnImprimir.Location = new System.Drawing.Point(12, 412);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(87, 39);
            this.btnImprimir.TabIndex = 184;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Arquivos de Retorno (*.ret)|*.ret|Todos Arquivos (*.*)|*.*";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "Arquivos de Retorno (*.ret)|*.ret|Todos Arquivos (*.*)|*.*";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(124, 412);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 185;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sair - ESC";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmGeraBoletoCarne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 477);
            this.ControlBox = false;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FrmGeraBoletoCarne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressão de Carnê";
            this.Load += new System.EventHandler(this.FrmGeraBoletoCarne_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGeraBoletoCarne_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTitulosAbertos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.DataGridView gridTitulosAbertos;
        private System.Windows.Forms.RadioButton ctl_boleto;
        private System.Windows.Forms.RadioButton ctl_carne;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ComboBox ctl_conta_bancaria_id;
        private System.Windows.Forms.Label lbl_conta_bancaria_id;
        public System.Windows.Forms.Button btnSair;
    }
}
