namespace FORMS
{
    partial class FrmTerminalDetalhe
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>One row per field: label at x 15, box at x 150.</summary>
        private void Campo(System.Windows.Forms.Label rotulo, string texto, System.Windows.Forms.Control controle, string nome, int linha, int largura)
        {
            rotulo.Text = texto;
            rotulo.Location = new System.Drawing.Point(15, 15 + linha * 28);
            rotulo.Size = new System.Drawing.Size(130, 20);
            rotulo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            controle.Name = nome;
            controle.Location = new System.Drawing.Point(150, 15 + linha * 28);
            controle.Size = new System.Drawing.Size(largura, 20);
            this.Controls.Add(rotulo);
            this.Controls.Add(controle);
        }

        private void InitializeComponent()
        {
            this.lbl_terminal_id = new System.Windows.Forms.Label();
            this.ctl_terminal_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_terminal = new System.Windows.Forms.Label();
            this.ctl_nome_terminal = new System.Windows.Forms.TextBox();
            this.lbl_tipo_terminal = new System.Windows.Forms.Label();
            this.ctl_tipo_terminal = new System.Windows.Forms.TextBox();
            this.lbl_nome_estacao = new System.Windows.Forms.Label();
            this.ctl_nome_estacao = new System.Windows.Forms.TextBox();
            this.lbl_caminho_db_local = new System.Windows.Forms.Label();
            this.ctl_caminho_db_local = new System.Windows.Forms.TextBox();
            this.lbl_sat_numero_serie = new System.Windows.Forms.Label();
            this.ctl_sat_numero_serie = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            Campo(this.lbl_terminal_id, "Código", this.ctl_terminal_id, "ctl_terminal_id", 0, 60);
            Campo(this.lbl_nome_terminal, "Nome Terminal", this.ctl_nome_terminal, "ctl_nome_terminal", 1, 300);
            Campo(this.lbl_tipo_terminal, "Tipo Terminal", this.ctl_tipo_terminal, "ctl_tipo_terminal", 2, 60);
            Campo(this.lbl_nome_estacao, "Nome Computador", this.ctl_nome_estacao, "ctl_nome_estacao", 3, 300);
            Campo(this.lbl_caminho_db_local, "Caminho BD Local", this.ctl_caminho_db_local, "ctl_caminho_db_local", 4, 300);
            Campo(this.lbl_sat_numero_serie, "Nº Série SAT", this.ctl_sat_numero_serie, "ctl_sat_numero_serie", 5, 200);
            this.ctl_terminal_id.Enabled = false;
            this.ctl_terminal_id.TextChanged += new System.EventHandler(this.ctl_terminal_id_TextChanged);
            this.ctl_terminal_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SomenteDigitos_KeyPress);
            this.ctl_tipo_terminal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SomenteDigitos_KeyPress);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            this.panel1.Location = new System.Drawing.Point(1, 190);
            this.ClientSize = new System.Drawing.Size(637, 242);
            this.Name = "FrmTerminalDetalhe";
            this.Text = "Terminal";
            this.Load += new System.EventHandler(this.FrmTerminalDetalhe_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_terminal_id;
        private System.Windows.Forms.TextBox ctl_terminal_id;
        private System.Windows.Forms.Label lbl_nome_terminal;
        private System.Windows.Forms.TextBox ctl_nome_terminal;
        private System.Windows.Forms.Label lbl_tipo_terminal;
        private System.Windows.Forms.TextBox ctl_tipo_terminal;
        private System.Windows.Forms.Label lbl_nome_estacao;
        private System.Windows.Forms.TextBox ctl_nome_estacao;
        private System.Windows.Forms.Label lbl_caminho_db_local;
        private System.Windows.Forms.TextBox ctl_caminho_db_local;
        private System.Windows.Forms.Label lbl_sat_numero_serie;
        private System.Windows.Forms.TextBox ctl_sat_numero_serie;
    }
}
