namespace ESTOQUE
{
    partial class FrmIbpt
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
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRelatorio
			// 
			this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
			// 
			// btnNovo
			// 
			this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
			// 
			// FrmIbpt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(994, 585);
			this.Name = "FrmIbpt";
			this.Activated += new System.EventHandler(this.FrmIbpt_Activated);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

        #endregion
    }
}
