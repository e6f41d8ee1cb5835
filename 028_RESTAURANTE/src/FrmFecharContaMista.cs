/*
 * Merges other open table accounts into the account of the table shown on the form. Setting the
 * table name looks up that table's open account id. On load, the grid lists every other open
 * account with a checkbox column that the user toggles by click or Space. The merge button works
 * inside one transaction. For each checked account it copies the items into the current account,
 * deletes the source account, sets its table status to "L" and writes an audit entry. It then sets
 * the current table to "A" and commits. Finally it recalculates the subtotal and opens
 * FrmFechamentoConta for the merged account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DB;
using UTEIS;
using DAO;
using POJOS;
using BLL;
using System.Data.SqlClient;

namespace RESTAURANTE
{
    public partial class FrmFecharContaMista : Form
    {

        /// <summary>
        /// Scratch object reused for each column entry that FormataItens adds to al_colunas.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();
        FormaPagamento rmFormaPagamento = new FormaPagamento();
        NfSaidaBll bll = new NfSaidaBll();
        /// <summary>
        /// The connection and transaction are set per merge in JuntarMesas.
        /// SalvarRegistroContaMesaItem inserts under this.tran, so the transaction must be begun
        /// before it runs.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        SqlTransaction tran;
        /// <summary>
        /// Built once when the form is created. It takes the first ten characters of the server
        /// date text and removes the slashes, so the file name follows the server date's text form.
        /// </summary>
        string ArquivoMensagemFecha = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        /// <summary>
        /// Created anew on each merge, bound to conn_TRAN.
        /// </summary>
        ContaMesaDAO rmContaMesaDAO;
        ContaMesaItensDAO rmContaMesaItensDAO;
        AuditoriaDAO rmAuditoriaDAO;

        MesaDAO rmMesaDAO;
        ContaMesaPagamentoDAO rmContaMesaPagamentoDAO;
        /// <summary>
        /// Destination account id. LocalizarRegistroContaMesa sets it, and SalvarRegistroContaMesa
        /// reads it again from the text box before the merge.
        /// </summary>
        int IdContaMesa;
        string NomeMesa = "";
       

        public FrmFecharContaMista()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TextChanged is already wired by InitializeComponent, so this assignment runs the account
        /// lookup here, before Load.
        /// </summary>
        public FrmFecharContaMista(string _mesa)
        {
            InitializeComponent();
            ctl_nome_mesa.Text = _mesa;
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmFecharContaMista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // KeyPreview is on, so the form sees the key first. Enter moves focus forward and
                // Shift+Enter moves it backward.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void CarregaContasAbertas()
        {
            int idContaAtual;
            // An empty or non-numeric box leaves idContaAtual at 0, so the filter then excludes
            // only id 0.
            int.TryParse(ctl_conta_mesa_id.Text, out idContaAtual);

            // Lists open accounts (status 'N') whose table name matches a row in mesa. The current
            // account is excluded so it cannot be merged into itself.
            string Sql = "SELECT C.conta_mesa_id , C.nome_mesa " +
                          "FROM mesa M (NOLOCk)  INNER JOIN conta_mesa C (NOLOCK)ON(C.nome_mesa = M.nome_mesa) " +
                          " WHERE C.conta_mesa_status = 'N' and C.conta_mesa_id not in (" + idContaAtual.ToString() + ")";

            // The designer's checkbox column stays at index 0. The bound columns conta_mesa_id and
            // nome_mesa are looked up by name during the merge.
            gridContaAbertas.DataSource = UteisForms.getDataTable(Sql);

            FormataItens();

        }

        /// <summary>
        /// The three entries follow the grid's column order: checkbox, account id and table name.
        /// The id entry carries "x" in InvisivelColuna and TravarColuna, and the table name entry
        /// only in TravarColuna.
        /// </summary>
        private void FormataItens()
        {
            // Cleared first so a reload does not append a second set of entries.
            al_colunas.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Mesa";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            UteisForms.formataGradeTamanhoFonte(gridContaAbertas, al_colunas, 16);

        }

        private void MarcaItem()
        {
            // A null cell (never touched) or false becomes true, and true becomes false.
            if (gridContaAbertas.CurrentRow.Cells[0].Value == null || (bool)gridContaAbertas.CurrentRow.Cells[0].Value == false)
            {
                gridContaAbertas.CurrentRow.Cells[0].Value = true;
            }
            else if ((bool)gridContaAbertas.CurrentRow.Cells[0].Value == true)
            {
                gridContaAbertas.CurrentRow.Cells[0].Value = false;
            }
        }

        private void gridContaAbertas_KeyDown(object sender, KeyEventArgs e)
        {
            // Same toggle as MarcaItem, but any error is shown in a message box.
            if (e.KeyCode == Keys.Space)
            {
                try
                {
                    if (gridContaAbertas.CurrentRow.Cells[0].Value == null || (bool)gridContaAbertas.CurrentRow.Cells[0].Value == false)
                    {
                        gridContaAbertas.CurrentRow.Cells[0].Value = true;
                    }
                    else if ((bool)gridContaAbertas.CurrentRow.Cells[0].Value == true)
                    {
                        gridContaAbertas.CurrentRow.Cells[0].Value = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void FrmFecharContaMista_Load(object sender, EventArgs e)
        {
            CarregaContasAbertas();
            // Focus goes to the grid so rows can be checked with Space right away.
            gridContaAbertas.Focus();
        }

        private void btnJuntarMesas_Click(object sender, EventArgs e)
        {
            // At least one checked row is required before any connection or transaction is opened.
            if (!UteisForms.VerificaSeExisteItemSelecionadoNaGrade(gridContaAbertas))
            {
                MessageBox.Show("não existe nenhuma conta selecionada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

           JuntarMesas();
        }

        private void JuntarMesas()
        {
            try
            {

                conexaoSQL_TRAN = new ConexaoSql();
                // The using block disposes the connection on exit. If an exception occurs before
                // Commit, the open transaction is rolled back when the connection closes.
                using (SqlConnection conn = this.conn_TRAN = this.conexaoSQL_TRAN.Open())
                {
                    this.rmContaMesaDAO = new ContaMesaDAO(this.conn_TRAN);
                    this.rmContaMesaItensDAO = new ContaMesaItensDAO(this.conn_TRAN);
                    this.rmMesaDAO = new MesaDAO(this.conn_TRAN);
                    this.rmContaMesaPagamentoDAO = new ContaMesaPagamentoDAO(this.conn_TRAN);
                    this.rmAuditoriaDAO = new AuditoriaDAO(this.conn_TRAN);

                    this.tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // SalvarRegistroContaMesa either returns true or throws, so when execution
                    // reaches here the loop always runs.
                    if (SalvarRegistroContaMesa())
                    {
                        foreach (DataGridViewRow row in gridContaAbertas.Rows)
                        {
                            // Rows never touched (null) or unchecked (false) are skipped.
                            if (row.Cells[0].Value != null)
                            {
                                if ((bool)row.Cells[0].Value == true)
                                {
                                    //Get the checked row 'ID' value  
                                     object OIdConta = row.Cells["conta_mesa_id"].Value;
                                    object oMesa     = row.Cells["nome_mesa"].Value;

                                    // Items are copied before the source account is deleted. If
                                    // the copy throws, that source stays untouched and nothing
                                    // commits.
                                    if( SalvarRegistroContaMesaItem(Convert.ToInt32(OIdConta.ToString())))
                                    {
                                            //Exluir a Conta origem
                                            ContaMesa OConta = new ContaMesa();
                                            OConta.conta_mesa_id = Convert.ToInt32(OIdConta.ToString());
                                            rmContaMesaDAO.ExcluirRegistro(OConta, this.tran);

                                            rmMesaDAO.AtualizarStatusMesa("L", oMesa.ToString() , this.tran);

                                            string strDadosAuditoria = @"Fechamento Conta mista  - ex conta : "+ OIdConta.ToString() +
                                                                               " Mesa: " + oMesa?.ToString() + " IdConta Destino : " + this.IdContaMesa.ToString();                                    
                                            gerenciadorMesaBLL.Auditoria(ConfigFrenteCaixa.IdOperador, "Fechamento Conta Mista", strDadosAuditoria,
                                                    "FrmGerenciadorMesa", this.tran, this.rmAuditoriaDAO); 

                                        // The log line is written before Commit. An entry can
                                        // therefore exist for a merge whose transaction later
                                        // fails.
                                        UteisForms.ArquivoLog(ArquivoMensagemFecha, string.Format("[FrmFecharfContaMista.JuntarMesas()  - Exclusao IdConta =  {0}  Mesa:  {1} - IdConta Destino : {2}", OIdConta.ToString(), oMesa, this.IdContaMesa));

                                    }
                                }
                            }
                        }
                    }

                    //Atualizar status da mesa atual
                    this.rmMesaDAO.AtualizarStatusMesa("A", this.NomeMesa, this.tran);

                    // Commits only after every checked row is processed. Any exception before this
                    // skips the commit and lands in the catch below.
                    this.tran.Commit();

                    // Runs after the commit through a separate command, so the copied items are
                    // already saved when the sum is taken.
                    AtualizaSubTotal(this.IdContaMesa.ToString());

                    MessageBox.Show("Mesas juntadas com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                  FrmFechamentoConta frmFechamentoConta = new FrmFechamentoConta(this.IdContaMesa, this.NomeMesa, 0);
                    frmFechamentoConta.ShowDialog();

                    // Closing after the closing screen returns removes this form, since its list
                    // of open tabs is now stale.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the message is shown and this form stays open, with the grid as it
                // was.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }

        /// <summary>
        /// Sets subtotal to the sum of quantidade × preco_venda over the account's items whose
        /// pizza_mista is 'N', or 0 if there are none. For example, 2 × 10.00 plus 1 × 5.50 gives
        /// 25.50, and items not marked 'N' add nothing.
        /// </summary>
        void AtualizaSubTotal(string IConta)
        {
            //Atualizar SubTotal
         UteisDB.ExecutaComandoSQl(" Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda)  FROM conta_mesa_itens (NOLOCK) WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and pizza_mista = 'N'), 0)" +
                                    "  WHERE conta_mesa.conta_mesa_id = " + IConta);

        }

        /// <summary>
        /// Re-reads the destination from the text boxes. An empty id box makes Convert.ToInt32
        /// throw, and the rethrow aborts the merge before any row is processed.
        /// </summary>
        private bool SalvarRegistroContaMesa()
        {
            bool retorno = true;

            try
            {
                IdContaMesa = Convert.ToInt32(ctl_conta_mesa_id.Text);
                NomeMesa = ctl_nome_mesa.Text;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }

            return retorno;
        }

        private void LocalizarRegistroContaMesa()
        {
            // With no table name there is nothing to look up, and the id box keeps its current
            // text.
            if (ctl_nome_mesa.Text == "") { return ; }

            try
            {
                // Asks for the table's account with status "N". When none is found, the id box is
                // cleared, so a later merge fails on the empty id.
                ContaMesa rmContaMesa = gerenciadorMesaBLL.LocalizarRegistroContaMesa(ctl_nome_mesa.Text,0,"N");
                if (rmContaMesa != null)
                {
                    ctl_conta_mesa_id.Text = rmContaMesa.conta_mesa_id.ToString();
                    this.IdContaMesa = rmContaMesa.conta_mesa_id;
                    this.NomeMesa = rmContaMesa.nome_mesa;

                }
                else
                {
                    ctl_conta_mesa_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the source account's items on a fresh connection outside the transaction. It
        /// inserts a copy of each into IdContaMesa under this.tran, and the new rows get only the
        /// listed fields. An account with no items inserts nothing and returns true, so its account
        /// is still deleted.
        /// </summary>
        private bool SalvarRegistroContaMesaItem(int _IdContaMesa)
        {
            bool retorno = true;

            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ContaMesaItensDAO rmDAO = new ContaMesaItensDAO(conexao);
                    List<ContaMesaItens> al_retorno = new List<ContaMesaItens>(rmDAO.TodosRegistros(" WHERE C.conta_mesa_id = " + _IdContaMesa.ToString()));
                    foreach (ContaMesaItens rmContaMesaItens  in al_retorno)
                    {
                        ContaMesaItens rmContaMesaItensN = new ContaMesaItens();

                        rmContaMesaItensN.conta_mesa_id = this.IdContaMesa;
                        rmContaMesaItensN.quantidade = rmContaMesaItens.quantidade;
                        rmContaMesaItensN.preco_venda = rmContaMesaItens.preco_venda;
                        rmContaMesaItensN.observacoes = rmContaMesaItens.observacoes;
                        rmContaMesaItensN.cardapio_id = rmContaMesaItens.cardapio_id;
                        rmContaMesaItensN.vendedor_id = rmContaMesaItens.vendedor_id;
                        rmContaMesaItensN.comissao_garcon = rmContaMesaItens.comissao_garcon;
                        rmContaMesaItensN.comissao_guia = rmContaMesaItens.comissao_guia;
                        rmContaMesaItensN.pizza_mista = rmContaMesaItens.pizza_mista;
                        rmContaMesaItensN.lugar = rmContaMesaItens.lugar;
                        rmContaMesaItensN.composicao_pizza = rmContaMesaItens.composicao_pizza;

                        rmContaMesaItensDAO.InserirRegistro(rmContaMesaItensN, this.tran);
                    }
                }    
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Fires on every change of the table name, including the one made in the constructor.
        /// </summary>
        private void ctl_nome_mesa_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroContaMesa();
        }

        private void gridContaAbertas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The checkbox column is read-only, so it changes only through this toggle; a click on
            // any cell of the row flips it.
            MarcaItem();
        }
    }
}
