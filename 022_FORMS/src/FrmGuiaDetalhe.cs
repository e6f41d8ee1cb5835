/*
 * Edits one guia record: its id, name, phone and commission. Opening the form with a key in Tag
 * puts that key in the id box, and the id box's TextChanged loads the record through GuiaBll.
 * Opening it without a key starts a blank entry. Save and delete both ask for confirmation before
 * they call GuiaBll. After a successful call, the form clears its text boxes.
 */
using BLL;
using DAO;
using FORMSPADRAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmGuiaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-layer instance serves lookup, save and delete for the whole life of the
        /// form.
        /// </summary>
        GuiaBll guiaBll = new GuiaBll();

        public FrmGuiaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Runs after the constructor. Field setup for the guia table happens before any value is
        /// written into the controls.
        /// </summary>
        private void FrmGuiaDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("guia", this);
            String chave = this.Tag?.ToString() ?? "";
            // A Tag of 12 becomes the text "12", which raises ctl_guia_id_TextChanged and loads
            // record 12. A null or empty Tag goes to the blank-entry path instead.
            if (chave != "")
            {
                ctl_guia_id.Text = chave;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }


        /// <summary>
        /// Also used by the Load handler with null arguments, so it must not read sender or e.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_guia_id.Enabled = false;
            this.ctl_nome.Focus();

        }
        private void ctl_guia_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        /// <summary>
        /// Every change to the id text runs a fresh lookup.
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" while a lookup is in progress. It goes back to "" only when the lookup
            // completes without throwing.
            this.ctl_guia_id.Tag = "0";
            try
            {
                String chave = ctl_guia_id.Text;
                Guia classe = null;
                // Old values are cleared first, so an id with no matching record leaves the fields
                // empty rather than showing the previous guia.
                UTEIS.UteisForms.limparTextBoxes(this);   
                classe = guiaBll.LocalizarRegistro(chave);
                if (classe != null)
                {
                    this.ctl_nome.Text = classe.nome;
                    this.ctl_telefone.Text = classe.telefone;
                    this.ctl_comissao.Text = classe.comissao.ToString();
                }

                this.ctl_guia_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Only digits, the comma and Backspace reach the id box. Any other key press is marked
        /// handled and dropped.
        /// </summary>
        private void ctl_guia_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// On a successful save the fields are cleared and the id box is enabled for the next
        /// lookup.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro() == true)
            {
                UteisForms.limparTextBoxes(this);
                ctl_guia_id.Enabled = true;
                this.ctl_nome.Focus();
            }
        }
        private Boolean ValidaCampoObrigatorio()
        {
            Boolean retorno = true;
            if (!UTEIS.UteisForms.campoObrigatorio(this))
            {
                retorno = false;
            }
            return retorno;
        }
        private Boolean SalvarRegistro()
        {
            Guia classe = new Guia();
            String operacao = null;
            Boolean retorno = false;
            // Answering No skips all work and returns false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (ValidaCampoObrigatorio() == false)
                    {
                        return false;
                    }

                    // An empty id means a new record. A filled id means an update, which also
                    // stamps the server time, the user and the parsed id. If the id does not parse
                    // as an integer, the exception goes to the catch below and is shown there.
                    if (String.IsNullOrEmpty(ctl_guia_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        classe.data_ultima_alteracao = UteisForms.DataServidor();
                        classe.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        classe.guia_id = int.Parse(ctl_guia_id.Text);
                    }
                    classe.telefone = ctl_telefone.Text;
                    classe.nome = ctl_nome.Text;
                    classe.comissao = ctl_comissao.Value;
                    classe.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    //salvando os dados
                    MsgErroException.MensagemException = "";
                    // The message holder is reset just before this call, so any text it holds
                    // afterwards came from this save.
                    retorno = guiaBll.SalvarRegistro(classe, operacao, this, this.Name);
                }
                catch (Exception ex)
                {
                    String tmp = "";
                    // When the business layer has recorded its own message, only that message is
                    // shown. Otherwise the box shows ex.Message after the line break.
                    if (MsgErroException.MensagemException == "")
                    {
                        tmp = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + tmp, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            return retorno;
        }
        /// <summary>
        /// With no id loaded there is nothing to delete, so the click does nothing.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_guia_id.Text != "")
            {
                excluirRegistro();
            }

        }
        private void excluirRegistro()
        {

            try
            {

                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_guia_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {

                    var classe = new Guia();
                    classe.guia_id = Convert.ToInt32(this.ctl_guia_id.Text);

                    // The fields are cleared only when the business layer reports that the delete
                    // succeeded.
                    if (guiaBll.ExcluirRegistro(classe, this.Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
