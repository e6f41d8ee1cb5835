/*
 * Shows a QR code that the mobile app scans to sign in. The code is built when the form is
 * constructed, from a string that GerarQRCODE returns for UteisEmpresa.Cnpj and the current user
 * name and password. GerarQRCode renders that string as a 300x300 QR bitmap shown in imageQrCode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZXing;
using ZXing.Common;
using UTEIS;
using POJOS;

namespace ESTOQUE
{
    public class FrmGerarQRCODEValviRia : Form
    {
        private System.ComponentModel.IContainer components;
        public PictureBox imageQrCode;
        public PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btnSair;

        public FrmGerarQRCODEValviRia()
        {
            InitializeComponent();
            try
            {
                string texto = new ValviRiaboard().GerarQRCODE(UteisEmpresa.Cnpj, ConfigRetaguarda.NomeUsuario, ConfigRetaguarda.SenhaUsuario);
                // An empty string leaves the picture box blank; an exception is shown in a message
                // box and the form still opens.
                if (texto != "")
                {
                    imageQrCode.Image = GerarQRCode(300, 300, texto);
                }
            }
            catch (Exception metodo)
            {
                MessageBox.Show(metodo.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public Bitmap GerarQRCode(int width, int height, string text)
        {
            try
            {
                //gerar o código.
                var writer = new BarcodeWriter();
                // A margin of 0 lets the code fill the whole 300x300 area, which matches the
                // picture box size.
                EncodingOptions options = new EncodingOptions()
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.QR_CODE;
                //criar uma imagem desse código
                var qrcodeBitmap = new Bitmap(writer.Write(text));
                return qrcodeBitmap;
            }
            catch
            {
                throw;
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // With the control box turned off, this button is the only close control the form
            // offers.
            Dispose();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGerarQRCODEValviRia));
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.Transparent;
            this.imageQrCode.Location = new System.Drawing.Point(470, 98);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(300, 300);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 243;
            this.imageQrCode.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(99, 43);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(237, 365);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 244;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 450);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(357, 13);
            this.label1.TabIndex = 245;
            this.label1.Text = "1º abra o link app.painel-gestao.example pelo navegador do seu celular";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 474);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(422, 13);
            this.label2.TabIndex = 246;
            this.label2.Text = "2º Escolha a opção ENTRAR com QR CODE e aponte a camera para o código gerado.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(45, 423);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(351, 13);
            this.label3.TabIndex = 247;
            this.label3.Text = "PASSO A PASSO para abrir o aplicativo CalleLix";
            // 
            // btnSair
            // 
            this.btnSair.Image = global::ESTOQUE.Properties.Resources.delete_2;
            this.btnSair.Location = new System.Drawing.Point(711, 12);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(59, 42);
            this.btnSair.TabIndex = 248;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmGerarQRCODEValviRia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 535);
            this.ControlBox = false;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.imageQrCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmGerarQRCODEValviRia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
