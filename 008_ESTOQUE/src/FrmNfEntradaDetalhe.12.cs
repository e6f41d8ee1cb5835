// The piece of FrmNfEntradaDetalhe that no file of the code holds: the constructor, the form-level state the
// other pieces share, and the members they call (loading a note by txtCodigo, the item grid, the payment
// list, the return/transfer note built from this entry, the per-item cost updates). Written from the callers.
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe
    {
        #region Estado do formulário
        /// <summary>
        /// Contribuinte starts as "S". SalvarRegistroSaida sets indFinal to "1" only when it is
        /// "N", so an untouched value yields "0".
        /// </summary>
        private string CodigoUf = "", CpfCnpj = "", IE = "", Contribuinte = "S";
        private string CodigoUfTransportador = "", CpfCnpjTransportador = "", EstadoTransportador = "", IETransportador = "";
        private string CFOP = "", CstIcms = "", CstPisCofins = "", AcaoConhecimento = "S";
        private string tipo_credito_pis_cofins = "", natureza_base_calculo_pis_cofins = "";
        private int IdTipoPisCofins;
        private decimal AliquotaPis, AliquotaCofins, total_perda_boi;
        private int IdNota, IdNfEntradaItens, IdConhecimento, tErro;
        /// <summary>
        /// SalvarRegistroSaida fills these three from the outgoing note it inserts.
        /// SalvarRegistroSaidaItem links its items through IdNotaSaida, so it must run after that
        /// call, in the same transaction.
        /// </summary>
        private int IdNotaSaida, NumeroNotaSaida;
        private string SerieNotaSaida = "";
        private bool BoletoFechado;
        /// <summary>
        /// Both log files live in the folder the executable starts from, whatever the working
        /// directory is.
        /// </summary>
        private readonly string LogFechaNfEntrada = Application.StartupPath + "\\LogFechaNfEntrada.txt";
        private readonly string LogErroImportacaoNotaBalanco = Application.StartupPath + "\\LogErroImportacaoNotaBalanco.txt";

        /// <summary>
        /// excluiTodosItem, atualizaCustoICMSST, atualizaCustoICMSST_rateio and AtualizaDespesa
        /// build their DAOs on conn_TRAN and pass tran, so both fields must already hold an open
        /// connection and its live transaction when those methods are called.
        /// </summary>
        private ConexaoSql conexaoSQL, conexaoSQL_TRAN;
        private SqlConnection conn, conn_TRAN;
        private SqlTransaction tran;

        /// <summary>
        /// CarregaCabecalho replaces this with the object the DAO returned, so it follows the last
        /// note loaded by id.
        /// </summary>
        private NfEntrada nfEntrada = new NfEntrada();
        private NfEntradaItens nfEntradaItens = new NfEntradaItens();
        /// <summary>
        /// SalvarRegistroSaidaItem assigns a fresh instance on each loop pass before filling and
        /// inserting it.
        /// </summary>
        private NfSaidaItens nfSaidaItens;
        private Produto rmProduto;
        private FormaPagamento rmFormaPagamento = new FormaPagamento();
        private NfEntradaPagamento rmNfEntradaPagamento = new NfEntradaPagamento();
        private ContaPagarReceber rmContaPagarReceber;
        private ContaMovimentacao rmContaMovimentacao;
        private readonly ProdutoBll bllProduto = new ProdutoBll();

        private NfEntradaDAO rmEntradaDAO;
        private NfEntradaItensDAO rmDAOItems;
        private NfEntradaPagamentoDAO rmNfEntradaPagamentoDAO;
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private ContaPagarReceberDAO rmContaPagarReceberDAO;
        private ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        private PagamentoDAO rmPagamentoDAO;
        private AuditoriaDAO rmAuditoriaDAO;
        private ManifestacaoNotaDAO rmDAOManifestacao;
        /// <summary>
        /// SalvarRegistroSaida and SalvarRegistroSaidaItem use rmNfSaidaDAO and rmNfSaidaItensDAO
        /// without creating them, so both must be assigned before those calls.
        /// </summary>
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaDocumentosReferenciadosDAO rmDocumentosReferenciadosDAO;

        private FormataColunaDataGrid formataColunaDataGrid, formataColunaDataGridPesquisa;
        /// <summary>
        /// These column lists are scratch buffers handed to UteisForms.formataGrade1.
        /// formataNfSaidaPagamento clears its list before and after use, so repeated calls never
        /// stack columns.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasNfEntradaItens = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasFaturaNova = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasChequeProprio = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasChequeTerceiro = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasNfEntradaPagamento = new List<FormataColunaDataGrid>();
        /// <summary>
        /// txtCodigo_TextChanged refills these lists from the database on every load and binds them
        /// directly as grid data sources.
        /// </summary>
        private readonly List<ContaPagarReceberFaturas> listaFatura = new List<ContaPagarReceberFaturas>();
        private readonly List<ChequeProprio> listaChequeProprio = new List<ChequeProprio>();
        /// <summary>
        /// TotalEntradaPagamento sums the Valor of this list.
        /// </summary>
        private readonly List<NfEntradaPagamento> listaEntradaPagamento = new List<NfEntradaPagamento>();
        #endregion

        public FrmNfEntradaDetalhe()
        {
            // InitializeComponent runs first because RegisterFocusEvents and selecionaTexto walk
            // Controls, which holds nothing until the designer code has added the controls.
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        // The list and the Load handler put the note id here; an empty code is a new note.
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            int id;
            // Any text that is not a whole number, including the empty text of a new note, returns
            // here and leaves whatever the form already shows untouched.
            if (!int.TryParse(txtCodigo.Text, out id))
                return;
            try
            {
                NfEntrada nf;
                // This connection serves only the header lookup and is disposed before the grids
                // load; carregaNfEntradaItens opens its own.
                using (SqlConnection con = new ConexaoSql().Open())
                    nf = new NfEntradaDAO(con).LocalizarRegistro(id);
                if (nf == null)
                {
                    MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                CarregaCabecalho(nf);
                carregaNfEntradaItens(id);
                carregaValores();
                carregaNfEntradaPagamento(id);
                listaFatura.Clear();
                // A null result counts as no invoices. foreach casts every element to
                // ContaPagarReceberFaturas, so an element of another type raises
                // InvalidCastException, which lands in the catch below.
                foreach (ContaPagarReceberFaturas f in carregaFatura(id, "E") ?? new ArrayList()) listaFatura.Add(f);
                // Clearing DataSource first makes the grid rebind even when the same list instance
                // is bound again. With an empty list the grid stays unbound and formatting is
                // skipped.
                gridFatura.DataSource = null;
                if (listaFatura.Count > 0) { gridFatura.DataSource = listaFatura; formataFaturaNova(); }
                listaChequeProprio.Clear();
                foreach (ChequeProprio c in carregaChequeProprio(id, "E") ?? new ArrayList()) listaChequeProprio.Add(c);
                gridChequeProprio.DataSource = null;
                if (listaChequeProprio.Count > 0) { gridChequeProprio.DataSource = listaChequeProprio; formataChequeProprio(); }
                // The third-party cheques are bound straight from the returned ArrayList, so null
                // and an empty list both leave the grid empty.
                ArrayList terceiros = carregaChequeTerceiro(id, "E");
                gridChequeTerceiro.DataSource = null;
                if (terceiros != null && terceiros.Count > 0) { gridChequeTerceiro.DataSource = terceiros; formataChequeTerceiro(); }
                carregaConecimento(id);
            }
            catch (Exception ex)
            {
                // A failure is only shown. Whatever loaded before it, such as the header or
                // earlier grids, stays on screen.
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // The reverse of atualizaNfEntrada: every stored header value back into its box.
        private void CarregaCabecalho(NfEntrada nf)
        {
            nfEntrada = nf;
            txtNaturezaOperacao.Text = nf.natureza_operacao_id.ToString();
            txtModelo.Text = nf.modelo;
            txtSerie.Text = nf.serie;
            txtSubSerie.Text = nf.subserie;
            txtNumNota.Text = nf.numero_nota.ToString();
            txtChaveNfe.Text = nf.chavenfe;
            // A missing date leaves the picker on its previous value, which after a reload can be
            // the date of the note shown before.
            if (nf.data_emissao.HasValue) txtEmissao.Value = nf.data_emissao.Value;
            if (nf.data_entrada.HasValue) txtEntrada.Value = nf.data_entrada.Value;
            txtCodFornecedor.Text = nf.fornecedor_id.ToString();
            ctl_nf_saida_id.Text = nf.nf_saida_id.ToString();
            // Only "F" reads as closed; every other status, null included, shows as open.
            lblSituacaoNota.Text = nf.status_nf_entrada == "F" ? "Fechada" : "Aberto";

            txtTotalProduto.Text = nf.valor_produtos.ToString();
            txtTotalNota.Text = nf.valor_nf.ToString();
            txtFrete.Text = nf.valor_frete.ToString();
            txtIpi.Text = nf.valor_ipi.ToString();
            txtDespesas.Text = nf.valor_despesas.ToString();
            txtSeguro.Text = nf.valor_seguro.ToString();
            txtDescontos.Text = nf.valor_desconto.ToString();
            txtIcms.Text = nf.valor_icms.ToString();
            txtIcmsSt.Text = nf.valor_icms_st.ToString();
            txtIss.Text = nf.valor_iss.ToString();
            txtPis.Text = nf.valor_pis.ToString();
            txtCofins.Text = nf.valor_cofins.ToString();
            txtInss.Text = nf.valor_inss.ToString();
            txtBonificacao.Text = nf.valor_bonificacao.ToString();
            txtDespesaFinanceira.Text = nf.valor_despesa_financeira.ToString();
            txtDiferenca.Text = nf.valor_diferenca.ToString();
            txtBaseIcms.Text = nf.base_icms.ToString();
            txtBaseIcmsSt.Text = nf.base_icms_st.ToString();
            txtBasePis.Text = nf.base_pis.ToString();
            txtBaseCofins.Text = nf.base_cofins.ToString();
            txtFreteDigitado.Text = nf.valor_frete_digitado.ToString();
            txtDespesasDigitado.Text = nf.valor_despesas_digitado.ToString();
            txtSeguroDigitado.Text = nf.valor_seguro_digitado.ToString();
            txtDescontoDigitado.Text = nf.valor_desconto_digitado.ToString();
            txtValorSTDigitado.Text = nf.valor_icms_st_digitado.ToString();
            txtValorICMSDesonerado.Text = nf.valor_icms_desonerado.ToString();
            txtValorFCP_ST.Text = nf.valor_FCP_ST.ToString();
            ctl_valor_frete_nao_incluso.Text = nf.valor_frete_nao_incluso.ToString();
            ctl_valor_despesas_nao_incluso.Text = nf.valor_despesas_nao_incluso.ToString();
            ctl_valor_seguro_nao_incluso.Text = nf.valor_seguro_nao_incluso.ToString();
            ctl_valor_icms_st_nao_incluso.Text = nf.valor_icms_st_nao_incluso.ToString();

            // Flags are stored as "S"/"N" strings; anything other than "S", null included,
            // unchecks the box.
            txtImportada.Checked = nf.nf_importada == "S";
            txtSubNaoNf.Checked = nf.substituicao_tributacao_nao_incluso_nf == "S";
            txtFreteNaoNf.Checked = nf.frete_naoincluso_nf == "S";
            txtDespesasNaoNf.Checked = nf.despesa_naoincluso_nf == "S";
            txtSeguroNaoNf.Checked = nf.seguro_naoincluso_nf == "S";
            txtIpiNaoBc.Checked = nf.ipi_naoincluso_baseicms == "S";
            txtFreteNaoBc.Checked = nf.frete_naoincluso_baseicms == "S";
            txtDespesasNaoBC.Checked = nf.despesa_naoincluso_baseicms == "S";
            txtPautaFiscal.Checked = nf.PautaFiscal == "S";
            txtDescontoNaoIncluso.Checked = nf.desconto_naoincluso_nf == "S";
            ctl_descontar_icms_desonerado.Checked = nf.descontar_icms_desonerado == "S";
            ctl_nao_atualiza_preco_custo.Checked = nf.nao_atualiza_preco_custo == "S";
        }

        // The item grid, one column per position of formataNfEntradaItens; -1 leaves it empty for a new note.
        private void carregaNfEntradaItens(int IdNfEntrada)
        {
            // Grid columns follow this select list by position, and excluiTodosItem reads them by
            // index: 0 item id, 1 product id, 12 CFOP, 14 stock location, 15 previous quantity, 16
            // consolidation flag, 35 average cost, 42 unit quantity. Inserting or reordering a
            // column here shifts those indices. sub_total is quantity times supplier cost rounded
            // to 2 places, e.g. 3 × 1.335 = 4.005 gives 4.01.
            const string sql = @"SELECT I.nf_entrada_itens_id, I.produto_id, P.ean_principal, I.ref_fornecedor, P.nome_produto,
 I.quantidade, U.sigla_entrada, I.quantidade_embalagem, I.preco_custo_fornecedor,
 ROUND(I.quantidade * I.preco_custo_fornecedor, 2) AS sub_total, I.valor_desconto, I.valor_total, I.cfop, I.cst,
 I.local_estoque_id, I.quantidade_anterior, I.consolida_estoque, I.valor_frete, I.valor_despesas, I.valor_seguro, I.valor_ipi,
 I.base_calc_icms, I.reducao_base_caulculo, I.aliquota_icms_credito, I.valor_icms, I.base_calc_icms_st, I.valor_icms_st,
 I.base_cofins, I.valor_cofins, I.base_pis, I.valor_pis, I.tipo_pis_cofins_id, I.cst_pis_cofins, I.cod_natureza_receita,
 I.marcacao_preco, P.custo_medio, I.conferido, I.valor_despesa_financeira, I.valor_bonificacao, I.unidademedida_id,
 I.preco_venda_atual, I.preco_venda_sugerido, I.quantidade_unitaria, I.valor_fcp, I.valor_fcp_st, I.valor_icms_desonerado,
 I.valor_frete_nao_incluso, I.valor_despesa_nao_incluso, I.valor_seguro_nao_incluso, I.valor_icms_st_nao_incluso,
 ISNULL(CONVERT(VARCHAR(10), F.familia_preco_id), '') AS familia_preco_id, P.ncm, I.preco_custo_liquido, I.preco_custo_final,
 ISNULL(P.replicar_preco_custo_para_kit, 'N') AS replicar_preco_custo_para_kit
 FROM nf_entrada_itens I (NOLOCK)
 INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
 LEFT JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = I.unidademedida_id)
 LEFT JOIN familia_preco_produto F (NOLOCK) ON (F.produto_id = I.produto_id)
 WHERE I.nf_entrada_id = @IdNfEntrada ORDER BY I.numero_item, I.nf_entrada_itens_id";
            DataTable dt = new DataTable();
            using (SqlConnection con = new ConexaoSql().Open())
            using (SqlCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.Add("@IdNfEntrada", SqlDbType.Int).Value = IdNfEntrada;
                // With an id that has no items, such as -1, the table gets its columns but no
                // rows.
                new SqlDataAdapter(cmd).Fill(dt);
            }
            // The grid is unbound from the previous table before the new one is set and
            // formataNfEntradaItens formats it.
            gridItensNota.DataSource = null;
            gridItensNota.DataSource = dt;
            formataNfEntradaItens();
        }

        // Removes every item of the note inside tran; items already in stock are taken out again with the
        // given stock operation first (6 is the reversal atualizaEstoque treats as such).
        private void excluiTodosItem(int Operacao)
        {
            // rmDAOItems is rebound here to the transaction's connection, replacing whatever
            // connection it held before.
            rmDAOItems = new NfEntradaItensDAO(conn_TRAN);
            foreach (DataGridViewRow row in gridItensNota.Rows)
            {
                int idItem = Convert.ToInt32(row.Cells[0].Value);
                string cfop = Convert.ToString(row.Cells[12].Value);
                // Stock is reversed only for rows whose consolidation flag (column 16) is "S", and
                // never for CFOP 1908 or 2908. All other rows are just deleted.
                if (Convert.ToString(row.Cells[16].Value) == "S" && cfop != "1908" && cfop != "2908")
                {
                    // The arguments, in order, are product, stock location, unit quantity, average
                    // cost, a history text, item id, previous quantity, the caller's operation, 0
                    // and the CFOP. For note 123 from supplier X the history reads "123 - Exc.NFE
                    // : X".
                    atualizaEstoque(Convert.ToInt32(row.Cells[1].Value), Convert.ToInt32(row.Cells[14].Value),
                        Convert.ToDecimal(row.Cells[42].Value), Convert.ToDecimal(row.Cells[35].Value),
                        txtNumNota.Text + " - Exc.NFE : " + txtFornecedor.Text, idItem,
                        Convert.ToDecimal(row.Cells[15].Value), Operacao, 0, cfop);
                }
                // Each item's grade records go before the item row itself, both through the same
                // transaction.
                ExcluirProdutoGrade(idItem);
                rmDAOItems.ExcluirRegistro(new NfEntradaItens { nf_entrada_itens_id = idItem }, tran);
            }
            // Called once after the loop, not once per item.
            ExcluirProdutoValidade(0);
        }

        private void limpaDados()
        {
            // Resets the payment entry boxes to no form selected and a value of 0.
            txtFormaPagamento.SelectedIndex = -1;
            txtValorPago.Text = "0";
        }

        // Payment lines: NfEntradaPagamento in property order (id, form id, form, value, note id, destination).
        private void formataNfSaidaPagamento()
        {
            al_colunasNfEntradaPagamento.Clear();
            // Only "Forma de Pagamento" and "Valor" stay visible; the two id columns, note and
            // destination carry "x" in the hidden argument.
            AddColuna(al_colunasNfEntradaPagamento, "Código", "50", "", "x", "");
            AddColuna(al_colunasNfEntradaPagamento, "Id.", "50", "", "x", "x");
            AddColuna(al_colunasNfEntradaPagamento, "Forma de Pagamento", "250", "", "", "");
            AddColuna(al_colunasNfEntradaPagamento, "Valor", "90", "N2", "", "x");
            AddColuna(al_colunasNfEntradaPagamento, "Nota", "50", "", "x", "");
            AddColuna(al_colunasNfEntradaPagamento, "Destino", "50", "", "x", "");
            UteisForms.formataGrade1(gridSaidaPagamento, al_colunasNfEntradaPagamento);
            al_colunasNfEntradaPagamento.Clear();
        }

        /// <summary>
        /// Every column gets TravarColuna "x"; the hidden and align arguments pass through
        /// unchanged.
        /// </summary>
        private static void AddColuna(List<FormataColunaDataGrid> lista, string nome, string tamanho, string formato, string invisivel, string alinhar)
        {
            lista.Add(new FormataColunaDataGrid { NomeColuna = nome, TamanhoColuna = tamanho, FormatoColuna = formato, InvisivelColuna = invisivel, TravarColuna = "x", AlinharColuna = alinhar });
        }

        /// <summary>
        /// An empty list gives 0.
        /// </summary>
        private decimal TotalEntradaPagamento()
        {
            decimal total = 0;
            foreach (NfEntradaPagamento p in listaEntradaPagamento) total += p.Valor;
            return total;
        }

        // Outgoing note for this entry inside tran: 0 = return to the supplier, 1 = transfer.
        private bool SalvarRegistroSaida(int Tipo)
        {
            NfSaida nfSaida = new NfSaida();
            // Tipo 0 gives finNFe "4" and natureza 5; any other value, not only 1, gives "1" and
            // natureza 13.
            nfSaida.finNFe = Tipo == 0 ? "4" : "1";
            nfSaida.natureza_operacao_id = Tipo == 0 ? 5 : 13;
            nfSaida.modelo_importado = "";
            nfSaida.lista_notas_importada = "";
            // For note 123 series 1, a return reads "Devolução da NF 123 série 1".
            nfSaida.observacao = (Tipo == 0 ? "Devolução" : "Transferência") + " da NF " + txtNumNota.Text + " série " + txtSerie.Text;
            // The supplier code box must hold a whole number. Empty or other text makes
            // Convert.ToInt32 throw FormatException before anything is inserted.
            nfSaida.pessoa_id = Convert.ToInt32(txtCodFornecedor.Text);
            nfSaida.nome_pessoa = txtFornecedor.Text;
            nfSaida.cpfcnpj = CpfCnpj;
            nfSaida.modelo = "55";
            nfSaida.serie = UteisEmpresa.Serie;
            nfSaida.subserie = "";
            // The number is fetched through tran for the company's series, model 55 and an empty
            // subseries, the same transaction the insert uses.
            nfSaida.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, nfSaida.serie, "", "55", tran);
            // Both dates come from the server clock, not the workstation's.
            nfSaida.data_saida = UteisForms.DataServidor();
            nfSaida.data_emissao = UteisForms.DataServidor();
            nfSaida.chavenfe = "";
            // Header totals are copied as they stand in the boxes at the moment of the call.
            nfSaida.base_icms = txtBaseIcms.Value;
            nfSaida.base_icms_st = txtBaseIcmsSt.Value;
            nfSaida.base_pis = txtBasePis.Value;
            nfSaida.base_cofins = txtBaseCofins.Value;
            nfSaida.valor_icms = txtIcms.Value;
            nfSaida.valor_icms_st = txtIcmsSt.Value;
            nfSaida.valor_cofins = txtCofins.Value;
            nfSaida.valor_pis = txtPis.Value;
            nfSaida.valor_iss = txtIss.Value;
            nfSaida.valor_frete = txtFrete.Value;
            nfSaida.valor_despesas = txtDespesas.Value;
            nfSaida.valor_ipi = txtIpi.Value;
            nfSaida.valor_seguro = txtSeguro.Value;
            nfSaida.valor_desconto = txtDescontos.Value;
            nfSaida.valor_produtos = txtTotalProduto.Value;
            nfSaida.valor_nf = txtTotalNota.Value;
            nfSaida.valor_diferenca = 0;
            nfSaida.ipi_naoincluso_baseicms = "N";
            nfSaida.frete_naoincluso_baseicms = "N";
            nfSaida.despesa_naoincluso_baseicms = "N";
            nfSaida.seguro_naoincluso_baseicms = "N";
            nfSaida.status_sefaz = 2;
            nfSaida.recibo_sefaz = "";
            nfSaida.protocolo_sefaz = "";
            nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
            // Contribuinte "N" gives indFinal "1"; "S" or anything else gives "0".
            nfSaida.indFinal = Contribuinte == "N" ? "1" : "0";
            nfSaida.indPres = "9";
            nfSaida.dhCont = "";
            nfSaida.xJust = "";
            nfSaida.nf_importada = "N";
            nfSaida.status_nf_saida = "A";
            nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
            nfSaida.tipo_frete = "9";
            nfSaida.xml_cancelamento = "";
            nfSaida.xml_envio = "";
            nfSaida.xml_retorno = "";
            // The code reads nf_saida_id back right after the insert. That id, with the number and
            // series, is kept in the fields for the item inserts.
            rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
            IdNotaSaida = nfSaida.nf_saida_id;
            NumeroNotaSaida = nfSaida.numero_nota;
            SerieNotaSaida = nfSaida.serie;
            // Returns true on every path that completes; a failing step throws instead of
            // returning false.
            return true;
        }

        // Every item of the entry into the outgoing note IdNotaSaida, as SalvarRegistroSaidaParcialItem does
        // for a chosen few; the CFOP follows the kind of note and whether the supplier is in the same state.
        private bool SalvarRegistroSaidaItem(int Tipo)
        {
            List<NfEntradaItens> itens = new List<NfEntradaItens>();
            // Items are read through their own connection, outside tran, with txtCodigo parsed as
            // the entry id.
            using (SqlConnection con = new ConexaoSql().Open())
                itens.AddRange(new NfEntradaItensDAO(con).TodosRegistros(Convert.ToInt32(txtCodigo.Text)));
            // Exact text comparison between the company's state and the supplier state box. It
            // picks the 5xxx CFOPs for the same state and the 6xxx ones otherwise.
            bool mesmoEstado = UteisEmpresa.Estado == txtEstado.Text;
            int ct = 1;
            foreach (NfEntradaItens objnfe in itens)
            {
                // st comes from the entry CST as stored, before the CST below is rewritten.
                bool st = objnfe.cst == "060" || objnfe.cst == "010" || objnfe.cst == "070";
                nfSaidaItens = new NfSaidaItens();
                // An item with an ST value gets CST "070" if it has a base reduction, else "010";
                // without ST the entry CST is kept. E.g. CST "000" with ST 5.00 and reduction 0
                // becomes "010", yet st stays false, so a same-state return gets CFOP 5202.
                nfSaidaItens.cst = objnfe.valor_icms_st > 0 ? (objnfe.reducao_base_caulculo > 0 ? "070" : "010") : objnfe.cst;
                nfSaidaItens.nf_saida_id = IdNotaSaida;
                nfSaidaItens.orig_N11 = "0";
                nfSaidaItens.gerou_nota = "N";
                nfSaidaItens.produto_id = objnfe.produto_id;
                nfSaidaItens.unidademedida_id = objnfe.unidademedida_id;
                nfSaidaItens.quantidade = objnfe.quantidade_unitaria;
                // The unit price is the supplier cost split over the package: 24.00 for a box of
                // 12 gives 2.00, and a package size of 0 keeps 24.00.
                nfSaidaItens.preco_venda = objnfe.quantidade_embalagem == 0 ? objnfe.preco_custo_fornecedor : objnfe.preco_custo_fornecedor / objnfe.quantidade_embalagem;
                nfSaidaItens.valor_frete = objnfe.valor_frete;
                nfSaidaItens.valor_ipi = objnfe.valor_ipi;
                nfSaidaItens.valor_seguro = objnfe.valor_seguro;
                nfSaidaItens.valor_despesas = objnfe.valor_despesas;
                nfSaidaItens.valor_desconto = objnfe.valor_desconto;
                nfSaidaItens.aliquota_icms_debito = objnfe.aliquota_icms_credito;
                nfSaidaItens.base_calc_icms = objnfe.base_calc_icms;
                nfSaidaItens.valor_icms = objnfe.valor_icms;
                nfSaidaItens.base_calc_icms_st = objnfe.base_calc_icms_st;
                nfSaidaItens.valor_icms_st = objnfe.valor_icms_st;
                nfSaidaItens.percentual_mva = objnfe.percentual_mva;
                nfSaidaItens.aliquota_icms_st_credito = objnfe.aliquota_icms_st_credito;
                nfSaidaItens.aliquota_icms_st_debito = objnfe.aliquota_icms_st_debito;
                nfSaidaItens.aliquota_pis = objnfe.aliquota_pis;
                nfSaidaItens.aliquota_cofins = objnfe.aliquota_cofins;
                nfSaidaItens.base_pis = objnfe.base_pis;
                nfSaidaItens.base_cofins = objnfe.base_cofins;
                nfSaidaItens.valor_pis = objnfe.valor_pis;
                nfSaidaItens.valor_cofins = objnfe.valor_cofins;
                // Tipo 0 uses 5411/5202 in state and 6411/6202 out of state. Any other Tipo uses
                // 5409/5152 and 6409/6152. The first code of each pair applies when st is true.
                if (Tipo == 0)
                    nfSaidaItens.cfop = mesmoEstado ? (st ? "5411" : "5202") : (st ? "6411" : "6202");
                else
                    nfSaidaItens.cfop = mesmoEstado ? (st ? "5409" : "5152") : (st ? "6409" : "6152");
                nfSaidaItens.tipo_pis_cofins_id = objnfe.tipo_pis_cofins_id;
                nfSaidaItens.cst_pis_cofins = objnfe.cst_pis_cofins;
                nfSaidaItens.cod_natureza_receita = objnfe.cod_natureza_receita;
                nfSaidaItens.reducao_base_caulculo = objnfe.reducao_base_caulculo;
                // Items leave from the configured exit stock location, are not consolidated, and
                // carry previous quantity 0.
                nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                nfSaidaItens.data_validade = null;
                nfSaidaItens.consolida_estoque = "N";
                nfSaidaItens.quantidade_anterior = 0;
                // E.g. 12 × 2.00 = 24.00, and 7 × 1.3333 = 9.3331 rounds to 9.33.
                nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(nfSaidaItens.quantidade * nfSaidaItens.preco_venda, 2);
                nfSaidaItens.valor_custo = objnfe.preco_custo_liquido;
                nfSaidaItens.preco_custo_fornecedor = objnfe.preco_custo_fornecedor;
                nfSaidaItens.custo_final = objnfe.preco_custo_final;
                nfSaidaItens.numero_item = ct++;
                rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
            }
            return true;
        }

        private void atualizaCustoICMSST(NfEntradaItens model)
        {
            // A new DAO is built per call on the transaction's connection, so the update belongs
            // to tran.
            new NfEntradaItensDAO(conn_TRAN).AtualizarCustoICMSST(model, tran);
        }

        private void atualizaCustoICMSST_rateio(NfEntradaItens model)
        {
            new NfEntradaItensDAO(conn_TRAN).AtualizarCustoICMSST_rateio(model, tran);
        }

        // Spreads the typed expenses over the items by the given rate, as AtualizaFrete does for freight.
        private bool AtualizaDespesa(decimal Percentual)
        {
            // Items come from their own connection, outside tran, with txtCodigo parsed as the
            // entry id.
            List<NfEntradaItens> itens = new List<NfEntradaItens>();
            using (SqlConnection con = new ConexaoSql().Open())
                itens.AddRange(new NfEntradaItensDAO(con).TodosRegistros(Convert.ToInt32(txtCodigo.Text)));
            foreach (NfEntradaItens item in itens)
            {
                // The base is the item's net value, e.g. 10 × 5.00 − 2.00 discount = 48.00, passed
                // with Percentual to UteisForms.calculaValor.
                decimal valor = UteisForms.calculaValor(Percentual, item.quantidade * item.preco_custo_fornecedor - item.valor_desconto);
                NfEntradaItens model = new NfEntradaItens();
                model.nf_entrada_itens_id = item.nf_entrada_itens_id;
                model.percentual_despesas = Percentual;
                // When expenses are outside the note, the amount goes to
                // valor_despesas_nao_incluso and valor_despesas is 0; otherwise the reverse, so at
                // most one of the two is non-zero.
                model.despesa_naoincluso_nf = txtDespesasNaoNf.Checked ? "S" : "N";
                model.valor_despesas = txtDespesasNaoNf.Checked ? 0 : valor;
                model.valor_despesas_nao_incluso = txtDespesasNaoNf.Checked ? valor : 0;
                // The model passed to the update carries only the id, the rate, the flag and the
                // two amounts.
                new NfEntradaItensDAO(conn_TRAN).AtualizarCustoDespesa(model, tran);
            }
            // Always true once the loop ends; errors throw instead.
            return true;
        }

        private void limparProdutosBoi()
        {
            txtCodProdutoPartesBoi.Text = "";
            txtProdutoPartesBoi.Text = "";
            ctl_ean.Text = "";
            gridPartesBoi.DataSource = null;
            // total_perda_boi is zeroed along with the inputs, so the next product starts from no
            // loss.
            total_perda_boi = 0;
        }

        // Columns of ProdutoPartesBoiDAO.getDataTableSemPerda, in order.
        private void formataGridProdutoPartesBoi()
        {
            List<FormataColunaDataGrid> c = new List<FormataColunaDataGrid>();
            // The first two columns are zero-width and hidden.
            AddColuna(c, "Id", "0", "", "x", "");
            AddColuna(c, "Produto", "0", "", "x", "");
            AddColuna(c, "Código", "70", "", "", "");
            AddColuna(c, "Descrição", "250", "", "", "");
            AddColuna(c, "%", "60", "N2", "", "x");
            AddColuna(c, "Quantidade", "80", "N3", "", "x");
            AddColuna(c, "Total Venda", "90", "N2", "", "x");
            AddColuna(c, "% Venda", "70", "N2", "", "x");
            AddColuna(c, "Custo", "90", "N2", "", "x");
            AddColuna(c, "Lucro", "90", "N2", "", "x");
            AddColuna(c, "Margem", "70", "N2", "", "x");
            UteisForms.formataGrade1(gridPartesBoi, c);
        }
    }
}
