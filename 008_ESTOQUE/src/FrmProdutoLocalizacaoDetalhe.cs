/*
 * Edits a single product-location record. Any change to the text of ctl_produto_localizacao_id
 * fires TextChanged, and LocalizarRegistro then clears the boxes and fills the name from
 * ProdutoLocalizacaoBll. The search dialog and the form's Tag both feed ids through that same
 * path. Saving chooses insert or update by whether the id box is empty, and deleting needs an id
 * plus a confirmation. Errors are reported in message boxes rather than passed to callers.
 */
using System;
using POJOS;
using System.Windows.Forms;
using UTEIS;
using BLL;
using System.Collections;
using FORMSPADRAO;
using DAO;
using System.Data.SqlClient;
using DB;
using System.Collections.Generic;

namespace ESTOQUE
{
    public partial class FrmProdutoLocalizacaoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-layer instance serves every lookup, save and delete on this form.
        /// </summary>
        private readonly ProdutoLocalizacaoBll bll = new ProdutoLocalizacaoBll();

        public FrmProdutoLocalizacaoDetalhe()
        {
            // The focus and text-selection helpers run after InitializeComponent, so the control
            // collection they receive is already filled.
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmProdutoLocalizacaoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing leaves the id box empty, so the next save is treated as an insert. The id box
        /// is disabled here, so no id can be typed.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);

            ctl_produto_localizacao_id.Enabled = false;
            ctl_nome_localizacao.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);

                // After a successful save the boxes are cleared. Unlike in btnNovo, the id box is
                // enabled here, so a code can be typed to load another record.
                ctl_produto_localizacao_id.Enabled = true;
                ctl_nome_localizacao.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and the business layer reports success.
        /// Choosing No, or any exception, returns false.
        /// </summary>
        private bool SalvarRegistro()
        {
            ProdutoLocalizacao pojo = new ProdutoLocalizacao();
            String sTipoOperacao = null;
            bool retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means "incluir". Otherwise the operation is "alterar", which
                    // also stamps the server date, the current user and the parsed id. A
                    // non-integer id makes int.Parse throw, which lands in the catch below.
                    if (String.IsNullOrEmpty(ctl_produto_localizacao_id.Text))
                        sTipoOperacao = "incluir";
                    else
                    {
                        sTipoOperacao = "alterar";
                        pojo.data_ultima_alteracao = UteisForms.DataServidor();
                        pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pojo.produto_localizacao_id = int.Parse(ctl_produto_localizacao_id.Text);
                    }
                        
                    pojo.nome_localizacao = ctl_nome_localizacao.Text;
                    // usuario_cadastro_id is set for both inserts and updates.
                    pojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // This is reset before the call so the catch can tell whether the business
                    // layer stored its own message.
                    MsgErroException.MensagemException = "";

                    retorno = bll.SalvarRegistro(pojo, sTipoOperacao, this, Name);
                }
                catch (Exception erro)
                {
                    String sMensagemException = "";
                    // If the business layer left a message, only that message is shown. Otherwise
                    // the exception's Message is shown after an empty first line.
                    if (MsgErroException.MensagemException == "")
                    {
                        sMensagemException = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + sMensagemException , "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retorno;
        }

        /// <summary>
        /// Opens the shared search dialog over produto_localizacao, seeded with the current name
        /// text. After the dialog closes, it copies ConfiguracaoSistema.CodigoSelecionado into the
        /// id box. That assignment raises TextChanged, so LocalizarRegistro loads the chosen
        /// record's name.
        /// </summary>
        private void carregaPesquisa()
        {
            // Define o HeaderName e o colunName para Pesquisa

            Hashtable headerDescColumnName = new Hashtable
            {
                { "Código", "produto_localizacao_id" },
                { "Nome Localização", "nome_localizacao" }
            }; ;

            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> formataColunaDataGrideZer = new List<FormataColunaDataGrid>();

            // Two column layouts are defined: "Id" at width 90 with AlinharColuna "X", and "Nome
            // Localização" at width 200.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            formataColunaDataGrideZer.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome Localização";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            formataColunaDataGrideZer.Add(formataColunaDataGrid);

            String sql = "SELECT produto_localizacao_id , nome_localizacao " +
                         "  FROM produto_localizacao (NOLOCK) ";

            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmProdutoLocalizacaoDetalhe", "detalhe", headerDescColumnName,
                                                    ctl_nome_localizacao.Text, "Descrição", "produto_localizacao",
                                                    formataColunaDataGrideZer, sql, "Nome Localização", "nome_localizacao", 0, "R", "", true);
            // ShowDialog blocks until the search closes, so CodigoSelecionado is read only after
            // the user chooses a record or cancels.
            frmPesquisaPadrao.ShowDialog();

            ctl_produto_localizacao_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_localizacao.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        private void ctl_nome_localizacao_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the same search as the Pesquisar button, matching the "F2" label beside the
            // field.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void ctl_nome_localizacao_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A blank or whitespace-only name gets an error icon. e.Cancel is never set, so focus
            // can still leave the field. A non-blank name clears the icon.
            if (ctl_nome_localizacao.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.ctl_nome_localizacao, "Informe o Nome da Localização - Campo obrigatório!");
                return;
            }
            this.errorProvider1.SetError(this.ctl_nome_localizacao, "");
        }

        private void FrmProdutoLocalizacaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("produto_localizacao", this);

            // A non-empty Tag is treated as an id and written into the id box, which triggers the
            // same lookup as typing it. A null Tag becomes "", and nothing is loaded.
            String locWS = Tag?.ToString() ?? "";

            if (locWS != "")
                ctl_produto_localizacao_id.Text = locWS;
        }

        private void ctl_produto_localizacao_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, commas and backspace (char 8) get through; every other key is swallowed
            // by setting Handled.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (Char)8)
            {
                e.Handled = true;
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens while the id box is empty.
            if (ctl_produto_localizacao_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_produto_localizacao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    ProdutoLocalizacao pojo = new ProdutoLocalizacao();
                    // Convert.ToInt32 throws on a non-integer id, and the catch below shows that
                    // as a plain message.
                    pojo.produto_localizacao_id = Convert.ToInt32(ctl_produto_localizacao_id.Text);
                    pojo.nome_localizacao = ctl_nome_localizacao.Text;

                    pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // The boxes are cleared only when the business layer reports that the delete
                    // succeeded.
                    if (bll.ExcluirRegistro(pojo, Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception erro)
            {
                // SQL Server reports a delete that conflicts with a referencing constraint in a
                // message containing "DELETE". Such a message is shown as a notice that products
                // are still linked to this location.
                if (erro.Message.Contains("DELETE"))
                {
                    MessageBox.Show("Existem produtos vinculados a esta localização !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MessageBox.Show(erro.Message);
            }
        }

        private void ctl_produto_localizacao_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Tag is set to "0" while the lookup runs and becomes "" once it completes. If an
        /// exception occurs, it stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_produto_localizacao_id.Tag = "0";

            try
            {
                // The id is captured before the boxes are cleared, so the lookup uses the value
                // that triggered it.
                String sWhere = ctl_produto_localizacao_id.Text;

                ProdutoLocalizacao pojoProdLo = null;

                UteisForms.limparTextBoxes(this);

                pojoProdLo = bll.LocalizarRegistro(sWhere);

                // When no record is found, the name box stays empty after the clear.
                if (pojoProdLo != null)
                {
                    ctl_nome_localizacao.Text = pojoProdLo.nome_localizacao;
                }

                ctl_produto_localizacao_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }
    }
}
