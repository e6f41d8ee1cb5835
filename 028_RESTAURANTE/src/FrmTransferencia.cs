/*
 * Moves the selected items of a table's open account to another table. The constructor stores the
 * origin table name, and Load shows it, fills the grid with the origin's items and loads the
 * origin account into rmContaMesaOrigem. The user types or keys in a destination, ticks rows and
 * presses btnMesa. That validates the input, confirms the destination table exists, then runs
 * btnTranferir_Click. There one connection, one set of DAOs and one ReadUncommitted transaction
 * are shared by Transferir and its helpers. These find or create the destination account, move
 * each item, update table statuses, move advances, write history and free an emptied origin. The
 * work is audited, committed, subtotals are recomputed and the form closes.
 */
using RESTAURANTE.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace RESTAURANTE
{
    public partial class FrmTransferencia : Form
    {
        /// <summary>
        /// Origin table name from the constructor; it is shown in ctl_nome_mesa, filters the item
        /// query and is stamped on the history and on the origin-status updates.
        /// </summary>
        string _MesaOrigem = "";
        /// <summary>
        /// Stays empty until SetaMesa finds a table with the typed name; btnTranferir_Click refuses
        /// to run while it is empty.
        /// </summary>
        string _MesaDestino = "";
        /// <summary>
        /// Static, so it is shared by every instance of the form; Load resets it to 0, MesaDestino
        /// sets it, and Transferir and AtualizaSubTotal read it afterwards.
        /// </summary>
        public static int IdContaDestino = 0;
        /// <summary>
        /// Number of ticked rows, set by VerificarItemSelecionado during validation; Transferir
        /// compares it with the full row count to decide whether advances move too.
        /// </summary>
        int totalItensTransferidos = 0;
        /// <summary>
        /// Column format entries handed to formataGrade1; FormataItens rebuilds it on each load.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Connection and transaction created in btnTranferir_Click; every write made by Transferir
        /// and its helpers passes tran so all of them commit together.
        /// </summary>
        DB.ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        SqlTransaction tran;
        /// <summary>
        /// These DAOs are only created in btnTranferir_Click, bound to conn_TRAN, so the helpers
        /// that use them must run inside that call.
        /// </summary>
        DAO.ContaMesaDAO rmContaMesaDAO;
        DAO.ContaMesaItensDAO rmContaMesaItensDAO;
        DAO.MesaDAO rmMesaDAO;
        DAO.ContaMesaAdiantamentoDAO rmContaMesaAdiantamentoDAO;
        DAO.AuditoriaDAO rmAuditoriaDAO;
        DAO.HistoricoTransferenciaMesaDAO rmHistoricoTransferenciaMesaDAO;
        DAO.HistoricoTransferenciaMesaItensDAO rmHistoricoTransferenciaMesaItensDAO;
        BLL.GerenciadorMesaBLL gerenciadorMesaBLL = new BLL.GerenciadorMesaBLL();
         /// <summary>
         /// Open account of the origin table, loaded on Load; its id and several of its fields are
         /// reused for the destination account, the logs, the history and the subtotal update.
         /// </summary>
         POJOS.ContaMesa rmContaMesaOrigem;
        /// <summary>
        /// Daily log file under log_dia in the startup folder, named from the first ten characters
        /// of the server date's text with slashes removed.
        /// </summary>
        string ArquivoMensagemFecha = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";




        /// <summary>
        /// The origin name is stored here and only used once Load fires.
        /// </summary>
        public FrmTransferencia(string MesaOrigem)
        {
            _MesaOrigem = MesaOrigem;
            InitializeComponent();
        }

        /// <summary>
        /// Reads the origin table's account with status "N", the same open status the item query
        /// filters on, over a short-lived connection; on error only a message is shown and
        /// rmContaMesaOrigem keeps its previous value.
        /// </summary>
        void DadosContaOrigem()
        {
            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                { 
                    DAO.ContaMesaDAO rmContaMesaDAO = new DAO.ContaMesaDAO(conn);
                    rmContaMesaOrigem = rmContaMesaDAO.LocalizarRegistro(_MesaOrigem, "N");
                    
                } conexaoSQL.Close(); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Entry point of a transfer: nothing is written unless ValidaDados passes, and SetaMesa
        /// then triggers the transfer itself.
        /// </summary>
        private void btnMesa_Click(object sender, EventArgs e)
        {
            if (ValidaDados())
            {
                SetaMesa();
            }
        }

        /// <summary>
        /// Checks in order that a destination was entered, that at least one row is ticked and that
        /// the destination differs from the origin; the first failure warns and returns false. The
        /// tick check also stores the count later used by Transferir.
        /// </summary>
        bool ValidaDados()
        {
            if (edtDados.Text == "")
            {
                MessageBox.Show("Necessário existir dados!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!VerificarItemSelecionado())
            {
                MessageBox.Show(" Selecione os itens !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Exact string comparison with no trimming or padding applied here.
            if (edtDados.Text == ctl_nome_mesa.Text)
            {
                MessageBox.Show(" O destino tem que ser diferente !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Looks up the destination table by name; when found it records _MesaDestino and calls the
        /// transfer handler directly, otherwise it warns, clears the entry and refocuses it for
        /// another try.
        /// </summary>
        void SetaMesa()
        {
            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                { 
                    DAO.MesaDAO rmMesaDAO = new DAO.MesaDAO(conn);
                    POJOS.Mesa pMesa = new POJOS.Mesa();
                    if (rmMesaDAO.LocalizarRegistroNome(edtDados.Text) != null)
                    {
                        _MesaDestino = edtDados.Text;
                        // The handler ignores sender and e, so passing null is enough to run the
                        // transfer.
                        btnTranferir_Click(null, null);
                    }
                    else
                    {
                        MessageBox.Show("Mesa Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        edtDados.Clear();
                        edtDados.Focus();
                    }
                    conexaoSQL.Close(); 
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }
        /// <summary>
        /// Order matters: the static destination id is cleared first, the origin name is shown so
        /// ValidaDados can compare against it, then the grid and the origin account are loaded.
        /// </summary>
        private void FrmTransferencia_Load(object sender, EventArgs e)
        {
            IdContaDestino = 0;
            ctl_nome_mesa.Text = _MesaOrigem;
            CarregaItens();
            DadosContaOrigem();

        }

        /// <summary>
        /// Binds to the grid every item of the origin's open account, excluding mixed-pizza items.
        /// The product name shown is the catalogue name followed by the item's notes.
        /// </summary>
        void CarregaItens()
        {

           // Single quotes in the table name are doubled so they stay inside the string literal,
           // and a null name is treated as empty.
           string  sql = " SELECT I.conta_mesa_itens_id , I.conta_mesa_id ,  i.preco_venda ,  i.cardapio_id , i.observacoes , i.vendedor_id , C.nome_produto + ' ' + I.observacoes as nome_produto,  I.quantidade  , I.comissao_garcon , I.comissao_guia  , I.lugar     FROM conta_mesa_itens I (NOLOCK)       INNER JOIN conta_mesa CM (NOLOCK) ON (CM.conta_mesa_id = I.conta_mesa_id)       INNER JOIN produto C (NOLOCK)ON(I.cardapio_id = C.produto_id)  WHERE CM.nome_mesa =  '" + (_MesaOrigem ?? "").Replace("'", "''") + "' and conta_mesa_status = 'N' and i.pizza_mista = 'N' ";
            gridContaMesaItens.DataSource = UTEIS.UteisForms.getDataTable(sql);
            FormataItens();

        }

        /// <summary>
        /// Builds twelve format entries matching the grid's columns in order: the designer's
        /// checkbox column first, then the eleven SELECT columns. NomeColuna is the header text,
        /// not the data column name, so adding or reordering SELECT columns means changing this
        /// list in step.
        /// </summary>
        void FormataItens()
        {
            // Cleared first so a reload does not append a second set of entries.
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Escolher";
            formataColunaDataGrid.TamanhoColuna = "80";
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
            formataColunaDataGrid.NomeColuna = "Id. Conta Mesa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cardapio Id.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observacoes";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vendedor Id.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Product and quantity, together with the checkbox entry, are the only ones not given
            // the InvisivelColuna flag.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Comissão Garçon";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Comissão Guia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lugar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridContaMesaItens, al_colunas);

        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each of these digit handlers appends one character to edtDados; button16_Click empties
        /// it.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "0" ;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "1";
        }

        private void button8_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "2";
        }

        private void button11_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "3";
        }

        private void button3_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "4";
        }

        private void button9_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "5";
        }

        private void button12_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "6";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "7";
        }

        private void button10_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "8";
        }

        private void button13_Click(object sender, EventArgs e)
        {
            edtDados.Text = edtDados.Text + "9";
        }

        private void button16_Click(object sender, EventArgs e)
        {
            edtDados.Clear();
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even while a child control has focus.
        /// </summary>
        private void FrmTransferencia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Column 0 is the checkbox column, so setting it to true ticks every row for transfer.
        /// </summary>
        private void btnSelecionarTodos_Click(object sender, EventArgs e)
        {

            try
            {
                if (gridContaMesaItens.RowCount > 0)
                {
                    foreach (DataGridViewRow row in gridContaMesaItens.Rows)
                    {
                        row.Cells[0].Value = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Runs the whole transfer in one transaction. If anything throws before Commit, the error
        /// is shown and the using block disposes the connection without committing, so none of the
        /// transactional writes are kept.
        /// </summary>
        private void btnTranferir_Click(object sender, EventArgs e)
        {
            if (_MesaDestino == "")
            {
                MessageBox.Show("Selecione a Mesa de Destino", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {

                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                rmContaMesaDAO = new DAO.ContaMesaDAO(conn_TRAN);
                rmContaMesaItensDAO = new DAO.ContaMesaItensDAO(conn_TRAN);
                rmMesaDAO = new DAO.MesaDAO(conn_TRAN);
                rmContaMesaAdiantamentoDAO = new DAO.ContaMesaAdiantamentoDAO(conn_TRAN);
                rmHistoricoTransferenciaMesaDAO = new DAO.HistoricoTransferenciaMesaDAO(conn_TRAN);
                rmHistoricoTransferenciaMesaItensDAO = new DAO.HistoricoTransferenciaMesaItensDAO(conn_TRAN);
                rmAuditoriaDAO = new DAO.AuditoriaDAO(conn_TRAN);

                // Begun before Transferir because every DAO write inside it takes this
                // transaction.
                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                if (Transferir())
                {
                    // auditoria 
                    string mensagem = "Transf. Mesas - Origem: " + ctl_nome_mesa.Text + " - Destino: " + edtDados.Text;
                        // The audit row is written in the same transaction, so it is committed
                        // only together with the moved items.
                        gerenciadorMesaBLL.Auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Transferencia Mesa", mensagem, "FrmGerenciadorMesa", tran, rmAuditoriaDAO);
                        tran.Commit();
                        MessageBox.Show("Dados Transferidos com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Runs after Commit through a separate helper, recomputing both accounts'
                    // subtotals from the items now stored.
                    AtualizaSubTotal();
                    this.Close();

                }

                }


                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }


        }



        /// <summary>
        /// Sets each account's subtotal to the sum of quantity times price over its non-mixed-pizza
        /// items, or 0 when it has none. For example, items 2 × 10.00 and 1 × 5.50 give 25.50. The
        /// destination is updated first, then the origin.
        /// </summary>
        void AtualizaSubTotal()
        {

            UTEIS.UteisDB.ExecutaComandoSQl(" Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda)  FROM conta_mesa_itens WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and pizza_mista = 'N'), 0)   WHERE conta_mesa.conta_mesa_id = " + IdContaDestino.ToString());
            UTEIS.UteisDB.ExecutaComandoSQl(" Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda)  FROM conta_mesa_itens WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and pizza_mista = 'N'), 0)   WHERE conta_mesa.conta_mesa_id = " + rmContaMesaOrigem.conta_mesa_id.ToString());
        }

        /// <summary>
        /// Counts rows whose checkbox cell holds true; cells never ticked are null and skipped.
        /// With 3 of 5 rows ticked it stores 3 and returns true; with none it returns false and the
        /// count stays 0.
        /// </summary>
        bool VerificarItemSelecionado()
        {
            int itensselecionados = 0;
            totalItensTransferidos = 0;
            foreach (DataGridViewRow row in gridContaMesaItens.Rows)
            {
                if (row.Cells[0].Value != null)
                    if ((bool)row.Cells[0].Value == true)
                        itensselecionados = itensselecionados + 1;
            }

            if (itensselecionados == 0)
                return false;
            totalItensTransferidos = itensselecionados;
            return true;
        }
        /// <summary>
        /// Performs all transactional writes of the transfer. It always returns true; failures
        /// either propagate to btnTranferir_Click or are shown inside the helpers.
        /// </summary>
        bool Transferir()
        {
            // Taken before filtering so it still holds the full number of loaded items.
            int itenstotal = gridContaMesaItens.RowCount;
            // From here on, the field refers to the grid returned by FiltarSelecionadosGrade. The
            // loops below and InsereHistoricoTransferencia iterate its rows as the set being
            // moved.
            gridContaMesaItens = UTEIS.UteisForms.FiltarSelecionadosGrade(gridContaMesaItens);


            // Builds a comma-separated id list with no separator after the last row; for ids 7, 9
            // and 12 it yields "7 , 9 , 12".
            string IdMesaItensTransferidos = "";
            int contador = 1;
            foreach (DataGridViewRow row in gridContaMesaItens.Rows)
            {
                object conta_mesa_itens_id = row.Cells["conta_mesa_itens_id"].Value;
                if (contador < gridContaMesaItens.RowCount)
                    IdMesaItensTransferidos = IdMesaItensTransferidos + conta_mesa_itens_id.ToString() + " , ";
                else
                    IdMesaItensTransferidos = IdMesaItensTransferidos + conta_mesa_itens_id.ToString();
                contador++;
            }

            // Must run before the item loop because every moved item is stamped with the
            // IdContaDestino it sets.
            MesaDestino();

            foreach (DataGridViewRow row in gridContaMesaItens.Rows)
            {
                object conta_mesa_itens_id = row.Cells["conta_mesa_itens_id"].Value;
                object conta_id = row.Cells["conta_mesa_id"].Value;
                object preco_venda = row.Cells["preco_venda"].Value;
                object produto_id = row.Cells["cardapio_id"].Value;
                object observacoes = row.Cells["observacoes"].Value;
                object vendedor_id = row.Cells["vendedor_id"].Value;
                object quantidade = row.Cells["quantidade"].Value;
                object comissao_guia = row.Cells["comissao_guia"].Value;
                object comissao_garcon = row.Cells["comissao_garcon"].Value;
                object lugar = row.Cells["lugar"].Value;

                // Each item keeps its own id and gets the destination account id; pizza_mista is
                // fixed to "N", matching the query that loaded the rows.
                POJOS.ContaMesaItens p = new POJOS.ContaMesaItens();
                p.conta_mesa_id = IdContaDestino;
                // Values are converted through their text, so a database null becomes an empty
                // string and the numeric conversions throw. That exception reaches
                // btnTranferir_Click before Commit.
                p.quantidade = Convert.ToDecimal(quantidade.ToString());
                p.preco_venda = Convert.ToDecimal(preco_venda.ToString());
                p.observacoes = observacoes.ToString();
                p.cardapio_id = Convert.ToInt32(produto_id.ToString());
                p.vendedor_id = Convert.ToInt32(vendedor_id.ToString());
                p.comissao_guia = Convert.ToDecimal(comissao_guia.ToString());
                p.comissao_garcon = Convert.ToDecimal(comissao_garcon.ToString());
                p.conta_mesa_itens_id = Convert.ToInt32(conta_mesa_itens_id.ToString());
                p.lugar = lugar.ToString();
                p.pizza_mista = "N";
                // The item itself is moved first, then its child records, and each step is logged
                // with both account ids.
                rmContaMesaItensDAO.TransferirRegistro(p, tran);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagemFecha, "[FrmTransferencia.TransferirRegistro()]  - IdContaOrigem= " + rmContaMesaOrigem.conta_mesa_id.ToString() + " IdContaDestino = " + IdContaDestino.ToString() + " Mesa Origem " + ctl_nome_mesa.Text + " Mesa Destino = " + _MesaDestino + " - ProdutoID= " + p.cardapio_id.ToString() + " Qte. =" + p.quantidade.ToString());
                rmContaMesaItensDAO.TransferirRegistrosFilhos(p, tran);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagemFecha, "[FrmTransferencia.TransferirRegistro()]  -  IdContaOrigem= " + rmContaMesaOrigem.conta_mesa_id.ToString() + " IdContaDestino = " + IdContaDestino.ToString() + " - APOS TransferirRegistrosFilhos");
            }

            // The destination table is marked "A" in the transaction.
            AtualizaStatusMesa("A", _MesaDestino);
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagemFecha, "[FrmTransferencia.TransferirRegistro()]  -  IdContaDestino = " + IdContaDestino.ToString() + " - APOS AtualizaStatusMesa");

            // Advances move only when every loaded item was ticked: with 5 rows and 5 ticked they
            // follow to the destination, and with 4 ticked they stay on the origin account.
            if (totalItensTransferidos == itenstotal)
            {
                rmContaMesaAdiantamentoDAO.TransferirRegistro(rmContaMesaOrigem.conta_mesa_id, IdContaDestino, tran);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagemFecha, "[FrmTransferencia.TransferirRegistro()]  - IdContaOrigem= " + rmContaMesaOrigem.conta_mesa_id.ToString() + " IdContaDestino = " + IdContaDestino.ToString() + " - APOS rmContaMesaAdiantamentoDAO");
            }

            // CRIA UM HISTORICO DE TRANSFERENCIA
            InsereHistoricoTransferencia();

            // Runs last, so the origin is only freed once all items, advances and history have
            // been written.
            SituacaoMesaOrigem();
            return true;



        }

        /// <summary>
        /// If the origin account has no items left, deletes it, audits the deletion and marks the
        /// origin table "L". Errors are caught and shown here, so they do not stop the commit in
        /// btnTranferir_Click.
        /// </summary>
        void SituacaoMesaOrigem()
        {
            // verifica se não existe mais itens na mesa Origem
            // caso não exista mais itens deleta a mesa
            try
            {

                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection conn_TRAN = conexaoSQL.Open())
                {
                    DAO.ContaMesaItensDAO rmContaMesaItensDAO = new DAO.ContaMesaItensDAO(conn_TRAN);
                    POJOS.ContaMesaItens pContaMesaItens = new POJOS.ContaMesaItens();
                    // This lookup uses its own new connection, while the deletion, audit and
                    // status change below use the shared transaction.
                    if (rmContaMesaItensDAO.LocalizarRegistroConta(rmContaMesaOrigem.conta_mesa_id) == null)
                    {
                        rmContaMesaDAO.ExcluirMesa(_MesaOrigem,tran);
                        // auditoria 
                        string mensagem = "transf. mesas - Origem: " + ctl_nome_mesa.Text + " - destino:" + edtDados.Text + " exc. conta mesa_id: " + rmContaMesaOrigem.conta_mesa_id.ToString();
                        gerenciadorMesaBLL.Auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Transferencia Mesa", mensagem, "FrmGerenciadorMesa", tran, rmAuditoriaDAO);
                        AtualizaStatusMesa("L", _MesaOrigem);

                    }

                }conexaoSQL.Close(); 

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }


        /// <summary>
        /// Writes one history header for the origin and destination accounts, then one history item
        /// per moved row recording its product.
        /// </summary>
        void InsereHistoricoTransferencia()
        {

            // cria historico nova mesa de destino

            POJOS.HistoricoTransferenciaMesa _pojoHistoricoTransferenciaMesa = new POJOS.HistoricoTransferenciaMesa();
       
            
            
            _pojoHistoricoTransferenciaMesa.nome_mesa_destino = _MesaDestino;
            _pojoHistoricoTransferenciaMesa.nome_mesa_origem = _MesaOrigem;
            _pojoHistoricoTransferenciaMesa.conta_destino_id = IdContaDestino;
            _pojoHistoricoTransferenciaMesa.conta_origem_id = rmContaMesaOrigem.conta_mesa_id;
            rmHistoricoTransferenciaMesaDAO.InserirRegistro(_pojoHistoricoTransferenciaMesa, tran);
            foreach (DataGridViewRow row in gridContaMesaItens.Rows)
            {
                object produto_id = row.Cells["cardapio_id"].Value;
                POJOS.HistoricoTransferenciaMesaItens _pojoHistoricoTransferenciaMesaItens = new POJOS.HistoricoTransferenciaMesaItens();
                _pojoHistoricoTransferenciaMesaItens.cardapio_id = Convert.ToInt32(produto_id);
                // Each item is linked by the id that InserirRegistro left on the header object.
                _pojoHistoricoTransferenciaMesaItens.historico_transferencia_mesa_id = _pojoHistoricoTransferenciaMesa.historico_transferencia_mesa_id;
                rmHistoricoTransferenciaMesaItensDAO.InserirRegistro(_pojoHistoricoTransferenciaMesaItens, tran);
            }



        }
        /// <summary>
        /// Status changes always go through the shared transaction.
        /// </summary>
        void AtualizaStatusMesa(string StatusMesa , string NomeMesa )
        {

            rmMesaDAO.AtualizarStatusMesa(StatusMesa, NomeMesa,tran);

        }

        /// <summary>
        /// Finds the destination table's account over a separate connection and reuses its id. If
        /// there is none, it inserts a new account in the transaction. That account gets the server
        /// date and configured user, and copies guide, seller, shift, customer, delivery fee and
        /// table type from the origin. On error only a message is shown and IdContaDestino keeps
        /// its previous value.
        /// </summary>
        void MesaDestino()
        {

            try
            {

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    DAO.ContaMesaDAO contaMesaDAO = new DAO.ContaMesaDAO(conn);
                    POJOS.ContaMesa rmContaMesa = new POJOS.ContaMesa();

                    rmContaMesa = contaMesaDAO.LocalizarContaMesaDestino(_MesaDestino);
                    if (rmContaMesa != null)
                    {
                        IdContaDestino = rmContaMesa.conta_mesa_id;
                    }
                    else//insere nova
                    {
                        POJOS.ContaMesa _pojoContaMesa = new POJOS.ContaMesa();

                        _pojoContaMesa.nome_mesa = _MesaDestino;
                        _pojoContaMesa.data_movimento = UTEIS.UteisForms.DataServidor(); ;
                        _pojoContaMesa.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                        _pojoContaMesa.guia_id = rmContaMesaOrigem.guia_id;
                        _pojoContaMesa.vendedor_id = rmContaMesaOrigem.vendedor_id;
                        _pojoContaMesa.turno_id = rmContaMesaOrigem.turno_id;
                        _pojoContaMesa.pessoa_id = rmContaMesaOrigem.pessoa_id;
                        _pojoContaMesa.taxa_entrega = rmContaMesaOrigem.taxa_entrega;
                        _pojoContaMesa.tipo_mesa = rmContaMesaOrigem.tipo_mesa;
                        rmContaMesaDAO.InserirRegistro(_pojoContaMesa, tran);
                        // The new id is read from the object after insertion, so it depends on
                        // InserirRegistro filling conta_mesa_id.
                        IdContaDestino = _pojoContaMesa.conta_mesa_id;
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagemFecha, "[FrmTransferencia.MesaDestino()]  -  IdContaDestino = " + IdContaDestino.ToString() + " apos rmContaMesaDAO.InserirRegistro");
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ctl_nome_mesa_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the numeric keypad modally and copies its text into the destination entry only
        /// when it closes with OK.
        /// </summary>
        private void bntTeclado_Click(object sender, EventArgs e)
        {
            FrmTecladoNumerico rmFrmTecladoNumerico = new FrmTecladoNumerico();
            if (rmFrmTecladoNumerico.ShowDialog() == DialogResult.OK)
            {
                edtDados.Text = rmFrmTecladoNumerico.edtDados.Text;

            }
        }

        /// <summary>
        /// When the system setting requires at least four characters for table names, the entry is
        /// left-padded with zeros. "7" becomes "0007", while "12345" is left as it is.
        /// </summary>
        private void edtDados_Leave(object sender, EventArgs e)
        {
            if (POJOS.ConfiguracaoSistema.tamanho_min_4_criacao_de_mesas == "S")
            {
                if (edtDados.Text.Length < 4)
                    edtDados.Text = edtDados.Text.PadLeft(4, '0');
            }

        }
    }
}
