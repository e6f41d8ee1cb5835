namespace FORMS
{
    partial class FrmSetor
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
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnNovo
            // 
            btnNovo.Click += btnNovo_Click;
            // 
            // FrmSetor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(1018, 601);
            Name = "FrmSetor";
            Text = "Setor";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
