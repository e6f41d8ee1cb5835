/*
 * Windows Forms detail screen for a purchase order that loads an order when a numeric code lands
 * in txtCodigo, either typed or copied from Tag on load. The load fills the header fields and
 * binds the item rows to gridItensPedido, then sums the grid's line totals into ctl_total_pedido.
 * Saving is a two-step sequence: SalvarRegistro writes the header through rmPedidoCompraDAO inside
 * the shared transaction tran and records the header id in IdNota; SalvarRegistroItem then writes
 * one item against that IdNota through rmPedidoCompraItemDAO. Both save methods need the DAO
 * fields and tran assigned first, and SalvarRegistro must run before SalvarRegistroItem so IdNota
 * refers to the right header.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        UteisEstoque rmUteisEstoque;
        /// <summary>
        /// Both DAO fields start null and are only called from the save methods together with tran,
        /// so they must be assigned before SalvarRegistro or SalvarRegistroItem runs; otherwise the
        /// save fails inside its try and returns false after showing the error.
        /// </summary>
        DAO.PedidoCompraItemDAO rmPedidoCompraItemDAO = null;
        DAO.PedidoCompraDAO rmPedidoCompraDAO = null;
        SqlTransaction tran;
        SqlConnection conn;
        DB.ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN = null;

        private String Filtro = "";

        DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        /// <summary>
        /// Holds one column description per field of the item query, in the same order as the
        /// SELECT in carregaPedidoItens; formataPedidoItens clears and rebuilds it on every load.
        /// </summary>
        readonly List<UTEIS.FormataColunaDataGrid> al_colunasPedidoCompraItens = new List<UTEIS.FormataColunaDataGrid>();
        readonly List<UTEIS.FormataColunaDataGrid> al_colunasRepresentante = new List<UTEIS.FormataColunaDataGrid>();
        readonly List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Header id that items are saved under: SalvarRegistro sets it from txtCodigo or from the
        /// header object after insert or update, and SalvarRegistroItem copies it into each item's
        /// IdPedidoCompra.
        /// </summary>
        private int IdNota;
        private string CpfCnpj = "";
        private string IE = "";
        private string UnVenda = "";
        public string CodigoUf { get; private set; }
        public string Contribuinte { get; private set; }

        private System.ComponentModel.IContainer components;
        private TabControl PedidoCompra;
        private TabPage tabPedido;
        private GroupBox groupBox2;
        private TextBox txtEstado;
        private Label label2;
        private DataGridView gridItensPedido;
        private TextBox txtFornecedor;
        private TextBox txtCodFornecedor;
        private Label label23;
        private TextBox txtCodigo;
        private Label label1;
        private Label label8;
        private MaskedTextBox txtEntrega;
        private Label label7;
        private MaskedTextBox txtPrevisao;
        private Label label3;
        private MaskedTextBox txtEmissao;
        private GroupBox gbInformacao;
        private RichTextBox txtObservacao;
        private Label label9;
        private Button btnImportarCotacao;
        private TabPage tabSugestaoCompra;
        private GroupBox groupBox1;
        private Label label10;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox ctl_produto_id;
        private Label lbl_produto_id;
        private TextBox ctl_ean;
        private TextBox txtProduto;
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private Label label13;
        private MaskedNumber.MaskedNumber ctl_icms_credito;
        private MaskedNumber.MaskedNumber ctl_icms_st;
        private Label label12;
        private MaskedNumber.MaskedNumber ctl_ipi;
        private Label label11;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private MaskedNumber.MaskedNumber ctl_total_item;
        private MaskedNumber.MaskedNumber txtIpi;
        private Label label14;
        private MaskedNumber.MaskedNumber txtFrete;
        private Label label15;
        private MaskedNumber.MaskedNumber ctl_total_pedido;
        private Label label16;
        private MaskedNumber.MaskedNumber txtIcmsST;
        private Label label17;
        private TextBox ctl_sigla_saida;
        private TextBox ctl_sigla_entrada;
        private MaskedNumber.MaskedNumber txtQtdeEmb;
        private ComboBox txtRepresentante;
        private TextBox txtUnidade;
        private TextBox ctl_pedido_compra_item_id;
        private MaskedNumber.MaskedNumber ctl_frete;
        private Label label18;
        private Button btnImprimir;
        private Button btnExcluirItem;
        private Label lbl_comprador;
        private Label label19;
        private Label lblSituacaoNota;
        private Label label49;
        private TextBox ctl_prazo_entrega;
        private Label label20;
        private Button btnNovoItem;
        private ComboBox txtFormaPagamento;
        private Label lblForma1;
        private ComboBox txtCondicaoPagamento;
        private Label label60;
        private Button btnBaixar;
        private GroupBox gbPrevisao;
        private Label label21;
        private TextBox ctl_MGD;
        private Label label22;
        private TextBox ctl_dias_cobertura;
        private GroupBox gbFiltro;
        private Label lblFabricante;
        private PictureBox pictureBox1;
        private TextBox ctl_fabricante_id;
        private Label lblFornecedor;
        private PictureBox pictureBox2;
        private TextBox ctl_fornecedor_id;
        private Button button11;
        private ComboBox ctl_localizacao_id;
        private Label label24;
        private Button button9;
        private Button button8;
        private Label label25;
        private Label label26;
        private Button button5;
        private ComboBox ctl_categoria_id;
        private Button button4;
        private ComboBox ctl_subgrupo_id;
        private Button button3;
        private ComboBox ctl_grupo_id;
        private Button button2;
        private ComboBox ctl_secao_id;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label lblSecao;
        private DataGridView gridItensNota;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Button btnGerarPedido;
        private Button btnFiltrarSugestao;
        private Button button1;
        private Button btnConferenciaCega;
        private Button btnBuscaPorForncedor;
        private CheckBox ctl_arredonar_quantidade_sugerida;
        private GroupBox groupBox3;
        private RadioButton ctl_origem_compra;
        private RadioButton ctl_origem_venda;
        private Button btnImportarColetor;

        public FrmPedidoCompraDetalhe()
        {
            // The controls must exist before the two helpers walk the Controls collection, so
            // InitializeComponent has to come first.
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Runs on every change of txtCodigo, including the assignment from Tag in the Load
        /// handler. Empty or non-numeric text is ignored; a numeric code with no matching header
        /// leaves the form as it was; a match loads the items, then the header fields, status,
        /// total and buyer. Any exception is shown in a message box and the form keeps whatever was
        /// filled up to that point.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCodigo.Text))
            {
                if (!UteisForms.IsNumeric(txtCodigo.Text))
                    return;
                
                try
                {
                    // A local connection object for the lookup, distinct from the class fields of
                    // the same names; the using block disposes the connection when the lookup
                    // ends.
                    DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        DAO.PedidoCompraDAO pedidoCompraDAO = new DAO.PedidoCompraDAO(conn);

                        POJOS.PedidoCompra rmPedidoCompra = null;

                        rmPedidoCompra = pedidoCompraDAO.LocalizarRegistro(int.Parse(txtCodigo.Text));

                        if (rmPedidoCompra != null)
                        {
                            // Items are bound and formatted before the header fields are filled,
                            // because carregaValores further down sums the rows that are now in
                            // the grid.
                            carregaPedidoItens(int.Parse(txtCodigo.Text));
                            formataPedidoItens();

                            // Each date is copied only when its text form is not blank, so a value
                            // that renders as an empty string leaves the masked box with its
                            // previous content.
                            if (rmPedidoCompra.DataPrevisaoEntrega.ToString().Trim() != "") txtPrevisao.Text = rmPedidoCompra.DataPrevisaoEntrega.ToString();
                            if (rmPedidoCompra.DataEmissao.ToString().Trim() != "") txtEmissao.Text = rmPedidoCompra.DataEmissao.ToString();
                            if (rmPedidoCompra.DataEntrega.ToString().Trim() != "") txtEntrega.Text = rmPedidoCompra.DataEntrega.ToString();
                            
                            txtCodFornecedor.Text = rmPedidoCompra.IdFornecedor.ToString();
                            txtFornecedor.Text = rmPedidoCompra.Pessoa;
                            txtEstado.Text = rmPedidoCompra.Estado;
                            // This stored total is replaced a few lines later by carregaValores
                            // with the sum of the grid's line totals.
                            ctl_total_pedido.Text = rmPedidoCompra.ValorPedidoCompra.ToString();
                            txtFrete.Text = rmPedidoCompra.ValorFrete.ToString();
                            txtIpi.Text = rmPedidoCompra.ValorIpi.ToString();
                            txtIcmsST.Text = rmPedidoCompra.ValorIcmsSt.ToString();
                            txtObservacao.Text = rmPedidoCompra.Observacao;
                            txtRepresentante.SelectedValue = rmPedidoCompra.IdRepresentante.ToString();
                            txtFormaPagamento.SelectedValue = rmPedidoCompra.IdFormaPagamento.ToString();
                            txtCondicaoPagamento.SelectedValue = rmPedidoCompra.IdCondicaoPagamento.ToString();

                            // Status "A" shows as Aberto in red, "F" as Fechado in blue, and any
                            // other value, null included, falls to Baixado in black.
                            if (rmPedidoCompra.StatusPedidoCompra == "A")
                            {
                                lblSituacaoNota.Text = "Aberto";
                                lblSituacaoNota.ForeColor = System.Drawing.Color.Red;
                            }
                            else if (rmPedidoCompra.StatusPedidoCompra == "F")
                            {
                                lblSituacaoNota.Text = "Fechado";
                                lblSituacaoNota.ForeColor = System.Drawing.Color.Blue;
                            }
                            else
                            {
                                lblSituacaoNota.Text = "Baixado";
                                lblSituacaoNota.ForeColor = System.Drawing.Color.Black;
                            }

                            carregaValores();

                            // Replaces the buyer shown by the Load handler (the current user) with
                            // the user who created this order.
                            RetornaComprador(rmPedidoCompra.IdUsuarioCadastro);


                            // Calls the leave handler directly with null sender and args to rerun
                            // its logic for the date just loaded, so that handler must not depend
                            // on either argument.
                            txtPrevisao_Leave(null, null);
                                                        
                        }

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
        /// Totals the order from the grid rather than from the header: adds column 14 of each row,
        /// which is the Total alias of the item query. For example, rows of 56.00 and 20.50 give
        /// 76.50; an empty grid gives 0. Convert.ToDecimal returns 0 for a null reference but
        /// throws on a DBNull cell.
        /// </summary>
        private void carregaValores()
        {
            decimal totalPedido = 0;

            int linha = 0;
            linha = 0;
            while (linha < gridItensPedido.Rows.Count)
            {
                totalPedido += Convert.ToDecimal(gridItensPedido.Rows[linha].Cells[14].Value);
                linha++;
            }

            ctl_total_pedido.Text = totalPedido.ToString();
        }


        /// <summary>
        /// Reads the order's items with their product data and unit abbreviations and binds the
        /// result to gridItensPedido. Column order matters: formataPedidoItens describes the
        /// columns by position, and carregaValores reads the Total at index 14. Total is quantity
        /// times supplier cost plus the stored freight, IPI, ICMS and ICMS ST amounts; for example
        /// 10 × 5.00 + 2 + 3 + 0 + 1 = 56.00.
        /// </summary>
        private void carregaPedidoItens(int IdPedidoCompra)
        {
            // NOLOCK lets these reads skip waiting on locks held by other transactions, so rows
            // not yet committed elsewhere can appear in the grid.
            string sql = "SELECT EI.pedido_compra_itens_id "
                            + ", EI.produto_id "
                            + ", P.ean_principal "
                            + ", P.ncm "
                            + ", P.nome_produto "
                            + ", EI.quantidade "
                            + ", U.sigla_entrada "
                            + ", EI.quantidade_embalagem "
                            + ", U.sigla_saida "
                            + ", EI.valor_frete "
                            + ", EI.valor_ipi "
                            + ", EI.valor_icms "
                            + ", EI.valor_icms_st "
                            + ", EI.preco_custo_fornecedor "
                            + ", (EI.quantidade * EI.preco_custo_fornecedor) + " 
                            + " EI.valor_frete + "
                            + " EI.valor_ipi + "
                            + " EI.valor_icms + "
                            + " EI.valor_icms_st as Total "
                            + ", ei.local_estoque_id "
                            + ", EI.consolida_estoque "
                        + " FROM pedido_compra_itens EI (NOLOCK) "
                            + "  INNER JOIN produto P (NOLOCK) ON (P.produto_id = EI.produto_id)"
                            + "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = EI.unidademedida_id)"
                        + " WHERE EI.pedido_compra_id = " + IdPedidoCompra.ToString();

            // Opens its own connection, separate from the one used by the caller for the header
            // lookup, and binds the table returned by getDataTable as the grid source.
            using (SqlConnection conn = new DB.ConexaoSql().Open())
            {
                DAO.PedidoCompraItemDAO PedidoCompraItemDAO = new DAO.PedidoCompraItemDAO(conn);
                gridItensPedido.DataSource = PedidoCompraItemDAO.getDataTable(sql);
            }
        }

        /// <summary>
        /// Builds the seventeen column descriptions, one per field of the item query and in the
        /// same order, then hands them to formataGrade1 for gridItensPedido. Each entry sets a
        /// header text, width, numeric format ("N2" for quantities and amounts) and three flags
        /// that are either "x" or empty.
        /// </summary>
        private void formataPedidoItens()
        {
            // Clearing first keeps repeated loads from appending a second set of descriptions
            // after the first.
            al_colunasPedidoCompraItens.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idProduto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NCM";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "uC";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Q/Emb";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "uV";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Frete";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IPI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dif.ICMS";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ICMS ST";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Custo";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            // Matches the Total alias at index 14, the column carregaValores adds up.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tot.Liq";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = ""; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = "x"; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);


             formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consolida Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.TravarColuna = "x"; // DEVE SER explicito
            formataColunaDataGrid.AlinharColuna = ""; // DEVE SER explicito
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            // Must run after carregaPedidoItens has bound the data, since it formats the grid's
            // current columns.
            UteisForms.formataGrade1(gridItensPedido, al_colunasPedidoCompraItens);
        }

        /// <summary>
        /// Prepares the form: hides one origin option, clears the filter labels, fills the combos,
        /// resets subgroup and category, and shows the current user as buyer. The combos are filled
        /// before txtCodigo is set, so the SelectedValue assignments made during the order load
        /// have items to match.
        /// </summary>
        private void FrmPedidoCompraDetalhe_Load(object sender, EventArgs e)
        {
            ctl_origem_compra.Visible = false;
            lblFabricante.Text = "";
            lblFornecedor.Text = "";

            carregaCombo();
            LimpaSubGrupo();
            LimpaCategoria();
            RetornaComprador(POJOS.ConfigRetaguarda.IdUsuario);

            // Tag carries the code of the order to open; null or empty means a new order.
            string codigo = Tag?.ToString() ?? "";

            if (codigo != "")
            {
                // Setting the text fires txtCodigo_TextChanged, which performs the whole order
                // load.
                txtCodigo.Text = codigo;
            }

            txtCodFornecedor.Focus();

            // Only a new order gets the server date as emission date; a loaded order takes its
            // date from the record.
            if (txtCodigo.Text == "")
                txtEmissao.Text = UteisForms.DataServidor().ToString();
        }

        /// <summary>
        /// Looks up the supplier on every non-empty change, which also happens when a loaded order
        /// writes its supplier code into the box.
        /// </summary>
        private void txtCodFornecedor_TextChanged(object sender, EventArgs e)
        {
            if (txtCodFornecedor.Text != "")
            {
                buscaFornecedor(txtCodFornecedor.Text);
            }
        }

        /// <summary>
        /// Writes the order header and sets IdNota. With origem 1 and an existing code it only sets
        /// IdNota from txtCodigo and returns true without writing anything. Otherwise it builds the
        /// header from the form, inserts it when txtCodigo is empty or updates it otherwise, all
        /// inside tran. Any exception ends in a message box and false.
        /// </summary>
        private Boolean SalvarRegistro(int origem)
        {
            try
            {
                try
                {
                    if (origem == 1 && txtCodigo.Text != "")
                    {
                        IdNota = Convert.ToInt32(txtCodigo.Text);
                        return true;
                    }

                    // INFORMA O IDNOTA CASO O USUARIO VOLTE PARA ABA CADASTRO
                    if (txtCodigo.Text != "")
                    {
                        IdNota = Convert.ToInt32(txtCodigo.Text);
                    }

                    POJOS.PedidoCompra rmPedidoCompra = new POJOS.PedidoCompra();

                    // A cast of an empty selection throws here, unlike the payment condition
                    // below, which maps no selection to -1.
                    rmPedidoCompra.IdRepresentante = (int)txtRepresentante.SelectedValue;
                    // Empty supplier code or incomplete dates make these conversions throw, which
                    // ends the save with false.
                    rmPedidoCompra.IdFornecedor = Convert.ToInt32(txtCodFornecedor.Text);
                    rmPedidoCompra.IdNaturezaOperacao = 2;
                    rmPedidoCompra.DataPrevisaoEntrega = Convert.ToDateTime(txtPrevisao.Text);
                    rmPedidoCompra.DataEmissao = Convert.ToDateTime(txtEmissao.Text);
                    rmPedidoCompra.Observacao = txtObservacao.Text;

                    // Only ICMS ST, freight and IPI come from the form's totals boxes, and the
                    // order value from ctl_total_pedido; the other bases and amounts are fixed at
                    // zero.
                    rmPedidoCompra.BaseIcms = 0;
                    rmPedidoCompra.BaseIcmsSt = 0;
                    rmPedidoCompra.BaseCofins = 0;
                    rmPedidoCompra.BasePis = 0;
                    rmPedidoCompra.ValorDespesaFinanceira = 0;
                    rmPedidoCompra.ValorInss = 0;
                    rmPedidoCompra.ValorIcms = 0;
                    rmPedidoCompra.ValorIcmsSt = txtIcmsST.Value;
                    rmPedidoCompra.ValorCofins = 0;
                    rmPedidoCompra.ValorPis = 0;
                    rmPedidoCompra.ValorBonificacao = 0;
                    rmPedidoCompra.ValorIss = 0;
                    rmPedidoCompra.ValorFrete = txtFrete.Value;
                    rmPedidoCompra.ValorDespesas = 0;
                    rmPedidoCompra.ValorIpi = txtIpi.Value;
                    rmPedidoCompra.ValorSeguro = 0;
                    rmPedidoCompra.ValorDesconto = 0;
                    rmPedidoCompra.ValorDescontoDigitado = 0;
                    rmPedidoCompra.ValorSeguroDigitado = 0;
                    rmPedidoCompra.ValorFreteDigitado = 0;
                    rmPedidoCompra.ValorDespesasDigitado = 0;
                    rmPedidoCompra.ValorProdutos = 0;
                    // When the order was loaded, this box holds the sum of the grid totals
                    // computed by carregaValores.
                    rmPedidoCompra.ValorPedidoCompra = ctl_total_pedido.Value;
                    rmPedidoCompra.ValorDiferenca = 0;

                    // No selected payment condition is stored as -1 rather than leaving the cast
                    // below to fail.
                    if (txtCondicaoPagamento.SelectedIndex == -1)
                    {
                        rmPedidoCompra.IdCondicaoPagamento = -1;
                    }
                    else
                    {
                        rmPedidoCompra.IdCondicaoPagamento = (int)txtCondicaoPagamento.SelectedValue;
                    }

                    rmPedidoCompra.IdFormaPagamento = (int)txtFormaPagamento.SelectedValue;
                    rmPedidoCompra.QuantidadeParcelas = 0;
                    rmPedidoCompra.SubstituicaoTributacaoNaoIncluso = "N";
                    rmPedidoCompra.FreteNaoIncluso = "N";
                    rmPedidoCompra.DespesaNaoIncluso = "N";
                    rmPedidoCompra.SeguroNaoIncluso = "N";
                    rmPedidoCompra.IpiNaoInclusoBaseIcms = "N";
                    rmPedidoCompra.FreteNaoInclusoBaseIcms = "N";
                    rmPedidoCompra.DespesaNaoInclusoBaseIcms = "N";
                    rmPedidoCompra.BloquearMva = "N";
                    rmPedidoCompra.DespesasTotalBruto = "N";
                    rmPedidoCompra.PautaFiscal = "N";
                    rmPedidoCompra.DescontoNaoIncluso = "N";
                    // Every save writes status "A", including an update of an order that was
                    // loaded with another status.
                    rmPedidoCompra.StatusPedidoCompra = "A";
                    rmPedidoCompra.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdUsuario;
                    rmPedidoCompra.IdEmpresa = UTEIS.UteisEmpresa.IdEmpresa;

                    // An empty code means a new header; otherwise the header is updated under the
                    // parsed code, stamped with the server's date and time.
                    if (txtCodigo.Text == "")
                    {
                        rmPedidoCompraDAO.InserirRegistro(rmPedidoCompra, tran);
                    }
                    else
                    {
                        rmPedidoCompra.IdPedidoCompra = Convert.ToInt32(txtCodigo.Text);
                        rmPedidoCompra.DataUltimaAlteracao = UteisForms.DataServidor();
                        rmPedidoCompra.HoraUltimaAlteracao = UteisForms.HoraServidor();                        
                        rmPedidoCompraDAO.AtualizarRegistro(rmPedidoCompra, tran);
                    }
                    // On update this is the parsed code; on insert it is whatever IdPedidoCompra
                    // the object holds after InserirRegistro returns.
                    IdNota = rmPedidoCompra.IdPedidoCompra;
                }
                catch (Exception)
                {
                    // Rethrows to the outer handler, which shows the message and returns false.
                    throw;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one item for the header in IdNota from the item entry controls. All four cost
        /// fields take the typed cost, and the freight, IPI, ICMS ST and ICMS amounts are derived
        /// from rates applied to one gross total. A blank or "0" item id inserts; anything else
        /// updates that item, all inside tran. Any exception ends in a message box and false.
        /// </summary>
        private Boolean SalvarRegistroItem()
        {
            try
            {
                try
                {
                    POJOS.PedidoCompraItem rmPedidoCompraItem = new POJOS.PedidoCompraItem();

                    rmPedidoCompraItem.IdPedidoCompra = IdNota;
                    // An empty or non-numeric product id throws here and ends the save with false.
                    rmPedidoCompraItem.IdProduto = int.Parse(ctl_produto_id.Text);
                    rmPedidoCompraItem.RefFornecedor = "";
                    rmPedidoCompraItem.IdUnidadeMedida = Convert.ToInt32(txtUnidade.Text);
                    rmPedidoCompraItem.Quantidade = ctl_quantidade.Value;
                    rmPedidoCompraItem.QuantidadeEmb = txtQtdeEmb.Value;
                    rmPedidoCompraItem.PrecoCustoFornecedor = ctl_preco_custo.Value;
                    rmPedidoCompraItem.PrecoCustoDescontado = ctl_preco_custo.Value;
                    rmPedidoCompraItem.PrecoCustoLiquido = ctl_preco_custo.Value;
                    rmPedidoCompraItem.PrecoCustoFinal = ctl_preco_custo.Value;
                    rmPedidoCompraItem.PrecoVendaAtual = 0;
                    rmPedidoCompraItem.PrecoVendaSugerido = 0;
                    rmPedidoCompraItem.MargemPadrao = 0;
                    rmPedidoCompraItem.MargemLucro = 0;
                    rmPedidoCompraItem.Markup = 0;

                    // The ICMS rate is 18 minus the typed credit rate when that credit is
                    // positive, and 0 otherwise. For example, a credit of 12 gives 6 and a credit
                    // of 0 gives 0; a credit above 18 gives a negative rate.
                    decimal aliquota = 0;
                    if (ctl_icms_credito.Value > 0)
                    {
                        aliquota = 18 - ctl_icms_credito.Value;
                    }

                    // The gross total is quantity times cost, e.g. 10 × 5.00 = 50.00. Each amount
                    // comes from calculaValor applied to that gross total and its own rate, so all
                    // four share the same base.
                    decimal totalbruto = (ctl_quantidade.Value * ctl_preco_custo.Value);
                    decimal valoripi = UteisForms.calculaValor(totalbruto, ctl_ipi.Value);
                    decimal valorfrete = UteisForms.calculaValor(totalbruto, ctl_frete.Value);
                    decimal valoricmss = UteisForms.calculaValor(totalbruto, ctl_icms_st.Value);
                    decimal valoricms = UteisForms.calculaValor(totalbruto, aliquota);

                    rmPedidoCompraItem.ValorFrete = valorfrete;
                    rmPedidoCompraItem.ValorIpi = valoripi;
                    rmPedidoCompraItem.ValorDespesas = 0;
                    rmPedidoCompraItem.ValorSeguro = 0;
                    rmPedidoCompraItem.ValorDesconto = 0;
                    rmPedidoCompraItem.ValorIcms = valoricms;
                    rmPedidoCompraItem.ValorIss = 0;
                    rmPedidoCompraItem.ValorInss = 0;
                    rmPedidoCompraItem.ValorBonificacao = 0;
                    rmPedidoCompraItem.ValorDespesaFinanceira = 0;
                    rmPedidoCompraItem.ValorIcmsSt = valoricmss;
                    rmPedidoCompraItem.ValorPautaFiscal = 0;
                    rmPedidoCompraItem.ValorAntecipacaoParcial = 0;
                    rmPedidoCompraItem.ValorSimplesNacional = 0;
                    // The rates themselves are stored next to the derived amounts, so a later edit
                    // can show the typed percentages.
                    rmPedidoCompraItem.PercentualFrete = ctl_frete.Value;
                    rmPedidoCompraItem.PercentualIpi = ctl_ipi.Value;
                    rmPedidoCompraItem.PercentualDespesas = 0;
                    rmPedidoCompraItem.PercentualSeguro = 0;
                    rmPedidoCompraItem.PercentualDesconto = 0;
                    rmPedidoCompraItem.PercentualMva = 0;
                    rmPedidoCompraItem.PercentualInss = 0;
                    rmPedidoCompraItem.PercentualAntecipacaoParcial = 0;
                    rmPedidoCompraItem.PercentualDespesaFinanceira = 0;
                    // The typed credit rate is stored as entered, while ValorIcms above used the
                    // derived 18-minus-credit rate.
                    rmPedidoCompraItem.AliquotaIcmCredito = ctl_icms_credito.Value;
                    rmPedidoCompraItem.AliquotaIcmDebito = 0;
                    rmPedidoCompraItem.AliquotaIcmStCredito = ctl_icms_st.Value;
                    rmPedidoCompraItem.AliquotaIcmStDebito = 0;
                    rmPedidoCompraItem.AliquotaIss = 0;
                    rmPedidoCompraItem.AliquotaSimplesNacional = 0;
                    rmPedidoCompraItem.BaseCalcIcmsSimplesNacional = 0;
                    rmPedidoCompraItem.BaseCalcIcms = 0;
                    rmPedidoCompraItem.BaseCalcIcmsSt = 0;

                    rmPedidoCompraItem.BasePis = 0;
                    rmPedidoCompraItem.BaseCofins = 0;

                    // Fixed codes written for every item saved here; they are not read from the
                    // form.
                    rmPedidoCompraItem.Cfop = "1102";
                    rmPedidoCompraItem.Cst = "000";
                    rmPedidoCompraItem.ValorPis = 0;
                    rmPedidoCompraItem.AliquotaPis = 0;
                    rmPedidoCompraItem.ValorCofins = 0;
                    rmPedidoCompraItem.AliquotaCofins = 0;
                    rmPedidoCompraItem.IdTipoPisCofins = 0;
                    rmPedidoCompraItem.CstPisCofins = "";
                    rmPedidoCompraItem.CodNaturezaReceita = "";
                    rmPedidoCompraItem.ReducaoBaseCalculo = 0;
                    // The stock location always comes from the system configuration, not from the
                    // row being edited; a non-numeric setting makes the conversion throw.
                    rmPedidoCompraItem.IdLocalEstoque = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    rmPedidoCompraItem.MarcacaoPreco = "N";
                    rmPedidoCompraItem.DataValidade = null;
                    rmPedidoCompraItem.Lote = "";
                    rmPedidoCompraItem.AliquotaPis = 0;
                    rmPedidoCompraItem.AliquotaCofins = 0;
                    rmPedidoCompraItem.BasePis = 0;
                    rmPedidoCompraItem.BaseCofins = 0;
                    rmPedidoCompraItem.ValorPis = 0;
                    rmPedidoCompraItem.ValorCofins = 0;
                    // Every item saved here reserves stock and is marked as not consolidated.
                    rmPedidoCompraItem.ReservarEstoque = "S";
                    rmPedidoCompraItem.ConsolidaEstoque = "N";
                    
                    // A blank or "0" item id marks an item not yet stored, so it is inserted; any
                    // other value is parsed and updated.
                    if (ctl_pedido_compra_item_id.Text == "0" || ctl_pedido_compra_item_id.Text == "")
                    {
                        rmPedidoCompraItemDAO.InserirRegistro(rmPedidoCompraItem, tran);
                    }
                    else
                    {
                        rmPedidoCompraItem.IdPedidoCompraItem = int.Parse(ctl_pedido_compra_item_id.Text);
                        // Only the update path sets ValorTotal, as quantity times cost without
                        // freight or taxes, which differs from the Total the grid query computes.
                        rmPedidoCompraItem.ValorTotal = ctl_quantidade.Value * ctl_preco_custo.Value;
                        rmPedidoCompraItemDAO.AtualizarRegistro(rmPedidoCompraItem, tran);
                    }

                }
                catch (Exception)
                {
                    throw;
                }

            }
            catch (Exception ex)
            {
                // Shows the error and returns false so the caller can tell the item was not
                // written.
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }

            return true;
        }
    }
}
