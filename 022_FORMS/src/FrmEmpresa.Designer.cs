using System;
using System.Windows.Forms;
using DB;
using POJOS;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing;
using FORMSPADRAO;

namespace FORMS
{
    partial class FrmEmpresa
    {
        private System.ComponentModel.IContainer components;
        
        #region Do NOT Remove and Unless You Know what are you doing!!!
        /// <summary>
        /// Method of the designer support - Nao Altere este codigo
        /// </summary>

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
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            //Formatar Botões
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmEmpresa";
            this.Text = "Empresa";
            this.Activated += new System.EventHandler(this.FrmEmpresa_Activated);
            this.Load += new System.EventHandler(this.FrmEmpresa_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
