/*
 * Drives a price-table detail form: new, save, search, delete and loading a record by code. The
 * code box is the hub: any change to its text, whether typed, set by the search dialog or by the
 * Tag passed in on Load, runs LocalizarRegistro, which clears the boxes and refills name and
 * percentage from TabelaPrecoBll. Saving inserts when the code box is empty and updates otherwise.
 * Several static values are read or written here: ConfigRetaguarda.IdUsuario,
 * ConfiguracaoSistema.CodigoSelecionado and MsgErroException.MensagemException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using System.Data.SqlClient;
using BLL;

namespace ESTOQUE
{
    /// <summary>
    /// A classe FrmTabelaPrecoDetalhe.
    /// </summary>
    public partial class FrmTabelaPrecoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Instancia da camada de negócio da tabela de preço
        /// </summary>
        readonly TabelaPrecoBll bll = new TabelaPrecoBll();

        /// <summary>
        /// Construtor da Classe.
        /// </summary>
        public FrmTabelaPrecoDetalhe()
        {
            InitializeComponent();
            // These calls walk Controls, so they must follow InitializeComponent, which is what
            // creates and adds the controls.
            RegisterFocusEvents(Controls);

            selecionaTexto(Controls);
        }

        private void FrmTabelaPrecoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this as Control);

            // The code box stays disabled for a new record, so the user cannot type a code; an
            // empty code is what makes SalvarRegistro insert.
            ctl_tabela_preco_id.Enabled = false;
            ctl_nome.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this as Control);

                // After a successful save the code box is re-enabled and focused so another record
                // can be looked up.
                ctl_tabela_preco_id.Enabled = true;
                ctl_tabela_preco_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            var tabela = new TabelaPreco();
            string tipo_operacao = null;
            // Stays false when the user answers No or when the save throws, so the caller leaves
            // the screen untouched in both cases.
            bool retorno = false;

            DialogResult msg = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (msg == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    if (string.IsNullOrEmpty(ctl_tabela_preco_id.Text))
                    {
                        tipo_operacao = "incluir";
                    }
                    else
                    {
                        tipo_operacao = "alterar";
                        // Only an update stamps the server date and the altering user;
                        // usuario_cadastro_id below is set for both operations.
                        tabela.data_ultima_alteracao = UteisForms.DataServidor();
                        tabela.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        // A code that is not a whole number makes int.Parse throw, which lands in
                        // the catch below and is shown to the user.
                        tabela.tabela_preco_id = int.Parse(ctl_tabela_preco_id.Text);
                    }

                    tabela.nome = ctl_nome.Text;
                    tabela.percentual = ctl_percentual.Value;

                    tabela.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Reset before the call so that a message left by an earlier failure is not
                    // shown for this one.
                    MsgErroException.MensagemException = "";

                    // Salva o registro
                    retorno = bll.SalvarRegistro(tabela, tipo_operacao, this, Name);
                }
                catch (Exception ex)
                {
                    string msgErro = "";
                    // When the business layer has set its own message, ex.Message is left out;
                    // otherwise the text is a line break followed by ex.Message, e.g. "\nTimeout".
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retorno;
        }

        private void carregaPesquisa()
        {
            Hashtable filtro = new Hashtable();
            // Maps the label shown in the search dialog to the column it filters on.
            filtro.Add("Código", "tabela_preco_id");
            filtro.Add("Descrição", "nome");            

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listColunas = new List<FormataColunaDataGrid>();

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Id";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listColunas.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "200";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listColunas.Add(coluna);

            // NOLOCK lets the search read without waiting on locks held by other transactions, at
            // the cost of possibly seeing uncommitted rows.
            string sql = "SELECT tabela_preco_id , nome FROM tabela_preco (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao Campos = new FORMSPADRAO.FrmPesquisaPadrao(
                this.Name,
                "detalhe",
                filtro,
                ctl_nome.Text, "Descrição",
                "tabela_preco",
                "",
                "",
                "",
                "",
                "txtCodigo",
                "TextBox",
                listColunas,
                sql,
                "Descrição",
                "nome",
                0,
                "R",
                true);

            // ShowDialog blocks until the search closes, so CodigoSelecionado is read only after
            // the user has chosen or cancelled.
            Campos.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                // Assigning the code fires TextChanged, which loads the record; if the same code
                // is already shown, the text does not change and no reload happens.
                ctl_tabela_preco_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            } 
           
            ctl_nome.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        private void ctl_tabela_preco_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and is set back to "" only when it finishes without
            // an exception.
            ctl_tabela_preco_id.Tag = "0";
            try
            {
                string consulta = ctl_tabela_preco_id.Text;
                TabelaPreco tabela = null;

                UteisForms.limparTextBoxes((Control)this);

                // When nothing is found the boxes are left as cleared above.
                tabela = bll.LocalizarRegistro(consulta);

                // mostra o registro na tela
                if (tabela != null)
                {
                    ctl_nome.Text = tabela.nome;
                    ctl_percentual.Text = tabela.percentual.ToString();
                }

                ctl_tabela_preco_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete is offered only when a code is loaded.
            if (ctl_tabela_preco_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {     
            try
            {
                DialogResult msg = MessageBox.Show("Confirma a exclusão do Registro " + ctl_tabela_preco_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (msg == System.Windows.Forms.DialogResult.Yes)
                {
                    var tabela = new TabelaPreco();
                    // A non-numeric code throws here and is reported by the catch at the end of
                    // the method.
                    tabela.tabela_preco_id = Convert.ToInt32(ctl_tabela_preco_id.Text);
                    tabela.nome = ctl_nome.Text;
                    tabela.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    if (bll.ExcluirRegistro(tabela, Name))
                    {
                        // The screen is cleared only when the business layer reports the delete
                        // succeeded.
                        UteisForms.limparTextBoxes((Control)this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_tabela_preco_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, the comma and backspace (char 8) are accepted; every other key is
            // swallowed by setting Handled.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void FrmTabelaPrecoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("tabela_preco", this);

            #region Verifica se recebeu codigo como parametro para carregar
            // A caller can pass a code through Tag; assigning it to the code box triggers the
            // normal lookup through TextChanged.
            string retorno = Tag == null ? "" : Tag.ToString();
            if (retorno != "")
            {
                ctl_tabela_preco_id.Text = retorno;
            }
            #endregion
        }

        private void ctl_nome_Validating(object sender, CancelEventArgs e)
        {
            // Only shows or clears the error icon; e.Cancel is never set, so focus can still leave
            // an empty name box.
            if (ctl_nome.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome, "Informe o Nome - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome, "");
            }
        }
    }
}
