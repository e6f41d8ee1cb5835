namespace FORMSNFCE
{
    partial class FrmMensagem
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelConteudo;
        private System.Windows.Forms.Panel panelBarra;
        private System.Windows.Forms.Panel panelIcone;
        private System.Windows.Forms.Label lblIcone;
        private System.Windows.Forms.Label lblTitulo;
        public System.Windows.Forms.Label lblMensagem;
        private System.Windows.Forms.Panel panelBotoes;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSim;
        private System.Windows.Forms.Button btnNao;
        private System.Windows.Forms.Timer timerAutoClose;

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
            this.components = new System.ComponentModel.Container();
            this.panelConteudo = new System.Windows.Forms.Panel();
            this.panelBarra = new System.Windows.Forms.Panel();
            this.panelIcone = new System.Windows.Forms.Panel();
            this.lblIcone = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSim = new System.Windows.Forms.Button();
            this.btnNao = new System.Windows.Forms.Button();
            this.timerAutoClose = new System.Windows.Forms.Timer(this.components);
            this.panelConteudo.SuspendLayout();
            this.panelIcone.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelConteudo
            // 
            this.panelConteudo.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panelConteudo.Controls.Add(this.panelBarra);
            this.panelConteudo.Controls.Add(this.panelIcone);
            this.panelConteudo.Controls.Add(this.lblTitulo);
            this.panelConteudo.Controls.Add(this.lblMensagem);
            this.panelConteudo.Location = new System.Drawing.Point(162, 160);
            this.panelConteudo.Name = "panelConteudo";
            this.panelConteudo.Size = new System.Drawing.Size(700, 340);
            this.panelConteudo.TabIndex = 0;
            // 
            // panelBarra
            // 
            this.panelBarra.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.panelBarra.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBarra.Location = new System.Drawing.Point(0, 0);
            this.panelBarra.Name = "panelBarra";
            this.panelBarra.Size = new System.Drawing.Size(700, 8);
            this.panelBarra.TabIndex = 0;
            // 
            // panelIcone
            // 
            this.panelIcone.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.panelIcone.Controls.Add(this.lblIcone);
            this.panelIcone.Location = new System.Drawing.Point(290, 25);
            this.panelIcone.Name = "panelIcone";
            this.panelIcone.Size = new System.Drawing.Size(120, 120);
            this.panelIcone.TabIndex = 1;
            // 
            // lblIcone
            // 
            this.lblIcone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIcone.Font = new System.Drawing.Font("Segoe UI", 48F, System.Drawing.FontStyle.Bold);
            this.lblIcone.ForeColor = System.Drawing.Color.White;
            this.lblIcone.Location = new System.Drawing.Point(0, 0);
            this.lblIcone.Name = "lblIcone";
            this.lblIcone.Size = new System.Drawing.Size(120, 120);
            this.lblIcone.TabIndex = 0;
            this.lblIcone.Text = "!";
            this.lblIcone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblTitulo.Location = new System.Drawing.Point(20, 155);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(660, 45);
            this.lblTitulo.TabIndex = 2;
            this.lblTitulo.Text = "Titulo";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMensagem
            // 
            this.lblMensagem.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.lblMensagem.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.lblMensagem.Location = new System.Drawing.Point(30, 205);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(640, 120);
            this.lblMensagem.TabIndex = 3;
            this.lblMensagem.Text = "Mensagem";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMensagem.AutoSize = false;
            // 
            // panelBotoes
            // 
            this.panelBotoes.BackColor = System.Drawing.Color.Transparent;
            this.panelBotoes.Controls.Add(this.btnOk);
            this.panelBotoes.Controls.Add(this.btnSim);
            this.panelBotoes.Controls.Add(this.btnNao);
            this.panelBotoes.Location = new System.Drawing.Point(162, 475);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(700, 80);
            this.panelBotoes.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(200, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(300, 70);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSim
            // 
            this.btnSim.BackColor = System.Drawing.Color.FromArgb(0, 160, 0);
            this.btnSim.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSim.FlatAppearance.BorderSize = 0;
            this.btnSim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSim.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnSim.ForeColor = System.Drawing.Color.White;
            this.btnSim.Location = new System.Drawing.Point(370, 0);
            this.btnSim.Name = "btnSim";
            this.btnSim.Size = new System.Drawing.Size(300, 70);
            this.btnSim.TabIndex = 2;
            this.btnSim.Text = "Sim";
            this.btnSim.UseVisualStyleBackColor = false;
            this.btnSim.Visible = false;
            this.btnSim.Click += new System.EventHandler(this.btnSim_Click);
            // 
            // btnNao
            // 
            this.btnNao.BackColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.btnNao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNao.FlatAppearance.BorderSize = 0;
            this.btnNao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNao.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnNao.ForeColor = System.Drawing.Color.White;
            this.btnNao.Location = new System.Drawing.Point(30, 0);
            this.btnNao.Name = "btnNao";
            this.btnNao.Size = new System.Drawing.Size(300, 70);
            this.btnNao.TabIndex = 1;
            this.btnNao.Text = "Nao";
            this.btnNao.UseVisualStyleBackColor = false;
            this.btnNao.Visible = false;
            this.btnNao.Click += new System.EventHandler(this.btnNao_Click);
            // 
            // timerAutoClose
            // 
            this.timerAutoClose.Tick += new System.EventHandler(this.timerAutoClose_Tick);
            // 
            // FrmMensagem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelConteudo);
            this.Controls.Add(this.panelBotoes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMensagem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMensagem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMensagem_KeyDown);
            this.Click += new System.EventHandler(this.panelOverlay_Click);
            this.panelConteudo.ResumeLayout(false);
            this.panelIcone.ResumeLayout(false);
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
