/*
 * Edits a single tipo_produto_sped record keyed by its code. Typing in the code box fires
 * LocalizarRegistro, which clears the form and, if the code exists, fills in the name, so one
 * screen serves both new and existing records. Saving and deleting each ask for confirmation,
 * build a TipoProdutoSped from the boxes and call the business layer. The form is cleared only
 * when that call reports success. A code passed in through the form's Tag on load is placed in the
 * code box, which starts the same lookup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmTipoProdutoSpedDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        readonly BLL.TipoProdutoSpedBll bll = new BLL.TipoProdutoSpedBll();
        public FrmTipoProdutoSpedDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }
        private void FrmTipoPisCofinsDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_nome_tipo_produto_sped.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The form is cleared for the next entry only when the save reports success; after No
            // or a failure, the typed values stay.
            if (SalvarRegistro() == true)
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                ctl_nome_tipo_produto_sped.Focus();
            }

        }

        private Boolean SalvarRegistro()
        {
            POJOS.TipoProdutoSped oTipoPisCofins = new POJOS.TipoProdutoSped();
            bool result = false;
            // Answering No skips the save entirely and returns false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // Both the creating and the altering user id are set to the current user; the
                    // business layer also receives this form and its Name.
                    oTipoPisCofins.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                    oTipoPisCofins.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    oTipoPisCofins.cod_tipo_produto_sped = ctl_cod_tipo_produto_sped.Text;
                    oTipoPisCofins.nome_tipo_produto_sped = ctl_nome_tipo_produto_sped.Text;
                    oTipoPisCofins.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // The shared DAO error message is reset first, so a non-empty value in the
                    // catch can only come from this save. In that case it is shown alone; the
                    // exception text is used only when it is empty.
                    DAO.MsgErroException.MensagemException = "";
                    result = bll.SalvarRegistro(oTipoPisCofins, "", this, Name);


                }
                catch (Exception ex)
                {
                    var msgStackTrace = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        msgStackTrace = ex.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msgStackTrace, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

        private void FrmTipoPisCofinsDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("tipo_produto_sped", this);
            
            // A null Tag gives an empty string and leaves the box untouched; otherwise setting the
            // text fires TextChanged and loads that record.
            var cod = Tag?.ToString() ?? "";

            if (cod != "")
            {
                ctl_cod_tipo_produto_sped.Text = cod;                
            }            
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            excluirRegistro();
        }

        private void excluirRegistro()
        {
            // Deletion is keyed by the code in the box, and the form is cleared only if the
            // business layer returns true.
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_cod_tipo_produto_sped.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    POJOS.TipoProdutoSped oTipoPisCofins = new POJOS.TipoProdutoSped();
                    oTipoPisCofins.cod_tipo_produto_sped = ctl_cod_tipo_produto_sped.Text;
                    oTipoPisCofins.nome_tipo_produto_sped = ctl_nome_tipo_produto_sped.Text;
                    oTipoPisCofins.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    if (bll.ExcluirRegistro(oTipoPisCofins, Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void ctl_cod_tipo_produto_sped_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }


        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and goes back to "" only when the lookup ends
            // without an exception.
            ctl_cod_tipo_produto_sped.Tag = "0";
            try
            {
                var strWhere = ctl_cod_tipo_produto_sped.Text;

                POJOS.TipoProdutoSped oTipoPisCofins = null;

                // Clearing happens before the lookup, so when no record matches, the previous
                // record's values are not left on screen.
                UTEIS.UteisForms.limparTextBoxes(this);

                oTipoPisCofins = bll.LocalizarRegistro(strWhere);
                if (oTipoPisCofins != null)
                {
                    ctl_cod_tipo_produto_sped.Text = oTipoPisCofins.cod_tipo_produto_sped;
                    ctl_nome_tipo_produto_sped.Text = oTipoPisCofins.nome_tipo_produto_sped;                    
                }
                ctl_cod_tipo_produto_sped.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_nome_tipo_produto_sped_Validating(object sender, CancelEventArgs e)
        {
            // Whitespace-only text counts as empty. e.Cancel is never set, so the error icon flags
            // the box but focus can still leave it.
            if (ctl_nome_tipo_produto_sped.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_tipo_produto_sped, "Informe o Nome - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_tipo_produto_sped, "");
            }
        }
    }
}
