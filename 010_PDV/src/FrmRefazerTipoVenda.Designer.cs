namespace PDV
{
    partial class FrmRefazerTipoVenda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRefazerTipoVenda));
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ListaTipoVenda = new System.Windows.Forms.ListBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnConfirmar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirmar.Image")));
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnConfirmar.Location = new System.Drawing.Point(99, 302);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(126, 49);
            this.btnConfirmar.TabIndex = 1630;
            this.btnConfirmar.TabStop = false;
            this.btnConfirmar.Text = "&confirma";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ListaTipoVenda);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 296);
            this.panel1.TabIndex = 1631;
            // 
            // ListaTipoVenda
            // 
            this.ListaTipoVenda.BackColor = System.Drawing.Color.LightYellow;
            this.ListaTipoVenda.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListaTipoVenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListaTipoVenda.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Bold);
            this.ListaTipoVenda.ForeColor = System.Drawing.Color.Black;
            this.ListaTipoVenda.ItemHeight = 16;
            this.ListaTipoVenda.Location = new System.Drawing.Point(0, 0);
            this.ListaTipoVenda.Name = "ListaTipoVenda";
            this.ListaTipoVenda.Size = new System.Drawing.Size(362, 296);
            this.ListaTipoVenda.TabIndex = 1632;
            this.ListaTipoVenda.DoubleClick += new System.EventHandler(this.ListaTipoVenda_DoubleClick);
            this.ListaTipoVenda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListaTipoVenda_KeyDown);
            // 
            // FrmRefazerTipoVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 363);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnConfirmar);
            this.Name = "FrmRefazerTipoVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Refazer Tipo de Venda";
            this.Load += new System.EventHandler(this.FrmRefazerTipoVenda_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListBox ListaTipoVenda;


    }
}
