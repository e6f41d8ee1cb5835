/*
 * Edits one row of banco, with lookup, insert, update and delete going through the BancoBll held
 * in bll while the three text boxes hold the row. Setting ctl_banco_id.Text drives loading: its
 * TextChanged handler calls LocalizarRegistro, which clears the boxes and fills them from the BLL,
 * so the Load handler and the search dialog both load a record by writing the id. SalvarRegistro
 * chooses insert or update from whether the id box is empty, and delete needs a non-empty id. Save
 * and delete ask for confirmation first and report errors in message boxes.
 */
using BLL;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmBancoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Business-layer object shared by save, delete and lookup for the form's lifetime.
        /// </summary>
        BancoBll bll = new BancoBll();
        public FrmBancoDetalhe()
        {
            InitializeComponent();
            // Called after InitializeComponent because the base helpers walk this.Controls, which
            // is empty until the designer code adds the controls.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }
        private void FrmBancoDetalhe_Activated(object sender, EventArgs e)
        {
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FormsUteis.limparTextBoxes(this);
            // The id box is disabled for a new record; an empty id later makes SalvarRegistro
            // insert rather than update.
            ctl_banco_id.Enabled = false;
            ctl_codbanco.Focus();
        }
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                FORMSPADRAO.FormsUteis.limparTextBoxes(this);
                // After a successful save the id box is enabled again so a code can be typed in to
                // load another record.
                ctl_banco_id.Enabled = true;
                ctl_banco_id.Focus();
            }
        }
        private Boolean SalvarRegistro()
        {
            POJOS.Banco obj = new POJOS.Banco();
            String msg = null;
            Boolean Salvar = false;
            // Answering No returns false without calling the BLL.
            DialogResult dialog = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dialog == DialogResult.Yes)
            {
                try
                {
                    // Empty id means a new row ("incluir"); otherwise ("alterar") the id is parsed
                    // and the server date and user are stamped, and a non-numeric id makes
                    // int.Parse throw into the catch below.
                    if (string.IsNullOrEmpty(ctl_banco_id.Text))
                        msg = "incluir";
                    else
                    {
                        msg = "alterar";
                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        obj.banco_id = int.Parse(ctl_banco_id.Text);
                    }
                    obj.codbanco = ctl_codbanco.Text;
                    obj.nome_banco = ctl_nome_banco.Text;
                    // Set on both paths, so inserts also send the current user.
                    obj.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // Cleared before the BLL call so the catch can tell whether the lower layer
                    // left its own message for this attempt.
                    DAO.MsgErroException.MensagemException = "";
                    Salvar = bll.SalvarRegistro(obj, msg, this, this.Name);
                }
                catch (Exception erro)
                {
                    string msgErr = "";
                    // If the lower layer wrote a message, only it is shown; otherwise the
                    // exception's text follows an empty first line, e.g. a FormatException from
                    // int.Parse shows just its Message.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        msgErr = erro.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msgErr, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // True only when the user confirmed and the BLL reported success.
            return Salvar;
        }
        private void carregaPesquisa()
        {
            // Pairs each search label with a column of banco for the search dialog.
            Hashtable parametro = new Hashtable();
            parametro.Add("Código", "banco_id");
            parametro.Add("Nome Banco", "nome_banco");
            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;

            System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> formataColunaDataGrids = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            // Layouts for the two columns the query returns, in the same order: Id 90 wide, Banco
            // 200 wide.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            formataColunaDataGrids.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Banco";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            formataColunaDataGrids.Add(formataColunaDataGrid);

            string StringSql = "";
            StringSql = "SELECT banco_id , nome_banco   FROM banco (NOLOCK) ";
            // Cleared before the dialog opens so a code left from an earlier search is not taken
            // as this one's choice.
            POJOS.ConfiguracaoSistema.CodigoSelecionado = "";
            FORMSPADRAO.FrmPesquisaPadrao frm = new FORMSPADRAO.FrmPesquisaPadrao("FrmBancoDetalhe", "detalhe", parametro, ctl_codbanco.Text, "Código", "banco", "", "", "", "", "txtCodigo", "TextBox", formataColunaDataGrids, StringSql, "Nome Banco", "nome_banco", 0, "R", true);
            frm.ShowDialog();
            // The modal dialog reports its choice through this static field; writing it into
            // ctl_banco_id fires TextChanged, and LocalizarRegistro loads the row.
            if (POJOS.ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_banco_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_codbanco.Focus();
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens while the id box is empty.
            if (!ctl_banco_id.Text.Equals(""))
                excluirRegistro();
        }
        private void excluirRegistro()
        {
            try
            {
                DialogResult dialog = MessageBox.Show("Confirma a exclusão do Registro " + ctl_banco_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialog == DialogResult.Yes)
                {
                    POJOS.Banco obj = new POJOS.Banco();
                    // Convert.ToInt32 throws on a non-numeric id; the catch shows the message and
                    // the BLL is never called.
                    obj.banco_id = Convert.ToInt32(ctl_banco_id.Text);
                    obj.codbanco = ctl_codbanco.Text;
                    obj.nome_banco = ctl_nome_banco.Text;
                    obj.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // The boxes are cleared only when the BLL reports the delete succeeded.
                    if (bll.ExcluirRegistro(obj, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }

        }

        /// <summary>
        /// Fires on every change to the id text, so each typed character and each assignment from
        /// code starts a lookup.
        /// </summary>
        private void ctl_banco_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and returns to "" only when it finishes without an
            // exception.
            ctl_banco_id.Tag = "0";
            try
            {
                // Captured before limparTextBoxes is given the whole form, which contains
                // ctl_banco_id.
                string Id = ctl_banco_id.Text;
                POJOS.Banco obj = null;
                UteisForms.limparTextBoxes(this);
                obj = bll.LocalizarRegistro(Id);

                // When the BLL returns null the boxes stay as limparTextBoxes left them.
                if (obj != null)
                {
                    ctl_codbanco.Text = obj.codbanco;

                    ctl_nome_banco.Text = obj.nome_banco;
                }
                ctl_banco_id.Tag = "";
            }

            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void ctl_codbanco_Validating(object sender, CancelEventArgs e)
        {
            // Only shows or clears the error icon; e.Cancel is never set, so focus can still leave
            // an empty box.
            if (ctl_codbanco.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_codbanco, "Informe o Código do Banco - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_codbanco, "");
            }
        }

        private void ctl_nome_banco_Validating(object sender, CancelEventArgs e)
        {
            // Whitespace counts as empty here too: "   " trims to length 0 and gets the error
            // icon.
            if (ctl_nome_banco.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_banco, "Informe o Nome do Banco - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_banco, "");
            }
        }

        private void FrmBancoDetalhe_Load(object sender, EventArgs e)
        {
            // Field setup for banco runs before any id from Tag starts a lookup.
            UteisForms.configurarCampos("banco", this);
            string tagindice = this.Tag?.ToString() ?? "";
            // A Tag set by the caller preloads that record: a Tag of 15 becomes "15" in the id
            // box, whose TextChanged runs LocalizarRegistro with "15".
            if (tagindice != "")
            {
                ctl_banco_id.Text = tagindice;
            }
        }
    }
}
