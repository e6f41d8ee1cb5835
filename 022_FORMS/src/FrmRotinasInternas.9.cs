/*
 * Runs the internal maintenance routines the user picks, on a background worker so the form stays
 * responsive. btnIniciar_Click asks for the SEFAZ file when that comparison is selected, asks for
 * confirmation, puts the form into a busy state and starts backgroundWorker1.
 * backgroundWorker1_DoWork resets the error count and log, rebuilds PDV permissions when
 * refazerPermissoesFlag is 1, then calls the routine of every checked radio in the order written,
 * grouped by tab. Cancelling only sets CancellationPending, which CancelaOperacao turns into a
 * "keep going" flag for the routines.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FORMS
{
    /// <summary>
    /// Start of a routine: the radio checked on the tabs (or the template chosen in the
    /// permissions list) picks the routine, which runs on backgroundWorker1 while timer1 shows
    /// MensagemProcesando; btnCancelar asks the worker to stop.
    /// </summary>
    public partial class FrmRotinasInternas : Form
    {
        /// <summary>File chosen for "Comparar NF_Saida x Arq. SEFAZ".</summary>
        private string ArquivoSefaz = "";

        public FrmRotinasInternas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False once the user asked to cancel: the routines then stop their loops.
        /// </summary>
        private bool CancelaOperacao()
        {
            // Returns true while no cancel has been requested, so a routine can use it directly as
            // a loop condition. After btnCancelar requests cancellation it returns false for the
            // rest of the run.
            return !backgroundWorker1.CancellationPending;
        }

        private void btnIniciar_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already running, so a second click during a
            // run is ignored here instead.
            if (backgroundWorker1.IsBusy)
                return;

            // The file is chosen before the confirmation. Closing the dialog without a file aborts
            // the start, so the comparison never runs without a path.
            if (clt_compara_arqtxt_sefaz.Checked)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Arquivo texto (*.txt)|*.txt|Todos (*.*)|*.*";
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    // This is stored even if the user then declines the confirmation; the next run
                    // picks the file again anyway.
                    ArquivoSefaz = dialog.FileName;
                }
            }

            if (MessageBox.Show("Confirma a execução da rotina selecionada?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The form is switched to its busy state before the worker starts: Iniciar is disabled
            // and Cancelar enabled, so only a cancel is possible while it runs.
            MensagemProcesando = "Processando...";
            this.Cursor = Cursors.WaitCursor;
            btnIniciar.Enabled = false;
            btnCancelar.Enabled = true;
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. Each routine is called in sequence, and any number of them can
        /// run in one pass when radios on different tabs are checked.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Counts errors for this run only, and the old log is cleared, so results never mix
            // with a previous execution.
            tErros = 0;
            ApagaLog();

            // Runs before any checked routine, whenever the permissions template set the flag.
            if (refazerPermissoesFlag == 1) RefazerPermissoesPDV();

            // Geral
            if (ctl_reprocessar_produto_medicamento.Checked) CorrigirProdutoMedicamento();
            if (ctl_marcar_notas_scantech.Checked) MarcarNotasScannTech();
            if (ctl_refazer_auditoria_cheques_recebidos.Checked) ListaDeContasReceberExcluidas("Cheques Recebidos");
            if (ctl_refazer_auditoria_contas_receber.Checked) ListaDeContasReceberExcluidas("Contas a Receber");
            if (ctl_reprocessa_formata_grade.Checked) ReprocessarFormataGrade();
            if (ctl_corrigir_pessoas_tabelas.Checked) CorrigirPessoasTabelasIncompletas();
            // Both the entry and the exit units of measure are validated, entry first.
            if (ctl_reprocessar_unidade_medida.Checked) { ValidaUnidadeMedidaEntrada(); ValidaUnidadeMedidaSaida(); }
            if (ctl_generators.Checked) RecriarGenerators();

            // Notas de Saida
            if (ctL_reprocessar_rateio_despesas.Checked) ReprocesarValorDespesaItens();
            if (ctl_reprocessar_reducao_base_calculo.Checked) CorrigirReducaoBasesCalculo();
            if (ctl_corrigir_aliquota_icms.Checked) CorrigirAliquotaIcms();
            if (ctl_reprocessa_tipo_venda_preco_padrao.Checked) ReprocessaTabPrecoPadraoTipoVenda();
            if (ctl_limpar_xml_nf_saida.Checked) ReprocessaXmlNfSaidaLimpar();
            if (ctl_compara_valor_nota_xml.Checked) CompararValorNf_XmlRetorno();
            if (ctl_compara_nfsaida_nfsaidapagamentos.Checked) compararNfSaidaNfSaidaPagamentos();
            if (ctl_corrigir_rejeicao_865_869.Checked) CorrigirRejeicao865_869();
            if (ctl_calcula_pis_cofins.Checked) CalculaPisCofins();
            if (ctl_gerar_txt_vendas.Checked) GeraVendasTxt();
            if (ctl_reprocessa_nf_saida_xml.Checked) ReprocessaXmlSaida();
            // Uses the path saved by btnIniciar_Click. The dialog there guarantees a path whenever
            // this radio is checked.
            if (clt_compara_arqtxt_sefaz.Checked) ComparaNFSaida_ArqTXT(ArquivoSefaz);
            if (ctl_compara_nfsaida_nfsaidaitens.Checked) compararNfSaidaNfSaidaItens();
            if (ctl_reprocessa_devolucao_saida.Checked) ReprocessaDevolucaoSaida();
            if (ctl_corrigir_chave_nfe_xml_retorno.Checked) ReprocessaChave_XmlRetorno();
            if (ctl_reprocessa_dataemissao_xmlretorno.Checked) RepreocessaDataEmissao_XmlRetorno();
            if (ctl_corrigir_bases_icms.Checked) CorrigirBasesIcms();
            if (ctl_acerta_cst_cfop.Checked) AcertaCfopCst();
            if (ctl_reprocessar_icms_st.Checked) CorrigirCstIcms();
            if (ctl_chavenfe_duplicada.Checked) ReprocessaChaveNFEDuplicada();

            // Notas de Entrada
            if (ctl_corrigir_base_icms_nf_entrada.Checked) CorrigirBasesIcmsNfEntrada();
            if (ctl_compara_nfentrada_nfentradaitens.Checked) compararNfEntradaNfEntradaItens();
            if (ctl_reprocessa_fornecedores_produtos.Checked) ReprocessaFornecedoreProduto();

            // Produtos
            if (ctl_reprocessa_estoque_pedido.Checked) ReprocessaEstoquePedidos();
            if (ctl_gerar_estoque_retroativo.Checked) GerarEstoqueRetroativo();
            if (ctl_reprocessar_margem_lucro.Checked) ReprocessarMargenLucro();
            if (ctl_sincronizar_produto_fenretec.Checked) CorrigirProdutoTributacaoFENRETEC();
            if (ctl_reprocessa_preco_venda_nf_entrada.Checked) ReprocessaPrecoVendaNfEntrada();
            if (ctl_produto_localizacao.Checked) ReprocessaProdutoLocalizacao();
            if (ctl_reprocessar_movimenta_estoque_preco_custo.Checked) ReprocessarMovimentoEstoquePrecoCusto();
            if (ctl_reprocessar_preco_venda.Checked) ReprocessaPrecoVenda();
            if (ctl_reprocessa_preco_custo_entrada.Checked) ReprocessaPrecoCusto();
            if (ctl_reprocessar_produto_custo.Checked) CorrigirProdutoCusto();
            if (ctl_reprocessarestoque.Checked) ReprocessaEstoque();
            if (ctl_reprocessar_local_estoque.Checked) ReprocessLocalEstoque();
            if (ctl_gerar_tabela_ean.Checked) GerarTabelaEan();

            // SPED
            if (ctl_registro_0205.Checked) Registro00205_Auditoria();
            if (ctl_reprocessar_natureza_receita.Checked) ReprocessaNaturezaReceita();
            if (ctl_reprocessa_M105.Checked) ReprocessaM105();

            // Reajuste de Preços: 1 grupo, 2 subgrupo, 3 categoria
            if (ctl_aplicar_margem_grupo.Checked) ReajustarPrecos(1);
            if (ctl_aplicar_margem_subgrupo.Checked) ReajustarPrecos(2);
            if (ctl_aplicar_margem_categoria.Checked) ReajustarPrecos(3);

            // Checked once, after every call. A cancel does not skip the remaining calls here.
            // Setting e.Cancel lets the completion handler see the run as cancelled.
            if (backgroundWorker1.CancellationPending)
                e.Cancel = true;
        }
    }
}
