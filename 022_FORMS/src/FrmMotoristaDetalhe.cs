/*
 * Edits a single driver record. The form's Tag carries the id to open, and any change to the id
 * box reloads the other fields through MotoristaBll. Save and Delete send a Motorista object built
 * from the boxes to the same bll. An empty id box means insert and a filled one means update, so
 * clearing the boxes after a save or delete returns the form to new-record mode. The id box is
 * disabled by the designer and by btnNovo_Click, and is enabled again after a successful save.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using BLL;
using POJOS;
using DAO;

namespace FORMS
{
    public partial class FrmMotoristaDetalhe : FrmCadPadraoDetalhes
    {
        private TextBox ctl_nome_motorista;
        private Label lbl_nome_motorista;
        private TextBox ctl_motorista_id;
        private Label lbl_motorista_id;
        private TextBox ctl_cpf;
        private Label lbl_cpf;
        private TextBox ctl_telefone;
        private Label lbl_telefone;

        /// <summary>
        /// One MotoristaBll instance serves lookup, save and delete for as long as the form lives.
        /// </summary>
        MotoristaBll bll = new MotoristaBll();

        public FrmMotoristaDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);

            //
            // Bloqueia campos para saber qual controle esta habilitado ou não
            // 
            ctl_motorista_id.Enabled = false;

            ctl_nome_motorista.Focus();
        }		

        private void FrmMotoristaDetalhe_Load(object sender, EventArgs e)
        {
            // Ajusta campos numéricos
            //
            UteisForms.configurarCampos("motorista", this);

            // A null Tag counts as empty. Writing the id into the box fires
            // ctl_motorista_id_TextChanged, which loads the record.
            string s_codigo = this.Tag == null ? "" : this.Tag.ToString();
            if (s_codigo != "")
            {
                ctl_motorista_id.Text = s_codigo;
            }
            else
            {
                // With no id the form opens ready for a new record.
                btnNovo_Click(null, null);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The boxes are cleared only when SalvarRegistro returns true; on cancel or error the
            // typed values stay for correction.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_motorista_id.Enabled = true;
                ctl_nome_motorista.Focus();
            }
        }

        // ValidaCampoObrigatorio
        //
        private bool ValidaCampoObrigatorio()
        {
            bool b_retorno = true;

            // verifica se o campo esta preenchido
            if (!UteisForms.campoObrigatorio(this))
            {
                b_retorno = false;
            }

            return b_retorno;
        }

        private bool SalvarRegistro()
        {
            // Preparar pojo
            Motorista pPOJO = new Motorista();
            //  Testar:
            //  - Se true gravar
            //  - Se false mensagem "erro + 'descrição'"
            String sAcao = null;

            bool b_Retorno = false;

            // Answering No returns false with no validation and no save.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Validation runs after the confirmation, so the user confirms before hearing
                // about blank required fields.
                if (!ValidaCampoObrigatorio()) { return false; }

                try
                {
                    // An empty id means insert; only an update sets the id and the change-audit
                    // fields.
                    if (string.IsNullOrEmpty(ctl_motorista_id.Text))
                    {
                        sAcao = "incluir";
                    }
                    else
                    {
                        sAcao = "alterar";

                        // ALTERACAO
                        pPOJO.data_ultima_alteracao = UteisForms.DataServidor();
                        pPOJO.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                        // int.Parse throws on non-numeric text, and the catch below shows that as
                        // a message.
                        pPOJO.motorista_id = int.Parse(ctl_motorista_id.Text);

                    }

                    // CAMPOS DA TELA
                    pPOJO.nome_motorista = ctl_nome_motorista.Text;
                    pPOJO.cpf            = ctl_cpf.Text;
                    pPOJO.telefone       = ctl_telefone.Text;
                    
                    //// CAPTURAR INFORMAÇÕES DA AUDITORIA
                    pPOJO.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // This is reset so the catch can tell whether a lower layer set a message. If
                    // one is set it is shown with an empty second line; otherwise the exception
                    // text is shown.
                    DAO.MsgErroException.MensagemException = "";

                    // The form and its Name go to the bll along with the object, and the bll's
                    // result becomes this method's return value.
                    b_Retorno = bll.SalvarRegistro(pPOJO, sAcao, this, Name);
                }
                catch (Exception ex)
                {
                    string sMensagem = "";

                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        sMensagem = ex.Message;
                    }

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + sMensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Returns false on cancel, failed validation or an exception.
            return b_Retorno;
        }

        private void ctl_motorista_id_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, including the change made by Load when it writes the
            // id from Tag.
            LocalizarRegistro();
        }

        #region LocalizarRegistro
        /// <summary>
        /// Localiza registro por busca e alteração
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" while loading and becomes "" only when the lookup finishes without an
            // exception; after an exception it stays "0".
            ctl_motorista_id.Tag = "0";

            try
            {
                // sId is read before the boxes are cleared, so the lookup uses the id as it was
                // typed.
                string sId = ctl_motorista_id.Text;

                Motorista pPojo = null;

                UteisForms.limparTextBoxes(this);

                //
                // Localiza na tabela
                //
                pPojo = bll.LocalizarRegistro(sId);
                // When no record matches, the other boxes stay empty.
                if (pPojo != null)
                {
                    ctl_nome_motorista.Text = pPojo.nome_motorista;
                    ctl_cpf.Text            = pPojo.cpf;
                    ctl_telefone.Text       = pPojo.telefone;
                }

                ctl_motorista_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens when there is no id.
            if (ctl_motorista_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_motorista_id.Text +  " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Preparar pojo
                    Motorista pPOJO = new Motorista();

                     // Convert.ToInt32 throws on non-numeric text, and the catch below shows that
                     // as a message.
                     pPOJO.motorista_id      = Convert.ToInt32(ctl_motorista_id.Text);
                     pPOJO.nome_motorista    = ctl_nome_motorista.Text;
                    // The boxes are cleared only when the bll reports success.
                    if (bll.ExcluirRegistro(pPOJO, Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
