/*
 * Handles item pricing, product and supplier lookups, and the stock-changing actions on a purchase
 * order. The item total is the quantity times the cost, plus surcharges worked out from that same
 * base. Each lookup builds a map of search fields, a list of column layouts and a SELECT query,
 * then opens a modal search dialog. Afterwards it reads the chosen code from
 * ConfiguracaoSistema.CodigoSelecionado. Closing, settling and deleting an order each open a
 * connection, build the stock helper and DAOs on it, and start a transaction in the shared tran
 * field. ReservaEstoque, GeraReservaEstoque and the status methods read those fields, so the setup
 * must run before them.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraDetalhe : FrmCadPadraoDetalhes
    {

        #region *********  Métodos  ********

        /// <summary>
        /// Recomputes the total shown in ctl_total_item from the current values of the edit
        /// controls. Every surcharge is computed from the same base, VlCubo, by passing it with a
        /// rate to UteisForms.calculaValor. All the results are then added to VlCubo.
        /// </summary>
        private void calculaTotalItem()
        {
            decimal IPI = 0;
            decimal VALORFRETE = 0;
            decimal ICMSST = 0;
            decimal BASEICMS = 0;
            decimal VlTotalItem = 0;
            decimal ICMSCREDITO = 0;

            // VlCubo is the base for every surcharge. With quantity 10 and cost 5.00 it is 50.00.
            decimal VlCubo = ctl_quantidade.Value * ctl_preco_custo.Value;

            // The credit field is used as a difference from 18. A credit of 12 gives ICMSCREDITO
            // 6. A credit of 0 or less skips this branch, so ICMSCREDITO stays 0 and 0 is the rate
            // passed for BASEICMS.
            if(ctl_icms_credito.Value > 0)
            {
                ICMSCREDITO = 18 - ctl_icms_credito.Value;                
            }


            // Each rate is paired with the same VlCubo, so no surcharge is computed on top of
            // another.
            IPI = UTEIS.UteisForms.calculaValor(VlCubo, ctl_ipi.Value);
            VALORFRETE = UTEIS.UteisForms.calculaValor(VlCubo, ctl_frete.Value);
            ICMSST = UTEIS.UteisForms.calculaValor(VlCubo, ctl_icms_st.Value);
            BASEICMS = UTEIS.UteisForms.calculaValor(VlCubo, ICMSCREDITO);

            // Example: a base of 50.00 with IPI 5.00, freight 1.00, credit difference 3.00 and ST
            // 2.00 gives 61.00. The result is written with ToString, so its text follows the
            // current culture and the decimal's scale.
            VlTotalItem = VlCubo + IPI + VALORFRETE + BASEICMS + ICMSST;
            ctl_total_item.Text = VlTotalItem.ToString();
        }

        /// <summary>
        /// Opens the product search dialog, starting from the text typed in txtProduto, and copies
        /// the picked product code into ctl_produto_id. Three inputs go to the dialog together: a
        /// map from search-field names to column expressions, the column layouts in
        /// al_colunasPesquisa, and the SELECT that fills the grid.
        /// </summary>
        private void PesquisarProduto()
        {
            // NOMES DAS COLUNAS DA PESQUISA;
            System.Collections.Hashtable htProdutoPesquisa = new System.Collections.Hashtable();
            // Keys are the field names offered in the dialog. Values are the column expressions
            // paired with them for filtering.
            htProdutoPesquisa.Add("Código", "p.produto_id");
            htProdutoPesquisa.Add("Ean", "p.ean_principal");
            htProdutoPesquisa.Add("Referência", "p.referencia");
            htProdutoPesquisa.Add("Descrição", "p.nome_produto");
            htProdutoPesquisa.Add("Unidade", "U.nome_unidade_medida");
            htProdutoPesquisa.Add("Localização", "PL.nome_localizacao");
            htProdutoPesquisa.Add("Local Estoque", "le.nome");
            htProdutoPesquisa.Add("obs", "P.observacao");

            // COLUNAS DA PESQUISA DO MEGA GRID;
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Layouts are appended to the shared al_colunasPesquisa in the same order as the
            // SELECT list: code, EAN, reference, description, unit, stock, cost, location. A new
            // FormataColunaDataGrid is created before each Add, so each entry is a separate object
            // even though the same field holds it.
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Estoque has no key in the search map, so it is shown in the grid but not offered as
            // a search field. It displays the computed estoque column.
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // The N2 format shows custo_fornecedor1 with two decimals.
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Custo";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // This is the only product column left with TravarColuna empty.
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // SQL QUE MONTA O GRID
            String SqlPesquisa = ""
                                       + " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id "
                                       + " , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida "
                                       + " , PE.quantidade - PE.quantidade_reservada AS estoque , PC.custo_fornecedor1, le.nome"
                                       + " FROM produto P "
                                       + " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) "
                                       + " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) "
                                       + " INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) "
                                       + " INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid) "
                                       + " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and P.produto_uso = 'N' AND P.inativo = 'N' ";
                                         
            // The query returns at most ConfiguracaoSistema.TotalMaximoRegistroPesquisa rows. It
            // keeps only costs of the current company and products with produto_uso and inativo
            // equal to 'N'. estoque is the quantity minus the reserved quantity. produto_estoque
            // is joined with no location filter, so a product kept in several locations appears
            // once per location. The dialog treats column 0 as the code and "estoque" as the
            // quantity column.
            FrmPesquisaPadraoDetalhe vPesquisa = new FrmPesquisaPadraoDetalhe("FrmPreVendaDetalhe",          // NOME DA TELA;
                                                                              "detalhe",                    // NOME DO PARAMETRO;
                                                                              htProdutoPesquisa,            // VARIAVEL COM AS COLUNAS DA PESQUISA;
                                                                              txtProduto.Text,              // TEXT QUE SERA PESQUISADO;
                                                                              "Código",                     // COMBOBOX DE CAMPOS NORMAL;
                                                                              "produto",                    // MEGAGRID.NOME_TABELA;
                                                                              al_colunasPesquisa,           // VARIAVEL COM AS COLUNAS DA PESQUISA;
                                                                              SqlPesquisa,                  // SQL QUE MONTA O GRID;
                                                                              "Descrição",                  // COMBOBOX DE CAMPOS LIKE;
                                                                              "P.nome_produto"
                                                                            , 0                             // COLUNA DE CODIGO OU ID;
                                                                            , "R"                           // TIPO;
                                                                            , "estoque"                     // COLUNA DE QUANTIDADE;
                                                                            , true
                                                                            );

            // ShowDialog blocks until the search closes. The choice then comes back only through
            // the static ConfiguracaoSistema.CodigoSelecionado, which is copied into
            // ctl_produto_id before focus returns to txtProduto.
            vPesquisa.ShowDialog();
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtProduto.Focus();
        }

        /// <summary>
        /// Recalculates the item total each time the cost field loses focus, so the total reflects
        /// a newly typed cost.
        /// </summary>
        private void ctl_preco_custo_Leave(object sender, EventArgs e)
        {
            calculaTotalItem();
        }

        private void btnExcluirItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F2 always opens the supplier search. Enter opens it only while txtCodFornecedor is
        /// empty, so pressing Enter on an already chosen supplier does nothing here. F2 and Enter
        /// are different keys, so one key press never opens the search twice.
        /// </summary>
        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }

            if (e.KeyCode == Keys.Enter && txtCodFornecedor.Text == "")
            {
                carregaPesquisaFornecedor();
            }
        }

        /// <summary>
        /// Follows the same flow as the product search, but for suppliers. It builds the search
        /// map, seven column layouts in SELECT order and a query limited to tipo_fornecedor = 'S'.
        /// The picked code goes into txtCodFornecedor.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {
            // NOMES DAS COLUNAS DA PESQUISA;
            System.Collections.Hashtable htclientePesquisa = new System.Collections.Hashtable();
            // CPF|CNPJ and IE are searched in pessoa_documento, and city and UF in cidade. The
            // other keys use pessoa columns.
            htclientePesquisa.Add("Código"       , "P.pessoa_id");
            htclientePesquisa.Add("Nome"         , "P.nome_pessoa");
            htclientePesquisa.Add("Razão Social" , "P.razao_social");
            htclientePesquisa.Add("CPF|CNPJ"     , "PD.cpfcnpj");
            htclientePesquisa.Add("IE"           , "PD.IE");
            htclientePesquisa.Add("Cidade"       , "c.nome_cidade");
            htclientePesquisa.Add("UF"           , "c.estado");

            // COLUNAS DA PESQUISA DO MEGA GRID;
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Layouts follow the SELECT order: id, name, legal name, document, IE, city, state.
            // They are appended to the same al_colunasPesquisa list that the product search uses.
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "I.E.";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "UF";
            formataColunaDataGridPesquisa.TamanhoColuna = "20";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // SQL QUE MONTA O GRID
            String SqlPesquisa = ""
                               + "SELECT P.pessoa_id "
                               + " , P.nome_pessoa "
                               + " , P.razao_social "
                               + " , PD.cpfcnpj "
                               + " , PD.IE, C.nome_cidade, c.estado"
                               + " FROM pessoa P (NOLOCK) " 
                               + "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) "
                               + "  INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) "
                               + "  INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)"
                               + " WHERE tipo_fornecedor = 'S' ";

            // Because of the inner joins, a supplier missing a document row, an address row or a
            // city matching the address codibge is left out. A supplier with several addresses or
            // documents appears once per combination. Column 0 is the code column, and an empty
            // quantity column name is passed.
            FrmPesquisaPadrao vPesquisa = new FrmPesquisaPadrao("FrmNfEntradaDetalhe",          // NOME DA TELA;
                                                                "detalhe",                      // NOME DO PARAMETRO;
                                                                htclientePesquisa,              // VARIAVEL COM AS COLUNAS DA PESQUISA;
                                                                txtFornecedor.Text,             // TEXT QUE SERA PESQUISADO;
                                                                "Código Fornecedor",            // COMBOBOX DE CAMPOS NORMAL;
                                                                "pessoa",                       // MEGAGRID.NOME_TABELA;
                                                                al_colunasPesquisa,             // VARIAVEL COM AS COLUNAS DA PESQUISA;
                                                                SqlPesquisa,                    // SQL QUE MONTA O GRID;
                                                                "Razão Social",                 // COMBOBOX DE CAMPOS LIKE;
                                                                "P.nome_pessoa",
                                                                0,                              // COLUNA DE CODIGO OU ID;
                                                                "R",                            // TIPO;
                                                                "",
                                                                true
                                                                );

            // After the dialog closes, the selected code is read back from
            // ConfiguracaoSistema.CodigoSelecionado into txtCodFornecedor, and focus returns to
            // the supplier text box.
            vPesquisa.ShowDialog();
            txtCodFornecedor.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtFornecedor.Focus();
        }


        /// <summary>
        /// Every edit of the delivery-term field calls CalculaPrazoEntrega with argument 1.
        /// </summary>
        private void ctl_prazo_entrega_TextChanged(object sender, EventArgs e)
        {
            CalculaPrazoEntrega(1);
        }

        /// <summary>
        /// Leaving the forecast field calls CalculaPrazoEntrega with argument 2.
        /// </summary>
        private void txtPrevisao_Leave(object sender, EventArgs e)
        {
            CalculaPrazoEntrega(2);
        }

        /// <summary>
        /// Closes the order in one transaction: save, stock reservation for items not yet
        /// consolidated, then status F. The connection, the helpers and tran are kept in fields
        /// because ReservaEstoque, GeraReservaEstoque, MarcarEstoqueConsolidado and
        /// AtualizaStatusPedido read them instead of taking parameters.
        /// </summary>
        private void FecharPedido()
        {
            int LocalEstoqueId = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);

            try
            {
                // A new connection is opened for each operation. The using block disposes it when
                // the block ends, whether or not Commit ran.
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // These helpers must be built on this connection before any reserve or status
                    // call, because those calls reach the database only through these fields.
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new DAO.PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new DAO.PedidoCompraDAO(conn);

                    // The transaction is kept in the shared tran field so every DAO call below
                    // passes the same one.
                    tran = conn.BeginTransaction();

                    // Saving runs before the stock and status changes, on the same open
                    // connection.
                    SalvarRegistro(0);

                    // With "+", only grid rows whose consolida_estoque is "N" are moved into
                    // stock.
                    ReservaEstoque("+");

                    // Status "F" is written for the order id in txtCodigo.
                    AtualizaStatusPedido("F");

                    // Commit runs only if every earlier step finished. If any step throws, Commit
                    // is skipped and the connection is disposed with the transaction still open,
                    // and SqlClient rolls it back.
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and not rethrown, so the calling code cannot tell
                // success from failure.
                MessageBox.Show(e.Message, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Settles the order in one transaction: save, remove stock for consolidated items, record
        /// the settlement date and set status B. It uses the same shared fields and the same setup
        /// order as FecharPedido.
        /// </summary>
        private void BaixarPedido()
        {
            int LocalEstoqueId = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);

            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new DAO.PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new DAO.PedidoCompraDAO(conn);

                    tran = conn.BeginTransaction();

                    SalvarRegistro(0);

                    // With "-", only rows whose consolida_estoque is "S" are processed.
                    ReservaEstoque("-");

                    // The settlement date comes from txtPrevisao. Text that Convert.ToDateTime
                    // cannot parse throws here, so the status is never set and nothing is
                    // committed.
                    AtualizaBaixaPedido();

                    AtualizaStatusPedido("B");

                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks every grid row and, for each row that Tipo selects, moves quantity times package
        /// quantity at the row's location through GeraReservaEstoque. "-" acts on rows whose
        /// consolida_estoque is "S", and any other Tipo acts on rows with "N". It returns true on
        /// success. Any failure is rethrown, so false never reaches a caller.
        /// </summary>
        public bool ReservaEstoque(String Tipo)
        {
            Boolean retorno = true;
            try
            {

                foreach (DataGridViewRow linha in gridItensPedido.Rows)
                {

                    // All cells are read and converted before the Tipo check, so a row with an
                    // empty or non-numeric cell throws even if it would be skipped. The whole loop
                    // then stops.
                    object vlreq = linha.Cells["pedido_compra_itens_id"].Value;
                    object vlqtd = linha.Cells["quantidade"].Value;
                    object vlemb = linha.Cells["quantidade_embalagem"].Value;
                    object vlpdtId = linha.Cells["produto_id"].Value;
                    object vlbxs = linha.Cells["consolida_estoque"].Value;
                    int vlloc = Convert.ToInt32(linha.Cells["local_estoque_id"].Value);
                    Decimal dmemb = Convert.ToDecimal(vlemb.ToString());
                    Decimal dmqdt = Convert.ToDecimal(vlqtd.ToString());
                    // The stock amount is in units: 3 packages of 12 give 36.
                    decimal dclt = dmemb * dmqdt;
                    int idproduto = Convert.ToInt32(vlpdtId.ToString());
                    int IDVLREQ = Convert.ToInt32(vlreq.ToString());
                    if (Tipo == "-")
                    {
                        if (vlbxs.ToString() == "S")
                        {
                            GeraReservaEstoque(Tipo, dclt, idproduto, vlloc, IDVLREQ);
                        }
                    }
                    else
                    {
                        if (vlbxs.ToString() == "N")
                        {
                            GeraReservaEstoque(Tipo, dclt, idproduto, vlloc, IDVLREQ);
                        }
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
        /// Moves stock with pedidoEstoque and then flags the item with MarcarEstoqueConsolidado,
        /// both in the shared tran. If the second step fails, the first stays uncommitted along
        /// with everything else in the caller's transaction.
        /// </summary>
        public void GeraReservaEstoque(String Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque, int idIem)
        {
            try
            {
                // rmUteisEstoque and tran must already be set by the calling method, because this
                // method opens no connection of its own.
                rmUteisEstoque.pedidoEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);
                MarcarEstoqueConsolidado(idIem);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls ConsolidaEstoque for the item inside the shared tran. rmPedidoCompraItemDAO must
        /// already be created on the open connection.
        /// </summary>
        public void MarcarEstoqueConsolidado(int idItem)
        {
            try
            {
                rmPedidoCompraItemDAO.ConsolidaEstoque(idItem, tran);
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Deletes the selected grid item in its own transaction. Only the stock helper and the
        /// item DAO are created here, which are the fields that excluiItem and GeraReservaEstoque
        /// use.
        /// </summary>
        private void ChamaExcluirItem()
        {
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new DAO.PedidoCompraItemDAO(conn);

                    tran = conn.BeginTransaction();
                    excluiItem();
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the whole order in one transaction. It first removes stock for every row already
        /// marked "S", then deletes the order whose id is in txtCodigo, and then commits.
        /// </summary>
        private void ChamaExcluirPedido()
        {
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new DAO.PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new DAO.PedidoCompraDAO(conn);
                    tran = conn.BeginTransaction();

                    foreach (DataGridViewRow linha in gridItensPedido.Rows)
                    {

                        object vlreq = linha.Cells["pedido_compra_itens_id"].Value;
                        object vlqtd = linha.Cells["quantidade"].Value;
                        object vlemb = linha.Cells["quantidade_embalagem"].Value;
                        object vlpdtId = linha.Cells["produto_id"].Value;
                        object vlbxs = linha.Cells["consolida_estoque"].Value;
                        object loc = linha.Cells["local_estoque_id"].Value;

                        // Only rows marked "S" are converted and touch stock. For other rows, only
                        // the consolida_estoque cell is read.
                        if (vlbxs.ToString() == "S")
                        {
                            int vlloc = Convert.ToInt32(loc);
                            Decimal dmemb = Convert.ToDecimal(vlemb.ToString());
                            Decimal dmqdt = Convert.ToDecimal(vlqtd.ToString());
                            decimal dclt = dmemb * dmqdt;
                            int idproduto = Convert.ToInt32(vlpdtId.ToString());
                            int IDVLREQ = Convert.ToInt32(vlreq.ToString());
                            GeraReservaEstoque("-", dclt, idproduto, vlloc, IDVLREQ);
                        }
                    }

                    // The order delete runs after the stock loop in the same transaction, so a
                    // failure here leaves the stock changes uncommitted as well.
                    POJOS.PedidoCompra rmPedidoCompra = new POJOS.PedidoCompra();
                    rmPedidoCompra.IdPedidoCompra = Convert.ToInt32(txtCodigo.Text);
                    rmPedidoCompraDAO.ExcluirRegistro(rmPedidoCompra, tran);

                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the order id from txtCodigo before the try, so non-numeric text throws
        /// FormatException to the caller just as a DAO error would. FecharPedido calls it with "F"
        /// and BaixarPedido with "B".
        /// </summary>
        public void AtualizaStatusPedido(String st)
        {
            int IdPedido = Convert.ToInt32(txtCodigo.Text);
            try
            {
                rmPedidoCompraDAO.AtualizaSituacaoPedido(IdPedido, st, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Passes the order id and the date parsed from txtPrevisao with the current culture,
        /// inside the shared tran. rmPedidoCompraDAO must already be created.
        /// </summary>
        public void AtualizaBaixaPedido()
        {
            int IdPedido = Convert.ToInt32(txtCodigo.Text);
            try
            {
                rmPedidoCompraDAO.AtualizaBaixaPedido(IdPedido, Convert.ToDateTime(txtPrevisao.Text), tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Refuses when the status label reads "Baixado". Otherwise it asks for confirmation before
        /// deleting the selected item.
        /// </summary>
        private void btnExcluirItem_Click_1(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Baixado")
            {
                MessageBox.Show("Pedido já Baixado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("Deseja excluir este item? ", "Diamante Retaguarda",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                ChamaExcluirItem();
                // After the delete, txtCodigo_TextChanged is called directly with null sender and
                // args to reload the order. That handler must therefore accept nulls. Assigning
                // the same code text back does not change its value.
                string codigo = txtCodigo.Text;
                txtCodigo.Text = codigo.ToString();
                txtCodigo_TextChanged(null, null);
            }
        }

        /// <summary>
        /// Reads the selected row by column position: 0 item id, 1 product, 5 quantity, 7 package
        /// quantity, 15 stock location. The amount removed is quantity times package quantity, for
        /// example 2 times 6 gives 12 units. It goes through GeraReservaEstoque with "-" and then
        /// the item record is deleted, both in the caller's transaction. Errors are shown here and
        /// not rethrown.
        /// </summary>
        private void excluiItem()
        {
            try
            {
                // These indexes depend on the grid's column order, so moving columns changes what
                // is read.
                int IdItem = int.Parse(gridItensPedido.CurrentRow.Cells[0].Value.ToString());
                int IdProdutoItem = int.Parse(gridItensPedido.CurrentRow.Cells[1].Value.ToString());
                Decimal Quantidade = decimal.Parse(gridItensPedido.CurrentRow.Cells[5].Value.ToString());
                Decimal QuantidadeEmb = decimal.Parse(gridItensPedido.CurrentRow.Cells[7].Value.ToString());
                string bx = gridItensPedido.CurrentRow.Cells[16].Value.ToString();
                int loc = int.Parse(gridItensPedido.CurrentRow.Cells[15].Value.ToString());
                decimal vlSai = Quantidade * QuantidadeEmb;
                // The stock movement and the ConsolidaEstoque call run before the delete, while
                // the item record still exists.
                GeraReservaEstoque("-", vlSai, IdProdutoItem, loc, IdItem);
                POJOS.PedidoCompraItem rmPedidoCompraItem = new POJOS.PedidoCompraItem();
                rmPedidoCompraItem.IdPedidoCompraItem = IdItem;
                rmPedidoCompraItemDAO.ExcluirRegistro(rmPedidoCompraItem, tran);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Fills the payment form, payment condition, section, group and location combos, each from
        /// its own table, and leaves each with no selection. carregaCombo returns the filled
        /// control, which is assigned back to the field. The first failing query stops the rest;
        /// its error is written to the log file and shown.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Payment forms whose destino is '3' are left out of the list.
                txtFormaPagamento = UTEIS.UteisForms.carregaCombo(" SELECT forma_pagamento_id " +
                                                                 " , nome_forma_pagamento " +
                                                                 " FROM forma_pagamento (NOLOCK) WHERE destino <> '3' "
                                                                 , txtFormaPagamento, "forma_pagamento_id", "nome_forma_pagamento");
                // Index -1 leaves the combo with no item chosen after loading.
                txtFormaPagamento.SelectedIndex = -1;

                txtCondicaoPagamento = UTEIS.UteisForms.carregaCombo("SELECT condicao_pagamento_id" +
                                                                     ", nome_condicao_pagamento " +
                                                                     "FROM condicao_pagamento(NOLOCK) "
                                                                     , txtCondicaoPagamento, "condicao_pagamento_id", "nome_condicao_pagamento");
                txtCondicaoPagamento.SelectedIndex = -1;

                ctl_secao_id = UTEIS.UteisForms.carregaCombo(" SELECT secao_id " +
                                                            ", nome_secao " +
                                                            " FROM secao (NOLOCK) "
                                                            , ctl_secao_id, "secao_id", "nome_secao");
                ctl_secao_id.SelectedIndex = -1;
                ctl_grupo_id = UTEIS.UteisForms.carregaCombo(" SELECT grupo_id " +
                                                            ", nome_grupo " +
                                                            " FROM grupo (NOLOCK) "
                                                            , ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;
                ctl_localizacao_id = UTEIS.UteisForms.carregaCombo(" SELECT produto_localizacao_id " +
                                                                  ", nome_localizacao" +
                                                                  " FROM produto_localizacao (NOLOCK)"
                                                                  , ctl_localizacao_id, "produto_localizacao_id", "nome_localizacao");
                ctl_localizacao_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                //Cria um arquivo de gravacao de erro no evento;
                UTEIS.UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaCombo", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disables the category combo and reloads it filtered by subgroup -1.
        /// </summary>
        private void LimpaCategoria()
        {
            ctl_categoria_id.Enabled = false;
            carregaComboCategoria("-1");
        }

        /// <summary>
        /// Disables the subgroup combo and reloads it filtered by group -1.
        /// </summary>
        private void LimpaSubGrupo()
        {
            ctl_subgrupo_id.Enabled = false;
            carregaComboSubGrupo("-1");
        }

        /// <summary>
        /// Lists the subgroups of one group. IdGrupo is converted to int before it is concatenated
        /// into the query, so a non-numeric value throws FormatException. That exception is caught
        /// and shown, and the combo field is left as it was.
        /// </summary>
        private void carregaComboSubGrupo(String IdGrupo)
        {
            try
            {
                ctl_subgrupo_id = UTEIS.UteisForms.carregaCombo(" SELECT subgrupo_id " +
                                                            ", nome_subgrupo " +
                                                            " FROM subgrupo (NOLOCK) WHERE grupo_id " +
                                                            " = " + Convert.ToInt32(IdGrupo), ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedValue = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern as carregaComboSubGrupo, listing the categories of one
        /// subgroup. Its conversion and error handling are the same.
        /// </summary>
        private void carregaComboCategoria(String IdSubGrupo)
        {
            try
            {

                ctl_categoria_id = UTEIS.UteisForms.carregaCombo(" SELECT categoria_id " +
                                                                ", nome_categoria " +
                                                                 " FROM categoria WHERE subgrupo_id " +
                                                                 " = " + Convert.ToInt32(IdSubGrupo), ctl_categoria_id, "categoria_id", "nome_categoria");
                ctl_categoria_id.SelectedValue = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same "Baixado" guard and confirmation as item deletion. ChamaExcluirPedido
        /// handles its own exceptions, so btnNovo_Click runs after it returns in every case.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Baixado")
            {
                MessageBox.Show("Pedido já Baixado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("Deseja excluir o Pedido ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                ChamaExcluirPedido();
                btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Loads one item by id on its own short-lived connection, separate from the shared conn,
        /// and copies its values into the edit controls. When no item is found, the controls keep
        /// their values. Errors are shown in a message box.
        /// </summary>
        private void carregaItens(int Id)
        {
            try
            {
                using (SqlConnection AcessoBanco = new DB.ConexaoSql().Open())
                {
                    POJOS.PedidoCompraItem itens = new DAO.PedidoCompraItemDAO(AcessoBanco).LocalizarRegistro(Id);


                    if (itens != null)
                    {
                        ctl_produto_id.Text = itens.IdProduto.ToString();
                        ctl_quantidade.Text = itens.Quantidade.ToString();
                        txtQtdeEmb.Text = itens.QuantidadeEmb.ToString();
                        txtUnidade.Text = itens.IdUnidadeMedida.ToString();
                        ctl_preco_custo.Text = itens.PrecoCustoFornecedor.ToString();
                        ctl_ipi.Text = itens.PercentualIpi.ToString();
                        ctl_frete.Text = itens.PercentualFrete.ToString();
                        ctl_icms_credito.Text = itens.AliquotaIcmCredito.ToString();
                        ctl_icms_st.Text = itens.AliquotaIcmStCredito.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Loads the clicked item for editing only when the grid has rows and the status label is
        /// not "Fechado". The id in column 0 is stored in ctl_pedido_compra_item_id, the item is
        /// loaded, and focus moves to the EAN field.
        /// </summary>
        private void gridItensPedido_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridItensPedido.RowCount > 0)
            {
                if(lblSituacaoNota.Text == "Fechado")
                {
                    MessageBox.Show("Pedido já finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ctl_pedido_compra_item_id.Text = gridItensPedido.CurrentRow.Cells[0].Value.ToString();
                carregaItens(Convert.ToInt32(gridItensPedido.CurrentRow.Cells[0].Value.ToString()));
                ctl_ean.Focus();
            }
        }

        /// <summary>
        /// Shows a master-detail report only when both the header list and the item list load as
        /// non-null. "PEDIDO" selects rptPedidoCompra.rdlc with the DtsSaida names. Any other value
        /// selects rptPedidoNotaCega.rdlc with the DtsEntrada names and the "CONFERÊNCIA CEGA"
        /// title.
        /// </summary>
        private void Imprimir(String tipo)
        {
            ArrayList rmCabecalho = null;
            rmCabecalho = CarregaCabecalho();

            ArrayList rmitens = null;
            rmitens = CarregaItensRel();

            if (rmCabecalho != null && rmitens != null)
            {
                String titulo;
                if(tipo == "PEDIDO")
                {
                    titulo = "PEDIDO DE COMPRA"; 
                    RelPadraoMestreDetalhe vPlaca = new RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, rmCabecalho, rmitens, "rptPedidoCompra.rdlc", "DtsSaida", "DtsSaidaItens", titulo, "");
                    vPlaca.ShowDialog();
                }
                else
                {
                    titulo = "CONFERÊNCIA CEGA";
                    RelPadraoMestreDetalhe vPlaca = new RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, rmCabecalho, rmitens, "rptPedidoNotaCega.rdlc", "DtsEntrada", "DtsEntradaItens", titulo, "");
                    vPlaca.ShowDialog();
                }
            }
        }
        #endregion


    }
}
