/*
 * Detail screen for accounts payable, with two modes chosen in Load from static DAO state. When
 * ContaPagarReceberDAO.listaContasPagarReceberPagamento holds titles, the form becomes a
 * batch-payment screen: only the selected-titles tab stays, the standard toolbar is hidden, and,
 * if PagamentoDAO.IdPagamento is set, the payment forms, own and third-party cheques and account
 * movements already recorded are reloaded through ContaPagarReceberBll. When that list is null,
 * the selected-titles tab is dropped and the form edits one title whose id comes from Tag, or
 * starts a new one. Each grid has its own list of column specifications, which a formata* method
 * clears, refills and passes to UteisForms.formataGrade1. The Total* helpers sum one cell per row
 * by column index, so they depend on the column order each grid is bound with.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmContasPagarDetalhe : FrmCadPadraoDetalhes
    {
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Each al_colunas* list holds the column specifications for one grid. The matching
        /// formata* method clears and rebuilds its list before applying it, so calling that method
        /// again does not add duplicate columns.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasTitulosAbertos = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPagamentoSelecionado = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasChequeProprio = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasChequeTerceiro = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPagamentoForma = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasContaMovimentacao = new List<FormataColunaDataGrid>();
        FormataColunaDataGrid formataColunaDataGrid;

        SqlConnection conn;
        SqlTransaction tran;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        PagamentoForma rmPagamentoForma;
        /// <summary>
        /// Load declares a local variable with the same name when it reads own cheques, so that
        /// code path leaves this field untouched.
        /// </summary>
        ArrayList listaChequeProprio = new ArrayList();
        ConexaoSql conexaoSQL = new ConexaoSql();
        ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
        Pagamento rmPagamento = new Pagamento();
        ContaMovimentacao rmContaMovimentacao = new ContaMovimentacao();
        FormaPagamento rmFormaPagamento = new FormaPagamento();
        /// <summary>
        /// Holds what carregaPagamentoForma loads and is bound as gridSaidaPagamento's DataSource.
        /// It is cleared and refilled in place, so the grid keeps pointing at the same instance.
        /// </summary>
        ArrayList listaPagamentoForma = new ArrayList();
        string BaixaIndividual = "N";

        private IContainer components;
        private TabControl Dados;
        private TabPage tabPagamento;
        private GroupBox gbTotalAberto;
        private MaskedNumber.MaskedNumber txtTotalAberto;
        private GroupBox gbTitulosAbertos;
        private DataGridView gridTitulosAbertos;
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
        private Label lbl_valor_pago;
        private Label lbl_data_pagamento;
        private MaskedTextBox ctl_data_pagamento;
        private GroupBox gbDocumentos;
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
        public ComboBox ctl_centro_custo_id;
        private Button button1;
        private Label lbl_ctl_centro_custo_id;
        public ComboBox ctl_plano_conta_id;
        private Button btnPlanoContas;
        private Label lbl_plano_conta_id;
        private GroupBox gbNota;
        private MaskedNumber.MaskedNumber ctl_valor_nota;
        private PictureBox pictureBox2;
        private Label label3;
        private Label lbl_valor_nota;
        private TextBox ctl_nf_entrada_id;
        private Label lbl_nf_entrada_id;
        private GroupBox gbFornecedor;
        private TextBox txtNome;
        private Label label4;
        private TextBox ctl_pessoa_id;
        private Label lbl_pessoa_id;
        private TabPage tabSelecionados;
        private DataGridView gridPagamentoSelecionado;
        private GroupBox gbTotalPago;
        private MaskedNumber.MaskedNumber txtTotalPagamentoSelecionado;
        private MaskedNumber.MaskedNumber ctl_valor;
        private Label lbl_valor;
        private Label label26;
        private Label label25;
        private MaskedNumber.MaskedNumber txtTotal2;
        private TabControl PagamentoSelecionados;
        private TabPage tabFormaPagamento;
        private TabPage tabCheque;
        private TabPage tabChequeTerceiros;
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
        private GroupBox gbFornecedorCheque;
        private Label label28;
        private TextBox txtNomeSelecionados;
        private Label label29;
        private TextBox txtCodFornecedorSelecionados;
        private Label label30;
        private DataGridView gridChequeProprio;
        private Button btnLocalizarChequeTerceiro;
        private Label label33;
        private MaskedNumber.MaskedNumber txtTotalChequeTerceiro;
        private DataGridView gridChequeTerceiro;
        private TextBox txtQuantidadeCh;
        private Label label56;
        public ComboBox txtContaBancariaCheque;
        private Label label62;
        private Button btnGerarCheque;
        private DataGridView gridContaMovimentacao;
        private Label label24;
        private MaskedNumber.MaskedNumber txtValorChequeProprio;
        private Label label27;
        private MaskedNumber.MaskedNumber txtTotalContaMovimentacao;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem incluirToolStripMenuItem;
        private TabPage tabBaixaTitulos;
        private Label label34;
        private MaskedTextBox txtDataBaixaTitulos;
        private GroupBox groupBox5;
        private RichTextBox txtObservacaoBaixaTitulos;
        private GroupBox groupBox3;
        private Label label32;
        private MaskedNumber.MaskedNumber txtTotalBaixaTitulos;
        private DataGridView gridBaixaTitulosSelecionados;
        private Button btnBaixaTitulos;
        private Button btnBaixarSelecionados;
        private PictureBox pictureBox5;
        private Button button6;
        public ComboBox txtLocalPagamentoSelecionados;
        private Label label20;
        private Label label21;
        private MaskedTextBox txtPagamentoSelecionados;
        private GroupBox groupBox1;
        private RichTextBox txtObservacaoSelecionados;
        private Button btnCancelar;
        private Button btnConfirmar;
        private Button button2;
        private Button btnRemoveLocalPagamento;
        private Label ctl_dados_baixa;
        private Label label2;
        private Button button3;
        private Button button4;
        private Button btnEditar;
        public DateTimePicker ctl_data_vencimento;
        public DateTimePicker ctl_data_emissao;
        private ToolTip toolTip1;
        private Button btnReimpressaoRecibo;
        private Label ctl_pagamento_id;
        private Label label5;

        public FrmContasPagarDetalhe()
        {
            // RegisterFocusEvents and selecionaTexto walk this.Controls, so they can only run
            // after InitializeComponent has created the controls.
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Looks up each group box by name through Dados.Controls["tabPagamento"]. It must
        /// therefore run while tabPagamento is still in Dados; Load calls it before the
        /// batch-payment branch removes that tab.
        /// </summary>
        private void ConfiguraCampos()
        {
            // All six calls apply the same "conta_pagar_receber" table name, each to a different
            // group box on the payment tab.
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbFornecedor"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbNota"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbDocumentos"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbPagamento"]);
            UteisForms.configurarCampos("conta_pagar_receber", Dados.Controls["tabPagamento"].Controls["gbIdPagar"]);
        }

        string valor_inicial = "";
        string data_vencimento_inicial = "";
        /// <summary>
        /// One business-layer instance, shared by Load and carregaPagamentoForma for every payment,
        /// cheque and movement lookup.
        /// </summary>
        BLL.ContaPagarReceberBll bll = new ContaPagarReceberBll();
        private void FrmContasPagarDetalhe_Load(object sender, EventArgs e)
        {
            // The title-clearing tab is taken out on every load, whichever mode the form ends up
            // in.
            Dados.TabPages.Remove(tabBaixaTitulos);
            ConfiguraCampos();
            carregaCombo();
            TravaDestravaCampos();


            // The mode depends on static state set before the form opens. A non-null list with
            // items means a batch payment of selected titles. The else branch runs only when the
            // list is null. A non-null but empty list matches neither branch, so no id is taken
            // from Tag and no new record is started.
            if (ContaPagarReceberDAO.listaContasPagarReceberPagamento != null)
            {
                if (ContaPagarReceberDAO.listaContasPagarReceberPagamento.Count > 0)
                {
                    // Binding here also feeds the RowCount > 0 test further down, which switches
                    // the rest of the form into batch-payment mode.
                    gridPagamentoSelecionado.DataSource = ContaPagarReceberDAO.listaContasPagarReceberPagamento;
                    formaPagamentoSelecionado();
                    // Hides the title-bar close box. Together with the toolbar buttons hidden
                    // below, this leaves btnCancelar and btnConfirmar as the visible ways to end
                    // the batch.
                    this.ControlBox = false;
                }
            }
            else
            {
                Dados.TabPages.Remove(tabSelecionados);

                // A null Tag counts as empty. A non-empty Tag is written into the id field as the
                // title to edit, and the document value is locked. With no Tag, the inherited
                // new-record handler runs instead.
                if ((this.Tag == null ? "" : this.Tag.ToString()) != "")
                {
                    ctl_conta_pagar_receber_id.Text = this.Tag.ToString();
                    ctl_valor_documento.Enabled = false;
                }
                else
                {
                    // The inherited click handler is called directly with null sender and args to
                    // start a blank record.
                    btnNovo_Click(null, null);
                }
            }

            // True only when the batch list was bound above; in the single-title path
            // gridPagamentoSelecionado has no DataSource.
            if(gridPagamentoSelecionado.RowCount>0)
            {
                TotalPagamentoSelecionados();
                CarregaComboSelecionados();
                // The payment date defaults to the server's clock as returned by
                // UteisForms.DataServidor, not the local machine's.
                txtPagamentoSelecionados.Text = UteisForms.DataServidor().ToString();
                // Selected first: Mono leaves a page hidden when it takes a removed selected page's place.
                Dados.SelectedTab = tabSelecionados;
                Dados.TabPages.Remove(tabPagamento);
                // A second removal of the title-clearing tab, already taken out at the start of
                // Load.
                Dados.TabPages.Remove(tabBaixaTitulos);

                this.btnNovo.Visible = false;
                this.btnPesquisar.Visible = false;
                this.btnSalvar.Visible = false;
                this.btnSair.Visible = false;
                this.btnPesquisar.Visible = false;
                this.btnExcluir.Visible = false;
                this.btnBaixarSelecionados.Visible = false;
                this.btnAuditoria.Visible = false;
                this.btnReimpressaoRecibo.Visible = false;
                this.btnCancelar.Visible =true;
                this.btnConfirmar.Visible =true;
                // A non-zero static PagamentoDAO.IdPagamento means a payment already exists for
                // this batch. Its forms, cheques and movements are reloaded into the grids; with
                // zero, those grids stay empty.
                if (PagamentoDAO.IdPagamento != 0)
                {
                    carregaPagamentoForma(PagamentoDAO.IdPagamento);

                    try
                    {
                        // The "P" argument is passed to both cheque lookups for this payment id.
                        // Grids and totals are filled only when rows come back, so an empty result
                        // leaves the previous grid content and total text as they were.
                        ArrayList listaChequeProprio = bll.CarregaChequeProprio(PagamentoDAO.IdPagamento, "P");

                        if (listaChequeProprio.Count > 0)
                        {
                            gridChequeProprio.DataSource = listaChequeProprio;
                            formataChequeProprio();
                            txtValorChequeProprio.Text = bll.TotalChequeProprio(gridChequeProprio).ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                      // A failure loading own cheques is rethrown out of Load. The third-party
                      // cheque and account movement loads below catch their errors and show a
                      // message box instead, so one failing lookup does not stop the others.
                      throw ex;
                    }

                    try
                    {
                        ArrayList listaChequeTerceiros = bll.CarregaChequeTerceiro(PagamentoDAO.IdPagamento, "P");

                        if (listaChequeTerceiros.Count > 0)
                        {
                            gridChequeTerceiro.DataSource = listaChequeTerceiros;
                            formataChequeTerceiro();
                            // The third-party total comes from TotalChequeTerceiros on this form.
                            // The own-cheque total above is computed by bll.TotalChequeProprio
                            // from the grid itself.
                            txtTotalChequeTerceiro.Text = TotalChequeTerceiros().ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message , "Aviso" , MessageBoxButtons.OK , MessageBoxIcon.Error);
                    }

                    try
                    {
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
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }                  

                }
            }
        }

        

        /// <summary>
        /// Sums cell index 4 of every row and writes the result to txtTotalBaixaTitulos. In the
        /// column list built by formataBaixaTitulosSelecionados, the fifth entry is "Valor Doc.".
        /// Example: rows with 100.00 and 50.50 give 150.50; an empty grid gives "0".
        /// Convert.ToDecimal turns a null cell into 0.
        /// </summary>
        void TotalBaixaTitulosSelecionados()
        {
            decimal total = 0;
            if (gridBaixaTitulosSelecionados.Rows.Count > 0)
            {
                for (int i = 0; i <= gridBaixaTitulosSelecionados.Rows.Count - 1; i++)
                {
                    // Convert.ToDecimal parses string cells with the current culture. A cell
                    // holding text that is not a number throws and stops the sum.
                    total = total + (Convert.ToDecimal(gridBaixaTitulosSelecionados.Rows[i].Cells[4].Value));
                }
            }
            txtTotalBaixaTitulos.Text = total.ToString();

        }

        /// <summary>
        /// Returns the sum of cell index 3 over all rows and does not write it anywhere; Load puts
        /// the result in txtTotalContaMovimentacao. In formataContaMovimentacao the fourth entry is
        /// the first "Valor" column. Example: movements of 30 and 70 return 100; no rows return 0.
        /// </summary>
        decimal TotalContaMovimentacao()
        {
            decimal total = 0;
            if (gridContaMovimentacao.Rows.Count > 0)
            {
                for (int i = 0; i <= gridContaMovimentacao.Rows.Count - 1; i++)
                {
                    total = total + (Convert.ToDecimal(gridContaMovimentacao.Rows[i].Cells[3].Value));
                }
            }
            return total;

        }

        /// <summary>
        /// Builds six column specifications for the account movement grid, in the order of the
        /// grid's columns. Every column is locked ("x" in TravarColuna), and only the fifth, the
        /// second "Valor", is hidden. TotalContaMovimentacao reads index 3, so inserting a column
        /// before it would change what gets summed.
        /// </summary>
        private void formataContaMovimentacao()
        {

            // Clearing first keeps repeated calls from stacking specifications, since the list is
            // a field that lives as long as the form.
            al_colunasContaMovimentacao.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma Pagamento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // This second "Valor" entry is the only one hidden in this grid. The visible "Valor"
            // at index 3 is the one summed.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasContaMovimentacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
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
        /// Clears listaPagamentoForma and adds the one object returned by bll.CarregaPagamentoForma
        /// as a single element (Add, not AddRange). After a successful call the list therefore has
        /// exactly one entry; after an exception it stays empty, a message box is shown and the
        /// grid is not rebound.
        /// </summary>
        private void carregaPagamentoForma(int IdPagamento)
        {
            listaPagamentoForma.Clear();
            try
            {
            listaPagamentoForma.Add(bll.CarregaPagamentoForma(IdPagamento));

            }catch(Exception ex)
            {
            MessageBox.Show(ex.Message , "Aviso" , MessageBoxButtons.OK , MessageBoxIcon.Error);
            }
            if (listaPagamentoForma.Count > 0)
            {
                // Setting DataSource to null first makes the grid rebind, because the same
                // ArrayList instance is assigned again and otherwise might not refresh.
                gridSaidaPagamento.DataSource = null;
                gridSaidaPagamento.DataSource = listaPagamentoForma;
                formataPagamentoForma();

            }
            // The paid total is recomputed even when loading failed, so txtTotalPago always
            // reflects what the grid shows after this call.
            txtTotalPago.Text = TotalPagamentoForma().ToString();
        }

        /// <summary>
        /// Loads three combo boxes from SQL. UteisForms.carregaCombo returns the combo it fills,
        /// which is stored back into the field. After each load SelectedIndex is set to -1 so
        /// nothing is preselected. A failure shows the message, and the combos after the failing
        /// one stay unloaded.
        /// </summary>
        private void CarregaComboSelecionados()
        {
            try
            {
                // The batch payment-form combo lists only forms flagged exibir_conta_pagamento =
                // 'S', and it leaves out destino '2' and '5'. This makes it narrower than
                // ctl_forma_pagamento_id below, which excludes only destino '2'.
                txtFormaSelecionados = UteisForms.carregaCombo("SELECT forma_pagamento_id , nome_forma_pagamento " +
                                                                " FROM forma_pagamento (NOLOCK) " +
                                                                " WHERE exibir_conta_pagamento = 'S' and  destino not in ('2' , '5') ",
                                                                txtFormaSelecionados, "forma_pagamento_id", "nome_forma_pagamento");
                txtFormaSelecionados.SelectedIndex = -1;

                ctl_forma_pagamento_id = UteisForms.carregaCombo("SELECT forma_pagamento_id , nome_forma_pagamento " +
                                                                 " FROM forma_pagamento (NOLOCK) " +
                                                                 " WHERE destino not in ('2')",
                                                                  ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;

                // Every local_pagamento row is listed here, with no filter.
                txtLocalPagamentoSelecionados = UteisForms.carregaCombo(" SELECT local_pagamento_id , nome_local_pagamento "+
                                                                           " FROM local_pagamento (NOLOCK) ",
                                                                            txtLocalPagamentoSelecionados, "local_pagamento_id", "nome_local_pagamento");
                txtLocalPagamentoSelecionados.SelectedIndex = -1;


                
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); };
        }

        /// <summary>
        /// Builds ten column specifications for gridBaixaTitulosSelecionados in the list named
        /// al_colunasPagamentoSelecionado, clearing it first so earlier entries are replaced. Id.
        /// Pagar, Valor Pago and Saldo are hidden. Desconto and Juros are visible and left unlocked
        /// (empty TravarColuna), and Valor Pago is unlocked but hidden.
        /// </summary>
        private void formataBaixaTitulosSelecionados()
        {
            al_colunasPagamentoSelecionado.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // "Valor Doc." is the fifth entry (index 4), the cell TotalBaixaTitulosSelecionados
            // adds up, so moving it changes that total.
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            // Desconto and Juros are the only visible columns whose TravarColuna is empty; every
            // other visible column gets "x".
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Juros";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // Valor Pago has TravarColuna empty but InvisivelColuna "x", so it is hidden even
            // though it is not locked.
            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            
            // The column list is applied in the order it was built, so each entry's position has
            // to match the grid's bound column at that index.
            UteisForms.formataGrade1(gridBaixaTitulosSelecionados, al_colunasPagamentoSelecionado);

        }

    }

}
