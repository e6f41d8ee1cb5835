using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FINANCEIRO
{
    public partial class FrmBanco
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnRelatorio
            // 
            btnRelatorio.Click += new EventHandler(btnRelatorio_Click);
            // 
            // btnNovo
            // 
            btnNovo.Click += new EventHandler(btnNovo_Click);
            // 
            // FrmBanco
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(994, 585);
            Name = "FrmBanco";
            Text = "Cadastro de Banco";
            Activated += new EventHandler(FrmBanco_Activated);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
