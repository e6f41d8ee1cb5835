/*
 * Edits one registro_1600 row: a movement date, an administrator id (a supplier pessoa) and debit
 * and credit card totals. On Load, an id passed in Tag is written to the id box, and its
 * TextChanged event loads the row through LocalizarRegistro; with no Tag the form starts a new
 * record. Typing a supplier id fills the name beside it, and F2 or Enter opens a search dialog.
 * Saving chooses between insert and update by whether the id box is empty, and deleting sends the
 * id and date to the same BLL object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using BLL;
using DAO;



namespace FINANCEIRO
{
    public partial class FrmRegistroSpedVendaCartaoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// These are the column settings for the supplier search dialog, filled by
        /// carregaPesquisaFornecedor.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

        FormataColunaDataGrid formataColunaDataGridPesquisa;

        /// <summary>
        /// This one BLL instance handles locate, save and delete for the form.
        /// </summary>
        RegistroSpedVendaCartaoBLL bll = new RegistroSpedVendaCartaoBLL();

        public FrmRegistroSpedVendaCartaoDetalhe()
        {
            InitializeComponent();
            // Both calls go through Controls after InitializeComponent, because the controls only
            // exist once it has run.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
            
        }

        #region Botoes padrão do sistema

        private void FrmRegistroSpedVendaCartaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("registro_1600", this);

            // A null Tag becomes "", and "" means a new record.
            string param = Tag?.ToString() ?? "";
            if (param != "")
            {
                // Setting Text fires ctl_registro_1600_id_TextChanged, and that event loads the
                // record.
                ctl_registro_1600_id.Text = param;
            }
            else
            {
                // The sender and args are not read by the handler, so nulls are accepted.
                btnNovo_Click(null, null);
            }

           
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The form is reset only after a successful save; the id box is then enabled so
            // another id can be typed.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_registro_1600_id.Enabled = true;
                ctl_data_movimento.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            var pRegistroSpedVendaCartao = new RegistroSpedVendaCartao();
            string sAcao = null;
            bool result = false;

            // Answering No returns false without building or sending anything.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // Campo Chave
                    if (string.IsNullOrEmpty(ctl_registro_1600_id.Text))
                    {
                        // An empty id means insert; the row gets the current company from
                        // UteisEmpresa.IdEmpresa, and its id is left unset.
                        sAcao = "incluir";
                        pRegistroSpedVendaCartao.empresa_id = UteisEmpresa.IdEmpresa;
                    }
                    else
                    {
                        sAcao = "alterar";
                        // A filled id means update. A non-numeric id throws, which the catch below
                        // reports, and the result stays false.
                        pRegistroSpedVendaCartao.registro_1600_id = int.Parse(ctl_registro_1600_id.Text);
                    }
                  
                    // Campo Obrigatórios 
                    pRegistroSpedVendaCartao.valor_credito = ctl_valor_credito.Value;
                    pRegistroSpedVendaCartao.valor_debito = ctl_valor_debito.Value;
                    // An empty supplier box or an unfilled date mask ("  /  /") makes Convert
                    // throw here, so nothing reaches the BLL.
                    pRegistroSpedVendaCartao.fornecedor_id = Convert.ToInt32(ctl_fornecedor_id.Text);
                    pRegistroSpedVendaCartao.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                    
                  
                    // MensagemException is cleared first so the catch can tell whether the BLL set
                    // a message. If it did, that message is shown; if not, ex.Message is shown.
                    DAO.MsgErroException.MensagemException = "";
                    result = bll.SalvarRegistro(pRegistroSpedVendaCartao, sAcao, this, Name);
                }
                catch (Exception ex)
                {
                    string mensagemException = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        mensagemException = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + mensagemException, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_registro_1600_id.Enabled = false;
            ctl_data_movimento.Focus();

        }

        #endregion


        #region fornecedor

        /// <summary>
        /// Every change to a non-empty id runs a lookup, one query per keystroke; clearing the box
        /// clears the name.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if(ctl_fornecedor_id.Text != "")
            {
                buscaFornecedor(ctl_fornecedor_id.Text);
            }
            else
            {
                txtFornecedor.Text = "";
            }
           
        }

        private void buscaFornecedor(string IdFornecedor)
        {
            if (!(string.IsNullOrEmpty(IdFornecedor)))
            {
                // With a non-numeric id the method returns early and txtFornecedor keeps its old
                // text.
                if (!UteisForms.IsNumeric(IdFornecedor))
                {
                    return;
                }
                try
                {
                    ConexaoSql objDataBase = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection ctx = objDataBase.Open())
                    {

                        NfEntradaDAO objNfDAO = new NfEntradaDAO(ctx);
                        NfEntrada pNfEntrada = null;
                        //FORNECEDORES
                        pNfEntrada = objNfDAO.LocalizarPessoa(int.Parse(IdFornecedor), " tipo_fornecedor = 'S' ");
                        if (pNfEntrada != null)
                        {
                            txtFornecedor.Text = pNfEntrada.Pessoa;
                        }
                        else
                        {
                            txtFornecedor.Text = "";
                        }
                        objDataBase.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }

            }
        }

        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the search. Enter opens it only when no supplier id is filled in.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_fornecedor_id.Text == "")
                {
                    carregaPesquisaFornecedor();
                }
            }
        }

        private void carregaPesquisaFornecedor()
        {
            // Maps each column caption shown in the dialog to its SQL column.
            Hashtable colunas = new Hashtable();
            colunas.Add("Código", "P.pessoa_id");
            colunas.Add("Nome", "P.nome_pessoa");
            colunas.Add("Razão Social", "P.razao_social");
            colunas.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            // Only "Código" gets an AlinharColuna value ("X"); the other three columns leave it
            // empty.
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            //------------------------
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            //------------------------
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            //------------------------
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Lists suppliers only (tipo_fornecedor = 'S') with their document number from
            // pessoa_documento.
            string sSql = "SELECT P.pessoa_id " +
                           " , P.nome_pessoa " +
                           " , P.razao_social " +
                           " , PD.cpfcnpj  " +
                            "FROM pessoa P (NOLOCK)" +
                            "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                            " WHERE tipo_fornecedor = 'S'  ";
           
            FrmPesquisaPadrao formPesquisa = new FrmPesquisaPadrao("FrmRegistroSpedVendaCartaoDetalhe", "detalhe", colunas, txtFornecedor.Text, "Código Fornecedor", "pessoa", 
                                                                                          al_colunasPesquisa, sSql, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
            formPesquisa.ShowDialog();
            // After the dialog closes, the chosen code is written to the id box, which fires its
            // TextChanged event and fills the supplier name.
            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtFornecedor.Focus();
        }
        #endregion

        private void ctl_registro_1600_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while loading and becomes "" only if the lookup finishes without an
            // exception.
            ctl_registro_1600_id.Tag = "0";
            try
            {
                string numeroPesquisa = ctl_registro_1600_id.Text;
                RegistroSpedVendaCartao pRegistroSpedVendaCartao = null;
                UteisForms.limparTextBoxes(this);
                pRegistroSpedVendaCartao = bll.LocalizarRegistro(numeroPesquisa);
                if (pRegistroSpedVendaCartao != null)
                {
                    // The DateTime text goes into a box with the mask 00/00/0000.
                    ctl_data_movimento.Text = pRegistroSpedVendaCartao.data_movimento.ToString() ;  
                    ctl_fornecedor_id.Text = pRegistroSpedVendaCartao.fornecedor_id.ToString();
                    ctl_valor_credito.Text = pRegistroSpedVendaCartao.valor_credito.ToString();
                    ctl_valor_debito.Text = pRegistroSpedVendaCartao.valor_debito.ToString();
                    
                }
                ctl_registro_1600_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Without an id there is nothing to delete, so the click does nothing.
            if (ctl_registro_1600_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_registro_1600_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    RegistroSpedVendaCartao pFilial = new RegistroSpedVendaCartao();
                    pFilial.registro_1600_id = Convert.ToInt32(ctl_registro_1600_id.Text);
                    // The date is sent along with the id. An empty date mask throws here, which
                    // the catch below shows.
                    pFilial.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                    bool result = bll.ExcluirRegistro(pFilial, Name);
                    // The fields are cleared only when the BLL reports success.
                    if (result)
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
