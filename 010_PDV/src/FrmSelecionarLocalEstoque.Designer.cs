namespace PDV
{
    partial class FrmSelecionarLocalEstoque
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.ComboBox txtLocalEstoque;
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
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(35, 66);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(564, 32);
            this.txtLocalEstoque.TabIndex = 197;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(35, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(564, 30);
            this.label11.TabIndex = 198;
            this.label11.Text = "Local Estoque";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnConfirmar.Location = new System.Drawing.Point(35, 118);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(199, 41);
            this.btnConfirmar.TabIndex = 199;
            this.btnConfirmar.Text = "Confirmar (F12)";
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnSair
            // 
            this.btnSair.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSair.Location = new System.Drawing.Point(400, 118);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(199, 41);
            this.btnSair.TabIndex = 200;
            this.btnSair.Text = "Sair (ESC)";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmSelecionarLocalEstoque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(625, 187);
            this.ControlBox = false;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.txtLocalEstoque);
            this.Controls.Add(this.label11);
            this.KeyPreview = true;
            this.Name = "FrmSelecionarLocalEstoque";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSelecionarLocalEstoque_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelecionarLocalEstoque_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button btnConfirmar;
    }
}
