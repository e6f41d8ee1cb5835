/*
 * Edits one tipo_documento_fiscal record. The disabled id box is the key: any change to its text
 * runs LocalizarRegistro, which clears the fields and fills them from the BLL. On Load, the Tag
 * given by the list form is copied into that box, so the record loads right away. Saving inserts
 * when the id is empty and updates otherwise. Deleting needs an id and a confirmation. F2 in the
 * code box opens FrmPesquisaPadrao and takes back a numeric selection. The Validating handlers
 * only mark empty required fields with errorProvider1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FORMSPADRAO;

namespace FORMS
{
    public partial class FrmTipoDocumentoFiscalDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// This single BLL instance is shared by saving, deleting and lookup.
        /// </summary>
        BLL.TipoDocumentoFiscalBll bll = new BLL.TipoDocumentoFiscalBll();

        /// <summary>
        /// RegisterFocusEvents and selecionaTexto walk this.Controls, which InitializeComponent
        /// fills. The order here matters.
        /// </summary>
        public FrmTipoDocumentoFiscalDetalhe()
        {
            InitializeComponent();
            
            RegisterFocusEvents(this.Controls);
            selecionaTexto(Controls);
        }

        private void FrmTipoDocumentoFiscalDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("tipo_documento_fiscal",this);

            // Carrega os dados do grid para o tela detalhe
            var campo = this?.Tag?.ToString() ?? "";
            // A null or empty Tag leaves a blank form. A value such as "7" is written to the id
            // box, which fires TextChanged and loads record 7.
            if (campo != "")
            {
                this.ctl_tipo_documento_fiscal_id.Text = campo;
            }
        }

        private void FrmTipoDocumentoFiscalDetalhe_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The id stays empty and disabled, so the next save takes the "incluir" path.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            ctl_tipo_documento_fiscal_id.Enabled = false;
            ctl_cod_tipo_documento_fiscal.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                FormsUteis.limparTextBoxes(this);
                // After a successful save, the id box is enabled and focused so another id can be
                // typed in and looked up.
                ctl_tipo_documento_fiscal_id.Enabled = true;
                ctl_tipo_documento_fiscal_id.Focus();
            }
        }

        /// <summary>
        /// Returns false when the user answers No or an exception occurs. Otherwise it returns what
        /// bll.SalvarRegistro returns.
        /// </summary>
        private bool SalvarRegistro()
        {

            POJOS.TipoDocumentoFiscal pojo = new POJOS.TipoDocumentoFiscal();
            
            string acao = null;
            var retorna = false;

            DialogResult dr = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr == DialogResult.Yes)
            {
                try
                {
                    // An empty id means a new record. A filled id means an update of that id, with
                    // the server date and the current user stored as the last change.
                    if (string.IsNullOrEmpty(ctl_tipo_documento_fiscal_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        pojo.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        // Int32.Parse throws on non-numeric text. The catch below shows the
                        // message, and the method returns false.
                        pojo.tipo_documento_fiscal_id = Int32.Parse(ctl_tipo_documento_fiscal_id.Text);
                    }

                    pojo.cod_tipo_documento_fiscal = ctl_cod_tipo_documento_fiscal.Text;
                    pojo.nome_tipo_documento_fiscal = ctl_nome_tipo_documento_fiscal.Text;
                    // usuario_cadastro_id is set on both paths, not only for inserts.
                    pojo.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    retorna = bll.SalvarRegistro(pojo, acao, this, this.Name);
                }
                catch (Exception Error)
                {
                    MessageBox.Show(Error.Message);
                }
            }

            return retorna;
            
        }

        /// <summary>
        /// Builds the search setup: a Hashtable from display label to column, three column formats,
        /// and the SQL. The current code text is passed to FrmPesquisaPadrao. Because the dialog is
        /// modal, ConfiguracaoSistema.CodigoSelecionado is read only after it closes.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable colunasFiltro = new Hashtable();
            // Hashtable.Add throws if a label is added twice, so each label must be unique.
            colunasFiltro.Add("Código", "tipo_documento_fiscal_id");
            colunasFiltro.Add("Tipo Documento", "cod_tipo_documento_fiscal");
            colunasFiltro.Add("Descrição", "nome_tipo_documento_fiscal");

            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;
            List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo de Documento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // NOLOCK lets SQL Server read the table without taking shared locks.
            string _sSqlPadrao = "SELECT tipo_documento_fiscal_id , " +
                                 "cod_tipo_documento_fiscal," +
                                 "nome_tipo_documento_fiscal " +
                                 "FROM tipo_documento_fiscal (NOLOCK) ";
                        
            // Abre o Form da pesquisa
            FrmPesquisaPadrao formPesquisa = new FrmPesquisaPadrao("FrmTipoDocumentoFiscalDetalhe", "detalhe", colunasFiltro,
                                                                  this.ctl_cod_tipo_documento_fiscal.Text, "Tipo de Documento", "tipo_documento_fiscal", "", "", "", "", "ctl_cod_tipo_documento_fiscal",
                                                                  "TextBox", al_colunas, _sSqlPadrao, "Tipo de Documento","cod_tipo_documento_fiscal", 0 , "R",true);
            formPesquisa.ShowDialog();

            // The selection is copied only when it is numeric. For example, "55" replaces the code
            // text, while a non-numeric or empty selection leaves it unchanged.
            if (UTEIS.UteisForms.IsNumeric(POJOS.ConfiguracaoSistema.CodigoSelecionado))
            {
                ctl_cod_tipo_documento_fiscal.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_cod_tipo_documento_fiscal.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // With no record loaded, the delete button does nothing.
            if (ctl_tipo_documento_fiscal_id.Text != "")
            {
                excluirRegistro();
            }

        }


        private void excluirRegistro()
        {
            try
            {
                // The prompt shows the id. The form is cleared only when both the user and
                // bll.ExcluirRegistro agree.
                DialogResult dr = MessageBox.Show("Confirma a exclusão do Registro " + ctl_tipo_documento_fiscal_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes) 
                {
                    POJOS.TipoDocumentoFiscal pojo = new POJOS.TipoDocumentoFiscal();

                    // Convert.ToInt32 throws on non-numeric text, and the catch below reports it.
                    pojo.tipo_documento_fiscal_id = Convert.ToInt32(ctl_tipo_documento_fiscal_id.Text);
                    pojo.nome_tipo_documento_fiscal = ctl_nome_tipo_documento_fiscal.Text;
                    pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    if (bll.ExcluirRegistro(pojo, this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
                    
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message);
            }

        }

        private void ctl_tipo_documento_fiscal_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// The id box's Tag is "0" while the lookup runs and is reset to "" only when it finishes.
        /// If an exception occurs, the Tag stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_tipo_documento_fiscal_id.Tag = "0";
            try
            {
                string tipo_documento_fiscal_id = ctl_tipo_documento_fiscal_id.Text;

                POJOS.TipoDocumentoFiscal pojo = null;
                // The fields are cleared before the lookup, so an id that finds no record (null
                // pojo) leaves them blank instead of keeping the previous record's values.
                UTEIS.UteisForms.limparTextBoxes(this);

                pojo = bll.LocalizarRegistro(tipo_documento_fiscal_id);
                if (pojo != null) {
                    ctl_cod_tipo_documento_fiscal.Text = pojo.cod_tipo_documento_fiscal;
                    ctl_nome_tipo_documento_fiscal.Text = pojo.nome_tipo_documento_fiscal;
                }

                ctl_tipo_documento_fiscal_id.Tag = "";
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message);
            }
        }

        private void ctl_cod_tipo_documento_fiscal_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 is the search key, and the "F2" label beside the fields shows this to the user.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void ctl_cod_tipo_documento_fiscal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // e.Cancel is never set, so focus can still leave the box. Text made only of spaces
            // counts as empty and shows the error icon.
            if (ctl_cod_tipo_documento_fiscal.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_cod_tipo_documento_fiscal, "Informe o Tipo de Documento Fiscal - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_cod_tipo_documento_fiscal, "");
            }

        }

        private void ctl_nome_tipo_documento_fiscal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same rule as the code box: whitespace-only text is flagged, and focus is not held.
            if (ctl_nome_tipo_documento_fiscal.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_tipo_documento_fiscal, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_tipo_documento_fiscal, "");
            }
        }
    }
}
