using System;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using POJOS;
using System.ComponentModel;
using FORMSPADRAO;
using System.Drawing;

namespace FORMS
{
    partial class FrmEmitente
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

            //Formatar Panel
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Size = new System.Drawing.Size(994, 57);

            //Formatar Botões
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmEmitente";
            this.Text = "Emitente";
            this.Activated += new System.EventHandler(this.FrmEmitente_Activated);
            this.Load += new System.EventHandler(this.FrmEmitente_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
