namespace FORMSNFCE
{
    partial class FrmPIX
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerTEF = new System.Windows.Forms.Timer(this.components);
            this.lblMensagens = new System.Windows.Forms.Label();
            this.ctl_valor_transacao = new MaskedNumber.MaskedNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.lblMensagemCancelamento = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // timerTEF
            // 
            this.timerTEF.Interval = 10;
            this.timerTEF.Tick += new System.EventHandler(this.timerTEF_Tick);
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.OliveDrab;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.White;
            this.lblMensagens.Location = new System.Drawing.Point(0, 494);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(878, 46);
            this.lblMensagens.TabIndex = 223;
            this.lblMensagens.Text = "Mensagens do Sistema";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_valor_transacao
            // 
            this.ctl_valor_transacao.CustomFormat = "0:0";       
            this.ctl_valor_transacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_valor_transacao.Format = MaskedNumber.MaskedNumberFormat.Monetario;
            this.ctl_valor_transacao.Location = new System.Drawing.Point(621, 430);
            this.ctl_valor_transacao.Name = "ctl_valor_transacao";
            this.ctl_valor_transacao.Size = new System.Drawing.Size(77, 26);
            this.ctl_valor_transacao.TabIndex = 224;
            this.ctl_valor_transacao.Text = "0,00";
            this.ctl_valor_transacao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_transacao.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(55, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 73);
            this.label1.TabIndex = 238;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Verdana", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(132, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(627, 115);
            this.label2.TabIndex = 239;
            this.label2.Text = "Transferência Eletrônica de Fundos";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Verdana", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(132, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(627, 87);
            this.label3.TabIndex = 240;
            this.label3.Text = "TEF";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.Transparent;
            this.imageQrCode.Location = new System.Drawing.Point(219, 21);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(450, 450);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 242;
            this.imageQrCode.TabStop = false;
            this.imageQrCode.Visible = false;
            // 
            // lblMensagemCancelamento
            // 
            this.lblMensagemCancelamento.AutoSize = true;
            this.lblMensagemCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagemCancelamento.Location = new System.Drawing.Point(290, 474);
            this.lblMensagemCancelamento.Name = "lblMensagemCancelamento";
            this.lblMensagemCancelamento.Size = new System.Drawing.Size(302, 20);
            this.lblMensagemCancelamento.TabIndex = 243;
            this.lblMensagemCancelamento.Text = "Pressione <ESC> p/ Cancelar a operação";
            this.lblMensagemCancelamento.Visible = false;
            // 
            // FrmPIX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(879, 540);
            this.ControlBox = false;
            this.Controls.Add(this.lblMensagemCancelamento);
            this.Controls.Add(this.imageQrCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_valor_transacao);
            this.Controls.Add(this.lblMensagens);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FrmPIX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Activated += new System.EventHandler(this.FrmTEFTransacao_Activated);
            this.Load += new System.EventHandler(this.FrmTEFTransacao_Load);
            this.Shown += new System.EventHandler(this.FrmTEFTransacao_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTEFTransacao_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerTEF;
        public System.Windows.Forms.Label lblMensagens;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public MaskedNumber.MaskedNumber ctl_valor_transacao;
        public System.Windows.Forms.PictureBox imageQrCode;
        private System.Windows.Forms.Label lblMensagemCancelamento;
    }
}
