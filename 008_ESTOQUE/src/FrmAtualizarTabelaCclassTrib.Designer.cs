using System.Windows.Forms;

namespace ESTOQUE
{
    partial class FrmAtualizarTabelaCclassTrib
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
            this.btnImportarWEB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnImportarWEB
            // 
            this.btnImportarWEB.Location = new System.Drawing.Point(87, 150);
            this.btnImportarWEB.Name = "btnImportarWEB";
            this.btnImportarWEB.Size = new System.Drawing.Size(180, 44);
            this.btnImportarWEB.TabIndex = 18;
            this.btnImportarWEB.Text = "Atualizar Tabela (CST/CclassTrib)";
            this.btnImportarWEB.UseVisualStyleBackColor = true;
            this.btnImportarWEB.Click += new System.EventHandler(this.btnImportarWEB_Click);
            // 
            // FrmAtualizarTabelaCclassTrib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 261);
            this.Controls.Add(this.btnImportarWEB);
            this.Name = "FrmAtualizarTabelaCclassTrib";
            this.Text = "Atualizar Tabela CST / CclassTrib";
            this.ResumeLayout(false);
        }

        #endregion
        private readonly string LogTabelasReforma = Application.StartupPath + "\\LogAtualizaTabReforma.txt";
        private Button btnImportarWEB;
    }
}
