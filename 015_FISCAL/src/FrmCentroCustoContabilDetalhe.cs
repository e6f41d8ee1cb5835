/*
 * Edits one accounting cost-center record through three text boxes: an id, a code and a name.
 * Putting an id in the id box, by typing or from the form's Tag on load, fires TextChanged, which
 * looks the record up through bll and fills the other two boxes. Save and delete both ask for
 * confirmation, build a CentroCustoContabil from the boxes and pass it to the same bll instance;
 * save chooses insert or update by whether the id box is empty.
 */
using FORMSPADRAO;
using System;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using UTEIS;
using DB;

namespace FISCAL
{
    public partial class FrmCentroCustoContabilDetalhe : FrmCadPadraoDetalhes
    {
        public FrmCentroCustoContabilDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto( Controls);
        }

        /// <summary>
        /// One business-layer instance shared by save, lookup and delete.
        /// </summary>
        private CentroCustoContabilBll bll = new CentroCustoContabilBll();

        private void ctl_centro_custo_contabil_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, the comma and backspace (char 8) get through; setting Handled drops any
            // other key, so a letter never reaches the box.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Limpar os campos na inclusão de um novo registro
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Clears the boxes and keeps the id box disabled, so an empty id later makes
            // SalvarRegistro take the insert path.
            UteisForms.limparTextBoxes(this);
            ctl_centro_custo_contabil_id.Enabled = false;
            ctl_cod_ccus.Focus();
        }


        /// <summary>
        /// Configurar os campos e carregar o registro informado
        /// </summary>
        private void FrmCentroCustoContabilDetalhe_Load(object sender, EventArgs e)
        {
           UteisForms.configurarCampos("centro_custo_contabil", this);

            // The record id arrives through the form's Tag; a null Tag becomes an empty string and
            // leaves the boxes untouched.
            string id = Tag?.ToString() ?? "";
            if (id != "")
            {
                // Setting Text fires ctl_centro_custo_contabil_id_TextChanged, which loads the
                // record.
                ctl_centro_custo_contabil_id.Text = id;
            }

        }


        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save the boxes are cleared and the id box is enabled for typing
            // another id; on failure or a No answer the values stay.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_centro_custo_contabil_id.Enabled = true;
            }
        }
        private bool ValidaCampoObrigatorio()
        {
            bool lRetorno = true;

            if (!UteisForms.campoObrigatorio(this))
            {
                lRetorno = false;
            }

            return lRetorno;
        }

        private bool SalvarRegistro()
        {
            CentroCustoContabil pOJO = new CentroCustoContabil();
            string oper = null;
            bool lRetorno = false;

            // Answering No skips everything and returns false, so nothing is saved.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorio())
                    {
                        return false;
                    }

                    // An empty id means a new record; otherwise the update also carries the server
                    // date, the user and the id, where int.Parse throws on text such as "1,5" and
                    // lands in the catch below.
                    if (string.IsNullOrEmpty(ctl_centro_custo_contabil_id.Text))
                        oper = "incluir";
                    else
                    {
                        oper = "alterar";
                        pOJO.data_ultima_alteracao = UteisForms.DataServidor();
                        pOJO.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pOJO.centro_custo_contabil_id = int.Parse(ctl_centro_custo_contabil_id.Text);
                    }
                    pOJO.nome_centro_custo_contabil = ctl_nome_centro_custo_contabil.Text;
                    pOJO.cod_ccus = ctl_cod_ccus.Text;
                    pOJO.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                   

                    //CHAMA O MÉTODO PARA SALVAR ALTERANDO CASO SEJA ALTERAÇÃO, CASO CONTRARIO SALVA NORMALMENTE.
                    MsgErroException.MensagemException = "";

                    // MensagemException was blanked just before this call so that, if it throws,
                    // the catch can tell whether a message was recorded on the way.
                    lRetorno = bll.SalvarRegistro(pOJO, oper, this, this.Name);
                  

                }
                catch (Exception ex)
                {
                    string errMsg = "";
                    // With no recorded message the exception text is shown instead; for example,
                    // an empty MensagemException and ex.Message "X" display a blank line followed
                    // by X.
                    if (MsgErroException.MensagemException == "")
                        errMsg = ex.Message;

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + errMsg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return lRetorno;
                }
            }
            return lRetorno;
        }

        private void ctl_centro_custo_contabil_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Localizar Registro
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" during the lookup and becomes "" only once it finishes without an
            // exception, whether or not a record was found.
            ctl_centro_custo_contabil_id.Tag = "0";

            try
            {
                // The typed id is read before the clearing below, which works over the form's text
                // boxes.
                string sCod = ctl_centro_custo_contabil_id.Text;
                CentroCustoContabil pOJO = null;

                UteisForms.limparTextBoxes(this);

                //LOCALIZA CADASTRO
                pOJO = bll.LocalizarRegistro(sCod);

                if (pOJO != null)
                {
                    ctl_nome_centro_custo_contabil.Text = pOJO.nome_centro_custo_contabil;
                    ctl_cod_ccus.Text = pOJO.cod_ccus;
                }

                ctl_centro_custo_contabil_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicar no botão excluir
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens with an empty id, so delete needs a loaded or typed record.
            if (ctl_centro_custo_contabil_id.Text != "")
            {
                excluirRegistro();
            }
        }


        /// <summary>
        /// Excluir registro
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_centro_custo_contabil_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                   
                   CentroCustoContabil pOJO = new CentroCustoContabil();
                   pOJO.centro_custo_contabil_id = Convert.ToInt32(ctl_centro_custo_contabil_id.Text);
                    pOJO.nome_centro_custo_contabil = ctl_nome_centro_custo_contabil.Text;
                    pOJO.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Only a true result clears the boxes; on false the record stays on screen.
                    if (bll.ExcluirRegistro(pOJO, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                        return;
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
