/*
 * Lists the items of entry invoices for the current company whose remarcou_preco flag is 'N',
 * within a date range and optionally one supplier and one invoice number, and lets the user
 * reprice them. btnBuscar_Click validates the dates and calls carregaNfEntradaItens, which builds
 * the SQL, binds the result to gridItensNota and reapplies the column layout. The per-item dialogs
 * act on gridItensNota.CurrentRow and then call atualizaLinhaItem, so the edited prices show
 * without a new search. btnRemarcar_Click hands the whole grid to NfEntradaBll.RemarcacaoPreco.
 * The supplier filter is read from the hidden ctl_fornecedor_id box, which the F2 search fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;


namespace ESTOQUE
{
    public partial class FrmRemarcarPrecoNotas : Form
    {
        int IdNaturezaNotaSaida = 0;
        string NomeNaturezaNotaSaida = "";
        int indFinNFSaida = 0;

        SqlTransaction tran = null;
        ConexaoSql conexaoSQL_TRAN = null;
        SqlConnection conn_TRAN = null;
        /// <summary>
        /// Scratch reference reused while building column layouts: each entry gets a fresh
        /// FormataColunaDataGrid assigned here before being added, so the list entries stay
        /// distinct objects even though they pass through this one field.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Item id of the row last opened through the "Editar item na nota" menu, set in
        /// EditarItemNaNota just before it is handed to insereItem.
        /// </summary>
        int IdNfEntradaItens = 0;
        int IdNota = 0;
        SqlConnection conn = null;
        private ConexaoSql conexaoSQL = new ConexaoSql();
        ManifestacaoNotaDAO rmDAOManifestacao = null;
        NfEntradaDAO rmEntradaDAO = null;
        NfEntradaItensDAO rmDAOItems = null;
        PagamentoDAO rmPagamentoDAO = null;
        readonly Pagamento rmPagamento = new Pagamento();
        FormaPagamentoDAO rmFormaPagamentoDAO = null;
        FormaPagamento rmFormaPagamento = new FormaPagamento();

        ContaMovimentacao rmContaMovimentacao = null;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO = null;

        ContaPagarReceberDAO rmContaPagarReceberDAO = null;
        ContaPagarReceber rmContaPagarReceber = null;

        NfEntradaPagamentoDAO rmNfEntradaPagamentoDAO = null;
        NfEntradaPagamento rmNfEntradaPagamento = new NfEntradaPagamento();
        Produto rmProduto = null;
        string ArquivoLogRetaguarda = Application.StartupPath + @"\log_dia\LogRetaguarda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        readonly int IdTipoPisCofins = 0;
        string tipo_credito_pis_cofins = "";
        string natureza_base_calculo_pis_cofins = "";
        readonly ProdutoBll bllProduto = new ProdutoBll();
        /// <summary>
        /// Column layout for gridItensNota, rebuilt on every search by formataNfEntradaItens; it is
        /// readonly only as a reference, its contents are cleared and refilled each time.
        /// </summary>
        readonly List<FormataColunaDataGrid> al_colunasNfEntradaItens = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunasFatura = new List<FormataColunaDataGrid>();

        private readonly string LogErroImportacaoNotaBalanco = Application.StartupPath + @"\LogErroImportacaoNotaBalanco.txt";


        public FrmRemarcarPrecoNotas()
        {
            InitializeComponent();
        }

        void totalRegistros()
        {
            lblTotalRegistro.Text = gridItensNota.RowCount.ToString();
        }

        /// <summary>
        /// Runs the item search and binds its result to the grid. The two arguments are the raw
        /// texts of the masked date boxes; the supplier and invoice-number filters are read
        /// straight from their text boxes here. Any failure, from date conversion to the database
        /// call, ends in an error message box, and an invalid filter returns early without touching
        /// the current grid contents.
        /// </summary>
        private void carregaNfEntradaItens(string data_inicial, string data_final)
        {
            // Holds the complete SQL text, not only a WHERE clause: the SELECT, the optional
            // filters and the ORDER BY are appended to it in that order.
            string Condicao = "";

            try
            {

                // Only invoices of the logged company (UteisEmpresa.IdEmpresa) still flagged
                // remarcou_preco = 'N' are read, with data_entrada inclusive at both bounds. Each
                // date is written in the client's current-culture short date format and SQL Server
                // reads the literal by its session date format, so the two must agree for the
                // range to be right. The column order here is what every positional cell index in
                // this form relies on, including the layout list, the row colouring and the
                // dialogs.
                Condicao = "SELECT EI.nf_entrada_itens_id , EI.nf_entrada_id, NE.numero_nota, NE.data_entrada, PE.nome_pessoa, EI.produto_id , "
                    + "     P.ean_principal , EI.ref_fornecedor , P.nome_produto , EI.quantidade , U.sigla_entrada ,  CAST(EI.quantidade_embalagem AS DECIMAL (8,1)) AS quantidade_embalagem, "
                    + "  EI.preco_custo_fornecedor ,  EI.valor_total  as SubTotal , EI.valor_desconto ,  "
                    + "  CAST((EI.valor_total) - EI.valor_desconto AS decimal (15,2)) as valortotal,  "
                    + "  EI.cfop , EI.cst ,  ei.local_estoque_id , EI.quantidade_anterior , EI.consolida_estoque ,      "
                    + "  EI.valor_frete , EI.valor_despesas , EI.valor_seguro , EI.valor_ipi ,    "
                    + "  EI.base_calc_icms ,  EI.reducao_base_caulculo , EI.aliquota_icms_credito, EI.valor_icms , "
                    + "	EI.base_calc_icms_st , EI.valor_icms_st , EI.base_cofins ,  EI.valor_cofins , EI.base_pis ,EI.valor_pis  , "
                    + " PC.nome_tipo,  Ei.cst_pis_cofins , EI.cod_natureza_receita ,  "
                    + "  EI.marcacao_preco ,   "
                    + "  EI.preco_custo_liquido , EI.conferido , ei.valor_despesa_financeira , ei.valor_bonificacao,"
                    + "  EI.unidademedida_id , EI.preco_venda_atual , EI.preco_venda_sugerido , EI.quantidade_unitaria, "
                    + "  EI.valor_fcp, EI.valor_fcp_st , EI.valor_icms_desonerado,    "
                    + "  ISNULL(ei.valor_frete_nao_incluso, 0) , ISNULL(ei.valor_despesa_nao_incluso,0) , ISNULL(ei.valor_seguro_nao_incluso,0) , ISNULL(ei.valor_icms_st_nao_incluso,0), P.familia_preco_id ,  P.ncm, EI.preco_custo_liquido , "
                    + "EI.preco_custo_final,  p.replicar_preco_custo_para_kit,  p.produto_kit_insumos,  "
                    + "  ISNULL(EI.cbs_ibs_base,0), ISNULL(EI.cbs_credito_valor,0), (ISNULL(EI.ibs_valor_mun,0) + ISNULL(EI.ibs_valor_uf,0)) as ibs_valor, (ISNULL(EI.ibs_credito_valor_mun,0) + ISNULL(EI.ibs_credito_valor_uf,0)) as ibs_credito_valor,"
                    + "  ISNULL(EI.cbs_valor,0), ISNULL(EI.is_base_valor,0), ISNULL(is_valor,0), ISNULL(EI.ibs_valor_mun,0), ISNULL(EI.ibs_valor_uf,0),  "
                    + "  ISNULL(EI.ibs_valor_diferimento_uf,0), ISNULL(EI.ibs_valor_diferimento_mun,0), ISNULL(EI.ibs_valor_tributo_dev_uf,0), ISNULL(EI.ibs_valor_tributo_dev_mun ,0), NE.fornecedor_id, NE.substituicao_tributacao_nao_incluso_nf, EI.margem_lucro "
                    + "FROM nf_entrada_itens EI (NOLOCK)  "
                    + "  INNER JOIN produto P(NOLOCK) ON(P.produto_id = EI.produto_id)  "
                    + "  INNER JOIN  tipo_piscofins PC(NOLOCK) ON(PC.tipo_piscofins_id = EI.tipo_pis_cofins_id)  "
                    + "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = EI.unidademedida_id)  "
                    + "  INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id  = EI.nf_entrada_id ) "
                    + "  INNER JOIN pessoa PE(NOLOCK) ON(PE.pessoa_id  = NE.fornecedor_id )  "
                    + "WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND  NE.remarcou_preco = 'N' AND NE.data_entrada between  '" + Convert.ToDateTime(data_inicial).ToShortDateString()
                    + "' and '" + Convert.ToDateTime(data_final).ToShortDateString() + "'";

                //Filtra fornecedor
                if (ctl_fornecedor_id.Text != "")
                {
                    // The emptiness test runs on the untrimmed text, so a box holding only spaces
                    // enters this branch and then fails the parse below.
                    long idFornecedor;
                    // Parsing to long keeps anything but digits out of the SQL text; for example "
                    // 42 " trims to "42" and appends " AND NE.fornecedor_id = 42".
                    if (!long.TryParse(ctl_fornecedor_id.Text.Trim(), out idFornecedor))
                    {
                        MessageBox.Show("Fornecedor inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Leaving here skips the query entirely, so the grid keeps showing the
                        // previous search.
                        return;
                    }
                    Condicao = Condicao + " AND NE.fornecedor_id = " + idFornecedor.ToString();
                }

                // Same pattern as the supplier filter: empty means no filter; otherwise the text
                // must parse as long.
                if (ctl_numero_nota.Text != "")
                {
                    long numeroNota;
                    // The parsed number is written back, not the raw text, so "0012" becomes " AND
                    // NE.numero_nota = 12" and leading zeros do not matter.
                    if (!long.TryParse(ctl_numero_nota.Text.Trim(), out numeroNota))
                    {
                        MessageBox.Show("Número da nota inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Condicao = Condicao + " AND NE.numero_nota = " + numeroNota.ToString();
                }

                // Ordering by invoice id and then item id keeps each invoice's items together and
                // in insertion order, so the grid groups rows per invoice.
                string tail = "  order by EI.nf_entrada_id,  EI.nf_entrada_itens_id";
                Condicao += tail;



                // This local connection object shadows the field of the same name; the using block
                // closes the SqlConnection once the table is loaded, so the grid works on the
                // disconnected result only.
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {

                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn);
                    // Replacing DataSource throws away every row from the previous search,
                    // including any prices atualizaLinhaItem wrote into them.
                    gridItensNota.DataSource = rmDAO.getDataTable(Condicao);
                    // Formatting must follow the binding, because the grid regenerates its columns
                    // from the new table and any earlier layout is lost.
                    formataNfEntradaItens();
                }
            }
            catch (Exception er)
            {
                // Reports conversion and database errors alike; the grid keeps whatever it showed
                // before the failing call.
                MessageBox.Show("ERRO: " + er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the column layout list for gridItensNota and applies it with formataGrade2.
        /// Entries are added in the order of the SELECT in carregaNfEntradaItens and the list ends
        /// with 76 entries, as many as that SELECT returns columns, so a column added to or removed
        /// from the query needs a matching entry at the same position.
        /// </summary>
        void formataNfEntradaItens()
        {
            // Without clearing, every search would append another 76 entries to the same list.
            al_colunasNfEntradaItens.Clear();
            #region colunas
            // Position 0, the item id (nf_entrada_itens_id), which the dialogs parse from
            // Cells[0]. Only ten entries leave InvisivelColuna empty: IdNota, NumNota, Data
            // Entrada, Fornecedor, EAN, Descrição, Pr Custo, Preço Ant., Preço Sug. and Margem;
            // every other entry sets it to X or x.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "X";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 1, the invoice id (nf_entrada_id), which EditarItemNaNota and
            // btnRemarcarLojas_Click read from Cells[1].
            formataColunaDataGrid.NomeColuna = "IdNota";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NumNota";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Entrada";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 6, the product's ean_principal, which miConsultarPrecoDaHora_Click reads
            // from Cells[6].
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Referência";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 8, the product name, read from Cells[8] by the Preco da Hora query as its
            // description.
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "X";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "uC";
            formataColunaDataGrid.TamanhoColuna = "35";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Q/Emb";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr. Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sub. Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);


            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CFOP";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CST";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade Anterior";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consolida Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Frete";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Despesas";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Seguro";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor IPI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Red.Base";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Aliq Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Base ST";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Icms St";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Cofins";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Cofins";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Pis";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pis";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo PIS|COFINS";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CST PIS|COFINS";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nat. Receita";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Remarcado";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 39, paired with EI.preco_custo_liquido in the SELECT.
            formataColunaDataGrid.NomeColuna = "Pr Custo";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conferido";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Despesa Fin";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Bonificacao";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdUnMedida";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 44, paired with EI.preco_venda_atual, one of the values atualizaLinhaItem
            // rereads after an edit.
            formataColunaDataGrid.NomeColuna = "Preço Ant.";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 45, paired with EI.preco_venda_sugerido, also refreshed by
            // atualizaLinhaItem.
            formataColunaDataGrid.NomeColuna = "Preço Sug.";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade  Unitaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor FCP";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor FCP ST";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ICMS Deson.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Frete NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Despesa NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Seguro NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ICMS ST NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Familia Preco";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NCM";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 56, the second copy of EI.preco_custo_liquido in the SELECT.
            formataColunaDataGrid.NomeColuna = "Custo Liq";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Final";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Replicar Custo (Kit)";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Kit_Insum";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);
            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "cbs_ibs_base";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_credito_valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "cbs_valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "is_base_valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "is_valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_valor_mun";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_valor_uf";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_dif_uf";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_dif_mun";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_dev_trib_uf";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_dev_trib_mun";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ibs_dev_trib_mun";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 73, NE.fornecedor_id.
            formataColunaDataGrid.NomeColuna = "fornecedor_id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //FORMATA GRADE
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "substituicao_tributacao_nao_incluso_nf";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Position 75, the last SELECT column, EI.margem_lucro, also refreshed by
            // atualizaLinhaItem.
            formataColunaDataGrid.NomeColuna = "Margem";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);
            #endregion
            // Applies the whole list to the grid in one call, after all entries exist.
            UTEIS.UteisForms.formataGrade2(gridItensNota, al_colunasNfEntradaItens);
        }

        /// <summary>
        /// Search button: checks both date boxes and then runs the query. It is also called with
        /// null sender and args from btnRemarcar_Click, which works because neither parameter is
        /// used.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            #region Validações

            // The first invalid date stops the search with its own message, so a bad initial date
            // hides any problem with the final one. Order of the two dates is not checked: with
            // the initial date after the final one, SQL BETWEEN matches nothing and the grid comes
            // back empty.
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data Inicial Inválida ! ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data Final Inválida ! ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion


            // The texts are passed as typed; the conversion to dates happens inside
            // carregaNfEntradaItens.
            carregaNfEntradaItens(ctl_data_inicial.Text, ctl_data_final.Text);
        }
        /// <summary>
        /// Repricing button: after a Yes on the confirmation, passes the grid control itself to
        /// NfEntradaBll.RemarcacaoPreco, so what gets repriced depends on the rows the grid holds
        /// at that moment, including prices refreshed by the item dialogs.
        /// </summary>
        private void btnRemarcar_Click(object sender, EventArgs e)
        {
            try
            {
                // Created before the confirmation, so the business object exists even when the
                // user answers No and nothing is done.
                NfEntradaBll NfEntradaB = new NfEntradaBll();
                if (MessageBox.Show("Deseja realmente remarcar os preços?", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The wait cursor covers the repricing call; both the normal path and the
                    // catch below set it back to Default.
                    this.Cursor = Cursors.WaitCursor;
                    // A false result shows no message and leaves the grid as it is; only true
                    // leads to the success message and a new search.
                    if (NfEntradaB.RemarcacaoPreco(gridItensNota))
                    {
                        MessageBox.Show("Preços remarcadados com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Re-running the search with the current filters reloads the grid from the
                        // database, so it shows the state left by the repricing.
                        btnBuscar_Click(null, null);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message so the error box does not appear under a
                // wait cursor.
                this.Cursor = Cursors.Default;
                MessageBox.Show("erro " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Start-up: fills the period from the server's clock and shows the competitor price menu
        /// item only for companies in the state of BA.
        /// </summary>
        private void FrmRemarcarPrecoNotas_Load(object sender, EventArgs e)
        {
            // Both bounds take the same server date/time text, so the period starts out as a
            // single day as the mask keeps it.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            // UteisEmpresa.Estado is compared case-sensitively to "BA"; any other value, including
            // a lower-case one, hides the menu item.
            if (UteisEmpresa.Estado == "BA")
                miConsultarPrecoDaHora.Visible = true;
            else
                miConsultarPrecoDaHora.Visible = false;
        }

        /// <summary>
        /// F2 in the supplier name box opens the supplier search; every other key is left to the
        /// text box.
        /// </summary>
        private void ctl_fornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // The name text typed so far is passed into the search dialog as its starting
                // text.
                carregaPesquisaFornecedor();
            }
        }

        /// <summary>
        /// Opens the shared search dialog over suppliers and stores the chosen code in the hidden
        /// id box. The hashtable maps each label the user can search by to the SQL column behind
        /// it, and the column list sets width and alignment for the result grid.
        /// </summary>
        void carregaPesquisaFornecedor()
        {

            // Keys are the labels shown to the user and values are the aliased columns of the
            // query below, so an alias renamed in the query must be renamed here too.
            Hashtable FornecedorHash = new Hashtable();
            FornecedorHash.Add("Código", "P.pessoa_id");
            FornecedorHash.Add("Nome", "P.nome_pessoa");
            FornecedorHash.Add("Razão Social", "P.razao_social");
            FornecedorHash.Add("CPF|CNPJ", "PD.cpfcnpj");
            FornecedorHash.Add("IE", "PD.IE");
            FornecedorHash.Add("Cidade", "c.nome_cidade");
            FornecedorHash.Add("UF", "c.estado");

            FormataColunaDataGrid RmColuna = null;
            // Column layouts for the dialog's result grid, in the order of the query's seven
            // selected columns.
            List<FormataColunaDataGrid> Coluna = new List<FormataColunaDataGrid>();

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "Código";
            RmColuna.TamanhoColuna = "90";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "X";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "Nome";
            RmColuna.TamanhoColuna = "350";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "Razão Social";
            RmColuna.TamanhoColuna = "350";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "CPF|CNPJ";
            RmColuna.TamanhoColuna = "120";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "I.E.";
            RmColuna.TamanhoColuna = "120";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "Cidade";
            RmColuna.TamanhoColuna = "120";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);

            //FORMATA GRADE
            RmColuna = new FormataColunaDataGrid();
            RmColuna.NomeColuna = "UF";
            RmColuna.TamanhoColuna = "20";
            RmColuna.FormatoColuna = "";
            RmColuna.InvisivelColuna = "";
            RmColuna.TravarColuna = "";
            RmColuna.AlinharColuna = "";
            Coluna.Add(RmColuna);
            // Only rows with tipo_fornecedor = 'S', inativo = 'N' and a positive pessoa_id are
            // offered. The INNER JOINs also drop any person lacking a document row, an address row
            // or an address whose codibge matches a city.
            string Query = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj , PD.IE, C.nome_cidade, c.estado FROM pessoa P (NOLOCK)   " +
                "INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)    INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)    INNER JOIN cidade C " +
                "ON (C.cod_cidade = PE.codibge)  WHERE tipo_fornecedor = 'S' and inativo = 'N' and P.pessoa_id > 0 ";

            // "Razão Social" and "P.nome_pessoa" are passed as the dialog's default label and
            // column, and ctl_fornecedor.Text seeds the search.
            FORMSPADRAO.FrmPesquisaPadrao Fornecedor = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfEntradaDetalhe", "detalhe", FornecedorHash, ctl_fornecedor.Text, "Código Fornecedor", "pessoa", Coluna, Query, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
            // Modal: the code below runs only after the dialog closes.
            Fornecedor.ShowDialog();
            // The selection comes back through the static ConfiguracaoSistema.CodigoSelecionado,
            // not from the dialog instance. Writing it into the hidden id box raises its
            // TextChanged event, which looks up and shows the supplier name; if the value equals
            // the current text, no event is raised and the name stays as it was.
            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            // Returns focus to the name box so F2 can be pressed again right away.
            ctl_fornecedor.Focus();
        }

        /// <summary>
        /// Keeps the visible supplier name in step with the hidden id box that the search filter
        /// actually reads; typing a name by hand does not change the filter.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty id, numeric or not, goes to buscaFornecedor, which decides what to
            // show.
            if (ctl_fornecedor_id.Text != "")
            {
                buscaFornecedor(ctl_fornecedor_id.Text);
            }
            else
            {
                // An emptied id also empties the name, so both boxes agree that no supplier filter
                // is set.
                ctl_fornecedor.Text = "";
            }
        }

        /// <summary>
        /// Fills ctl_fornecedor with the name of the supplier whose id is given. Null or empty ids
        /// do nothing; "0" clears the name; a non-numeric id returns and leaves the current name as
        /// it is. Lookup errors are reported in a message box.
        /// </summary>
        void buscaFornecedor(string IdFornecedor)
        {
            if (!string.IsNullOrEmpty(IdFornecedor))
            {

                // An id of "0" counts as no supplier and blanks the name, though the "0" stays in
                // the id box and is still applied as a filter by the search.
                if (IdFornecedor == "0")
                {
                    ctl_fornecedor.Text = "";
                    return;
                }
                else if (!UteisForms.IsNumeric(IdFornecedor))
                {
                    // Non-numeric text ends the lookup without clearing anything, so the name from
                    // an earlier selection can remain on screen.
                    return;
                }
                try
                {
                    // Each lookup opens and disposes its own connection; the form keeps no
                    // connection open between calls.
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        NfEntradaDAO rmEntradaDAO = new NfEntradaDAO(conn);
                        NfEntrada oNfEntrada = null;
                        // int.Parse runs after the IsNumeric test; a numeric string too large for
                        // int throws here and lands in the catch below. The extra condition limits
                        // the lookup to people flagged as suppliers.
                        oNfEntrada = rmEntradaDAO.LocalizarPessoa(int.Parse(IdFornecedor), " tipo_fornecedor = 'S' ");

                        // A null result, such as an id that is not a supplier, clears the name.
                        if (oNfEntrada != null)
                        {
                            ctl_fornecedor.Text = oNfEntrada.Pessoa;
                        }
                        else
                        {
                            ctl_fornecedor.Text = "";
                        }
                        // Close is called inside the using block; the using then disposes the same
                        // SqlConnection on exit.
                        conexaoSQL.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the full item editor for an invoice item and then refreshes that item's row from
        /// the database. Index is the row position in gridItensNota and must still be valid when
        /// the editor closes, which holds because the grid is not rebound meanwhile.
        /// </summary>
        void insereItem(int IdNfEntradaItens, int Index)
        {
            // An item id of 0 is refused with the message shown and no editor is opened.
            if (IdNfEntradaItens == 0)
            {
                MessageBox.Show("Nota importada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The arguments after the id are passed as fixed values; the editor is modal, so the
            // refresh below runs only after it closes.
            FrmNfEntradaItens frmNfEntrada = new FrmNfEntradaItens(IdNfEntradaItens, "S", 0, 0, 0, 0, 0, true);
            frmNfEntrada.ShowDialog();

            // Rereads only the price-related fields of this one row, instead of running the whole
            // search again.
            atualizaLinhaItem(IdNfEntradaItens, Index);

            // Only rows after the first get their current cell restored; for row 0 the grid keeps
            // whichever cell it had.
            if (Index > 0)
            {
                // The current cell is set to cell 6 and then moved to cell 7 of the same row, so
                // the row ends with cell 7 current.
                gridItensNota.CurrentCell = gridItensNota.Rows[Index].Cells[6];
                gridItensNota.CurrentCell = gridItensNota.Rows[Index].Cells[7];
                gridItensNota.Focus();
            }
        }
        /// <summary>
        /// Rereads one item from the database and copies its price fields into the bound DataRow
        /// behind the given grid row, so the grid shows values saved by an editor dialog without
        /// reloading the whole search. Zero ids, out-of-range rows, rows not backed by a
        /// DataRowView and items no longer found all return silently.
        /// </summary>
        private void atualizaLinhaItem(int idNfEntradaItens, int rowIndex)
        {
            // Id 0 is the same value the dialogs refuse, so there is nothing to reread.
            if (idNfEntradaItens == 0) return;
            // Guards against a row index that no longer exists, for example after the grid was
            // emptied while the dialog was open.
            if (rowIndex < 0 || rowIndex >= gridItensNota.Rows.Count) return;

            try
            {
                // The grid rows are backed by the DataTable bound in carregaNfEntradaItens;
                // writing to the DataRow, not to the cells, keeps the data source and the display
                // in agreement.
                var row = gridItensNota.Rows[rowIndex].DataBoundItem as DataRowView;
                if (row == null) return;

                // relê do banco os campos de preco desse item
                POJOS.NfEntradaItens rec = null;
                // A separate connection just for this read, closed and disposed before the grid is
                // touched.
                var conn = new DB.ConexaoSql();
                using (var cs = conn.Open())
                {
                    var dao = new DAO.NfEntradaItensDAO(cs);
                    rec = dao.LocalizarRegistro(idNfEntradaItens);
                    conn.Close();
                }
                // A missing record leaves the row unchanged rather than blanking its prices.
                if (rec == null) return;

                var dr = row.Row;
                var cols = dr.Table.Columns;

                // Each field is written only when the table has a column of that name, so a change
                // to the SELECT aliases silently turns an assignment into a no-op instead of
                // throwing.
                if (cols.Contains("preco_venda_sugerido")) dr["preco_venda_sugerido"] = rec.preco_venda_sugerido;
                if (cols.Contains("preco_venda_atual")) dr["preco_venda_atual"] = rec.preco_venda_atual;
                if (cols.Contains("preco_custo_final")) dr["preco_custo_final"] = rec.preco_custo_final;
                if (cols.Contains("preco_custo_liquido")) dr["preco_custo_liquido"] = rec.preco_custo_liquido;
                // The SELECT lists EI.preco_custo_liquido twice; when the table carries the second
                // copy under this name, it is given the same value as the first.
                if (cols.Contains("preco_custo_liquido1")) dr["preco_custo_liquido1"] = rec.preco_custo_liquido;
                if (cols.Contains("margem_lucro")) dr["margem_lucro"] = rec.margem_lucro;

                // Forces the row to be repainted, which also raises RowPrePaint and reapplies the
                // row colours.
                gridItensNota.InvalidateRow(rowIndex);
            }
            catch (Exception ex)
            {
                // Errors here only affect the display; the data saved by the dialog is not
                // touched.
                MessageBox.Show("ERRO ao atualizar a linha da grade: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Double-clicking anywhere on the grid opens the short repricing dialog for the current
        /// row.
        /// </summary>
        private void gridItensNota_DoubleClick(object sender, EventArgs e)
        {
            AbrirEdicaoEnxuta();
        }

        /// <summary>
        /// Opens FrmRemarcarPrecoItemEnxuto for the current grid row and, once it closes, refreshes
        /// that row's prices from the database. Does nothing on an empty grid or without a current
        /// row.
        /// </summary>
        private void AbrirEdicaoEnxuta()
        {
            // Both conditions are needed: a grid can report rows while CurrentRow is still null.
            if (gridItensNota.RowCount <= 0 || gridItensNota.CurrentRow == null)
                return;

            // Cells[0] holds the item id; a null or non-numeric value makes int.Parse throw, and
            // this method has no catch of its own.
            int idNfEntradaItens = int.Parse(gridItensNota.CurrentRow.Cells[0].Value.ToString());
            // Same refusal for id 0 as in insereItem.
            if (idNfEntradaItens == 0)
            {
                MessageBox.Show("Nota importada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The row index is captured before the dialog opens so the refresh targets the same
            // row afterwards.
            int index = gridItensNota.CurrentRow.Index;
            string ean = "";
            // The second dialog argument is the value of cell 8 when the row has more than eight
            // cells and the cell is not null; otherwise an empty string is passed.
            if (gridItensNota.CurrentRow.Cells.Count > 8 && gridItensNota.CurrentRow.Cells[8].Value != null)
                ean = gridItensNota.CurrentRow.Cells[8].Value.ToString();

            // The using disposes the modal dialog after it closes.
            using (var frm = new FrmRemarcarPrecoItemEnxuto(idNfEntradaItens, ean))
            {
                frm.ShowDialog();
            }

            // The refresh runs whatever the dialog's outcome, since the dialog result is not read.
            atualizaLinhaItem(idNfEntradaItens, index);

            // As in insereItem, the first row is left without repositioning; other rows get cell 6
            // as the current cell.
            if (index > 0)
            {
                gridItensNota.CurrentCell = gridItensNota.Rows[index].Cells[6];
                gridItensNota.Focus();
            }
        }

        /// <summary>
        /// Context menu action: passes the current row's invoice id to MenuSistema.menuPrincipal
        /// under the name of FrmNfEntradaDetalhe, then opens the full item editor for the row's
        /// item.
        /// </summary>
        private void EditarItemNaNota()
        {
            if (gridItensNota.RowCount <= 0 || gridItensNota.CurrentRow == null)
                return;

            // Cells[1] is the invoice id; ToString never returns null here, so the later null
            // check always keeps the key as is.
            string key = gridItensNota.CurrentRow.Cells[1].Value.ToString();
            Form FormBase = null;
            // The instance is built so its Name can be read for the menu call that follows; it is
            // not shown from here.
            FormBase = new FrmNfEntradaDetalhe();
            // The form name is prefixed with "ESTOQUE." and passed along with the invoice id and
            // the "RETAGUARDA" text.
            MenuSistema.menuPrincipal("ESTOQUE." + FormBase.Name, key != null ? key : "", "RETAGUARDA");

            // RowIndex of the row's first cell is the current row's index.
            int index = gridItensNota.CurrentRow.Cells[0].RowIndex;

            // Stored in the field before the call; insereItem receives the same value as an
            // argument.
            IdNfEntradaItens = int.Parse(gridItensNota.CurrentRow.Cells[0].Value.ToString());

            // The item editor opens after the menuPrincipal call has returned.
            insereItem(IdNfEntradaItens, index);
        }

        /// <summary>
        /// Makes a right-click select the clicked row before the context menu appears, because both
        /// menu actions act on gridItensNota.CurrentRow.
        /// </summary>
        private void gridItensNota_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored, so right-clicking a column
            // header leaves the selection as it was.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                gridItensNota.ClearSelection();
                gridItensNota.Rows[e.RowIndex].Selected = true;
                // A click on the row header has ColumnIndex -1, so cell 0 of that row is used to
                // make the row current.
                gridItensNota.CurrentCell = gridItensNota.Rows[e.RowIndex].Cells[e.ColumnIndex >= 0 ? e.ColumnIndex : 0];
            }
        }

        /// <summary>
        /// Menu action that delegates to EditarItemNaNota.
        /// </summary>
        private void miEditarItemNota_Click(object sender, EventArgs e)
        {
            EditarItemNaNota();
        }

        /// <summary>
        /// Opens FrmConsultaPrecoDaHora for the current row, using cell 6 as the EAN and cell 8 as
        /// the description. The menu item is visible only when the company's state is BA, as set in
        /// the Load handler.
        /// </summary>
        private void miConsultarPrecoDaHora_Click(object sender, EventArgs e)
        {
            // Same guard as the other row actions: no rows or no current row means nothing to
            // query.
            if (gridItensNota.RowCount <= 0 || gridItensNota.CurrentRow == null)
                return;

            string ean = "";
            // Trims before parsing so padding around the code does not make the parse fail.
            if (gridItensNota.CurrentRow.Cells[6].Value != null)
                ean = gridItensNota.CurrentRow.Cells[6].Value.ToString().Trim();

            double tmpEan;
            // Numeric text is normalised through double and formatted without decimals, which
            // drops leading zeros: "000123" becomes "123". Whole numbers of up to 15 digits
            // round-trip exactly through double. Text that does not parse becomes an empty EAN.
            if (!string.IsNullOrEmpty(ean) && double.TryParse(ean, out tmpEan))
                ean = tmpEan.ToString("0");
            else
                ean = "";

            string descricao = "";
            // The description is taken only when the row has more than eight cells and cell 8 is
            // not null.
            if (gridItensNota.CurrentRow.Cells.Count > 8 && gridItensNota.CurrentRow.Cells[8].Value != null)
                descricao = gridItensNota.CurrentRow.Cells[8].Value.ToString().Trim();

            // The query needs at least one of the two: an EAN other than empty or "0", or a
            // non-empty description. A row with a zero EAN but a description still goes ahead.
            if ((string.IsNullOrEmpty(ean) || ean == "0") && string.IsNullOrEmpty(descricao))
            {
                MessageBox.Show("Este item nao tem EAN nem descricao para consultar no Preco da Hora.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Either argument can be empty here, but not both.
            using (var frm = new FrmConsultaPrecoDaHora(ean, descricao))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens FrmRemarcarPrecoLojas, preselecting the invoice of the current row when there is
        /// one.
        /// </summary>
        private void btnRemarcarLojas_Click(object sender, EventArgs e)
        {
            // 0 means no invoice is preselected.
            int idNotaSelecionada = 0;
            if (gridItensNota.RowCount > 0 && gridItensNota.CurrentRow != null &&
                gridItensNota.CurrentRow.Cells[1].Value != null)
            {
                // A value that does not parse leaves idNotaSelecionada at 0, which falls back to
                // the parameterless constructor below.
                int.TryParse(gridItensNota.CurrentRow.Cells[1].Value.ToString(), out idNotaSelecionada);
            }

            // Only a positive invoice id from Cells[1] selects the constructor that takes it;
            // every other case uses the parameterless one.
            var frm = idNotaSelecionada > 0
                ? new FrmRemarcarPrecoLojas(idNotaSelecionada)
                : new FrmRemarcarPrecoLojas();
            frm.ShowDialog();
        }

        /// <summary>
        /// Colours grid rows from two cells of each row. A row whose cell 36 reads "N" gets a light
        /// yellow background with red text; otherwise cell 34 reading "S" gives black text and
        /// anything else gives blue text. The tests are in that order, so a row matching both takes
        /// the yellow and red style.
        /// </summary>
        private void gridItensNota_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Each call walks every row of the grid rather than only the row in e.RowIndex, so a
            // repaint of any single row restyles all of them.
            foreach (DataGridViewRow row in gridItensNota.Rows)
            {
                // The indices are positions in the SELECT of carregaNfEntradaItens; reordering
                // that query changes which values these tests read. A DBNull value converts to an
                // empty string and falls through to the next test.
                if (row.Cells[36].Value.ToString() == "N")
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    row.DefaultCellStyle.ForeColor = Color.Red;
                    continue;
                }

                // Only reached when cell 36 is not "N"; the background set by the previous branch
                // is not reset here.
                if (row.Cells[34].Value.ToString() == "S")
                {
                    row.DefaultCellStyle.ForeColor = Color.Black;
                    continue;
                }
                // The default for every row matching neither test is blue text on the row's
                // current background.
                row.DefaultCellStyle.ForeColor = Color.Blue;
            }
        }
    }
}
