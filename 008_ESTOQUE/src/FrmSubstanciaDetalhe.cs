/*
 * Edits one substance record, sending a Substancia object to SubstanciaBll to save, delete or look
 * up. Any change to the id box text, including the one the Load handler makes from the form's Tag,
 * triggers LocalizarRegistro, which calls limparTextBoxes and then fills the name from the record
 * found. SalvarRegistro asks for confirmation and chooses "incluir" for an empty id or "alterar"
 * otherwise. After a successful save the boxes are cleared and the id box is enabled for the next
 * lookup. The name box shows an ErrorProvider message while it is blank.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DB;
using DAO;

using BLL;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmSubstanciaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// A single instance serves save, delete and lookup for the life of the form.
        /// </summary>
        private readonly SubstanciaBll bll = new SubstanciaBll();

        public FrmSubstanciaDetalhe()
        {
            InitializeComponent();
            // Both calls run after InitializeComponent, so they see the controls it added.
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }

        private void FrmSubstanciaDetalhe_Load(object sender, EventArgs e)
        {

            // Field setup for the "substancia" table runs before any id is written, so it happens
            // before the first lookup.
            UteisForms.configurarCampos("substancia", this);

            //ler se a tag for diferente de null

            string idValor = (Tag?.ToString() ?? "");

            // A null Tag becomes "" above and leaves the form empty for a new record; a value such
            // as "7" is written to the id box, which raises TextChanged and loads record 7.
            if (idValor != "")
            {
                ctl_substancia_id.Text = idValor;
            }
        }


        /// <summary>
        /// Returns true only when the user answers Yes and bll.SalvarRegistro returns true; a No
        /// answer or any exception returns false.
        /// </summary>
        private bool SalvarRegistro()
        {
            //instanciar classe de objeto POJOS
            Substancia pojo = new Substancia();
            string operacao = null;

            bool blnRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An id of "12" gives "alterar" with substancia_id 12 plus the server date and
                    // user of the change; non-numeric text makes Int32.Parse throw, and the catch
                    // below shows it.
                    if (string.IsNullOrEmpty(ctl_substancia_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        pojo.data_ultima_alteracao = UteisForms.DataServidor();
                        pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pojo.substancia_id = Int32.Parse(ctl_substancia_id.Text);
                    }


                    pojo.nome_substancia = ctl_nome_substancia.Text;

                    //dados do cadastro
                    pojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // MensagemException is static and shared, so it is cleared here; a message
                    // left by an earlier call would otherwise be shown instead of this call's
                    // error.
                    MsgErroException.MensagemException = "";
                    blnRetorno = bll.SalvarRegistro(pojo, operacao, this, this.Name);
                }
                catch (Exception x)
                {
                    string sqlErro = "";
                    // When the BLL set a message, only that message is shown; otherwise the box
                    // shows a newline followed by the exception's own message.
                    if (MsgErroException.MensagemException == "")
                    {
                        sqlErro = x.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + sqlErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return blnRetorno;
        }

        private void FrmSubstanciaDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            //Clicar Botão novo limpa Text
            UTEIS.UteisForms.limparTextBoxes(this);
            // Left disabled after Novo; only a successful save enables it again.
            ctl_substancia_id.Enabled = false;
            ctl_nome_substancia.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            //** Configurar Tecla de Atalho para esse evento do botão na propriedade do botão.
            if (SalvarRegistro() == true)
            {
                UteisForms.limparTextBoxes(this);

                // Enabled and focused so the next code can be typed straight away.
                ctl_substancia_id.Enabled = true;
                ctl_substancia_id.Focus();
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            excluirRegistro();
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_substancia_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    //instanciar classe ojgeto POJOS
                    Substancia pojo = new Substancia();
                    // Convert.ToInt32 throws on an empty or non-numeric id, and the catch shows
                    // the message.
                    pojo.substancia_id = System.Convert.ToInt32(ctl_substancia_id.Text);
                    pojo.nome_substancia = ctl_nome_substancia.Text;
                    //dados do cadastro
                    pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    // The boxes are cleared only when the delete reports success.
                    if (bll.ExcluirRegistro(pojo, this.Name) == true)
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Fires on every text change, typed or set in code, so each change starts a lookup.
        /// </summary>
        private void ctl_substancia_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }


        private void LocalizarRegistro()
        {
            // Tag stays "0" if the lookup throws and becomes "" only when it completes.
            ctl_substancia_id.Tag = "0";
            try
            {
                // The id is copied before limparTextBoxes is called, so the lookup still uses the
                // value that raised the event.
                string idTeste = ctl_substancia_id.Text;

                Substancia pojo = null;

                //Limpa todos os campos
                UteisForms.limparTextBoxes(this);


                pojo = bll.LocalizarRegistro(idTeste);

                // When no record is found, the name is left as limparTextBoxes left it.
                if (pojo != null)
                {
                    ctl_nome_substancia.Text = pojo.nome_substancia;
                }
                ctl_substancia_id.Tag = "";
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// A blank or whitespace-only name sets the error message; e.Cancel is never set, so focus
        /// can still leave the box.
        /// </summary>
        private void ctl_nome_substancia_Validating(object sender, CancelEventArgs e)
        {
            if (ctl_nome_substancia.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_substancia, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_substancia, "");
            }
        }
    }
}
