namespace FISCAL
{
    partial class FrmImportaArquivoFilialSpedPisCofins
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
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_arquivo = new System.Windows.Forms.TextBox();
            this.btnArquivo = new System.Windows.Forms.Button();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 13);
            this.label1.Text = "Arquivo Sped Pis/Cofins da Filial";
            // 
            // ctl_arquivo
            // 
            this.ctl_arquivo.Location = new System.Drawing.Point(12, 33);
            this.ctl_arquivo.Name = "ctl_arquivo";
            this.ctl_arquivo.Size = new System.Drawing.Size(400, 20);
            this.ctl_arquivo.TabIndex = 0;
            // 
            // btnArquivo
            // 
            this.btnArquivo.Location = new System.Drawing.Point(418, 31);
            this.btnArquivo.Name = "btnArquivo";
            this.btnArquivo.Size = new System.Drawing.Size(30, 23);
            this.btnArquivo.TabIndex = 1;
            this.btnArquivo.Text = "...";
            this.btnArquivo.UseVisualStyleBackColor = true;
            this.btnArquivo.Click += new System.EventHandler(this.btnArquivo_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Location = new System.Drawing.Point(262, 68);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(90, 23);
            this.btnImportar.TabIndex = 2;
            this.btnImportar.Text = "Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(358, 68);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(90, 23);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Arquivos Texto (*.txt)|*.txt|Todos os Arquivos (*.*)|*.*";
            // 
            // FrmImportaArquivoFilialSpedPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 105);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnArquivo);
            this.Controls.Add(this.ctl_arquivo);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmImportaArquivoFilialSpedPisCofins";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importação Sped Pis/Cofins (Filial)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_arquivo;
        private System.Windows.Forms.Button btnArquivo;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
