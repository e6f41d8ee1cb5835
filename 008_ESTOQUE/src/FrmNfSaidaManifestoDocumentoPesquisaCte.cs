// Finds the access key of an issued CT-e by its number, for the MDF-e document screen
// (FrmNfSaidaManifestoDocumentoDetalhe.btnLocalizarCte_Click reads ctl_chave_cte after an OK).
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmNfSaidaManifestoDocumentoPesquisaCte : Form
    {
        private Label lbl_nct;
        private TextBox ctl_nct;
        private Button btnPesquisar;
        private Label lbl_chave_cte;
        /// <summary>
        /// Public so the caller can read the key after OK. The user can also type a key here
        /// directly, up to 44 characters.
        /// </summary>
        public TextBox ctl_chave_cte;
        private Label lbl_remetente;
        private Button btnConfirmar;
        private Button btnSair;

        public FrmNfSaidaManifestoDocumentoPesquisaCte()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbl_nct = new Label();
            this.ctl_nct = new TextBox();
            this.btnPesquisar = new Button();
            this.lbl_chave_cte = new Label();
            this.ctl_chave_cte = new TextBox();
            this.lbl_remetente = new Label();
            this.btnConfirmar = new Button();
            this.btnSair = new Button();
            this.SuspendLayout();
            this.lbl_nct.AutoSize = true;
            this.lbl_nct.Location = new System.Drawing.Point(12, 15);
            this.lbl_nct.Text = "Número do CT-e";
            this.ctl_nct.Location = new System.Drawing.Point(120, 12);
            this.ctl_nct.Name = "ctl_nct";
            this.ctl_nct.Size = new System.Drawing.Size(100, 20);
            this.ctl_nct.KeyDown += new KeyEventHandler(this.ctl_nct_KeyDown);
            this.btnPesquisar.Location = new System.Drawing.Point(230, 10);
            this.btnPesquisar.Size = new System.Drawing.Size(90, 24);
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            this.lbl_chave_cte.AutoSize = true;
            this.lbl_chave_cte.Location = new System.Drawing.Point(12, 48);
            this.lbl_chave_cte.Text = "Chave do CT-e";
            this.ctl_chave_cte.Location = new System.Drawing.Point(120, 45);
            this.ctl_chave_cte.MaxLength = 44;
            this.ctl_chave_cte.Name = "ctl_chave_cte";
            this.ctl_chave_cte.Size = new System.Drawing.Size(330, 20);
            this.lbl_remetente.AutoSize = true;
            this.lbl_remetente.Location = new System.Drawing.Point(120, 72);
            this.lbl_remetente.Name = "lbl_remetente";
            this.btnConfirmar.Location = new System.Drawing.Point(260, 100);
            this.btnConfirmar.Size = new System.Drawing.Size(90, 26);
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.btnSair.Location = new System.Drawing.Point(360, 100);
            this.btnSair.Size = new System.Drawing.Size(90, 26);
            this.btnSair.Text = "Sair";
            this.btnSair.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(470, 140);
            this.Controls.AddRange(new Control[] { this.lbl_nct, this.ctl_nct, this.btnPesquisar, this.lbl_chave_cte, this.ctl_chave_cte, this.lbl_remetente, this.btnConfirmar, this.btnSair });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNfSaidaManifestoDocumentoPesquisaCte";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pesquisa de CT-e";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ctl_nct_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the number box runs the same search as the Pesquisar button.
            if (e.KeyCode == Keys.Return)
                btnPesquisar_Click(sender, e);
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            int nct;
            // An empty or non-numeric number stops here, before any connection is opened.
            if (!int.TryParse(ctl_nct.Text, out nct))
            {
                MessageBox.Show("Informe o número do CT-e!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                NfSaidaConhecimentoFrete cte;
                using (SqlConnection con = new ConexaoSql().Open())
                    cte = new NfSaidaConhecimentoFreteDAO(con).LocalizarChave(nct);
                // When nothing is found, the key box is emptied and the notice goes to the
                // remetente label rather than a dialog. This means a key left over from an earlier
                // search cannot be confirmed by mistake.
                ctl_chave_cte.Text = cte != null ? cte.chave_cte : "";
                lbl_remetente.Text = cte != null ? cte.nome_remetente : "CT-e não encontrado";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Only the length is checked: 44 characters after trimming, whether the key was found
            // or typed.
            if (ctl_chave_cte.Text.Trim().Length != 44)
            {
                MessageBox.Show("Chave do CT-e inválida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Setting DialogResult to OK closes the dialog. Sair returns Cancel through its own
            // DialogResult property.
            DialogResult = DialogResult.OK;
        }
    }
}
