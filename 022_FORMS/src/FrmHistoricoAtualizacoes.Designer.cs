namespace FORMS
{
    partial class FrmHistoricoAtualizacoes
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnTranferir = new System.Windows.Forms.Button();
            this.gridHistoricoAtualizacoes = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoAtualizacoes)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.btnTranferir);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 322);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 57);
            this.panel1.TabIndex = 2;
            // 
            // btnTranferir
            // 
            this.btnTranferir.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTranferir.Location = new System.Drawing.Point(3, 6);
            this.btnTranferir.Name = "btnTranferir";
            this.btnTranferir.Size = new System.Drawing.Size(85, 48);
            this.btnTranferir.TabIndex = 39;
            this.btnTranferir.TabStop = false;
            this.btnTranferir.Text = "Sair";
            this.btnTranferir.UseVisualStyleBackColor = true;
            this.btnTranferir.Click += new System.EventHandler(this.btnTranferir_Click);
            // 
            // gridHistoricoAtualizacoes
            // 
            this.gridHistoricoAtualizacoes.AllowUserToAddRows = false;
            this.gridHistoricoAtualizacoes.AllowUserToDeleteRows = false;
            this.gridHistoricoAtualizacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHistoricoAtualizacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHistoricoAtualizacoes.Location = new System.Drawing.Point(0, 0);
            this.gridHistoricoAtualizacoes.Name = "gridHistoricoAtualizacoes";
            this.gridHistoricoAtualizacoes.Size = new System.Drawing.Size(603, 322);
            this.gridHistoricoAtualizacoes.TabIndex = 3;
            this.gridHistoricoAtualizacoes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHistoricoAtualizacoes_CellDoubleClick);
            this.gridHistoricoAtualizacoes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridHistoricoAtualizacoes_KeyDown);
            // 
            // FrmHistoricoAtualizacoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 379);
            this.ControlBox = false;
            this.Controls.Add(this.gridHistoricoAtualizacoes);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmHistoricoAtualizacoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmHistoricoAtualizacoes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHistoricoAtualizacoes_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoAtualizacoes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTranferir;
        private System.Windows.Forms.DataGridView gridHistoricoAtualizacoes;
    }
}
