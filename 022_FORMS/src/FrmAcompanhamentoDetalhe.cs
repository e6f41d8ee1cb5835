/*
 * Edits one acompanhamento record. On load it fills the grupo combo, then either puts the
 * Tag-supplied id into the code box, which triggers a lookup that fills the other fields, or
 * starts a blank entry. Saving asks for confirmation, checks required fields, picks insert or
 * update from whether the code box is empty, and hands the model to AcompanhamentoBll. Deleting
 * needs a non-empty code and a confirmation.
 */
using FORMSPADRAO;
using POJOS;
using DAO;
using BLL;
using System;
using System.Windows.Forms;
using UTEIS;
using MaskedNumber;

namespace FORMS
{
    public partial class FrmAcompanhamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business object serves lookup, save and delete for the life of the form.
        /// </summary>
        AcompanhamentoBll acompanhamentoBll = new AcompanhamentoBll();

        public FrmAcompanhamentoDetalhe()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the controls it created are already in
            // this.Controls when these helpers walk the collection.
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }
        private void FrmAcompanhamentoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("acompanhamento", this);

            carregaCombo();

            // A null Tag becomes "", so a form opened without a Tag takes the new-record branch.
            string tag = (this.Tag?.ToString() ?? "");

            if (tag != "")
            {
                // Assigning the text fires ctl_acompanhamento_id_TextChanged, which loads the
                // record.
                this.ctl_acompanhamento_id.Text = tag;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void carregaCombo()
        {
            try
            {
                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo " +
                                                            " FROM grupo (NOLOCK) " +
                                                            " order by nome_grupo " +
                                                            "", ctl_grupo_id, "grupo_id", "nome_grupo");
                // Index -1 leaves no grupo selected until a record is loaded or the user picks
                // one.
                ctl_grupo_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // The code box stays disabled for a new entry, so its empty text later makes
            // SalvarRegistro choose "incluir".
            ctl_acompanhamento_id.Enabled = false;
            ctl_nome_acompanhamento.Focus();
        }

        private void ctl_acompanhamento_id_TextChanged(object sender, EventArgs e)
        {
            // Fires on every change to the text, including assignments made in code, and runs a
            // full lookup each time.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and is set back to "" only when it finishes
            // without an exception, so a failed lookup leaves "0" behind.
            ctl_acompanhamento_id.Tag = "0";

            try
            {
                string cCodigo = ctl_acompanhamento_id.Text;

                Acompanhamento oObrigacaoVO = null;

                UteisForms.limparTextBoxes(this);

                oObrigacaoVO = acompanhamentoBll.LocalizarRegistro(cCodigo);

                // A null result, such as a code with no matching row, leaves the fields as they
                // were after clearing.
                if (oObrigacaoVO != null)
                {
                    // The value is matched against the combo's grupo_id value member set in
                    // carregaCombo.
                    ctl_grupo_id.SelectedValue = oObrigacaoVO.grupo_id;
                    ctl_nome_acompanhamento.Text= oObrigacaoVO.nome_acompanhamento;
                }

                ctl_acompanhamento_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_acompanhamento_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (character 8) pass; any other key is marked handled
            // and dropped.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // After a successful save the code box is enabled, so typing a code runs a lookup
                // through TextChanged.
                ctl_acompanhamento_id.Enabled = true;
                ctl_nome_acompanhamento.Focus();
            }
        }

        private bool ValidaCampoObrigatorio()
        {
            bool retorna = true;


            if (!UteisForms.campoObrigatorio(this))
            {
                retorna = false;
            }
            return retorna;
        }

        private Boolean SalvarRegistro()
        {

            Acompanhamento acompanhamento = new Acompanhamento();

            String acao = null;

            Boolean cRetorno = false;

            // Answering No skips all work and returns false, so btnSalvar_Click neither clears nor
            // refocuses.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {

                    // A failed required-field check returns false before anything reaches the
                    // business layer.
                    if (!ValidaCampoObrigatorio()) return false;

                    //acao define se e inserir ou update
                    if (string.IsNullOrEmpty(ctl_acompanhamento_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        // Only an update stamps the server time, the altering user and the parsed
                        // id; int.Parse throws on text that is not a whole number, and the catch
                        // below shows it.
                        acompanhamento.data_ultima_alteracao = UteisForms.DataServidor();
                        acompanhamento.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        acompanhamento.acompanhamento_id = int.Parse(ctl_acompanhamento_id.Text);
                    }

                    // campos obrigatorios -> model
                    acompanhamento.grupo_id = 0;
                    // Empty combo text keeps grupo_id at 0; otherwise the selected value is cast
                    // to int.
                    if (ctl_grupo_id.Text != "")
                    {
                        acompanhamento.grupo_id = (int)ctl_grupo_id.SelectedValue;
                    }
                    acompanhamento.nome_acompanhamento =ctl_nome_acompanhamento.Text;
                    acompanhamento.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Resetting the static message lets the catch tell whether the business layer
                    // set one during this call.
                    MsgErroException.MensagemException = ""; // limpa variavel modo estatico

                    // retorna se salvou o registro
                    cRetorno = acompanhamentoBll.SalvarRegistro(acompanhamento, acao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string erro = "";

                    // If the business layer set a message, only that message is shown; otherwise
                    // the exception's own message follows a blank first line.
                    if (MsgErroException.MensagemException == "")
                    {
                        erro = ex.Message;
                    }

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            // Stays false unless the user confirmed and AcompanhamentoBll.SalvarRegistro returned
            // true.
            return cRetorno;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // An empty code means no record is loaded, so nothing is deleted.
            if (this.ctl_acompanhamento_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_acompanhamento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Acompanhamento acompanhamento = new Acompanhamento();
                    // Only the id is set on the model passed for deletion; Convert.ToInt32 throws
                    // on non-integer text, and the catch shows it.
                    acompanhamento.acompanhamento_id = Convert.ToInt32(ctl_acompanhamento_id.Text);

                    if (acompanhamentoBll.ExcluirRegistro(acompanhamento, this.Name))
                    {
                        // Fields are cleared only when the business layer reports success.
                        UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
