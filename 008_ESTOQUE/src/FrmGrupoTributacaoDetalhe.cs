/*
 * Edits one tax group: its code, its name, and the ECF rate picked from a combo filled from
 * aliquota_ecf. Writing a code into ctl_grupo_tributacao_id raises TextChanged, which reloads the
 * record through GrupoTributacaoBll. Both the Tag set by the caller and the F2 search work by
 * writing into that code box. Saving inserts when the code box is empty and updates otherwise, and
 * deleting sends the code and name to the same BLL. Load fills the combo before the Tag code is
 * applied, so the found record's rate can be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using BLL;

namespace ESTOQUE
{
    public partial class FrmGrupoTributacaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One BLL instance is shared by lookup, save and delete.
        /// </summary>
        private readonly GrupoTributacaoBll bll = new GrupoTributacaoBll();

        public FrmGrupoTributacaoDetalhe()
        {
            InitializeComponent();
            // Both calls take the whole Controls tree, so they must come after InitializeComponent
            // has created the controls.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmGrupoTributacaoDetalhe_Activated(object sender, EventArgs e)
        {
            // Tag carries the code of the record to open. Null and empty both mean a new record.
            string sTag = Tag == null ? "" : Tag.ToString();
            if (sTag != "")
            {
                // Writing the code raises TextChanged and so runs LocalizarRegistro. If the box
                // already holds this value, no event fires and the fields stay as they are.
                ctl_grupo_tributacao_id.Text = sTag;
            }
            else
            { 
                // The handler is called with null arguments because it uses neither of them.
                btnNovo_Click(null, null);
            }
            ctl_nome_grupo.Focus();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Clears the fields and disables the code box, so the next save finds the code empty and
        /// inserts a new record.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_grupo_tributacao_id.Enabled = false;
            ctl_nome_grupo.Focus();
        }

        /// <summary>
        /// After a successful save the fields are cleared and the code box is enabled and focused,
        /// ready for another code to be typed and loaded. After a failure or a No answer the
        /// entries stay as they are so they can be corrected.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_grupo_tributacao_id.Enabled = true;
                ctl_grupo_tributacao_id.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and bll.SalvarRegistro reports success. A No
        /// answer or any exception leaves it false.
        /// </summary>
        bool SalvarRegistro()
        {
            GrupoTributacao p = new GrupoTributacao();
            string sOperacao = null;
            bool retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means insert. Any other text means an update of that code,
                    // stamped with the server date and the current user.
                    if (string.IsNullOrEmpty(ctl_grupo_tributacao_id.Text))
                    {
                        sOperacao = "incluir";
                    }
                    else
                    {
                        sOperacao = "alterar";
                        p.data_ultima_alteracao = UteisForms.DataServidor();
                        p.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        // int.Parse throws on text that is not a whole number, such as "1,5",
                        // because the key filter lets commas through. The catch below shows that
                        // error.
                        p.grupo_tributacao_id = int.Parse(ctl_grupo_tributacao_id.Text);
                    }
                    
                    p.nome_grupo = ctl_nome_grupo.Text;
                    // The cast throws when no rate is selected, because SelectedValue is then
                    // null. It is caught below like the other errors.
                    p.aliquota_ecf_id = (int)ctl_aliquota_ecf_id.SelectedValue;
                    p.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so the catch can tell whether anything filled it
                    // during this save.
                    MsgErroException.MensagemException = "";
                    retorno = bll.SalvarRegistro(p, sOperacao, this, Name);
                }
                catch (Exception erro)
                {
                    string msgErro = "";
                    
                    // If a stored message exists, only that message is shown. Otherwise the dialog
                    // shows a leading newline followed by the exception's own message.
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Opens the shared search dialog over grupo_tributacao, seeded with the current name text
        /// and searchable by code or description. After the modal dialog closes, the code in
        /// ConfiguracaoSistema.CodigoSelecionado is written to the code box, which triggers
        /// LocalizarRegistro.
        /// </summary>
        void carregaPesquisa()
        {
            System.Collections.Hashtable chPesquisa = new System.Collections.Hashtable();
            // Each key is a label shown to the user, and its value is the column that label
            // searches.
            chPesquisa.Add("Código", "grupo_tributacao_id");
            chPesquisa.Add("Descrição", "nome_grupo");

            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGrid);

            string psql = "SELECT grupo_tributacao_id , nome_grupo FROM grupo_tributacao (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao PesquisarIndicador = new FORMSPADRAO.FrmPesquisaPadrao("FrmGrupoTributacaoDetalhe", "detalhe", chPesquisa, ctl_nome_grupo.Text, "Descrição", "grupo_tributacao", al_colunasPesquisa, psql, "Descrição", "nome_grupo", 0, "R", "", true);
            PesquisarIndicador.ShowDialog();
            ctl_grupo_tributacao_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_grupo.Focus();
        }

        private void FrmGrupoTributacaoDetalhe_Load(object sender, EventArgs e)
        {
            // configurarCampos runs first with the table name. The combo is then filled before the
            // Tag code is applied, so the found record's aliquota_ecf_id has a row to select.
            UteisForms.configurarCampos("grupo_tributacao", this);
            carregaCombo();
            
            string sTag = Tag == null ? "": Tag.ToString();
            if (sTag != "")
            {
                ctl_grupo_tributacao_id.Text = sTag;
            }
        }

        void carregaCombo()
        {
            try
            {
                // The combo returned by carregaCombo replaces the field reference, so later reads
                // and writes of SelectedValue go to it.
                ctl_aliquota_ecf_id = UteisForms.carregaCombo("SELECT  aliquota_ecf_id ,nome_aliquota_ecf  FROM aliquota_ecf (NOLOCK)", ctl_aliquota_ecf_id, "aliquota_ecf_id", "nome_aliquota_ecf");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void ctl_nome_grupo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        /// <summary>
        /// Only shows or clears the error icon. e.Cancel is never set, so focus can still leave the
        /// box while the name is empty.
        /// </summary>
        private void ctl_nome_grupo_Validating(object sender, CancelEventArgs e)
        {
            if(ctl_nome_grupo.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_grupo, "Informe o Nome do Grupo - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_grupo, "");
            }
        }

        /// <summary>
        /// Lets through digits, commas and backspace (char 8) and drops every other key. Text that
        /// is pasted does not pass through this handler.
        /// </summary>
        private void ctl_grupo_tributacao_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != ((char)8))
            {
                e.Handled = true;
            }
        }

        private void ctl_grupo_tributacao_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Tag is "0" while the lookup runs and is reset to "" when it finishes without error, so
        /// an exception leaves it at "0". The fields are cleared before the lookup, so an unknown
        /// code leaves them empty.
        /// </summary>
        void LocalizarRegistro()
        {
            ctl_grupo_tributacao_id.Tag = "0";
            try
            {
                string Pcodigo = ctl_grupo_tributacao_id.Text;
                GrupoTributacao gp = null;

                UteisForms.limparTextBoxes(this);
                gp = bll.LocalizarRegistro(Pcodigo);

                if (gp != null)
                {
                    ctl_nome_grupo.Text = gp.nome_grupo;
                    // Selects the combo row whose value equals this id, which relies on
                    // carregaCombo having already filled the list.
                    ctl_aliquota_ecf_id.SelectedValue = gp.aliquota_ecf_id;
                }
                ctl_grupo_tributacao_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            excluirRegistro();
        }

        /// <summary>
        /// Asks for confirmation, showing the combo's current text, then sends the code, name and
        /// current user to ExcluirRegistro. The fields are cleared only when that call returns
        /// true.
        /// </summary>
        void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_aliquota_ecf_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                GrupoTributacao p = new GrupoTributacao();
                p.grupo_tributacao_id = Convert.ToInt32(ctl_grupo_tributacao_id.Text);
                p.nome_grupo = ctl_nome_grupo.Text;
                p.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                if (bll.ExcluirRegistro(p, Name))
                {
                    UteisForms.limparTextBoxes(this);
                }
            }
        }
    }
}
