namespace FORMSPADRAO
{
    partial class FrmCadPadrao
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPesquisa = new System.Windows.Forms.Label();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.gridDados = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.btnAlteracaoGrupo = new System.Windows.Forms.Button();
            this.btnBaixarSelecionados = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridDados)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPesquisa
            // 
            this.lblPesquisa.AutoSize = true;
            this.lblPesquisa.Location = new System.Drawing.Point(12, 9);
            this.lblPesquisa.Name = "lblPesquisa";
            this.lblPesquisa.Text = "Pesquisar por:";
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPesquisa.Location = new System.Drawing.Point(12, 25);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(400, 20);
            this.txtPesquisa.TabIndex = 0;
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            this.txtPesquisa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPesquisa_KeyDown);
            // 
            // gridDados
            // 
            this.gridDados.AllowUserToAddRows = false;
            this.gridDados.AllowUserToDeleteRows = false;
            this.gridDados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDados.Location = new System.Drawing.Point(12, 51);
            this.gridDados.MultiSelect = false;
            this.gridDados.Name = "gridDados";
            this.gridDados.RowHeadersVisible = false;
            this.gridDados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDados.Size = new System.Drawing.Size(970, 471);
            this.gridDados.TabIndex = 1;
            this.gridDados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDados_CellDoubleClick);
            this.gridDados.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDados_ColumnHeaderMouseClick);
            this.gridDados.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDados_KeyDown);
            // 
            // panel1
            // 
            // docked and in front of the grid: under Mono an anchored panel ended up behind the grid
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Controls.Add(this.btnNovo);
            this.panel1.Controls.Add(this.btnRelatorio);
            this.panel1.Controls.Add(this.btnAlteracaoGrupo);
            this.panel1.Controls.Add(this.btnBaixarSelecionados);
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(994, 57);
            this.panel1.TabIndex = 2;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(7, 6);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(93, 39);
            this.btnNovo.TabIndex = 0;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Location = new System.Drawing.Point(107, 6);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 1;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.UseVisualStyleBackColor = true;
            // 
            // btnAlteracaoGrupo
            // 
            this.btnAlteracaoGrupo.Location = new System.Drawing.Point(207, 6);
            this.btnAlteracaoGrupo.Name = "btnAlteracaoGrupo";
            this.btnAlteracaoGrupo.Size = new System.Drawing.Size(93, 39);
            this.btnAlteracaoGrupo.TabIndex = 2;
            this.btnAlteracaoGrupo.Text = "&Alteração em Grupo";
            this.btnAlteracaoGrupo.UseVisualStyleBackColor = true;
            this.btnAlteracaoGrupo.Visible = false;
            this.btnAlteracaoGrupo.Click += new System.EventHandler(this.btnAlteracaoGrupo_Click);
            // 
            // btnBaixarSelecionados
            // 
            this.btnBaixarSelecionados.Location = new System.Drawing.Point(307, 6);
            this.btnBaixarSelecionados.Name = "btnBaixarSelecionados";
            this.btnBaixarSelecionados.Size = new System.Drawing.Size(93, 39);
            this.btnBaixarSelecionados.TabIndex = 3;
            this.btnBaixarSelecionados.Text = "&Baixar Selecionados";
            this.btnBaixarSelecionados.UseVisualStyleBackColor = true;
            this.btnBaixarSelecionados.Click += new System.EventHandler(this.btnBaixarSelecionados_Click);
            // 
            // FrmCadPadrao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblPesquisa);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.gridDados);
            this.KeyPreview = true;
            this.Name = "FrmCadPadrao";
            this.Text = "FrmCadPadrao";
            this.Load += new System.EventHandler(this.FrmCadPadrao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDados)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label lblPesquisa;
        public System.Windows.Forms.TextBox txtPesquisa;
        public System.Windows.Forms.DataGridView gridDados;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button btnNovo;
        public System.Windows.Forms.Button btnRelatorio;
        public System.Windows.Forms.Button btnAlteracaoGrupo;
        public System.Windows.Forms.Button btnBaixarSelecionados;
    }
}
