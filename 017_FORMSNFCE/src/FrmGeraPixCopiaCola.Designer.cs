namespace FORMSNFCE
{
    partial class FrmGeraPixCopiaCola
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
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.btnConfirmado = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.Transparent;
            this.imageQrCode.Location = new System.Drawing.Point(29, 32);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(400, 400);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 243;
            this.imageQrCode.TabStop = false;
            // 
            // btnConfirmado
            // 
            this.btnConfirmado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmado.Location = new System.Drawing.Point(1, 459);
            this.btnConfirmado.Name = "btnConfirmado";
            this.btnConfirmado.Size = new System.Drawing.Size(181, 47);
            this.btnConfirmado.TabIndex = 244;
            this.btnConfirmado.Text = "<F2> - Pagamento Efetuado ";
            this.btnConfirmado.UseVisualStyleBackColor = true;
            this.btnConfirmado.Click += new System.EventHandler(this.btnConfirmado_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(297, 459);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(154, 47);
            this.btnSair.TabIndex = 245;
            this.btnSair.Text = "<ESC> - CANCELAR";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(188, 459);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(103, 47);
            this.button1.TabIndex = 246;
            this.button1.Text = "<F3> - Imprimir";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(29, 438);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 247;
            this.textBox1.Visible = false;
            // 
            // FrmGeraPixCopiaCola
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 515);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnConfirmado);
            this.Controls.Add(this.imageQrCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmGeraPixCopiaCola";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGeraPixCopiaCola_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.PictureBox imageQrCode;
        private System.Windows.Forms.Button btnConfirmado;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
