/*
 * Drives a receivables form that either edits one record or settles a batch of receivables chosen
 * elsewhere, picking the mode on load from static state. When
 * ContaPagarReceberDAO.listaContasPagarReceberPagamento holds rows, the selected-titles tab is
 * bound to it, totals are computed and the single-record toolbar is hidden, leaving only confirm
 * and cancel. When that list is null, the form edits the record whose id comes from Tag, or starts
 * a new one. Separately, a nonzero PagamentoDAO.IdPagamento fills the payment-form, cheque and
 * account-movement grids. Totals are summed from fixed cell indexes, so the bound data's column
 * order and each FormataColunaDataGrid list passed to UteisForms.formataGrade1 must stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using BLL;
using DAO;
using POJOS;
using System.Data.SqlClient;
using RELATORIOS;
using FORMSPADRAO;
using DB;

namespace FINANCEIRO
{
    public partial class FrmContasReceberDetalhe : FrmCadPadraoDetalhes
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private TabControl Dados;
        private TabPage tabPagamento;
        private GroupBox gbTotalAberto;
        private MaskedNumber.MaskedNumber txtTotalAberto;
        private GroupBox gbTitulosAbertos;
        private GroupBox gbIdPagar;
        private TextBox ctl_conta_pagar_receber_id;
        private GroupBox gbPagamento;
        public ComboBox ctl_forma_pagamento_id;
        private Label lbl_forma_pagamento_id;
        public ComboBox ctl_conta_bancaria_id;
        private Label lbl_conta_bancaria_id;
        public ComboBox ctl_local_pagamento_id;
        private Label lbl_local_pagamento_id;
        private MaskedNumber.MaskedNumber ctl_valor_desconto;
        private Label lbl_valor_desconto;
        private MaskedNumber.MaskedNumber ctl_valor_juros;
        private Label lbl_valor_juros;
        private MaskedNumber.MaskedNumber ctl_valor_pago;
        private Label lbl_data_pagamento;
        private MaskedTextBox ctl_data_pagamento;
        private GroupBox gbDocumentos;
        private MaskedNumber.MaskedNumber ctl_valor;
        private Label lbl_valor;
        private GroupBox gbObservacao;
        private RichTextBox ctl_observacao;
        private MaskedNumber.MaskedNumber ctl_valor_documento;
        private Label lbl_valor_documento;
        private Label lbl_data_vencimento;
        private Label lbl_data_emissao;
        private TextBox ctl_numero_documento;
        private Label lbl_numero_documento;
        public ComboBox ctl_tipo_documento_id;
        private Label lbl_tipo_documento_id;
        private GroupBox gbDefinicoes;
        public ComboBox ctl_plano_conta_id;
        private Button btnPlanoContas;
        private Label lbl_plano_conta_id;
        private GroupBox gbNota;
        private PictureBox pictureBox2;
        private Label label3;
        private Label lbl_valor_nota;
        private TextBox ctl_nf_saida_id;
        private Label lbl_nf_entrada_id;
        private GroupBox gbFornecedor;
        private TextBox txtNome;
        private Label label4;
        private TextBox ctl_pessoa_id;
        private Label lbl_pessoa_id;
        private TabPage tabSelecionados;
        private GroupBox gbTotalPago;
        private Label label26;
        private Label label25;
        private MaskedNumber.MaskedNumber txtTotal2;
        private MaskedNumber.MaskedNumber txtTotalPagamentoSelecionado;
        private DataGridView gridRecebimentoSelecionado;
        private MaskedNumber.MaskedNumber ctl_valor_atual;
        public ComboBox ctl_centro_receita_id;
        private Button button2;
        private Label lbl_centro_receita_id;
        private TabControl PagamentoSelecionados;
        private TabPage tabFormaPagamento;
        private GroupBox groupBox4;
        private MaskedNumber.MaskedNumber txtRestante;
        private MaskedNumber.MaskedNumber txtTotalPago;
        private MaskedNumber.MaskedNumber txtTotalPagar;
        private Label label75;
        private Label label74;
        private Label label73;
        private DataGridView gridSaidaPagamento;
        private Label label58;
        private Button btnConfirmarPagamento;
        private MaskedNumber.MaskedNumber txtValorForma;
        private ComboBox txtFormaSelecionados;
        private Label label23;
        public ComboBox txtContaBancariaPagamentoSelecionados;
        private Label label1;
        private TabPage tabCheque;
        private ComboBox txtCondicaoCheque;
        private Label label76;
        private TextBox txtContaEmitente;
        private Label label70;
        private TextBox txtAgencia;
        private Label label71;
        private GroupBox groupBox2;
        private TextBox txtEmitente;
        private Label label68;
        private TextBox txtCodEmitente;
        private Button btnGerarCheque;
        private TextBox txtQuantidadeCheque;
        private Label label61;
        private DataGridView gridCheque;
        private TabPage tabBaixaTitulos;
        private Button btnBaixaTitulos;
        private Label label34;
        private MaskedTextBox txtDataBaixaTitulos;
        private GroupBox groupBox5;
        private RichTextBox txtObservacaoBaixaTitulos;
        private GroupBox groupBox3;
        private Label label32;
        private MaskedNumber.MaskedNumber txtTotalBaixaTitulos;
        private DataGridView gridBaixaTitulosSelecionados;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem incluirToolStripMenuItem;
        private Label label27;
        private DataGridView gridContaMovimentacao;
        private MaskedNumber.MaskedNumber txtTotalContaMovimentacao;
        private Label label24;
        private MaskedNumber.MaskedNumber txtValorCheque;
        private Label lbl_valor_pago;
        private Button btnBaixarSelecionados;
        private PictureBox pictureBox5;
        private Button button6;
        private MaskedNumber.MaskedNumber ctl_valor_nota;
        private DataGridView gridTitulosAbertos;
        private DataGridViewCheckBoxColumn selecionar;
        private Button button1;
        public ComboBox txtLocalPagamentoSelecionados;
        private Label label21;
        private Label label20;
        private MaskedTextBox txtPagamentoSelecionados;
        private GroupBox groupBox1;
        private RichTextBox txtObservacaoSelecionados;
        private Button btnCancelar;
        private Button btnConfirmar;
        private Button button3;
        private Button btnRemoveLocalPagamento;
        private Button btnCartaCobranca;
        private Label ctl_dados_baixa;
        private Label label2;
        private Label label6;
        private Label label5;
        private Label label7;
        private Button button4;
        private Button btnEditar;
        private Label lbl_banco_id;
        private TextBox txtCodBanco;
        public ComboBox txtBanco;
        private Button btnImprimirBoletoIndividual;
        public DateTimePicker ctl_data_vencimento;
        public DateTimePicker ctl_data_emissao;
        private ToolTip toolTip1;
        private Button btnReimpressaoRecibo;
        private MaskedNumber.MaskedNumber txtValorValeCredito;
        private Label ctl_pagamento_id;
        private Label label8;
        #endregion
        #region Variables
        /// <summary>
        /// Business-layer object behind every data load shown here: payment forms, cheques and
        /// account movements all come through it.
        /// </summary>
        ContaPagarReceberBll bll = new ContaPagarReceberBll();
        public ArrayList listaReceber = new ArrayList();
        /// <summary>
        /// NomeCliente and IdCliente are overwritten for each row in TotalRecebimentoSelecionados,
        /// so afterwards they hold the values from the last row of the selected grid; the Cobranca
        /// fields start empty here.
        /// </summary>
        String NomeCliente = "";
        String IdCliente = "";
        String EnderecoCobranca = "";
        String BairroCobranca = "";
        String CidadeCobranca = "";
        String EstadoCobranca = "";
        String CepCobranca = "";
        String TelefoneCobranca = "";

        /// <summary>
        /// Each formatting method assigns a new instance to formataColunaDataGrid before filling
        /// it, so this field only keeps the last descriptor built; the lists below hold the real
        /// layouts.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Each formatting method clears its list before refilling it, so calling it again rebuilds
        /// the layout instead of appending duplicate columns.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        List<UTEIS.FormataColunaDataGrid> al_colunasTitulosAbertos = new List<UTEIS.FormataColunaDataGrid>();
        List<UTEIS.FormataColunaDataGrid> al_colunasRecebimentoSelecionado = new List<UTEIS.FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasChequeRecebidos = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasRecebimentoForma = new List<FormataColunaDataGrid>();
        List<UTEIS.FormataColunaDataGrid> al_colunasCheque = new List<UTEIS.FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasContaMovimentacao = new List<FormataColunaDataGrid>();
        string valor_inicial = "";
        string data_vencimento_inicial = "";
        // acesso a dados
        private ConexaoSql conexaoSQL = new DB.ConexaoSql();
        private SqlConnection conn;
        private RecebimentoForma rmRecebimentoForma;
        private ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
        private Pagamento rmPagamento = new Pagamento();
        private ContaMovimentacao rmContaMovimentacao = new ContaMovimentacao();
        /// <summary>
        /// Data source of gridSaidaPagamento; carregaPagamentoForma clears and refills this same
        /// instance instead of creating a new one.
        /// </summary>
        ArrayList listaRecebimentoForma = new ArrayList();

        private FormaPagamento rmFormaPagamento = new FormaPagamento();
        String BaixaIndividual = "N";
        String BoletoImpresso = "N";
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// InitializeComponent must run first, because the two helpers after it walk the Controls
        /// collection that it fills.
        /// </summary>
        public FrmContasReceberDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }
        #endregion
        #region Button's "FrmContasReceberDetalhe" Events
        //centro_receita
        private void button2_Click(object sender, EventArgs e)
        {
            // Passes, as strings, the names of this form, the Dados tab control, the tabPagamento
            // page, the gbDefinicoes group and the ctl_centro_receita_id combo; ShowDialog blocks
            // until the search form closes.
            FrmPesquisaCentroReceita detalhe = new FrmPesquisaCentroReceita("FrmContasReceberDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_centro_receita_id");
            detalhe.ShowDialog();
        }
        //plano_contas
        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
            // Same call shape as the centre search, pointed at the ctl_plano_conta_id combo in the
            // same group box.
            FrmPesquisaPlanoContas detalhe = new FrmPesquisaPlanoContas("FrmContasReceberDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_plano_conta_id");
            detalhe.ShowDialog();
        }
        #endregion
        #region Methods "FrmContasReceberDetalhe"
        /// <summary>
        /// Applies the settings of the "conta_pagar_receber" table to each of six group boxes on
        /// tabPagamento. The boxes are found by name through Dados.Controls, so it must run while
        /// tabPagamento is still in the tab control, and renaming a page or box makes the indexer
        /// return null.
        /// </summary>
        void ConfiguraCampos()
        {
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbFornecedor"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbNota"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbDocumentos"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbPagamento"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbIdPagar"]);
        }
        /// <summary>
        /// Order matters: fields are configured, combos loaded and fields locked first; then the
        /// mode is chosen from the static DAO list; then the batch setup runs only if rows were
        /// bound; and payment details load last if a payment id is set.
        /// </summary>
        private void FrmContasReceberDetalhe_Load(object sender, EventArgs e)
        {
            // Removed on every load, before anything else runs.
            Dados.TabPages.Remove(tabBaixaTitulos);
            // Must come before the batch block below removes tabPagamento, because ConfiguraCampos
            // reaches its group boxes through that page.
            ConfiguraCampos();
            carregaCombo();
            TravaDestravaCampos();


            //verifica se está vindo selecionados
            if (ContaPagarReceberDAO.listaContasPagarReceberPagamento != null)
            {
                // A non-null but empty list takes neither branch. tabSelecionados stays, Tag is
                // ignored and the grid stays unbound, so the batch block below is skipped as well.
                if (ContaPagarReceberDAO.listaContasPagarReceberPagamento.Count > 0)
                {
                    // Shown first: Mono binds no rows into a grid on a page that is not shown, and the check below counts them.
                    Dados.SelectedTab = tabSelecionados;
                    gridRecebimentoSelecionado.DataSource = ContaPagarReceberDAO.listaContasPagarReceberPagamento;

                    formaRecebimentoSelecionado();
                    // Hiding the control box removes the title-bar buttons, so the batch view is
                    // left through its own confirm and cancel buttons.
                    ControlBox = false;
                }
            }
            else
            {
                // Null list means single-record mode, so the batch tab is dropped.
                Dados.TabPages.Remove(tabSelecionados);

                // A null Tag becomes "" through ?. and ??, which leads to a new record below.
                String id = this.Tag?.ToString() ?? "";

                // verifica codigo de origem
                if (id != "")
                {
                    ctl_conta_pagar_receber_id.Text = id;
                }
                else
                {
                    // Reuses the New button handler with null sender and args to start a blank
                    // record.
                    btnNovo_Click(null, null);
                }
            }


            // In single-record mode the grid was never bound, so RowCount is 0; this block runs
            // only in batch mode with at least one row bound.
            if (gridRecebimentoSelecionado.RowCount > 0)
            {
                carregaComboSelecionados();
                // Runs before carregaPagamentoForma below, so the remaining amount it computes
                // uses whatever txtTotalPago holds at this moment.
                TotalRecebimentoSelecionados();
                carregaContaBancariaPagamentoSelecionados("S");
                // .Date drops the time part, so the default payment date is today at midnight.
                txtPagamentoSelecionados.Text = DateTime.Now.Date.ToString();

                // Hides every single-record action and shows only btnCancelar and btnConfirmar.
                btnNovo.Visible = false;
                btnPesquisar.Visible = false;
                btnSalvar.Visible = false;
                btnSair.Visible = false;
                btnPesquisar.Visible = false;
                btnExcluir.Visible = false;
                btnBaixarSelecionados.Visible = false;
                btnAuditoria.Visible = false;
                btnCartaCobranca.Visible = false;
                btnReimpressaoRecibo.Visible = false;
                button1.Visible = false;
                btnCancelar.Visible = true;
                btnConfirmar.Visible = true;
                // Drops the single-record pages, which leaves the batch tab as the working page.
                Dados.TabPages.Remove(tabPagamento);
                Dados.TabPages.Remove(tabBaixaTitulos);
            }



            // PagamentoDAO.IdPagamento is static and is checked in both modes, independent of the
            // branch taken above.
            if (PagamentoDAO.IdPagamento != 0)
            {
                carregaPagamentoForma(PagamentoDAO.IdPagamento);
                try
                {
                    // The cheque grid is bound and formatted only when the list has rows; with an
                    // empty list the grid and txtValorCheque keep what they already had.
                    ArrayList listaCheque = bll.CarregaChequeProprio(PagamentoDAO.IdPagamento, "R");
                    if (listaCheque.Count > 0)
                    {
                        gridCheque.DataSource = listaCheque;
                        formataChequeProprio();
                        txtValorCheque.Text = TotalCheque().ToString();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }


                try
                {
                    // Same pattern as the cheques: account movements are bound, formatted and
                    // totalled only when at least one is returned.
                    ArrayList listaContaMovimentacao = bll.CarregaContaMovimentacao(PagamentoDAO.IdPagamento);

                    if (listaContaMovimentacao.Count > 0)
                    {
                        gridContaMovimentacao.DataSource = listaContaMovimentacao;
                        formataContaMovimentacao();
                        txtTotalContaMovimentacao.Text = TotalContaMovimentacao().ToString();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Sums cell index 4 of every row, which is the fifth column. In formataContaMovimentacao
        /// that is the second "Valor" descriptor, the one not marked in InvisivelColuna.
        /// Convert.ToDecimal turns a null cell into 0. Example: rows of 10.50 and 4.50 give 15.00.
        /// </summary>
        private decimal TotalContaMovimentacao()
        {
            decimal valor = 0;


            if (gridContaMovimentacao.Rows.Count > 0)
            {
                for (int count = 0; count <= gridContaMovimentacao.Rows.Count - 1; count++)
                {
                    valor = (valor + Convert.ToDecimal(gridContaMovimentacao.Rows[count].Cells[4].Value));
                }
            }

            return valor;
        }

        /// <summary>
        /// Builds six descriptors in the grid's column order; they match by position, so they must
        /// follow the order of the list returned by CarregaContaMovimentacao.
        /// </summary>
        private void formataContaMovimentacao()
        {
            al_colunasContaMovimentacao.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            // This fourth descriptor has "x" in InvisivelColuna; the fifth is the same without it,
            // and that fifth column is the one TotalContaMovimentacao reads.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observacao";
            formataColunaDataGrid.TamanhoColuna = "500";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridContaMovimentacao, al_colunasContaMovimentacao);
        }

        /// <summary>
        /// Reloads the payment-form grid for one payment id and always recomputes txtTotalPago from
        /// the grid afterwards, even if loading failed.
        /// </summary>
        private void carregaPagamentoForma(int IdPagamento)
        {
            listaRecebimentoForma.Clear();
            try
            {
                // The call's result is added as a single element, so after this line the list
                // holds at most one entry.
                listaRecebimentoForma.Add(bll.CarregaPagamentoForma(IdPagamento));
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the method goes on with an empty list, so
                // the grid keeps its previous source while the total is still recomputed.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (listaRecebimentoForma.Count > 0)
            {
                // Clearing DataSource first forces a rebind, because the same list instance is
                // assigned again and the grid would otherwise not pick up its new contents.
                gridSaidaPagamento.DataSource = null;
                gridSaidaPagamento.DataSource = listaRecebimentoForma;
                formataPagamentoForma();
            }

            txtTotalPago.Text = TotalPagamentoForma().ToString();
        }

        /// <summary>
        /// Sums cell index 4 of every row and writes the result to txtTotalBaixaTitulos. In
        /// formataBaixaTitulosSelecionados that position is "Valor Doc.", which has "x" in
        /// InvisivelColuna. Example: 200 and 80 give 280.
        /// </summary>
        private void TotalBaixaTitulosSelecionados()
        {
            decimal Valor = 0;

            if (gridBaixaTitulosSelecionados.Rows.Count > 0)
            {
                for (int count = 0; count <= gridBaixaTitulosSelecionados.Rows.Count - 1; count++)
                {
                    Valor = (Valor + Convert.ToDecimal(gridBaixaTitulosSelecionados.Rows[count].Cells[4].Value));
                }
            }

            txtTotalBaixaTitulos.Text = Valor.ToString();

        }

        /// <summary>
        /// Lays out gridBaixaTitulosSelecionados with ten descriptors taken from
        /// al_colunasRecebimentoSelecionado, which is cleared first. Only Desconto, Juros and Valor
        /// Pago leave TravarColuna empty, while the others carry "x".
        /// </summary>
        private void formataBaixaTitulosSelecionados()
        {
            al_colunasRecebimentoSelecionado.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Juros";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridBaixaTitulosSelecionados, al_colunasRecebimentoSelecionado);
        }

        /// <summary>
        /// Reads the batch grid by fixed cell index: 10 for discount, 11 for the amount that fills
        /// the payable totals, 9 and 7 for further sums, 2 for the client name and 13 for the
        /// client id. A null in cell 2 or 13 makes ToString throw. With no rows, every total is
        /// written as 0.
        /// </summary>
        private void TotalRecebimentoSelecionados()
        {
            decimal Conta = 0;
            decimal Acrescimo = 0;
            decimal ContaPaga = 0;
            decimal Desconto = 0;

            if (gridRecebimentoSelecionado.Rows.Count > 0)
            {
                for (int count = 0; count <= gridRecebimentoSelecionado.Rows.Count - 1; count++)
                {
                    Desconto = (Desconto + Convert.ToDecimal(gridRecebimentoSelecionado.Rows[count].Cells[10].Value));
                    Conta = (Conta + Convert.ToDecimal(gridRecebimentoSelecionado.Rows[count].Cells[11].Value));
                    ContaPaga = (ContaPaga + Convert.ToDecimal(gridRecebimentoSelecionado.Rows[count].Cells[9].Value));
                    Acrescimo = (Acrescimo + Convert.ToDecimal(gridRecebimentoSelecionado.Rows[count].Cells[7].Value));
                    NomeCliente = gridRecebimentoSelecionado.Rows[count].Cells[2].Value.ToString();
                    IdCliente = gridRecebimentoSelecionado.Rows[count].Cells[13].Value.ToString();
                }
            }

            // txtTotal2 receives the summed discount, not an amount due.
            txtTotal2.Text = Desconto.ToString();
            txtTotalPagamentoSelecionado.Text = Conta.ToString();
            // Example: cell 11 values of 100 and 50 give 150 in both payable boxes; with
            // txtTotalPago at 30, txtRestante shows 120 and txtValorForma is prefilled with 150.
            txtTotalPagar.Text = txtTotalPagamentoSelecionado.Text;
            txtRestante.Text = (txtTotalPagar.Value - txtTotalPago.Value).ToString();
            txtValorForma.Text = txtTotalPagar.Text;
        }
        #endregion
    }
}
