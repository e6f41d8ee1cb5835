/*
 * Full-screen touch dialog that collects a customer CPF (11 digits) or CNPJ (14 digits) from an
 * on-screen keypad or the physical keyboard. Digits build up in txtCpfCnpj. On confirm, the text
 * is stripped of special characters, its length picks the CPF or CNPJ rule, the issuer's own CNPJ
 * is refused, and the person is looked up through PessoaDAO to fill the hidden txtCliente and
 * ctl_pessoa_id boxes. After ShowDialog the caller reads those three public boxes: OK with a
 * document, OK with all three empty (SEM CPF), or Cancel with all three cleared.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using CRESCEVENDAS;
using DAO;
using DB;
using FORMSNFCE;
using MercaFacilv2._2;
using POJOS;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    public class FrmCpfCnpjTouch : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlFundo;
        private Panel pnlCentro;
        private Label lblTitulo;
        /// <summary>
        /// Public so the caller can read the results; txtCliente and ctl_pessoa_id are invisible
        /// 1x1 boxes that only carry the name and id found by the lookup.
        /// </summary>
        public TextBox txtCpfCnpj;
        public TextBox txtCliente;
        public TextBox ctl_pessoa_id;
        private Label lblCliente;
        private Panel pnlTeclado;
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Button btn4;
        private Button btn5;
        private Button btn6;
        private Button btn7;
        private Button btn8;
        private Button btn9;
        private Button btn0;
        private Button btnApagar;
        private Button btnLimpar;
        private Button btnConfirmar;
        private Button btnCancelar;
        private Button btnSemCpf;

        public FrmCpfCnpjTouch()
        {
            InitializeComponent();
        }

        private void FrmCpfCnpjTouch_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);
            txtCpfCnpj.Focus();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while txtCpfCnpj has focus, and they
        /// reuse the button handlers through PerformClick.
        /// </summary>
        private void FrmCpfCnpjTouch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) btnCancelar.PerformClick();
            if (e.KeyCode == Keys.Return) btnConfirmar.PerformClick();
        }

        /// <summary>
        /// Shared by all ten digit buttons, each appending its own Text. The 14-character cap is
        /// checked here because MaxLength limits only typing, not text set from code.
        /// </summary>
        private void btnNumero_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn != null && txtCpfCnpj.Text.Length < 14)
                txtCpfCnpj.Text += btn.Text;
        }

        private void btnApagar_Click(object sender, EventArgs e)
        {
            if (txtCpfCnpj.Text.Length > 0)
                txtCpfCnpj.Text = txtCpfCnpj.Text.Substring(0, txtCpfCnpj.Text.Length - 1);
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            txtCpfCnpj.Text = "";
            txtCliente.Text = "";
            ctl_pessoa_id.Text = "";
        }

        /// <summary>
        /// Length picks the rule: 11 characters go to the CPF check, 14 to the CNPJ check, and
        /// anything else (for example 12) is rejected. Empty input and every failed check return
        /// early with focus back on the box, so only an accepted document reaches the lookup and
        /// the OK close.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            txtCpfCnpj.Text = UteisForms.removeCaracteresEspeciais(txtCpfCnpj.Text);
            string cpfCnpj = txtCpfCnpj.Text;

            if (txtCpfCnpj.Text != "")
            {
                if (cpfCnpj.Length == 11)
                {
                    if (!UteisForms.validaCpf(txtCpfCnpj.Text))
                    {
                        FrmMensagem.Erro("CPF invalido.", "Aviso");
                        txtCpfCnpj.Focus();
                        return;
                    }
                }
                else if (cpfCnpj.Length == 14)
                {
                    if (!UteisForms.validaCnpj(txtCpfCnpj.Text))
                    {
                        FrmMensagem.Erro("CNPJ invalido.", "Aviso");
                        txtCpfCnpj.Focus();
                        return;
                    }
                    else if (UteisEmpresa.Cnpj == txtCpfCnpj.Text)
                    {
                        FrmMensagem.Erro("Nao e possivel emitir NFC-e para o Proprio Emitente.\nCNPJ Invalido para emissao de Nota", "Atencao!");
                        txtCpfCnpj.Focus();
                        return;
                    }
                }
                else
                {
                    FrmMensagem.Erro("CPF deve ter 11 digitos ou CNPJ deve ter 14 digitos.", "Aviso");
                    txtCpfCnpj.Focus();
                    return;
                }

                // The lookup result does not block closing: if no person is found or the query
                // throws, the dialog still returns OK with ctl_pessoa_id empty.
                dadosCliente(0, txtCpfCnpj.Text);
            }
            else
            {
                FrmMensagem.Info("Informe um CPF ou CNPJ!", "Aviso");
                txtCpfCnpj.Focus();
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            txtCpfCnpj.Text = "";
            txtCliente.Text = "";
            ctl_pessoa_id.Text = "";
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Declines identification but still returns OK; the caller tells this apart from a
        /// confirmed document by the empty txtCpfCnpj.
        /// </summary>
        private void btnSemCpf_Click(object sender, EventArgs e)
        {
            txtCpfCnpj.Text = "";
            txtCliente.Text = "";
            ctl_pessoa_id.Text = "";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Looks up by document when cpfcnpj is non-empty, otherwise by _IdCliente, and in that
        /// case also writes the stored document back into txtCpfCnpj. ctl_pessoa_id is cleared
        /// first so a miss leaves no stale id. Exceptions are logged and swallowed.
        /// </summary>
        private void dadosCliente(int _IdCliente, string cpfcnpj)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PessoaDAO dao = new PessoaDAO(cn);
                    Pessoa pe = new Pessoa();
                    ctl_pessoa_id.Text = "";

                    if (cpfcnpj != "")
                        pe = dao.LocalizarRegistroCPF(cpfcnpj);
                    else
                        pe = dao.LocalizarRegistro(_IdCliente);

                    if (pe != null)
                    {
                        txtCliente.Text = pe.nome_pessoa;
                        ctl_pessoa_id.Text = pe.pessoa_id.ToString();
                        if (cpfcnpj == "")
                            txtCpfCnpj.Text = pe.DocumentoPessoa.cpfCnpj;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCpfCnpjTouch", "dadosCliente", ex.Message);
            }
        }

        /// <summary>
        /// Lets through only digits and Backspace (char 8); pasted text skips this event, so the
        /// stripping step on confirm still matters.
        /// </summary>
        private void txtCpfCnpj_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
                e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed 1280x720 layout scaled by DPI. The keypad is a three-column grid of 118x72 keys on
        /// a 124x78 pitch (6 px gaps), so btn5 sits at (124,78) and btn0 at (124,234), beside
        /// Backspace.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFundo = new Panel();
            this.pnlCentro = new Panel();
            this.lblTitulo = new Label();
            this.txtCpfCnpj = new TextBox();
            this.txtCliente = new TextBox();
            this.ctl_pessoa_id = new TextBox();
            this.lblCliente = new Label();
            this.btn1 = new Button();
            this.btn2 = new Button();
            this.btn3 = new Button();
            this.btn4 = new Button();
            this.btn5 = new Button();
            this.btn6 = new Button();
            this.btn7 = new Button();
            this.btn8 = new Button();
            this.btn9 = new Button();
            this.btn0 = new Button();
            this.btnApagar = new Button();
            this.btnLimpar = new Button();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            this.btnSemCpf = new Button();
            this.pnlTeclado = new Panel();

            this.pnlFundo.SuspendLayout();
            this.pnlCentro.SuspendLayout();
            this.pnlTeclado.SuspendLayout();
            this.SuspendLayout();

            this.pnlFundo.BackColor = Color.FromArgb(200, 210, 220);
            this.pnlFundo.Dock = DockStyle.Fill;
            this.pnlFundo.Location = new Point(0, 0);
            this.pnlFundo.Name = "pnlFundo";
            this.pnlFundo.Padding = new Padding(60);
            this.pnlFundo.Size = new Size(1280, 720);
            this.pnlFundo.Controls.Add((Control)this.pnlCentro);

            this.pnlCentro.Anchor = AnchorStyles.None;
            this.pnlCentro.BackColor = Color.FromArgb(25, 30, 60);
            this.pnlCentro.Location = new Point(140, 30);
            this.pnlCentro.Name = "pnlCentro";
            this.pnlCentro.Size = new Size(1000, 660);
            this.pnlCentro.Controls.Add((Control)this.lblTitulo);
            this.pnlCentro.Controls.Add((Control)this.txtCpfCnpj);
            this.pnlCentro.Controls.Add((Control)this.txtCliente);
            this.pnlCentro.Controls.Add((Control)this.ctl_pessoa_id);
            this.pnlCentro.Controls.Add((Control)this.lblCliente);
            this.pnlCentro.Controls.Add((Control)this.pnlTeclado);
            this.pnlCentro.Controls.Add((Control)this.btnConfirmar);
            this.pnlCentro.Controls.Add((Control)this.btnCancelar);
            this.pnlCentro.Controls.Add((Control)this.btnSemCpf);

            this.lblTitulo.BackColor = Color.Transparent;
            this.lblTitulo.Font = new Font("Segoe UI", 36f, FontStyle.Bold);
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(0, 25);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(1000, 70);
            this.lblTitulo.Text = "DIGITAR CPF";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleCenter;

            this.txtCpfCnpj.BackColor = Color.White;
            this.txtCpfCnpj.BorderStyle = BorderStyle.None;
            this.txtCpfCnpj.Font = new Font("Segoe UI", 28f, FontStyle.Bold);
            this.txtCpfCnpj.ForeColor = Color.FromArgb(30, 30, 60);
            this.txtCpfCnpj.Location = new Point(250, 110);
            this.txtCpfCnpj.MaxLength = 14;
            this.txtCpfCnpj.Name = "txtCpfCnpj";
            this.txtCpfCnpj.Size = new Size(500, 51);
            this.txtCpfCnpj.TabIndex = 0;
            this.txtCpfCnpj.TextAlign = HorizontalAlignment.Center;
            this.txtCpfCnpj.KeyPress += new KeyPressEventHandler(this.txtCpfCnpj_KeyPress);

            this.txtCliente.Location = new Point(0, 0);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new Size(1, 1);
            this.txtCliente.Visible = false;

            this.ctl_pessoa_id.Location = new Point(0, 0);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new Size(1, 1);
            this.ctl_pessoa_id.Visible = false;

            this.lblCliente.Location = new Point(0, 0);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new Size(1, 1);
            this.lblCliente.Visible = false;

            this.pnlTeclado.Location = new Point(310, 185);
            this.pnlTeclado.Name = "pnlTeclado";
            this.pnlTeclado.Size = new Size(380, 330);
            this.pnlTeclado.Controls.Add((Control)this.btn1);
            this.pnlTeclado.Controls.Add((Control)this.btn2);
            this.pnlTeclado.Controls.Add((Control)this.btn3);
            this.pnlTeclado.Controls.Add((Control)this.btn4);
            this.pnlTeclado.Controls.Add((Control)this.btn5);
            this.pnlTeclado.Controls.Add((Control)this.btn6);
            this.pnlTeclado.Controls.Add((Control)this.btn7);
            this.pnlTeclado.Controls.Add((Control)this.btn8);
            this.pnlTeclado.Controls.Add((Control)this.btn9);
            this.pnlTeclado.Controls.Add((Control)this.btn0);
            this.pnlTeclado.Controls.Add((Control)this.btnApagar);
            this.pnlTeclado.Controls.Add((Control)this.btnLimpar);

            Color bA = Color.FromArgb(240, 240, 240);
            Color fA = Color.FromArgb(30, 30, 60);
            Font fN = new Font("Segoe UI", 22f, FontStyle.Bold);
            Color bd = Color.FromArgb(200, 200, 210);

            this.btn1.BackColor = bA; this.btn1.FlatAppearance.BorderColor = bd; this.btn1.FlatStyle = FlatStyle.Flat; this.btn1.Font = fN; this.btn1.ForeColor = fA; this.btn1.Location = new Point(0, 0); this.btn1.Name = "btn1"; this.btn1.Size = new Size(118, 72); this.btn1.Text = "1"; this.btn1.UseVisualStyleBackColor = false; this.btn1.Click += new EventHandler(this.btnNumero_Click);
            this.btn2.BackColor = bA; this.btn2.FlatAppearance.BorderColor = bd; this.btn2.FlatStyle = FlatStyle.Flat; this.btn2.Font = fN; this.btn2.ForeColor = fA; this.btn2.Location = new Point(124, 0); this.btn2.Name = "btn2"; this.btn2.Size = new Size(118, 72); this.btn2.Text = "2"; this.btn2.UseVisualStyleBackColor = false; this.btn2.Click += new EventHandler(this.btnNumero_Click);
            this.btn3.BackColor = bA; this.btn3.FlatAppearance.BorderColor = bd; this.btn3.FlatStyle = FlatStyle.Flat; this.btn3.Font = fN; this.btn3.ForeColor = fA; this.btn3.Location = new Point(248, 0); this.btn3.Name = "btn3"; this.btn3.Size = new Size(118, 72); this.btn3.Text = "3"; this.btn3.UseVisualStyleBackColor = false; this.btn3.Click += new EventHandler(this.btnNumero_Click);
            this.btn4.BackColor = bA; this.btn4.FlatAppearance.BorderColor = bd; this.btn4.FlatStyle = FlatStyle.Flat; this.btn4.Font = fN; this.btn4.ForeColor = fA; this.btn4.Location = new Point(0, 78); this.btn4.Name = "btn4"; this.btn4.Size = new Size(118, 72); this.btn4.Text = "4"; this.btn4.UseVisualStyleBackColor = false; this.btn4.Click += new EventHandler(this.btnNumero_Click);
            this.btn5.BackColor = bA; this.btn5.FlatAppearance.BorderColor = bd; this.btn5.FlatStyle = FlatStyle.Flat; this.btn5.Font = fN; this.btn5.ForeColor = fA; this.btn5.Location = new Point(124, 78); this.btn5.Name = "btn5"; this.btn5.Size = new Size(118, 72); this.btn5.Text = "5"; this.btn5.UseVisualStyleBackColor = false; this.btn5.Click += new EventHandler(this.btnNumero_Click);
            this.btn6.BackColor = bA; this.btn6.FlatAppearance.BorderColor = bd; this.btn6.FlatStyle = FlatStyle.Flat; this.btn6.Font = fN; this.btn6.ForeColor = fA; this.btn6.Location = new Point(248, 78); this.btn6.Name = "btn6"; this.btn6.Size = new Size(118, 72); this.btn6.Text = "6"; this.btn6.UseVisualStyleBackColor = false; this.btn6.Click += new EventHandler(this.btnNumero_Click);
            this.btn7.BackColor = bA; this.btn7.FlatAppearance.BorderColor = bd; this.btn7.FlatStyle = FlatStyle.Flat; this.btn7.Font = fN; this.btn7.ForeColor = fA; this.btn7.Location = new Point(0, 156); this.btn7.Name = "btn7"; this.btn7.Size = new Size(118, 72); this.btn7.Text = "7"; this.btn7.UseVisualStyleBackColor = false; this.btn7.Click += new EventHandler(this.btnNumero_Click);
            this.btn8.BackColor = bA; this.btn8.FlatAppearance.BorderColor = bd; this.btn8.FlatStyle = FlatStyle.Flat; this.btn8.Font = fN; this.btn8.ForeColor = fA; this.btn8.Location = new Point(124, 156); this.btn8.Name = "btn8"; this.btn8.Size = new Size(118, 72); this.btn8.Text = "8"; this.btn8.UseVisualStyleBackColor = false; this.btn8.Click += new EventHandler(this.btnNumero_Click);
            this.btn9.BackColor = bA; this.btn9.FlatAppearance.BorderColor = bd; this.btn9.FlatStyle = FlatStyle.Flat; this.btn9.Font = fN; this.btn9.ForeColor = fA; this.btn9.Location = new Point(248, 156); this.btn9.Name = "btn9"; this.btn9.Size = new Size(118, 72); this.btn9.Text = "9"; this.btn9.UseVisualStyleBackColor = false; this.btn9.Click += new EventHandler(this.btnNumero_Click);
            this.btn0.BackColor = bA; this.btn0.FlatAppearance.BorderColor = bd; this.btn0.FlatStyle = FlatStyle.Flat; this.btn0.Font = fN; this.btn0.ForeColor = fA; this.btn0.Location = new Point(124, 234); this.btn0.Name = "btn0"; this.btn0.Size = new Size(118, 72); this.btn0.Text = "0"; this.btn0.UseVisualStyleBackColor = false; this.btn0.Click += new EventHandler(this.btnNumero_Click);
            this.btnApagar.BackColor = Color.FromArgb(180, 180, 185); this.btnApagar.FlatAppearance.BorderColor = bd; this.btnApagar.FlatStyle = FlatStyle.Flat; this.btnApagar.Font = new Font("Segoe UI", 18f, FontStyle.Bold); this.btnApagar.ForeColor = Color.White; this.btnApagar.Location = new Point(248, 234); this.btnApagar.Name = "btnApagar"; this.btnApagar.Size = new Size(118, 72); this.btnApagar.Text = "\u232B"; this.btnApagar.UseVisualStyleBackColor = false; this.btnApagar.Click += new EventHandler(this.btnApagar_Click);

            this.btnLimpar.Location = new Point(0, 0);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new Size(1, 1);
            this.btnLimpar.Visible = false;
            this.btnLimpar.Click += new EventHandler(this.btnLimpar_Click);

            this.btnConfirmar.BackColor = Color.FromArgb(39, 174, 96);
            this.btnConfirmar.Cursor = Cursors.Hand;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = FlatStyle.Flat;
            this.btnConfirmar.Font = new Font("Segoe UI", 18f, FontStyle.Bold);
            this.btnConfirmar.ForeColor = Color.White;
            this.btnConfirmar.Location = new Point(310, 525);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(380, 60);
            this.btnConfirmar.Text = "CONFIRMAR";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);

            this.btnCancelar.BackColor = Color.Transparent;
            this.btnCancelar.Cursor = Cursors.Hand;
            this.btnCancelar.FlatAppearance.BorderColor = Color.FromArgb(120, 125, 150);
            this.btnCancelar.FlatAppearance.BorderSize = 2;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            this.btnCancelar.ForeColor = Color.FromArgb(180, 185, 200);
            this.btnCancelar.Location = new Point(310, 600);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(180, 45);
            this.btnCancelar.Text = "VOLTAR";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);

            this.btnSemCpf.BackColor = Color.Transparent;
            this.btnSemCpf.Cursor = Cursors.Hand;
            this.btnSemCpf.FlatAppearance.BorderSize = 0;
            this.btnSemCpf.FlatAppearance.MouseOverBackColor = Color.FromArgb(35, 40, 70);
            this.btnSemCpf.FlatStyle = FlatStyle.Flat;
            this.btnSemCpf.Font = new Font("Segoe UI", 12f, FontStyle.Underline);
            this.btnSemCpf.ForeColor = Color.FromArgb(130, 140, 170);
            this.btnSemCpf.Location = new Point(500, 600);
            this.btnSemCpf.Name = "btnSemCpf";
            this.btnSemCpf.Size = new Size(190, 45);
            this.btnSemCpf.Text = "SEM CPF";
            this.btnSemCpf.UseVisualStyleBackColor = false;
            this.btnSemCpf.Click += new EventHandler(this.btnSemCpf_Click);

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(200, 210, 220);
            this.ClientSize = new Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add((Control)this.pnlFundo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCpfCnpjTouch";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CPF / CNPJ";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmCpfCnpjTouch_Load);
            this.KeyDown += new KeyEventHandler(this.FrmCpfCnpjTouch_KeyDown);

            this.pnlFundo.ResumeLayout(false);
            this.pnlCentro.ResumeLayout(false);
            this.pnlCentro.PerformLayout();
            this.pnlTeclado.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
