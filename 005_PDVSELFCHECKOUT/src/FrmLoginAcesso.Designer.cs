namespace PDV_SELFCHECKOUT
{
    partial class FrmLoginAcesso
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se os recursos gerenciados devem ser descartados; caso contrário, false.</param>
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
            this.txtEmpresa = new System.Windows.Forms.ComboBox();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.txtLogin = new System.Windows.Forms.ComboBox();
            this.lbl_desabilitarf3 = new System.Windows.Forms.Label();
            this.pic_on = new System.Windows.Forms.PictureBox();
            this.pic_off = new System.Windows.Forms.PictureBox();
            this.lbl_data_ultima_atualizacao = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_versao = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_on)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_off)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtEmpresa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtEmpresa.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmpresa.FormattingEnabled = true;
            this.txtEmpresa.Location = new System.Drawing.Point(147, 91);
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new System.Drawing.Size(442, 40);
            this.txtEmpresa.TabIndex = 0;
            // 
            // txtSenha
            // 
            this.txtSenha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenha.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenha.Location = new System.Drawing.Point(147, 183);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(442, 25);
            this.txtSenha.TabIndex = 2;
            this.txtSenha.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenha_KeyDown);
            this.txtSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSenha_KeyPress);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Location = new System.Drawing.Point(401, 245);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(312, 69);
            this.btnConfirmar.TabIndex = 3;
            this.btnConfirmar.Text = "Iniciar";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(180, 30, 30);
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(24, 245);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(340, 69);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txtLogin
            // 
            this.txtLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLogin.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogin.FormattingEnabled = true;
            this.txtLogin.Location = new System.Drawing.Point(147, 137);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(442, 40);
            this.txtLogin.TabIndex = 1;
            this.txtLogin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLogin_KeyDown);
            // 
            // lbl_desabilitarf3
            // 
            this.lbl_desabilitarf3.AutoSize = true;
            this.lbl_desabilitarf3.Location = new System.Drawing.Point(144, 59);
            this.lbl_desabilitarf3.Name = "lbl_desabilitarf3";
            this.lbl_desabilitarf3.Size = new System.Drawing.Size(0, 13);
            this.lbl_desabilitarf3.TabIndex = 331;
            // 
            // pic_on
            // 
            this.pic_on.BackColor = System.Drawing.Color.Transparent;
            this.pic_on.Location = new System.Drawing.Point(10, 340);
            this.pic_on.Name = "pic_on";
            this.pic_on.Size = new System.Drawing.Size(58, 27);
            this.pic_on.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_on.TabIndex = 332;
            this.pic_on.TabStop = false;
            // 
            // pic_off
            // 
            this.pic_off.BackColor = System.Drawing.Color.Transparent;
            this.pic_off.Location = new System.Drawing.Point(10, 340);
            this.pic_off.Name = "pic_off";
            this.pic_off.Size = new System.Drawing.Size(58, 27);
            this.pic_off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_off.TabIndex = 333;
            this.pic_off.TabStop = false;
            // 
            // lbl_data_ultima_atualizacao
            // 
            this.lbl_data_ultima_atualizacao.AutoSize = true;
            this.lbl_data_ultima_atualizacao.BackColor = System.Drawing.Color.Transparent;
            this.lbl_data_ultima_atualizacao.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_ultima_atualizacao.ForeColor = System.Drawing.Color.LightCyan;
            this.lbl_data_ultima_atualizacao.Location = new System.Drawing.Point(140, 50);
            this.lbl_data_ultima_atualizacao.Name = "lbl_data_ultima_atualizacao";
            this.lbl_data_ultima_atualizacao.Size = new System.Drawing.Size(0, 13);
            this.lbl_data_ultima_atualizacao.TabIndex = 344;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 13);
            this.label5.TabIndex = 343;
            this.label5.Text = "Última Atualização:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(10, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 342;
            this.label3.Text = "Versão:";
            // 
            // lbl_versao
            // 
            this.lbl_versao.AutoSize = true;
            this.lbl_versao.BackColor = System.Drawing.Color.Transparent;
            this.lbl_versao.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_versao.ForeColor = System.Drawing.Color.LightCyan;
            this.lbl_versao.Location = new System.Drawing.Point(55, 30);
            this.lbl_versao.Name = "lbl_versao";
            this.lbl_versao.Size = new System.Drawing.Size(0, 13);
            this.lbl_versao.TabIndex = 341;
            // 
            // FrmLoginAcesso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(750, 400);
            this.Controls.Add(this.lbl_data_ultima_atualizacao);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_versao);
            this.Controls.Add(this.pic_off);
            this.Controls.Add(this.pic_on);
            this.Controls.Add(this.lbl_desabilitarf3);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.txtEmpresa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmLoginAcesso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDV SelfCheckout - Login";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLoginAcesso_FormClosing);
            this.Load += new System.EventHandler(this.FrmLoginAcesso_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLoginAcesso_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pic_on)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_off)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        private System.Windows.Forms.ComboBox txtEmpresa;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.ComboBox txtLogin;
        private System.Windows.Forms.Label lbl_desabilitarf3;
        private System.Windows.Forms.PictureBox pic_on;
        private System.Windows.Forms.PictureBox pic_off;
        private System.Windows.Forms.Label lbl_data_ultima_atualizacao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_versao;
    }
}
