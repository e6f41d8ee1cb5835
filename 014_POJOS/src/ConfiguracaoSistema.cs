/*
 * Holds application settings in memory, with no loading, checking or saving of its own. The three
 * instance properties make up one row pairing a company id with a parameter and its value. Every
 * other property is static, so it keeps one value for the whole application domain, and every
 * instance and caller shares that value. Static strings stay null and static numbers stay zero
 * until other code assigns them. Most settings, including on/off and numeric ones, are typed as
 * string, so readers compare or parse text; a few are int or decimal.
 */
namespace POJOS
{
    /// <summary>
    /// Creating an instance only gives a new copy of the three row properties; it neither copies
    /// nor resets any static setting, and every instance sees the same static values.
    /// </summary>
    public class ConfiguracaoSistema
    {
        /// <summary>
        /// This setting, like most below, is a string rather than a bool, so testing it means
        /// comparing text: with ==, "A" and "a" differ, and a null value matches neither.
        /// </summary>
        public static string verificar_permissao_limite_ultrapassado { get; set; }
        public static string escolher_impressora_comprovante_debito { get; set; }
        public static string pdv_mostrar_produtos_sem_estoque { get; set; }
        public static string carregar_gerenciador_backup { get; set; }
        /// <summary>
        /// IdEmpresa, Parametro and ValorParametro are the only instance properties. A list of
        /// these objects can therefore hold many parameter rows, while each static property holds a
        /// single current value.
        /// </summary>
        public int IdEmpresa { get; set; }
        public string Parametro { get; set; }
        /// <summary>
        /// The value is text whatever type the matching setting has. Moving a row into a static int
        /// or decimal property needs a parse: int.Parse throws ArgumentNullException on null and
        /// FormatException on non-numeric text.
        /// </summary>
        public string ValorParametro { get; set; }
        /// <summary>
        /// The mail settings are static, so a change made anywhere is seen by every later reader in
        /// the same application domain.
        /// </summary>
        public static string ServidorEmail { get; set; }
        /// <summary>
        /// Reads 0 until assigned, so a zero here can mean either unset or an explicit zero.
        /// </summary>
        public static int PortaEmail { get; set; }
        public static string UsuarioEmail { get; set; }
        public static string SenhaEmail { get; set; }
        /// <summary>
        /// This is an int, while IdLocalEstoqueOrcamento and IdLocalEstoqueEntrada below are
        /// strings. Code that compares or copies between them has to convert, because a boxed int 3
        /// and the string "3" are not equal as objects.
        /// </summary>
        public static int IdLocalEstoqueSaida { get; set; }
        public static string ExibeValoresFechamentoCaixa { get; set; }
        public static string ExibeValoresFechamentoTurno { get; set; }
        /// <summary>
        /// A single static value, so the whole application domain works with one value at a time,
        /// even though the instance rows carry their own IdEmpresa; switching means reassigning it.
        /// </summary>
        public static string TipoEmpresa { get; set; }
        public static string MotivoCancelamentoNFCE { get; set; }
        public static string MotivoInutilizacaoNFCE { get; set; }
        public static string MotivoContingencia { get; set; }
        /// <summary>
        /// IdLoja is text while IdEmpresa is an int, so comparing the two needs a conversion.
        /// </summary>
        public static string IdLoja { get; set; }
        public static string IpServidorTef { get; set; }
        public static string GeraLogVenda { get; set; }
        public static string PemiteSaque { get; set; }
        public static string PermiteTaxaServico { get; set; }
        /// <summary>
        /// RegistrosPesquisaPadrao, QuantidadeDiasAtraso and similar counts are held as text, so
        /// arithmetic on them needs a parse first. For example, int.Parse("30") gives 30, while an
        /// unset null value throws.
        /// </summary>
        public static string RegistrosPesquisaPadrao { get; set; }
        public static string VerificaLimiteCliente { get; set; }
        public static string QuantidadeDiasAtraso { get; set; }
        public static string Resolucao { get; set; }
        public static string PagarConta1para1 { get; set; }
        public static string ReceberConta1para1 { get; set; }
        public static string TipoMargemLucro { get; set; }
        public static string MultiplasTabelaPreco { get; set; }
        // an int, as the stock-location combos are keyed: they select it by SelectedValue, which Mono matches by type
        public static int IdLocalEstoquePreVenda { get; set; }
        public static string ProdutoSemEstoquePreVenda { get; set; }
        public static string PermiteAlterarPrecoVenda { get; set; }
        public static string PermiteVenderAbaixoPrecoMinimo { get; set; }
        public static string PermiteVendaAcimaDescontoMaximoItem { get; set; }
        public static string IdLocalEstoqueOrcamento { get; set; }
        public static string IdLocalEstoqueEntrada { get; set; }
        public static string ProdutoSemEstoqueOrcamento { get; set; }
        /// <summary>
        /// Both are ints that read 0 before assignment, which cannot be told apart from an assigned
        /// zero.
        /// </summary>
        public static int PrevisaoEntrega { get; set; }
        public static int plano_conta_cmv { get; set; }
        public static string CaminhoExportacaoXml { get; set; }
        public static string ImpressoraPadraoNf { get; set; }
        public static string TipoPapel { get; set; }
        /// <summary>
        /// These three are decimal and default to 0m. Nothing here relates them to one another or
        /// computes one from the others.
        /// </summary>
        public static decimal AliquotaInterEstadual { get; set; }
        public static decimal UfOrigem { get; set; }
        public static decimal UfDestino { get; set; }
        public static string StatusServicoSefaz { get; set; }
        public static string ModeloPreVendaorcamento { get; set; }
        /// <summary>
        /// Decimal keeps exact base-ten amounts, so comparisons against it have no floating-point
        /// rounding: 199.99m is less than 200m exactly. The same holds for ValorVendaSemCpf below.
        /// </summary>
        public static decimal ValorMaximoVendaNFCe { get; set; }
        public static string GeraDadoscartao { get; set; }
        public static string ModuloFarmacia { get; set; }
        public static string ModuloSupermercado { get; set; }
        public static string ModuloRestaurante { get; set; }
        public static string ModuloEstoqueGrade { get; set; }
        public static string ValidadeProduto { get; set; }
        public static string TipoImpressaoOrcamentoPreVenda { get; set; }
        /// <summary>
        /// PercentualPrecoVenda2 to PercentualPrecoVenda5 are four separate decimals, not a
        /// collection, so code that walks them must name each one. All four read 0m until set.
        /// </summary>
        public static decimal PercentualPrecoVenda2 { get; set; }
        public static decimal PercentualPrecoVenda3 { get; set; }
        public static decimal PercentualPrecoVenda4 { get; set; }
        public static decimal PercentualPrecoVenda5 { get; set; }
        public static decimal ValorVendaSemCpf { get; set; }
        /// <summary>
        /// The four ValeFuncionario settings are independent ints that default to 0. Nothing checks
        /// that they are set together.
        /// </summary>
        public static int ValeFuncionarioPlanoConta { get; set; }
        public static int ValeFuncionarioTipoDocumento { get; set; }
        public static int ValeFuncionarioCentroReceita { get; set; }
        public static int ValeFuncionarioDepartamento { get; set; }
        public static string DigitarQuantidadeVendaNFCe { get; set; }
        public static string PesquisarProdutoNFCe { get; set; }
        public static string VersaoSpedFiscal { get; set; }
        public static string TipoEnvioNfce { get; set; }
        public static string CargaProdutoAutomatica { get; set; }
        /// <summary>
        /// AliquotaPis and AliquotaCofins are decimal, but AliquotaPisCredito and
        /// AliquotaCofinsCredito below are strings. Turning those strings into decimals with
        /// decimal.Parse depends on the current culture: where the comma is the decimal separator,
        /// "1,65" gives 1.65, but the invariant culture reads the comma as a group separator and
        /// gives 165.
        /// </summary>
        public static decimal AliquotaPis { get; set; }
        public static decimal AliquotaCofins { get; set; }
        public static string CaminhoCargaProduto { get; set; }
        public static string tecla_enter_forma_pagamento { get; set; }
        public static string VendaParcelada { get; set; }
        public static string PromocaoCombo { get; set; }
        public static string NfEntradaExibirCustos { get; set; }
        public static string NfEntradaExibirPisCofing { get; set; }
        public static string NfEntradaExibirMargens { get; set; }
        public static string NfEntradaAlterarPrecoVenda { get; set; }
        public static string NfEntradaPermitirMargemDiferente { get; set; }
        public static string CaminhoServerXml { get; set; }
        public static string TipoEmissaoNFe { get; set; }
        public static string cheque_recebidos_vencidas_vencer { get; set; }
        public static string cheque_emitidos_vencidas_vencer { get; set; }
        public static string produto_estoque_minimo { get; set; }
        public static string aniversariantes_dia { get; set; }
        public static string conta_receber_vencidas_vencer { get; set; }
        public static string conta_pagar_vencidas_vencer { get; set; }
        public static string verificar_estoque_venda_nfce { get; set; }
        public static string AutorizarVendaProdutoNegativo { get; set; }
        public static string IdClienteFENRETEC { get; set; }
        public static string TokenClienteFENRETEC { get; set; }
        public static string ContaSpedInventario { get; set; }
        public static string CaminhoTabelasSped { get; set; }
        public static string CaminhoTerminalElgin { get; set; }
        public static string CaminhoTerminalGertec { get; set; }
        public static string CodigoNaturezaSintegra { get; set; }
        public static string CodigoEstruturaSintegra { get; set; }
        public static string VersaoSpedPisCofins { get; set; }
        public static string IndAproCredPisCofins { get; set; }
        public static string CodIncTribPisCofins { get; set; }
        public static string CodTipoContPisCofins { get; set; }
        public static string IndRegCumPisCofins { get; set; }
        public static string CodigoReceitaRegistroM205 { get; set; }
        public static string CodigoReceitaRegistroM605 { get; set; }
        /// <summary>
        /// This is text. A decimal keeps whatever scale it is given (1.2345m keeps four places), so
        /// any rounding to a chosen number of places has to happen where the setting is read, not
        /// here.
        /// </summary>
        public static string preco_venda_quatro_casas_decimais { get; set; }
        public static string IrDebito { get; set; }
        public static string ContribuicaoSocial { get; set; }
        public static string DespesaOperacional { get; set; }
        public static string datahoratabela_ibpt { get; set; }
        public static string PesquisaInstanea { get; set; }
        /// <summary>
        /// This is text. Compared as a string it orders by characters, so under ordinal comparison
        /// "100" sorts before "20"; parse it before treating it as a count.
        /// </summary>
        public static string TotalMaximoRegistroPesquisa { get; set; }
        public static string mostrar_todos_registros_cadastropadrao { get; set; }
        public static string TouchScreem { get; set; }
        public static string Guia { get; set; }
        public static string Garcon { get; set; }
        public static string TipoComissao { get; set; }
        public static string TipoComissaoPagamento { get; set; }
        public static string GeraNotaInterno { get; set; }
        public static string baixar_cheque_recebido1para1 { get; set; }
        public static string carta_cobranca { get; set; }
        /// <summary>
        /// An int, unlike neighbouring text counts such as QtdeNotasCargaRapida, so it can be used
        /// in arithmetic directly; it defaults to 0.
        /// </summary>
        public static int QtdeDiasCargaProdutosAlterados { get; set; }
        public static string PainelComandaMostrarProdutosImpressora { get; set; }
        public static string ProdutoIdTelecomunicacao { get; set; }
        public static string ProdutoIdAgua { get; set; }
        public static string ProdutoIdEnergia { get; set; }
        public static string usar_tabela_ean { get; set; }
        /// <summary>
        /// The three CardapioIdPizza values are separate strings. Nothing here requires them to
        /// differ or to be set together.
        /// </summary>
        public static string CardapioIdPizzaPequena { get; set; }
        public static string CardapioIdPizzaMedia { get; set; }
        public static string CardapioIdPizzaGrande { get; set; }
        public static string exibir_impostos_dre { get; set; }
        public static string carga_completa_programada { get; set; }
        public static string tipo_desconto_pre_venda_orcamento { get; set; }
        public static string desconto_maximo_pre_venda_orcamento { get; set; }
        public static string desconto_padrao_pre_venda_orcamento { get; set; }
        public static string QtdeNotasCargaRapida { get; set; }
        public static string AliquotaPisCredito { get; set; }
        public static string AliquotaCofinsCredito { get; set; }
        public static string GeraBoletoNotaSaida { get; set; }
        public static string PermitirTrocarFormaPagamento { get; set; }
        public static string ImprimirPreVendaFechar { get; set; }
        public static string TipoRomaneio { get; set; }
        public static string pre_venda_mostrar_todas_empresas { get; set; }
        public static string orcamento_mostrar_todas_empresas { get; set; }
        /// <summary>
        /// AliquotaICMSSimplesNacional, TaxaServico and SimplesNacional are among the few decimal
        /// settings among many text ones; each reads 0m until assigned.
        /// </summary>
        public static decimal AliquotaICMSSimplesNacional { get; set; }
        public static string IdClienteGereciaNet { get; set; }
        public static string SecretClienteGerenciaNet { get; set; }
        public static string PrazoParcelasNfce { get; set; }
        public static string tempo_download_manifestacao { get; set; }
        public static string tempo_buscaxml { get; set; }
        public static string nome_terminal_concentrador { get; set; }
        public static string terminal_busca_xml { get; set; }
        public static string nome_terminal_pdv { get; set; }
        public static string tempo_consulta_concentrador_pdv { get; set; }
        public static string ImprimiSegundaViaPreVenda { get; set; }
        public static string PerguntarImpressaoPreVenda { get; set; }
        public static string CarregaConcentradorNfe { get; set; }
        public static string CarregaBuscaXml { get; set; }
        public static string CarregaConcentradorPdv { get; set; }
        public static string CarregaAgendadorTarefas { get; set; }
        public static string Terminal_agendador_tarefas { get; set; }
        public static string FormaPagamentoDevolucao { get; set; }
        public static string registro_1600_manual { get; set; }
        public static string CaminhoArquivosAcbr { get; set; }
        public static string CaminhoLogAcbr { get; set; }
        public static string VersaoCte { get; set; }
        public static string RNTRC { get; set; }
        public static string antecipacao_parcial_industria { get; set; }
        public static string antecipacao_parcial_varejo { get; set; }
        public static string CPF_Transmissor_SNGPC { get; set; }
        public static string EMAIL_Transmissor_SNGPC { get; set; }
        public static string Senha_Transmissor_SNGPC { get; set; }
        public static string CteCst { get; set; }
        /// <summary>
        /// CteAliquotaIcms is decimal while CteCst beside it is text; the two are set and read
        /// independently.
        /// </summary>
        public static decimal CteAliquotaIcms { get; set; }
        public static string cubagem { get; set; }
        public static string cte { get; set; }
        public static string ImprimeContaFechamentoRestaurante { get; set; }
        public static string permite_nome_produto_duplicado { get; set; }
        /// <summary>
        /// An int, the same type as ContaBancaria.conta_bancaria_id, so the two compare directly.
        /// LocalPagamentoIdBoleto next to it is text.
        /// </summary>
        public static int ContaBancariaIdBoleto { get; set; }
        public static string LocalPagamentoIdBoleto { get; set; }
        public static string imprimir_comprovante_debito { get; set; }
        public static string imprimir_pre_venda_modelo_01 { get; set; }
        public static string gera_boleto_nfce { get; set; }
        public static string usuario_farmacia_popular { get; set; }
        public static string senha_farmacia_popular { get; set; }
        public static string envia_nfe_componente_acbr { get; set; }
        public static string TipoEnvioFarmaciaPopular { get; set; }
        public static string mudar_regime_devolucao_nota { get; set; }
        public static string imprimir_espelho_nf_saida { get; set; }
        public static string caminho_balanco { get; set; }
        public static string fixar_vendedor { get; set; }
        public static string fixar_cliente { get; set; }
        public static string cartao_desconto { get; set; }
        public static string informar_vendedor { get; set; }
        public static string alterar_preco_venda_nfce { get; set; }
        public static string cartao_fidelidade_habilitar { get; set; }
        public static string cartao_fidelidade_valor_ponto { get; set; }
        public static string cartao_fidelidade_quantidade_minima_pontos_resgate { get; set; }
        public static string cartao_fidelidade_valor_compra { get; set; }
        public static string gerar_ean_automatico { get; set; }
        public static string importar_pre_venda_fechada { get; set; }
        public static decimal TaxaServico { get; set; }
        public static string transferencias_pdv { get; set; }
        public static string permitir_adicionar_itens_pre_venda { get; set; }
        public static decimal SimplesNacional { get; set; }
        public static string imprimir_natureza_venda_consumidor { get; set; }
        public static string contingencia_nfe_justificativa { get; set; }
        public static string contingencia_nfe_datahora { get; set; }
        public static string saldo_inicial_conta_corrente_mobile { get; set; }
        public static string ativar_conta_corrente_mobile { get; set; }
        public static string mobile_vendedor_grupo_produtos { get; set; }
        public static string caminho_txt_pre_venda { get; set; }
        public static string reducao_base_calculo_icms { get; set; }
        public static string texto_reducao_base_calculo_icms { get; set; }
        /// <summary>
        /// Static like the rest, so one value is shared by every caller in the application domain,
        /// and a second writer replaces the first writer's value.
        /// </summary>
        public static string CodigoSelecionado { get; set; }
        public static string mostrar_local_estoque_empresas { get; set; }
        public static string imprimir_ean_bobina { get; set; }
        public static string certificado_ssl { get; set; }
        public static string carga_smpartphone_conta_receber_todas_empresas { get; set; }
        public static string bloquear_desconto_venda_prazo { get; set; }
        public static string imprimir_localizacao { get; set; }
        public static string verificar_limite_lanc_item { get; set; }
        public static string scantech_login { get; set; }
        public static string scantech_senha { get; set; }
        public static string scantech_timeout { get; set; }
        public static string scantech_intervalo_tempo { get; set; }
        /// <summary>
        /// scantech_url1 to scantech_url4 are four independent strings, not an ordered list. Code
        /// that tries them in turn must read each by name, and unset ones are null rather than
        /// empty.
        /// </summary>
        public static string scantech_url1 { get; set; }
        public static string scantech_url2 { get; set; }
        public static string scantech_url3 { get; set; }
        public static string scantech_url4 { get; set; }
        public static string scantech_codigo_local { get; set; }
        public static string scantech_codigo_empresa { get; set; }
        public static string carregar_integrador_scanntech { get; set; }
        public static string caminho_integrador_scanntech { get; set; }
        public static string exibir_todas_empresas_login { get; set; }
        public static string exibir_fantasia_login { get; set; }
        public static string terminal_gerenciador_backup { get; set; }
        /// <summary>
        /// Text, unlike the decimal rate properties above, so it must be parsed before arithmetic
        /// and is null until assigned.
        /// </summary>
        public static string aliquota_icms_interna { get; set; }
        public static string aviso_contingencia { get; set; }
        public static string etiqueta_padrao { get; set; }
        public static string imprimir_fantasia_cabecalho { get; set; }
        public static string imprimir_sangria_fechamento { get; set; }
        public static string imprimir_recebimento_fechamento { get; set; }
        public static string dre_despesas_origem_cp { get; set; }
        public static string info_complementar_nfe { get; set; }
        public static string margem_grupo_subgrupo { get; set; }
        /// <summary>
        /// curva_abc_a, curva_abc_b and curva_abc_c are independent strings. Nothing here checks
        /// that they are numeric or that they relate to each other.
        /// </summary>
        public static string curva_abc_a { get; set; }
        public static string curva_abc_b { get; set; }
        public static string curva_abc_c { get; set; }
        public static string tamanho_loja_m2 { get; set; }
        public static string qte_funcionarios { get; set; }
        public static string vincular_forma_pagamento_tipo_venda { get; set; }
        public static string usar_caracter_coringa_pesquisa { get; set; }
        public static string envia_nfce_componente_acbr { get; set; }
        public static string manifestacao_nota_acbr { get; set; }
        public static string solicitar_senha_vendedor { get; set; }
        public static string texto_rodape_orcamento { get; set; }
        public static string separar_promocao_semanal { get; set; }
        public static string codigo_receita_sped_fiscal { get; set; }
        public static string acbr_xmlsign { get; set; }
        public static string acbr_httplib { get; set; }
        public static string acbr_cript { get; set; }
        public static string acbr_dadospfx_certificado { get; set; }
        public static string acbr_numero_certificado { get; set; }
        public static string acbr_senha_certificado { get; set; }
        public static string acbr_caminho_certificado { get; set; }
        public static string cartao_fidelidade_tipo { get; set; }
        public static string certificado_tsl { get; set; }
        public static string bloquear_edicao_cliente { get; set; }
        public static string cartao_desconto_todos_clientes { get; set; }
        public static string cubagem_automatica { get; set; }
        public static string tela_caixa_livre { get; set; }
        /// <summary>
        /// timeout_consulta is an int and usable as a number directly. Timeouts such as
        /// scantech_timeout, pix_timeout, timeout_zkong, timeout_peltezo and timeout_buyhelp are
        /// text and must be parsed first, as int.Parse("30") yields 30.
        /// </summary>
        public static int timeout_consulta { get; set; }
        public static string lancar_conta_corrente_fechamento_venda { get; set; }
        /// <summary>
        /// The acbr_* counting and timing settings are text as well, so a value such as "5" must be
        /// parsed before use as a count or interval, and null throws on parse.
        /// </summary>
        public static string acbr_intervalo_nfe { get; set; }
        public static string acbr_tentativas_nfe { get; set; }
        public static string acbr_aguardar_nfe { get; set; }
        public static string acbr_timeout_nfe { get; set; }
        public static string acbr_ajustar_aut_nfe { get; set; }
        public static string teclado_smak { get; set; }
        public static string fechar_pre_venda_data_anterior { get; set; }
        public static string gerar_conta_filha_com_data_vecimento_original { get; set; }
        public static string aviso_sangria { get; set; }
        public static string escolher_modelo_nfe_devolucao_pdv { get; set; }
        public static string provedor_oledb_excel { get; set; }
        public static string calc_pv_nao_aproveitar_cred_piscofins_icms { get; set; }
        /// <summary>
        /// Text, so a limit check has to parse it first; with null the parse throws rather than
        /// treating the limit as absent.
        /// </summary>
        public static string quantidade_maxima_item { get; set; }
        public static string conferencia_peso { get; set; }
        public static string unificar_precos_todas_lojas { get; set; }
        public static string calcular_preco_venda_com_base_custo_medio { get; set; }
        public static string calcular_custo_medio_com_base_ultimas_compras { get; set; }
        public static string modo_venda_rapido { get; set; }
        public static string quantidade_pessoas { get; set; }
        public static string informar_lugar { get; set; }
        public static string imagem_fundo { get; set; }
        public static string notificacao_produto_validade { get; set; }
        public static string informar_nome_arquiva_venda { get; set; }
        public static string preco_promocao_direto { get; set; }
        public static string alterar_fornecedor_produto { get; set; }
        public static string partes_boi_calculo_pv { get; set; }
        public static string fixar_margem_padrao { get; set; }
        public static string ativar_log { get; set; }
        public static string balanca_ler_produto_id { get; set; }
        public static string controle_entregas { get; set; }
        public static string embutir_icms_transferencia { get; set; }
        public static string boquear_cst_cfop_nf_entrada { get; set; }
        public static string app_callelix { get; set; }
        public static string consultar_base_north { get; set; }
        public static string cadastro_cliente_app { get; set; }
        public static string bloquear_campo_quantidade { get; set; }
        public static string carregar_concentrador_comandas { get; set; }
        public static string terminal_concentrador_comandas { get; set; }
        public static string mostrar_debito_cliente_todas_empresas { get; set; }
        public static string quantidade_via_nota_entrega { get; set; }
        public static string cfop_entrada_producao { get; set; }
        public static string cfop_baixa_insumos { get; set; }
        public static string natureza_operacao_entrada_producao { get; set; }
        public static string natureza_operacao_baixa_insumos { get; set; }
        public static string secret_key_mercafacil { get; set; }
        public static string token_mercafacil { get; set; }
        public static string imprimir_comprovante_debito_segunda_via { get; set; }
        public static string imprimir_saldo_comprovante_debito { get; set; }
        public static string pix_timeout { get; set; }
        public static string pix_chave { get; set; }
        public static string pix_tokenbasic { get; set; }
        public static string pix_token { get; set; }
        public static string pix_integradora { get; set; }
        public static string token_integracao_pdv_mercafacil { get; set; }
        public static string url_delivery_north { get; set; }
        public static string configura_IPI_ou_IPIDevol { get; set; }
        public static string url_mercafacil_pdv { get; set; }
        public static string token_cresce_vendas { get; set; }
        public static string email_cresce_vendas { get; set; }
        public static string url_base_cresce_vendas { get; set; }
        public static string verifica_estoque_pre_venda_aberta { get; set; }
        public static string imprime_via_estabelecimento_tef { get; set; }
        public static string calcular_custo_medio_ponderado { get; set; }
        public static string token_mix_fiscal { get; set; }
        public static string url_base_mix_fiscal { get; set; }
        public static string preco_minimo_igual_preco_custo { get; set; }
        public static string replicar_preco_custo_kit { get; set; }
        public static string atualizar_tabela_abertura_turno { get; set; }
        /// <summary>
        /// versao_sistema and data_ultima_atualizacao_sistema are plain strings. Comparing two
        /// versions as text orders them by characters, so "1.10" sorts before "1.9" under ordinal
        /// comparison.
        /// </summary>
        public static string versao_sistema { get; set; }
        public static string data_ultima_atualizacao_sistema { get; set; }
        public static string aviso_backup_pendente { get; set; }
        public static string restaurante_fechamento_imprimir_contas { get; set; }
        public static string imprimir_cancelamento_fechamento { get; set; }
        public static string email_backup_corrompido { get; set; }
        public static string unificar_precos_custo_todas_lojas { get; set; }
        public static string mesas_numericas { get; set; }
        public static string tamanho_min_4_criacao_de_mesas { get; set; }
        public static string carga_balanca_enviar_preco_cheio { get; set; }
        public static string ativar_pinpad_cpf { get; set; }
        public static string pizza_mista_cobrar_mais_cara { get; set; }
        public static string validar_finaliza_pv { get; set; }
        /// <summary>
        /// This is text, while ContaMesa.valor_couvert is decimal. Copying the setting into a
        /// ContaMesa needs decimal.Parse, which throws on null or non-numeric text.
        /// </summary>
        public static string valor_couvert { get; set; }
        public static string cobrar_couvert_por_pessoa { get; set; }
        public static string cartao_fidelidade_bloquear_credito_venda_carteira { get; set; }
        public static string access_key_pix { get; set; }
        public static string secret_key_pix { get; set; }
        public static string nome_sistema { get; set; }
        public static string ultima_carga_semanal_mercadapp { get; set; }
        public static string client_id_mercadapp { get; set; }
        public static string user_name_mercadapp { get; set; }
        public static string password_mercadapp { get; set; }
        public static string ocp_pos_controle { get; set; }
        public static string login_pos_controle { get; set; }
        public static string senha_pos_controle { get; set; }
        public static string mercafacil_tempo_envio_carga { get; set; }
        public static string modulo_imendes { get; set; }
        public static string dia_carga_semanal_mercadapp { get; set; }
        public static string hora_carga_semanal_mercadapp { get; set; }
        public static string url_mercafacil_ecomerce { get; set; }
        public static string tipo_operacao_pos_controle { get; set; }
        /// <summary>
        /// The zkong, peltezo and buyhelp groups are each a set of separate strings. This class
        /// does not tie any value in a group to another.
        /// </summary>
        public static string zkong_habilitar { get; set; }
        public static string url_zkong { get; set; }
        public static string account_zkong { get; set; }
        public static string senha_zkong { get; set; }
        public static string storeid_zkong { get; set; }
        public static string merchantid_zkong { get; set; }
        public static string agencyid_zkong { get; set; }
        public static string external_store_zkong { get; set; }
        public static string timeout_zkong { get; set; }
        public static string peltezo_habilitar { get; set; }
        public static string url_peltezo { get; set; }
        public static string login_peltezo { get; set; }
        public static string senha_peltezo { get; set; }
        public static string aud_peltezo { get; set; }
        public static string timeout_peltezo { get; set; }
        public static string querodelivery_placeId { get; set; }
        public static string querodelivery_token { get; set; }
        public static string buyhelp_habilitar { get; set; }
        public static string url_buyhelp { get; set; }
        public static string token_buyhelp { get; set; }
        /// <summary>
        /// Like every other static here, this keeps its value for the life of the application
        /// domain unless it is reassigned; creating or discarding ConfiguracaoSistema objects does
        /// not touch it.
        /// </summary>
        public static string timeout_buyhelp { get; set; }
    }
}
