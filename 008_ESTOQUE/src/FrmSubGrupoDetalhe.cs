/*
 * Edit form for one subgroup record: a group picked from a combo box, an upper-case description
 * and four margin values. A record is loaded by putting its id in the form's Tag; Load copies it
 * into the hidden ctl_subgrupo_id box, whose TextChanged handler fills the fields through
 * SubGrupoBll. Saving builds a SubGrupo from the controls and sends "incluir" when that hidden id
 * is empty and "alterar" otherwise. The static GrupoId lets the caller preselect a group before
 * the form opens, and FormClosing sets it back to -1.
 */
using System;
using System.Windows.Forms;
using BLL;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmSubGrupoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Static, so it is shared by every instance of the form and is set before the form is
        /// shown; carregaCombo reads it and FormClosing resets it.
        /// </summary>
        public static int GrupoId { get; set; }
        private readonly SubGrupoBll bll = new SubGrupoBll();
        public FrmSubGrupoDetalhe()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the controls must already exist before they
            // can be registered.
            base.RegisterFocusEvents(base.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmSubGrupoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("subgrupo", this);
            carregaCombo();
            String tag = "";
            // A null Tag becomes "", so with no Tag the hidden id is never set and the form opens
            // blank for a new record.
            tag = this.Tag?.ToString() ?? "";
            if(tag != "")
            {
                // Setting this text raises ctl_subgrupo_id_TextChanged, which loads the record;
                // carregaCombo has already run, so the combo can select the record's grupo_id.
                ctl_subgrupo_id.Text = tag;
            }

            // Only the margin group's Enabled state depends on the setting "S"; the margin values
            // are still loaded and saved either way.
            if(ConfiguracaoSistema.margem_grupo_subgrupo == "S")
            {
                gbMargem.Enabled = true;
            }
            else
            {
                gbMargem.Enabled = false;
            }

            // Only the label text changes: "2" shows ML2 and any other value shows ML1.
            if (ConfiguracaoSistema.TipoMargemLucro == "2")
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            }
            else
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML1)";
            }

        }

        private void carregaCombo()
        {
            try
            {
                // The returned combo is assigned back to the field, bound with grupo_id as the
                // value and nome_grupo as the display text.
                ctl_grupo_id =
                    UteisForms.carregaCombo(
                        "SELECT  grupo_id , nome_grupo FROM grupo (NOLOCK) ORDER BY nome_grupo",
                        ctl_grupo_id, "grupo_id", "nome_grupo");
                
                ctl_grupo_id.SelectedValue = GrupoId;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FrmSubGrupoDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared group id, so the next opening preselects a group only if the
            // caller sets GrupoId again.
            GrupoId = -1;
        }

        private void FrmSubGrupoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_subgrupo.Focus();
        }

        private void ctl_subgrupo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // The Tag is "0" while a lookup is running and "" once it completes; if an exception
            // is thrown it stays "0".
            ctl_subgrupo_id.Tag = "0";

            try
            {
                String sIdentificacao = ctl_subgrupo_id.Text;
                SubGrupo estado = null;

                // Clearing comes before the lookup, so a null result leaves the form as cleared.
                UteisForms.limparTextBoxes(this);
                estado = bll.LocalizarRegistro(sIdentificacao);
                if (estado != null)
                {
                    // Selects the combo entry by value, which works because carregaCombo bound
                    // grupo_id as the value member.
                    ctl_grupo_id.SelectedValue = estado.grupo_id;
                    ctl_nome_subgrupo.Text = estado.nome_subgrupo;
                    ctl_margem_maxima.Text = estado.margem_maxima.ToString();
                    ctl_margem_minima.Text = estado.margem_minima.ToString();
                    ctl_margem_padrao.Text = estado.margem_padrao.ToString();
                    ctl_margem_bruta.Text = estado.margem_bruta.ToString();
                }

                ctl_subgrupo_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Only a successful save clears the description and focuses it; the group and the
            // margins keep their values for the next entry.
            if (SalvarRegistro())
            {
                ctl_nome_subgrupo.Clear();
                ctl_nome_subgrupo.Focus();
            }
        }
        private bool SalvarRegistro()
        {
            SubGrupo estado = new SubGrupo();
            String sOperacao = null;
            bool bRetorno = false;


            // Answering No skips everything and returns false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {

                try
                {
                    // An empty hidden id means insert; otherwise it is an update that also gets
                    // the server date, the current user and the parsed id, and int.Parse throws on
                    // non-numeric text, which the catch reports.
                    if (String.IsNullOrEmpty(ctl_subgrupo_id.Text))
                    {
                        sOperacao = "incluir";
                    }
                    else
                    {
                        sOperacao = "alterar";
                        estado.data_ultima_alteracao = UteisForms.DataServidor();
                        estado.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        estado.subgrupo_id = int.Parse(ctl_subgrupo_id.Text);
                    }
                    estado.margem_minima = ctl_margem_minima.Value;
                    estado.margem_maxima = ctl_margem_maxima.Value;
                    estado.margem_padrao = ctl_margem_padrao.Value;
                    estado.nome_subgrupo = ctl_nome_subgrupo.Text;
                    estado.margem_bruta = ctl_margem_bruta.Value;
                    // The creating user is filled for both insert and update.
                    estado.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Unboxing a null SelectedValue throws, which the catch below reports.
                    estado.grupo_id = (int)ctl_grupo_id.SelectedValue;
                    // Cleared before the call, so any text left in it afterwards came from this
                    // save; the catch then shows it, adding ex.Message only when it is empty.
                    MsgErroException.MensagemException = "";
                    bRetorno = bll.SalvarRegistro(estado, sOperacao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string mensagemErro = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        mensagemErro = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + mensagemErro,
                                           "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                    
              
            }
            return bRetorno;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_grupo_id.Text != "")
            {
                excluirRegistro();
            }
        }
        private void excluirRegistro()
        {

            try
            {
                if (MessageBox.Show($"Confirma a exclusão do Registro {ctl_grupo_id.Text} ? ", "Excluir registro !", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    SubGrupo estado = new SubGrupo();

                    // An empty id makes Convert.ToInt32 throw, and the catch shows that message.
                    estado.subgrupo_id = Convert.ToInt32(ctl_subgrupo_id.Text);
                    estado.nome_subgrupo = ctl_nome_subgrupo.Text;

                    // The fields are cleared only when the delete reports success.
                    if (bll.ExcluirRegistro(estado, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                        
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_margem_padrao_TextChanged(object sender, EventArgs e)
        {

        }

        private void ctl_margem_bruta_TextChanged(object sender, EventArgs e)
        {

        }

        private void ctl_margem_bruta_KeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
