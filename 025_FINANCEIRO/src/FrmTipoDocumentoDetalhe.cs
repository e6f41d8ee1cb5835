/*
 * Detail form that creates, edits, looks up and deletes document type records, each through one
 * TipoDocumentoBll. Whenever the disabled code box changes, its TextChanged handler runs
 * LocalizarRegistro, which fills the description. That happens when a code is loaded from Tag,
 * when the F2 search returns a code, and when the form is cleared. On save, an empty code box
 * means an insert and a filled one means an update, so the state of that box decides the
 * operation.
 */
using BLL;
using DAO;
using POJOS;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FINANCEIRO
{
    public partial class FrmTipoDocumentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region Declaração de Variaveis.
        /// <summary>
        /// One business-layer instance shared by save, delete and lookup for the life of the form.
        /// </summary>
        TipoDocumentoBll bll = new TipoDocumentoBll();
        #endregion

        public FrmTipoDocumentoDetalhe()
        {
            InitializeComponent();
            // Both base helpers walk this.Controls, so they must run after InitializeComponent has
            // created and added the controls.
            base.RegisterFocusEvents(this.Controls);
            base.selecionaTexto(this.Controls);
        }

        private void FrmTipoDocumentoDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("tipo_documento", this);
            // A null Tag becomes "", and nothing is loaded. A Tag of 5 becomes "5", and writing it
            // into the code box fires TextChanged, so the record is looked up as the form opens.
            string xcodigo = (this.Tag != null) ? this.Tag.ToString() : "";
            if (xcodigo != "")
            {
                ctl_tipo_documento_id.Text = xcodigo;
            }
        }

        private void FrmTipoDocumentoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The code box stays disabled and is left empty, so the next save is treated as an
            // insert.
            FORMSPADRAO.FormsUteis.limparTextBoxes(this);
            ctl_tipo_documento_id.Enabled = false;
            ctl_nome_tipo_documento.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                FORMSPADRAO.FormsUteis.limparTextBoxes(this);
                // After a save succeeds, the cleared code box is enabled and focused so a code can
                // be typed for the next lookup.
                ctl_tipo_documento_id.Enabled = true;
                ctl_tipo_documento_id.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and the BLL reports success. It returns false
        /// if the user answers No or an exception is caught.
        /// </summary>
        private bool SalvarRegistro()
        {
            TipoDocumento tipoDocumentoTipoDocumento = new TipoDocumento();
            string opcao = null;
            bool gravouRegistro = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means "incluir", and no id is set. Any other text means
                    // "alterar", which sets the id, the change timestamp and the change user.
                    // int.Parse throws FormatException on non-numeric text, and the catch below
                    // handles it.
                    if (ctl_tipo_documento_id.Text == "")
                    {
                        opcao = "incluir";
                    }
                    else
                    {
                        opcao = "alterar";
                        tipoDocumentoTipoDocumento.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        tipoDocumentoTipoDocumento.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        tipoDocumentoTipoDocumento.tipo_documento_id = int.Parse(ctl_tipo_documento_id.Text);
                    }
                    
                     tipoDocumentoTipoDocumento.nome_tipo_documento = ctl_nome_tipo_documento.Text;
                     // Set in both modes, not only on insert.
                     tipoDocumentoTipoDocumento.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // Cleared before the call so the catch can tell whether the BLL set a message
                    // during this save. If it did, that message is shown alone. Otherwise the
                    // exception's own message is shown.
                    MsgErroException.MensagemException = "";
                    gravouRegistro = bll.SalvarRegistro(tipoDocumentoTipoDocumento, opcao, this,this.Name);
                }
                catch (Exception ex)
                {
                    var innerMessage = "";
                    if (MsgErroException.MensagemException == "")
                        innerMessage = ex.Message;
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + innerMessage, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return gravouRegistro;
        }

        private void carregaPesquisa()
        {
            // Maps each search label to its column, for example "Código" to tipo_documento_id.
            System.Collections.Hashtable hastPesquisa = new System.Collections.Hashtable();

            hastPesquisa.Add("Código", "tipo_documento_id");
            hastPesquisa.Add("Descrição", "nome_tipo_documento");

            UTEIS.FormataColunaDataGrid colunaFormatada = null;
            var listaFormatoColunasDataGrid = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            // The grid in the search dialog gets two column specs: Id at width 90 and Descrição at
            // width 200.
            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Id";
            colunaFormatada.TamanhoColuna = "90";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "";
            colunaFormatada.AlinharColuna = "X";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Descrição";
            colunaFormatada.TamanhoColuna = "200";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            // Lists every row of the table. The NOLOCK hint makes SQL Server read without taking
            // shared locks.
            String sql = "SELECT tipo_documento_id , nome_tipo_documento FROM tipo_documento (NOLOCK) ";

            // The current description text is passed as the initial search term, and
            // "ctl_tipo_documento_id" names the control that should receive the chosen code.
            FORMSPADRAO.FrmPesquisaPadrao frmPesquisaPadrao = new FORMSPADRAO.FrmPesquisaPadrao("FrmTipoDocumentoDetalhe", // Nome
                "detalhe", //Tipo_Controle
                hastPesquisa, // Hash Table Campos
                ctl_nome_tipo_documento.Text, // Conteudo Textbox Pesquisa
                "Descrição", // Label Pesquisa
                "tipo_documento",//Label_Resultado
                "", // Campo Pesquisa Formulario Detalhe
                "",  // Campo Pesquisa Formulario Detalhe
                "", // Campo Pesquisa Formulario Detalhe
                "", // Campo Pesquisa Formulario Detalhe
                "ctl_tipo_documento_id", // Controle Formulario Pai
                "TextBox",
                listaFormatoColunasDataGrid,
                sql,
                "Descrição", "nome_tipo_documento", 0, "R", true);
            frmPesquisaPadrao.ShowDialog();

            // The dialog is modal, so the chosen code is read from the static field only after it
            // closes. A non-empty code replaces the code box text, which fires TextChanged and
            // loads the record.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_tipo_documento_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_nome_tipo_documento.Focus();
        }

        private void ctl_nome_tipo_documento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void ctl_nome_tipo_documento_Validating(object sender, CancelEventArgs e)
        {
            // Whitespace-only text such as "  " trims to length 0 and counts as empty. e.Cancel is
            // never set, so focus can still leave; only the error icon appears.
            if (ctl_nome_tipo_documento.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_tipo_documento, "Informe Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_tipo_documento, "");
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_tipo_documento_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_tipo_documento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    POJOS.TipoDocumento tipoDocumentoTipoDocumento = new POJOS.TipoDocumento();
                    // Convert.ToInt32 throws on non-numeric text, and the catch below shows the
                    // message.
                    tipoDocumentoTipoDocumento.tipo_documento_id = Convert.ToInt32(ctl_tipo_documento_id.Text);
                    tipoDocumentoTipoDocumento.nome_tipo_documento = ctl_nome_tipo_documento.Text;
                    tipoDocumentoTipoDocumento.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    bool xdeletou;
                    xdeletou = bll.ExcluirRegistro(tipoDocumentoTipoDocumento,this.Name);
                    if (xdeletou)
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
        /// Runs on every change to the code text, including changes made by code and clearing.
        /// </summary>
        private void ctl_tipo_documento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and goes back to "" only on success, so after an
            // exception it stays "0".
            ctl_tipo_documento_id.Tag = "0";
            try
            {
                // The code is read before the boxes are cleared, because the clearing below may
                // also empty this box.
                String codigo = ctl_tipo_documento_id.Text;
                POJOS.TipoDocumento objLocalizado = null;

                // Clearing first means that a code with no matching record leaves the description
                // empty instead of keeping the previous one.
                UTEIS.UteisForms.limparTextBoxes(this);
                objLocalizado = bll.LocalizarRegistro(codigo);
                
                if (objLocalizado != null)
                {
                    ctl_nome_tipo_documento.Text = objLocalizado.nome_tipo_documento;
                }
                ctl_tipo_documento_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
    }
}
