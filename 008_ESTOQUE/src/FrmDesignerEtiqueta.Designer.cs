using System;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    partial class FrmDesignerEtiqueta
    {
        private System.ComponentModel.IContainer components = null;

        private Panel pnlTopo;
            private Label lblNome; private TextBox txtNome;
            private Label lblLargura; private NumericUpDown numLargura;
            private Label lblAltura; private NumericUpDown numAltura;
            private Label lblColunas; private NumericUpDown numColunas;
            private Button btnAplicarTamanho;
            private Button btnAbrir;
            private Button btnTextoFixo;
            private Label lblCampo; private ComboBox cmbCampo; private Button btnAddCampo;
            private Label lblBarrasTok; private ComboBox cmbCampoBarras; private Button btnAddBarras;
            private Button btnRemover;
            private CheckBox chkGrade;

        private SplitContainer splitMain;
            private Panel pnlCanvasHost;
                private Panel pnlCanvas;
            private Panel pnlAcoes;
            private Button btnSalvar;
            private Button btnSalvarComoNova;
            private Button btnFechar;

            private GroupBox gbProp;
                private Label lblSelTipo;
                private Label lblConteudo; private TextBox txtConteudo;
                private Label lblFonte; private ComboBox cmbFonte;
                private Label lblTamanho; private NumericUpDown numTamanho;
                private CheckBox chkNegrito;
                private Label lblRotacao; private ComboBox cmbRotacao;
                private Label lblTipoBarras; private ComboBox cmbTipoBarras;
                private CheckBox chkTextoBarras;
                private Label lblPos; private NumericUpDown numX; private Label lblYpos; private NumericUpDown numY;
                private Label lblTam; private NumericUpDown numLarguraEl; private Label lblApos; private NumericUpDown numAlturaEl;
                private Button btnAplicarProp;

            private GroupBox gbCodigo;
                private RichTextBox txtCodigo;
                private Panel pnlCodTopo;
                    private Label lblLing; private ComboBox cmbLinguagem;
                    private Button btnGerar;
                    private Button btnCopiar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.lblNome = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.lblLargura = new System.Windows.Forms.Label();
            this.numLargura = new System.Windows.Forms.NumericUpDown();
            this.lblAltura = new System.Windows.Forms.Label();
            this.numAltura = new System.Windows.Forms.NumericUpDown();
            this.lblColunas = new System.Windows.Forms.Label();
            this.numColunas = new System.Windows.Forms.NumericUpDown();
            this.btnAplicarTamanho = new System.Windows.Forms.Button();
            this.btnAbrir = new System.Windows.Forms.Button();
            this.btnTextoFixo = new System.Windows.Forms.Button();
            this.lblCampo = new System.Windows.Forms.Label();
            this.cmbCampo = new System.Windows.Forms.ComboBox();
            this.btnAddCampo = new System.Windows.Forms.Button();
            this.lblBarrasTok = new System.Windows.Forms.Label();
            this.cmbCampoBarras = new System.Windows.Forms.ComboBox();
            this.btnAddBarras = new System.Windows.Forms.Button();
            this.btnRemover = new System.Windows.Forms.Button();
            this.chkGrade = new System.Windows.Forms.CheckBox();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.pnlCanvasHost = new System.Windows.Forms.Panel();
            this.pnlCanvas = new System.Windows.Forms.Panel();
            this.pnlAcoes = new System.Windows.Forms.Panel();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnSalvarComoNova = new System.Windows.Forms.Button();
            this.btnFechar = new System.Windows.Forms.Button();
            this.gbProp = new System.Windows.Forms.GroupBox();
            this.lblSelTipo = new System.Windows.Forms.Label();
            this.lblConteudo = new System.Windows.Forms.Label();
            this.txtConteudo = new System.Windows.Forms.TextBox();
            this.lblFonte = new System.Windows.Forms.Label();
            this.cmbFonte = new System.Windows.Forms.ComboBox();
            this.lblTamanho = new System.Windows.Forms.Label();
            this.numTamanho = new System.Windows.Forms.NumericUpDown();
            this.chkNegrito = new System.Windows.Forms.CheckBox();
            this.lblRotacao = new System.Windows.Forms.Label();
            this.cmbRotacao = new System.Windows.Forms.ComboBox();
            this.lblTipoBarras = new System.Windows.Forms.Label();
            this.cmbTipoBarras = new System.Windows.Forms.ComboBox();
            this.chkTextoBarras = new System.Windows.Forms.CheckBox();
            this.lblPos = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.lblYpos = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.lblTam = new System.Windows.Forms.Label();
            this.numLarguraEl = new System.Windows.Forms.NumericUpDown();
            this.lblApos = new System.Windows.Forms.Label();
            this.numAlturaEl = new System.Windows.Forms.NumericUpDown();
            this.btnAplicarProp = new System.Windows.Forms.Button();
            this.gbCodigo = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.RichTextBox();
            this.pnlCodTopo = new System.Windows.Forms.Panel();
            this.lblLing = new System.Windows.Forms.Label();
            this.cmbLinguagem = new System.Windows.Forms.ComboBox();
            this.btnGerar = new System.Windows.Forms.Button();
            this.btnCopiar = new System.Windows.Forms.Button();

            this.pnlTopo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLargura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAltura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColunas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlCanvasHost.SuspendLayout();
            this.pnlAcoes.SuspendLayout();
            this.gbProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTamanho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLarguraEl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlturaEl)).BeginInit();
            this.gbCodigo.SuspendLayout();
            this.pnlCodTopo.SuspendLayout();
            this.SuspendLayout();
            // ---------------- pnlTopo ----------------
            this.pnlTopo.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTopo.Controls.Add(this.lblNome);
            this.pnlTopo.Controls.Add(this.txtNome);
            this.pnlTopo.Controls.Add(this.lblLargura);
            this.pnlTopo.Controls.Add(this.numLargura);
            this.pnlTopo.Controls.Add(this.lblAltura);
            this.pnlTopo.Controls.Add(this.numAltura);
            this.pnlTopo.Controls.Add(this.lblColunas);
            this.pnlTopo.Controls.Add(this.numColunas);
            this.pnlTopo.Controls.Add(this.btnAplicarTamanho);
            this.pnlTopo.Controls.Add(this.btnAbrir);
            this.pnlTopo.Controls.Add(this.btnTextoFixo);
            this.pnlTopo.Controls.Add(this.lblCampo);
            this.pnlTopo.Controls.Add(this.cmbCampo);
            this.pnlTopo.Controls.Add(this.btnAddCampo);
            this.pnlTopo.Controls.Add(this.lblBarrasTok);
            this.pnlTopo.Controls.Add(this.cmbCampoBarras);
            this.pnlTopo.Controls.Add(this.btnAddBarras);
            this.pnlTopo.Controls.Add(this.btnRemover);
            this.pnlTopo.Controls.Add(this.chkGrade);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(1154, 90);
            this.pnlTopo.TabIndex = 0;
            // lblNome
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(10, 14);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(41, 13);
            this.lblNome.Text = "Nome:";
            // txtNome
            this.txtNome.Location = new System.Drawing.Point(55, 11);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(240, 20);
            this.txtNome.TabIndex = 0;
            // lblLargura
            this.lblLargura.AutoSize = true;
            this.lblLargura.Location = new System.Drawing.Point(310, 14);
            this.lblLargura.Name = "lblLargura";
            this.lblLargura.Size = new System.Drawing.Size(70, 13);
            this.lblLargura.Text = "Largura(mm):";
            // numLargura
            this.numLargura.Location = new System.Drawing.Point(386, 11);
            this.numLargura.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numLargura.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numLargura.Name = "numLargura";
            this.numLargura.Size = new System.Drawing.Size(58, 20);
            this.numLargura.TabIndex = 1;
            this.numLargura.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // lblAltura
            this.lblAltura.AutoSize = true;
            this.lblAltura.Location = new System.Drawing.Point(455, 14);
            this.lblAltura.Name = "lblAltura";
            this.lblAltura.Size = new System.Drawing.Size(63, 13);
            this.lblAltura.Text = "Altura(mm):";
            // numAltura
            this.numAltura.Location = new System.Drawing.Point(524, 11);
            this.numAltura.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numAltura.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numAltura.Name = "numAltura";
            this.numAltura.Size = new System.Drawing.Size(58, 20);
            this.numAltura.TabIndex = 2;
            this.numAltura.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // lblColunas
            this.lblColunas.AutoSize = true;
            this.lblColunas.Location = new System.Drawing.Point(595, 14);
            this.lblColunas.Name = "lblColunas";
            this.lblColunas.Size = new System.Drawing.Size(49, 13);
            this.lblColunas.Text = "Colunas:";
            // numColunas
            this.numColunas.Location = new System.Drawing.Point(650, 11);
            this.numColunas.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numColunas.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numColunas.Name = "numColunas";
            this.numColunas.Size = new System.Drawing.Size(46, 20);
            this.numColunas.TabIndex = 3;
            this.numColunas.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // btnAplicarTamanho
            this.btnAplicarTamanho.Location = new System.Drawing.Point(710, 9);
            this.btnAplicarTamanho.Name = "btnAplicarTamanho";
            this.btnAplicarTamanho.Size = new System.Drawing.Size(120, 23);
            this.btnAplicarTamanho.TabIndex = 4;
            this.btnAplicarTamanho.Text = "Aplicar tamanho";
            this.btnAplicarTamanho.UseVisualStyleBackColor = true;
            this.btnAplicarTamanho.Click += new System.EventHandler(this.btnAplicarTamanho_Click);
            // btnAbrir
            this.btnAbrir.Location = new System.Drawing.Point(840, 9);
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new System.Drawing.Size(130, 23);
            this.btnAbrir.TabIndex = 12;
            this.btnAbrir.Text = "Abrir / Editar...";
            this.btnAbrir.UseVisualStyleBackColor = true;
            this.btnAbrir.Click += new System.EventHandler(this.btnAbrir_Click);
            // btnTextoFixo
            this.btnTextoFixo.Location = new System.Drawing.Point(10, 48);
            this.btnTextoFixo.Name = "btnTextoFixo";
            this.btnTextoFixo.Size = new System.Drawing.Size(80, 26);
            this.btnTextoFixo.TabIndex = 5;
            this.btnTextoFixo.Text = "+ Texto";
            this.btnTextoFixo.UseVisualStyleBackColor = true;
            this.btnTextoFixo.Click += new System.EventHandler(this.btnTextoFixo_Click);
            // lblCampo
            this.lblCampo.AutoSize = true;
            this.lblCampo.Location = new System.Drawing.Point(98, 54);
            this.lblCampo.Name = "lblCampo";
            this.lblCampo.Size = new System.Drawing.Size(43, 13);
            this.lblCampo.Text = "Campo:";
            // cmbCampo
            this.cmbCampo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCampo.Location = new System.Drawing.Point(145, 51);
            this.cmbCampo.Name = "cmbCampo";
            this.cmbCampo.Size = new System.Drawing.Size(160, 21);
            this.cmbCampo.TabIndex = 6;
            // btnAddCampo
            this.btnAddCampo.Location = new System.Drawing.Point(311, 48);
            this.btnAddCampo.Name = "btnAddCampo";
            this.btnAddCampo.Size = new System.Drawing.Size(80, 26);
            this.btnAddCampo.TabIndex = 7;
            this.btnAddCampo.Text = "+ Campo";
            this.btnAddCampo.UseVisualStyleBackColor = true;
            this.btnAddCampo.Click += new System.EventHandler(this.btnAddCampo_Click);
            // lblBarrasTok
            this.lblBarrasTok.AutoSize = true;
            this.lblBarrasTok.Location = new System.Drawing.Point(399, 54);
            this.lblBarrasTok.Name = "lblBarrasTok";
            this.lblBarrasTok.Size = new System.Drawing.Size(40, 13);
            this.lblBarrasTok.Text = "Barras:";
            // cmbCampoBarras
            this.cmbCampoBarras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCampoBarras.Location = new System.Drawing.Point(445, 51);
            this.cmbCampoBarras.Name = "cmbCampoBarras";
            this.cmbCampoBarras.Size = new System.Drawing.Size(130, 21);
            this.cmbCampoBarras.TabIndex = 8;
            // btnAddBarras
            this.btnAddBarras.Location = new System.Drawing.Point(581, 48);
            this.btnAddBarras.Name = "btnAddBarras";
            this.btnAddBarras.Size = new System.Drawing.Size(80, 26);
            this.btnAddBarras.TabIndex = 9;
            this.btnAddBarras.Text = "+ Barras";
            this.btnAddBarras.UseVisualStyleBackColor = true;
            this.btnAddBarras.Click += new System.EventHandler(this.btnAddBarras_Click);
            // btnRemover
            this.btnRemover.Location = new System.Drawing.Point(671, 48);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(110, 26);
            this.btnRemover.TabIndex = 10;
            this.btnRemover.Text = "Remover (Del)";
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // chkGrade
            this.chkGrade.AutoSize = true;
            this.chkGrade.Checked = true;
            this.chkGrade.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrade.Location = new System.Drawing.Point(795, 53);
            this.chkGrade.Name = "chkGrade";
            this.chkGrade.Size = new System.Drawing.Size(56, 17);
            this.chkGrade.TabIndex = 11;
            this.chkGrade.Text = "Grade";
            this.chkGrade.UseVisualStyleBackColor = true;
            this.chkGrade.CheckedChanged += new System.EventHandler(this.chkGrade_CheckedChanged);
            // ---------------- splitMain ----------------
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 90);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.pnlCanvasHost);
            this.splitMain.Panel2.Controls.Add(this.gbCodigo);
            this.splitMain.Panel2.Controls.Add(this.gbProp);
            this.splitMain.Panel2.Controls.Add(this.pnlAcoes);
            this.splitMain.Size = new System.Drawing.Size(1154, 600);
            this.splitMain.SplitterDistance = 720;
            this.splitMain.TabIndex = 1;
            // ---------------- pnlCanvasHost ----------------
            this.pnlCanvasHost.AutoScroll = true;
            this.pnlCanvasHost.BackColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.pnlCanvasHost.Controls.Add(this.pnlCanvas);
            this.pnlCanvasHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCanvasHost.Location = new System.Drawing.Point(0, 0);
            this.pnlCanvasHost.Name = "pnlCanvasHost";
            this.pnlCanvasHost.Size = new System.Drawing.Size(720, 600);
            this.pnlCanvasHost.TabIndex = 0;
            // pnlCanvas
            this.pnlCanvas.BackColor = System.Drawing.Color.White;
            this.pnlCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCanvas.Location = new System.Drawing.Point(20, 20);
            this.pnlCanvas.Name = "pnlCanvas";
            this.pnlCanvas.Size = new System.Drawing.Size(300, 200);
            this.pnlCanvas.TabIndex = 0;
            // ---------------- pnlAcoes ----------------
            this.pnlAcoes.Controls.Add(this.btnSalvar);
            this.pnlAcoes.Controls.Add(this.btnSalvarComoNova);
            this.pnlAcoes.Controls.Add(this.btnFechar);
            this.pnlAcoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAcoes.Location = new System.Drawing.Point(0, 556);
            this.pnlAcoes.Name = "pnlAcoes";
            this.pnlAcoes.Size = new System.Drawing.Size(430, 44);
            this.pnlAcoes.TabIndex = 2;
            // btnSalvar
            this.btnSalvar.Location = new System.Drawing.Point(8, 9);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(150, 28);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // btnSalvarComoNova
            this.btnSalvarComoNova.Location = new System.Drawing.Point(164, 9);
            this.btnSalvarComoNova.Name = "btnSalvarComoNova";
            this.btnSalvarComoNova.Size = new System.Drawing.Size(150, 28);
            this.btnSalvarComoNova.TabIndex = 1;
            this.btnSalvarComoNova.Text = "Salvar como nova";
            this.btnSalvarComoNova.UseVisualStyleBackColor = true;
            this.btnSalvarComoNova.Click += new System.EventHandler(this.btnSalvarComoNova_Click);
            // btnFechar
            this.btnFechar.Location = new System.Drawing.Point(320, 9);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(90, 28);
            this.btnFechar.TabIndex = 2;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // ---------------- gbProp ----------------
            this.gbProp.Controls.Add(this.lblSelTipo);
            this.gbProp.Controls.Add(this.lblConteudo);
            this.gbProp.Controls.Add(this.txtConteudo);
            this.gbProp.Controls.Add(this.lblFonte);
            this.gbProp.Controls.Add(this.cmbFonte);
            this.gbProp.Controls.Add(this.lblTamanho);
            this.gbProp.Controls.Add(this.numTamanho);
            this.gbProp.Controls.Add(this.chkNegrito);
            this.gbProp.Controls.Add(this.lblRotacao);
            this.gbProp.Controls.Add(this.cmbRotacao);
            this.gbProp.Controls.Add(this.lblTipoBarras);
            this.gbProp.Controls.Add(this.cmbTipoBarras);
            this.gbProp.Controls.Add(this.chkTextoBarras);
            this.gbProp.Controls.Add(this.lblPos);
            this.gbProp.Controls.Add(this.numX);
            this.gbProp.Controls.Add(this.lblYpos);
            this.gbProp.Controls.Add(this.numY);
            this.gbProp.Controls.Add(this.lblTam);
            this.gbProp.Controls.Add(this.numLarguraEl);
            this.gbProp.Controls.Add(this.lblApos);
            this.gbProp.Controls.Add(this.numAlturaEl);
            this.gbProp.Controls.Add(this.btnAplicarProp);
            this.gbProp.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbProp.Location = new System.Drawing.Point(0, 0);
            this.gbProp.Name = "gbProp";
            this.gbProp.Size = new System.Drawing.Size(430, 330);
            this.gbProp.TabIndex = 0;
            this.gbProp.TabStop = false;
            this.gbProp.Text = "Propriedades do elemento";
            // lblSelTipo
            this.lblSelTipo.AutoSize = true;
            this.lblSelTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSelTipo.Location = new System.Drawing.Point(12, 24);
            this.lblSelTipo.Name = "lblSelTipo";
            this.lblSelTipo.Size = new System.Drawing.Size(160, 13);
            this.lblSelTipo.Text = "Nenhum elemento selecionado";
            // lblConteudo
            this.lblConteudo.AutoSize = true;
            this.lblConteudo.Location = new System.Drawing.Point(12, 52);
            this.lblConteudo.Name = "lblConteudo";
            this.lblConteudo.Size = new System.Drawing.Size(73, 13);
            this.lblConteudo.Text = "Texto/Token:";
            // txtConteudo
            this.txtConteudo.Location = new System.Drawing.Point(110, 49);
            this.txtConteudo.Name = "txtConteudo";
            this.txtConteudo.Size = new System.Drawing.Size(300, 20);
            this.txtConteudo.TabIndex = 0;
            // lblFonte
            this.lblFonte.AutoSize = true;
            this.lblFonte.Location = new System.Drawing.Point(12, 82);
            this.lblFonte.Name = "lblFonte";
            this.lblFonte.Size = new System.Drawing.Size(37, 13);
            this.lblFonte.Text = "Fonte:";
            // cmbFonte
            this.cmbFonte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFonte.Location = new System.Drawing.Point(110, 79);
            this.cmbFonte.Name = "cmbFonte";
            this.cmbFonte.Size = new System.Drawing.Size(200, 21);
            this.cmbFonte.TabIndex = 1;
            // lblTamanho
            this.lblTamanho.AutoSize = true;
            this.lblTamanho.Location = new System.Drawing.Point(12, 112);
            this.lblTamanho.Name = "lblTamanho";
            this.lblTamanho.Size = new System.Drawing.Size(73, 13);
            this.lblTamanho.Text = "Tamanho(pt):";
            // numTamanho
            this.numTamanho.DecimalPlaces = 1;
            this.numTamanho.Location = new System.Drawing.Point(110, 110);
            this.numTamanho.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
            this.numTamanho.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numTamanho.Name = "numTamanho";
            this.numTamanho.Size = new System.Drawing.Size(70, 20);
            this.numTamanho.TabIndex = 2;
            this.numTamanho.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // chkNegrito
            this.chkNegrito.AutoSize = true;
            this.chkNegrito.Location = new System.Drawing.Point(200, 112);
            this.chkNegrito.Name = "chkNegrito";
            this.chkNegrito.Size = new System.Drawing.Size(61, 17);
            this.chkNegrito.TabIndex = 3;
            this.chkNegrito.Text = "Negrito";
            this.chkNegrito.UseVisualStyleBackColor = true;
            // lblRotacao
            this.lblRotacao.AutoSize = true;
            this.lblRotacao.Location = new System.Drawing.Point(12, 142);
            this.lblRotacao.Name = "lblRotacao";
            this.lblRotacao.Size = new System.Drawing.Size(52, 13);
            this.lblRotacao.Text = "Rotação:";
            // cmbRotacao
            this.cmbRotacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRotacao.Items.AddRange(new object[] { "0", "90", "180", "270" });
            this.cmbRotacao.Location = new System.Drawing.Point(110, 139);
            this.cmbRotacao.Name = "cmbRotacao";
            this.cmbRotacao.Size = new System.Drawing.Size(90, 21);
            this.cmbRotacao.TabIndex = 4;
            // lblTipoBarras
            this.lblTipoBarras.AutoSize = true;
            this.lblTipoBarras.Location = new System.Drawing.Point(12, 172);
            this.lblTipoBarras.Name = "lblTipoBarras";
            this.lblTipoBarras.Size = new System.Drawing.Size(66, 13);
            this.lblTipoBarras.Text = "Tipo barras:";
            // cmbTipoBarras
            this.cmbTipoBarras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoBarras.Location = new System.Drawing.Point(110, 169);
            this.cmbTipoBarras.Name = "cmbTipoBarras";
            this.cmbTipoBarras.Size = new System.Drawing.Size(120, 21);
            this.cmbTipoBarras.TabIndex = 5;
            // chkTextoBarras
            this.chkTextoBarras.AutoSize = true;
            this.chkTextoBarras.Checked = true;
            this.chkTextoBarras.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTextoBarras.Location = new System.Drawing.Point(240, 171);
            this.chkTextoBarras.Name = "chkTextoBarras";
            this.chkTextoBarras.Size = new System.Drawing.Size(125, 17);
            this.chkTextoBarras.TabIndex = 6;
            this.chkTextoBarras.Text = "Texto sob as barras";
            this.chkTextoBarras.UseVisualStyleBackColor = true;
            // lblPos
            this.lblPos.AutoSize = true;
            this.lblPos.Location = new System.Drawing.Point(12, 204);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(95, 13);
            this.lblPos.Text = "Posição (mm)   X:";
            // numX
            this.numX.DecimalPlaces = 1;
            this.numX.Location = new System.Drawing.Point(110, 202);
            this.numX.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(60, 20);
            this.numX.TabIndex = 7;
            // lblYpos
            this.lblYpos.AutoSize = true;
            this.lblYpos.Location = new System.Drawing.Point(185, 204);
            this.lblYpos.Name = "lblYpos";
            this.lblYpos.Size = new System.Drawing.Size(20, 13);
            this.lblYpos.Text = "Y:";
            // numY
            this.numY.DecimalPlaces = 1;
            this.numY.Location = new System.Drawing.Point(210, 202);
            this.numY.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(60, 20);
            this.numY.TabIndex = 8;
            // lblTam
            this.lblTam.AutoSize = true;
            this.lblTam.Location = new System.Drawing.Point(12, 234);
            this.lblTam.Name = "lblTam";
            this.lblTam.Size = new System.Drawing.Size(95, 13);
            this.lblTam.Text = "Barras (mm)    L:";
            // numLarguraEl
            this.numLarguraEl.DecimalPlaces = 1;
            this.numLarguraEl.Location = new System.Drawing.Point(110, 232);
            this.numLarguraEl.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numLarguraEl.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numLarguraEl.Name = "numLarguraEl";
            this.numLarguraEl.Size = new System.Drawing.Size(60, 20);
            this.numLarguraEl.TabIndex = 9;
            this.numLarguraEl.Value = new decimal(new int[] { 35, 0, 0, 0 });
            // lblApos
            this.lblApos.AutoSize = true;
            this.lblApos.Location = new System.Drawing.Point(185, 234);
            this.lblApos.Name = "lblApos";
            this.lblApos.Size = new System.Drawing.Size(19, 13);
            this.lblApos.Text = "A:";
            // numAlturaEl
            this.numAlturaEl.DecimalPlaces = 1;
            this.numAlturaEl.Location = new System.Drawing.Point(210, 232);
            this.numAlturaEl.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numAlturaEl.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numAlturaEl.Name = "numAlturaEl";
            this.numAlturaEl.Size = new System.Drawing.Size(60, 20);
            this.numAlturaEl.TabIndex = 10;
            this.numAlturaEl.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // btnAplicarProp
            this.btnAplicarProp.Location = new System.Drawing.Point(12, 270);
            this.btnAplicarProp.Name = "btnAplicarProp";
            this.btnAplicarProp.Size = new System.Drawing.Size(200, 30);
            this.btnAplicarProp.TabIndex = 11;
            this.btnAplicarProp.Text = "Aplicar propriedades";
            this.btnAplicarProp.UseVisualStyleBackColor = true;
            this.btnAplicarProp.Click += new System.EventHandler(this.btnAplicarProp_Click);
            // ---------------- gbCodigo ----------------
            this.gbCodigo.Controls.Add(this.txtCodigo);
            this.gbCodigo.Controls.Add(this.pnlCodTopo);
            this.gbCodigo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCodigo.Location = new System.Drawing.Point(0, 330);
            this.gbCodigo.Name = "gbCodigo";
            this.gbCodigo.Size = new System.Drawing.Size(430, 226);
            this.gbCodigo.TabIndex = 1;
            this.gbCodigo.TabStop = false;
            this.gbCodigo.Text = "Código gerado";
            // txtCodigo
            this.txtCodigo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCodigo.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtCodigo.Location = new System.Drawing.Point(3, 50);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.ReadOnly = true;
            this.txtCodigo.Size = new System.Drawing.Size(424, 173);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.Text = "";
            this.txtCodigo.WordWrap = false;
            // pnlCodTopo
            this.pnlCodTopo.Controls.Add(this.lblLing);
            this.pnlCodTopo.Controls.Add(this.cmbLinguagem);
            this.pnlCodTopo.Controls.Add(this.btnGerar);
            this.pnlCodTopo.Controls.Add(this.btnCopiar);
            this.pnlCodTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCodTopo.Location = new System.Drawing.Point(3, 16);
            this.pnlCodTopo.Name = "pnlCodTopo";
            this.pnlCodTopo.Size = new System.Drawing.Size(424, 34);
            this.pnlCodTopo.TabIndex = 0;
            // lblLing
            this.lblLing.AutoSize = true;
            this.lblLing.Location = new System.Drawing.Point(7, 9);
            this.lblLing.Name = "lblLing";
            this.lblLing.Size = new System.Drawing.Size(62, 13);
            this.lblLing.Text = "Linguagem:";
            // cmbLinguagem
            this.cmbLinguagem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinguagem.Items.AddRange(new object[] { "PPLA", "PPLB", "EZPL", "ZPL" });
            this.cmbLinguagem.Location = new System.Drawing.Point(75, 6);
            this.cmbLinguagem.Name = "cmbLinguagem";
            this.cmbLinguagem.Size = new System.Drawing.Size(100, 21);
            this.cmbLinguagem.TabIndex = 0;
            this.cmbLinguagem.SelectedIndexChanged += new System.EventHandler(this.cmbLinguagem_SelectedIndexChanged);
            // btnGerar
            this.btnGerar.Location = new System.Drawing.Point(185, 5);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(130, 23);
            this.btnGerar.TabIndex = 1;
            this.btnGerar.Text = "Gerar / Atualizar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // btnCopiar
            this.btnCopiar.Location = new System.Drawing.Point(322, 5);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(90, 23);
            this.btnCopiar.TabIndex = 2;
            this.btnCopiar.Text = "Copiar";
            this.btnCopiar.UseVisualStyleBackColor = true;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // ---------------- FrmDesignerEtiqueta ----------------
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 690);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.pnlTopo);
            this.KeyPreview = true;
            this.Name = "FrmDesignerEtiqueta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Designer de Etiquetas (Bobina Térmica)";
            this.Load += new System.EventHandler(this.FrmDesignerEtiqueta_Load);

            this.pnlTopo.ResumeLayout(false);
            this.pnlTopo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLargura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAltura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColunas)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.pnlCanvasHost.ResumeLayout(false);
            this.pnlAcoes.ResumeLayout(false);
            this.gbProp.ResumeLayout(false);
            this.gbProp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTamanho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLarguraEl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlturaEl)).EndInit();
            this.gbCodigo.ResumeLayout(false);
            this.pnlCodTopo.ResumeLayout(false);
            this.pnlCodTopo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
