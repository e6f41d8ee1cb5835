namespace FINANCEIRO
{
    partial class FrmConciliacaoBancaria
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConciliacaoBancaria));
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_id = new System.Windows.Forms.Label();
            this.gridMovimentacao = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnImportar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimentacao)).BeginInit();
            this.SuspendLayout();
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(12, 29);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(439, 21);
            this.ctl_conta_bancaria_id.TabIndex = 171;
            // 
            // lbl_conta_bancaria_id
            // 
            this.lbl_conta_bancaria_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conta_bancaria_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_id.Location = new System.Drawing.Point(12, 9);
            this.lbl_conta_bancaria_id.Name = "lbl_conta_bancaria_id";
            this.lbl_conta_bancaria_id.Size = new System.Drawing.Size(92, 20);
            this.lbl_conta_bancaria_id.TabIndex = 172;
            this.lbl_conta_bancaria_id.Text = "Conta";
            this.lbl_conta_bancaria_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridMovimentacao
            // 
            this.gridMovimentacao.AllowUserToAddRows = false;
            this.gridMovimentacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovimentacao.Location = new System.Drawing.Point(12, 56);
            this.gridMovimentacao.Name = "gridMovimentacao";
            this.gridMovimentacao.Size = new System.Drawing.Size(963, 461);
            this.gridMovimentacao.TabIndex = 173;
            this.gridMovimentacao.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridMovimentacao_RowPrePaint);
            this.gridMovimentacao.DoubleClick += new System.EventHandler(this.gridMovimentacao_DoubleClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnSair
            // 
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(865, 523);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(110, 39);
            this.btnSair.TabIndex = 176;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSalvar.Location = new System.Drawing.Point(141, 523);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(110, 39);
            this.btnSalvar.TabIndex = 175;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Visible = false;
            // 
            // btnImportar
            // 
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new System.Drawing.Point(12, 523);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(113, 39);
            this.btnImportar.TabIndex = 174;
            this.btnImportar.Text = "Importar OFX";
            this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // FrmConciliacaoBancaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 569);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.gridMovimentacao);
            this.Controls.Add(this.ctl_conta_bancaria_id);
            this.Controls.Add(this.lbl_conta_bancaria_id);
            this.Name = "FrmConciliacaoBancaria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conciliacao Bancaria";
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimentacao)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ComboBox ctl_conta_bancaria_id;
        private System.Windows.Forms.Label lbl_conta_bancaria_id;
        private System.Windows.Forms.DataGridView gridMovimentacao;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
