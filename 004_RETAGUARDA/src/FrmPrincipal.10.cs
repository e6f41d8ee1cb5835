/*
 * Builds the main MDI window: menus, toolbar, status bar, side search tree and web panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Layout stays suspended while every control is configured, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.menuStrip1 = new MenuStrip();
            this.cadastroToolStripMenuItem = new ToolStripMenuItem();
            this.produtosToolStripMenuItem = new ToolStripMenuItem();
            this.produtoToolStripMenuItem = new ToolStripMenuItem();
            this.grupoToolStripMenuItem = new ToolStripMenuItem();
            this.seçãoToolStripMenuItem = new ToolStripMenuItem();
            this.unidadeDeMedidaToolStripMenuItem = new ToolStripMenuItem();
            this.localizaçãoDeProdutoToolStripMenuItem = new ToolStripMenuItem();
            this.grupoDeTributaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.famíliaDePreçosToolStripMenuItem = new ToolStripMenuItem();
            this.localDeEstoqueToolStripMenuItem = new ToolStripMenuItem();
            this.tabelaDePreçosToolStripMenuItem = new ToolStripMenuItem();
            this.tipoDeVendaToolStripMenuItem = new ToolStripMenuItem();
            this.corToolStripMenuItem = new ToolStripMenuItem();
            this.substânciaToolStripMenuItem = new ToolStripMenuItem();
            this.cargaToolStripMenuItem = new ToolStripMenuItem();
            this.cargaBalançaToolStripMenuItem = new ToolStripMenuItem();
            this.etiquetasToolStripMenuItem = new ToolStripMenuItem();
            this.reajusteDePreçosToolStripMenuItem = new ToolStripMenuItem();
            this.alteraçãoDePreçoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem18 = new ToolStripSeparator();
            this.promoçãoToolStripMenuItem1 = new ToolStripMenuItem();
            this.produtosCartãoDeDescontoToolStripMenuItem = new ToolStripMenuItem();
            this.promoçãoComboToolStripMenuItem1 = new ToolStripMenuItem();
            this.promoçãoSemanalToolStripMenuItem = new ToolStripMenuItem();
            this.lançamentosToolStripMenuItem = new ToolStripMenuItem();
            this.produtosEmPromoçãoDoDiaToolStripMenuItem = new ToolStripMenuItem();
            this.promoçãoScantechToolStripMenuItem = new ToolStripMenuItem();
            this.pessoasToolStripMenuItem = new ToolStripMenuItem();
            this.clientesToolStripMenuItem1 = new ToolStripMenuItem();
            this.cartãoDeDescontoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem17 = new ToolStripSeparator();
            this.fornecedoresToolStripMenuItem1 = new ToolStripMenuItem();
            this.emitentesToolStripMenuItem1 = new ToolStripMenuItem();
            this.transportadoresToolStripMenuItem1 = new ToolStripMenuItem();
            this.fabricantesToolStripMenuItem1 = new ToolStripMenuItem();
            this.funcionáriosToolStripMenuItem2 = new ToolStripMenuItem();
            this.funcionárioToolStripMenuItem1 = new ToolStripMenuItem();
            this.loginDeAcessoToolStripMenuItem = new ToolStripMenuItem();
            this.grupoDeUsuáriosToolStripMenuItem1 = new ToolStripMenuItem();
            this.vendedorToolStripMenuItem = new ToolStripMenuItem();
            this.técnicoToolStripMenuItem = new ToolStripMenuItem();
            this.entregadoresToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem22 = new ToolStripSeparator();
            this.cargosToolStripMenuItem = new ToolStripMenuItem();
            this.agendaTelefônicaToolStripMenuItem = new ToolStripMenuItem();
            this.cadastroViaAppToolStripMenuItem = new ToolStripMenuItem();
            this.contasCorrentesBancáriasToolStripMenuItem = new ToolStripMenuItem();
            this.planoDeContasToolStripMenuItem = new ToolStripMenuItem();
            this.centroDeCustoToolStripMenuItem = new ToolStripMenuItem();
            this.centroDeReceitasToolStripMenuItem = new ToolStripMenuItem();
            this.históricoToolStripMenuItem = new ToolStripMenuItem();
            this.tipoDeDocumentosToolStripMenuItem = new ToolStripMenuItem();
            this.pagamentoToolStripMenuItem = new ToolStripMenuItem();
            this.formasDePagamentoToolStripMenuItem1 = new ToolStripMenuItem();
            this.condiçãoDePagamentoToolStripMenuItem = new ToolStripMenuItem();
            this.locaisDePagamentoToolStripMenuItem1 = new ToolStripMenuItem();
            this.bandeiraDeCartãoToolStripMenuItem = new ToolStripMenuItem();
            this.convêniosToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.tabelaFormasDePagamentoNFeToolStripMenuItem = new ToolStripMenuItem();
            this.departamentoSetorToolStripMenuItem = new ToolStripMenuItem();
            this.rotasToolStripMenuItem = new ToolStripMenuItem();
            this.ramosDeAtividadeToolStripMenuItem = new ToolStripMenuItem();
            this.terminaisToolStripMenuItem = new ToolStripMenuItem();
            this.empresaToolStripMenuItem = new ToolStripMenuItem();
            this.gerenciadorDeMesasToolStripMenuItem = new ToolStripMenuItem();
            this.mesasToolStripMenuItem = new ToolStripMenuItem();
            this.impressorasToolStripMenuItem = new ToolStripMenuItem();
            this.setorToolStripMenuItem = new ToolStripMenuItem();
            this.acompanhamentosToolStripMenuItem = new ToolStripMenuItem();
            this.guiasToolStripMenuItem = new ToolStripMenuItem();
            this.tabelasToolStripMenuItem = new ToolStripMenuItem();
            this.alíquotaDeICMSECFToolStripMenuItem = new ToolStripMenuItem();
            this.nCMsNãoTributadosToolStripMenuItem = new ToolStripMenuItem();
            this.cFOPToolStripMenuItem = new ToolStripMenuItem();
            this.cFOPDevoluçãoToolStripMenuItem = new ToolStripMenuItem();
            this.cSTToolStripMenuItem = new ToolStripMenuItem();
            this.cESTToolStripMenuItem = new ToolStripMenuItem();
            this.iBPTToolStripMenuItem = new ToolStripMenuItem();
            this.pISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.cSTPISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.sPEDGênerosToolStripMenuItem = new ToolStripMenuItem();
            this.sPEDTiposToolStripMenuItem = new ToolStripMenuItem();
            this.tiposDeDoToolStripMenuItem = new ToolStripMenuItem();
            this.bancosToolStripMenuItem = new ToolStripMenuItem();
            this.cSTIPIToolStripMenuItem = new ToolStripMenuItem();
            this.enquadramentoIPIToolStripMenuItem = new ToolStripMenuItem();
            this.tipoIPIToolStripMenuItem = new ToolStripMenuItem();
            this.validaçãoSpedPISCOFINSToolStripMenuItem1 = new ToolStripMenuItem();
            this.tabelaANPToolStripMenuItem = new ToolStripMenuItem();
            this.marcaToolStripMenuItem = new ToolStripMenuItem();
            this.movimentoToolStripMenuItem = new ToolStripMenuItem();
            this.entradaDeNotasFiscaisdToolStripMenuItem = new ToolStripMenuItem();
            this.manifestaçãoDeNotasToolStripMenuItem1 = new ToolStripMenuItem();
            this.emissãoToolStripMenuItem = new ToolStripMenuItem();
            this.conhecimentoDeFreteToolStripMenuItem = new ToolStripMenuItem();
            this.pedidosDeCompraToolStripMenuItem = new ToolStripMenuItem();
            this.cotaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.emissãoDeNotasFiscaisToolStripMenuItem = new ToolStripMenuItem();
            this.emissãoDeNotaToolStripMenuItem = new ToolStripMenuItem();
            this.importarXMLToolStripMenuItem = new ToolStripMenuItem();
            this.devoluçãoDeVendaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem11 = new ToolStripSeparator();
            this.gerenciadorDeNotasFiscaisToolStripMenuItem = new ToolStripMenuItem();
            this.nfeToolStripMenuItem = new ToolStripMenuItem();
            this.nFCeToolStripMenuItem = new ToolStripMenuItem();
            this.indústriaToolStripMenuItem = new ToolStripMenuItem();
            this.produçãoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem12 = new ToolStripSeparator();
            this.romaneioToolStripMenuItem = new ToolStripMenuItem();
            this.reservaDeEstoqueToolStripMenuItem = new ToolStripMenuItem();
            this.balançoRecontagemDeEstoquuToolStripMenuItem = new ToolStripMenuItem();
            this.recontagemDeEstoqueManualToolStripMenuItem = new ToolStripMenuItem();
            this.transferênciasEstoqueToolStripMenuItem = new ToolStripMenuItem();
            this.inventárioToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem13 = new ToolStripSeparator();
            this.entregasToolStripMenuItem = new ToolStripMenuItem();
            this.transaçõesTEFToolStripMenuItem = new ToolStripMenuItem();
            this.transaçõesPIXToolStripMenuItem = new ToolStripMenuItem();
            this.fechamentoDeTurnoToolStripMenuItem = new ToolStripMenuItem();
            this.monitoramentoDeVendasNFCEToolStripMenuItem = new ToolStripMenuItem();
            this.perdasToolStripMenuItem = new ToolStripMenuItem();
            this.fINANCEIROToolStripMenuItem = new ToolStripMenuItem();
            this.contasAPagarToolStripMenuItem = new ToolStripMenuItem();
            this.contasARecebeToolStripMenuItem = new ToolStripMenuItem();
            this.chequesRecebidosToolStripMenuItem = new ToolStripMenuItem();
            this.chequesEmitidosToolStripMenuItem = new ToolStripMenuItem();
            this.caixaContaCorrenteToolStripMenuItem = new ToolStripMenuItem();
            this.estornosToolStripMenuItem = new ToolStripMenuItem();
            this.conciliaçãoCartãoToolStripMenuItem = new ToolStripMenuItem();
            this.gerenciadorDeBoletoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem23 = new ToolStripSeparator();
            this.conciliaçãoBancáriaToolStripMenuItem = new ToolStripMenuItem();
            this.fSCALToolStripMenuItem = new ToolStripMenuItem();
            this.gerarSintegraToolStripMenuItem = new ToolStripMenuItem();
            this.gerarSPEDFiscalToolStripMenuItem = new ToolStripMenuItem();
            this.gerarSPEDPISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.ajusteDeAToolStripMenuItem = new ToolStripMenuItem();
            this.vendaCartõesRegistro1600ToolStripMenuItem = new ToolStripMenuItem();
            this.livrosFiscaisToolStripMenuItem = new ToolStripMenuItem();
            this.livroDeEntradaICMSToolStripMenuItem = new ToolStripMenuItem();
            this.livroDeSaidaICMSToolStripMenuItem = new ToolStripMenuItem();
            this.livroDeApuraçãoICMSToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.planoDeContasContábilToolStripMenuItem = new ToolStripMenuItem();
            this.centroDeCustoContábilToolStripMenuItem = new ToolStripMenuItem();
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem = new ToolStripMenuItem();
            this.tipoDeCréditoPISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem = new ToolStripMenuItem();
            this.créditoPressumidoEstoqueToolStripMenuItem = new ToolStripMenuItem();
            this.reprocessaSpedToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem19 = new ToolStripMenuItem();
            this.veículoToolStripMenuItem = new ToolStripMenuItem();
            this.motoristaToolStripMenuItem = new ToolStripMenuItem();
            this.emissãoToolStripMenuItem1 = new ToolStripMenuItem();
            this.conhecimentoDeFreteToolStripMenuItem2 = new ToolStripMenuItem();
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem = new ToolStripMenuItem();
            this.gerenciadorToolStripMenuItem = new ToolStripMenuItem();
            this.cteToolStripMenuItem1 = new ToolStripMenuItem();
            this.mDFeToolStripMenuItem = new ToolStripMenuItem();
            this.sNGPCToolStripMenuItem = new ToolStripMenuItem();
            this.sNGPCToolStripMenuItem1 = new ToolStripMenuItem();
            this.médicosToolStripMenuItem = new ToolStripMenuItem();
            this.inventárioToolStripMenuItem3 = new ToolStripMenuItem();
            this.movimentoToolStripMenuItem2 = new ToolStripMenuItem();
            this.remessaToolStripMenuItem1 = new ToolStripMenuItem();
            this.farmáciaPopularToolStripMenuItem = new ToolStripMenuItem();
            this.rELATÒRIOSToolStripMenuItem = new ToolStripMenuItem();
            this.produtosToolStripMenuItem1 = new ToolStripMenuItem();
            this.geralToolStripMenuItem1 = new ToolStripMenuItem();
            this.inventárioToolStripMenuItem = new ToolStripMenuItem();
            this.atualToolStripMenuItem = new ToolStripMenuItem();
            this.retroativoToolStripMenuItem = new ToolStripMenuItem();
            this.listagemComPreçoDeCustoVendaToolStripMenuItem = new ToolStripMenuItem();
            this.tributaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripSeparator();
            this.tabelaDePreçosToolStripMenuItem1 = new ToolStripMenuItem();
            this.porTipoDePreçosToolStripMenuItem = new ToolStripMenuItem();
            this.padrãoToolStripMenuItem = new ToolStripMenuItem();
            this.com4PreçosToolStripMenuItem = new ToolStripMenuItem();
            this.margemNegativaToolStripMenuItem = new ToolStripMenuItem();
            this.produtoSemMovimentaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.sugestãoDeComprasToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem21 = new ToolStripSeparator();
            this.movimentaçãoDeEstoqueToolStripMenuItem = new ToolStripMenuItem();
            this.validadesToolStripMenuItem = new ToolStripMenuItem();
            this.transferenciasToolStripMenuItem = new ToolStripMenuItem();
            this.gradeDeProdutosToolStripMenuItem = new ToolStripMenuItem();
            this.gerencialToolStripMenuItem = new ToolStripMenuItem();
            this.comparativoComprasVendasToolStripMenuItem = new ToolStripMenuItem();
            this.comprasToolStripMenuItem = new ToolStripMenuItem();
            this.comprasNotasFiscaisToolStripMenuItem = new ToolStripMenuItem();
            this.comprasFormaDePagamentoToolStripMenuItem = new ToolStripMenuItem();
            this.comprasFornecedorToolStripMenuItem = new ToolStripMenuItem();
            this.comprasProdutoToolStripMenuItem = new ToolStripMenuItem();
            this.comprasSeçãoGrupoToolStripMenuItem = new ToolStripMenuItem();
            this.comprasCFOPCSTToolStripMenuItem = new ToolStripMenuItem();
            this.comprasPISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.comprasRemarcaçãoDePreçosToolStripMenuItem = new ToolStripMenuItem();
            this.comprasCurvaABCToolStripMenuItem = new ToolStripMenuItem();
            this.comprasXVendasXPerdasToolStripMenuItem = new ToolStripMenuItem();
            this.comprasTributaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasToolStripMenuItem = new ToolStripMenuItem();
            this.vendasTerminalToolStripMenuItem = new ToolStripMenuItem();
            this.vendasNotasFiscaisToolStripMenuItem = new ToolStripMenuItem();
            this.vendasPProdutoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasProdutoTributaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasCartãoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasPISCOFINSToolStripMenuItem = new ToolStripMenuItem();
            this.mapaResumoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasCFOPCSTToolStripMenuItem = new ToolStripMenuItem();
            this.vendasPSeçãoGrupoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasPFormaDePagamentoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasLucroLíquidoToolStripMenuItem = new ToolStripMenuItem();
            this.curvaABCToolStripMenuItem = new ToolStripMenuItem();
            this.vendasDepartamentoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasClientesToolStripMenuItem = new ToolStripMenuItem();
            this.ferramentaDeArrastoToolStripMenuItem = new ToolStripMenuItem();
            this.vendasLojasToolStripMenuItem = new ToolStripMenuItem();
            this.vendasModeloToolStripMenuItem = new ToolStripMenuItem();
            this.vendasAnualToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.fechamentoDeTurnoToolStripMenuItem1 = new ToolStripMenuItem();
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.fechamentoDeTurnoPeríodoToolStripMenuItem = new ToolStripMenuItem();
            this.conferênciaDeCaixaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.dREToolStripMenuItem = new ToolStripMenuItem();
            this.orçamentosToolStripMenuItem = new ToolStripMenuItem();
            this.préVendaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem20 = new ToolStripSeparator();
            this.comissãoToolStripMenuItem = new ToolStripMenuItem();
            this.ordemDeServiçoToolStripMenuItem = new ToolStripMenuItem();
            this.financeiroToolStripMenuItem1 = new ToolStripMenuItem();
            this.contasAPagarAnalíticoToolStripMenuItem = new ToolStripMenuItem();
            this.contasAPagarSintéticoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem14 = new ToolStripSeparator();
            this.contasAReceberAnalíticoToolStripMenuItem = new ToolStripMenuItem();
            this.contasAReceberSintéticoToolStripMenuItem = new ToolStripMenuItem();
            this.relátorioDeCobrançaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem15 = new ToolStripSeparator();
            this.chequesRecebidosAnalíticoToolStripMenuItem = new ToolStripMenuItem();
            this.chequesRecebidosSintéticoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem16 = new ToolStripSeparator();
            this.chequesEmitidosAnalíticoToolStripMenuItem = new ToolStripMenuItem();
            this.chequesEmitidosSintéticoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.contaCorrenteExtratoToolStripMenuItem = new ToolStripMenuItem();
            this.resumoFinanceiroToolStripMenuItem = new ToolStripMenuItem();
            this.fluxoDeCaixaToolStripMenuItem1 = new ToolStripMenuItem();
            this.planoDeContasToolStripMenuItem1 = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.listaDeClientesToolStripMenuItem = new ToolStripMenuItem();
            this.clientesSemComprasToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem24 = new ToolStripSeparator();
            this.valeCréditoToolStripMenuItem = new ToolStripMenuItem();
            this.cartãoFidelidadeToolStripMenuItem = new ToolStripMenuItem();
            this.fornecedorToolStripMenuItem = new ToolStripMenuItem();
            this.funcionáriosToolStripMenuItem1 = new ToolStripMenuItem();
            this.fabricanteToolStripMenuItem = new ToolStripMenuItem();
            this.transportadorToolStripMenuItem = new ToolStripMenuItem();
            this.emitenteToolStripMenuItem = new ToolStripMenuItem();
            this.romaneioToolStripMenuItem1 = new ToolStripMenuItem();
            this.fERRAMENTASToolStripMenuItem = new ToolStripMenuItem();
            this.parametrosDoSistemaToolStripMenuItem = new ToolStripMenuItem();
            this.sPEDToolStripMenuItem = new ToolStripMenuItem();
            this.atualizarTabelasSPEDToolStripMenuItem = new ToolStripMenuItem();
            this.importaçãoDeArquivosToolStripMenuItem = new ToolStripMenuItem();
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem = new ToolStripMenuItem();
            this.importarVendasTXTToolStripMenuItem = new ToolStripMenuItem();
            this.importarTabeLasToolStripMenuItem = new ToolStripMenuItem();
            this.atualizarTributacaçãoWebServiceToolStripMenuItem = new ToolStripMenuItem();
            this.configuraçãoDeBackupToolStripMenuItem = new ToolStripMenuItem();
            this.gerarRemessaRetornoToolStripMenuItem1 = new ToolStripMenuItem();
            this.auditoriaToolStripMenuItem = new ToolStripMenuItem();
            this.informativoToolStripMenuItem = new ToolStripMenuItem();
            this.validarGTINSEFAZToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem = new ToolStripMenuItem();
            this.estoqueNãoConsolidadoToolStripMenuItem = new ToolStripMenuItem();
            this.zerarEstoqueBalançoToolStripMenuItem = new ToolStripMenuItem();
            this.cargaMobileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripSeparator();
            this.parceirosToolStripMenuItem = new ToolStripMenuItem();
            this.scannTechToolStripMenuItem1 = new ToolStripMenuItem();
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem = new ToolStripMenuItem();
            this.relatórioDeVendasToolStripMenuItem = new ToolStripMenuItem();
            this.relatórioDeProdutosToolStripMenuItem = new ToolStripMenuItem();
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem = new ToolStripMenuItem();
            this.neoGridToolStripMenuItem = new ToolStripMenuItem();
            this.northToolStripMenuItem = new ToolStripMenuItem();
            this.mercaFácilToolStripMenuItem = new ToolStripMenuItem();
            this.mixFiscalToolStripMenuItem = new ToolStripMenuItem();
            this.enviarDadosToolStripMenuItem = new ToolStripMenuItem();
            this.receberDadosToolStripMenuItem = new ToolStripMenuItem();
            this.mercadappToolStripMenuItem = new ToolStripMenuItem();
            this.iMendesToolStripMenuItem = new ToolStripMenuItem();
            this.ferramentasAdministrativasToolStripMenuItem = new ToolStripMenuItem();
            this.consultasAvançadasToolStripMenuItem = new ToolStripMenuItem();
            this.agendadorDeTarefasToolStripMenuItem = new ToolStripMenuItem();
            this.rotinasInternasToolStripMenuItem = new ToolStripMenuItem();
            this.arquivarXMLToolStripMenuItem = new ToolStripMenuItem();
            this.configACBrLibToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.enviarNotasPContabilidadeToolStripMenuItem = new ToolStripMenuItem();
            this.baixarBoletoToolStripMenuItem = new ToolStripMenuItem();
            this.appCalleLixaToolStripMenuItem = new ToolStripMenuItem();
            this.cargaInicialToolStripMenuItem = new ToolStripMenuItem();
            this.gerarQRCODEToolStripMenuItem = new ToolStripMenuItem();
            this.agendaDeContatosToolStripMenuItem = new ToolStripMenuItem();
            this.sUPORTEToolStripMenuItem = new ToolStripMenuItem();
            this.tToolStripMenuItem = new ToolStripMenuItem();
            this.teamViewerToolStripMenuItem = new ToolStripMenuItem();
            this.showMyPcToolStripMenuItem = new ToolStripMenuItem();
            this.anyDeskToolStripMenuItem = new ToolStripMenuItem();
            this.tREINAMENTOToolStripMenuItem = new ToolStripMenuItem();
            this.videoAulasToolStripMenuItem = new ToolStripMenuItem();
            this.janelasToolStripMenuItem = new ToolStripMenuItem();
            this.cascataToolStripMenuItem = new ToolStripMenuItem();
            this.ladoALadoToolStripMenuItem = new ToolStripMenuItem();
            this.verticalToolStripMenuItem = new ToolStripMenuItem();
            this.fecharTodosToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.dESLIGARToolStripMenuItem = new ToolStripMenuItem();
            this.fazerLogOFFToolStripMenuItem = new ToolStripMenuItem();
            this.sairDoSistemaToolStripMenuItem = new ToolStripMenuItem();
            this.imageList1 = new ImageList(this.components);
            this.tool_barra_ferramentas = new ToolStrip();
            this.tool_produto = new ToolStripButton();
            this.tool_cliente = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.tool_nfe = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tool_contasreceber = new ToolStripButton();
            this.tool_contaspagar = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton8 = new ToolStripButton();
            this.toolStripButton7 = new ToolStripButton();
            this.toolStripButton10 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton9 = new ToolStripButton();
            this.ctl_dashboard = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tool_config = new ToolStripButton();
            this.tool_logoff = new ToolStripButton();
            this.tool_desligar = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.pnl_pesquisa_lateral = new Panel();
            this.btnBuscar = new Button();
            this.txtPesqTreeView = new TextBox();
            this.btnAbreFechaPesquisaLateral = new Button();
            this.treeView1 = new TreeView();
            this.imageList2 = new ImageList(this.components);
            this.pnlDadosWeb = new Panel();
            this.btn_baixar_boleto = new Button();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnEsconder = new Button();
            this.reformaTributáriaToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.tool_barra_ferramentas.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnl_pesquisa_lateral.SuspendLayout();
            this.pnlDadosWeb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new Font("Segoe UI", 9F);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.cadastroToolStripMenuItem,
            this.tabelasToolStripMenuItem,
            this.movimentoToolStripMenuItem,
            this.fINANCEIROToolStripMenuItem,
            this.fSCALToolStripMenuItem,
            this.toolStripMenuItem19,
            this.sNGPCToolStripMenuItem,
            this.rELATÒRIOSToolStripMenuItem,
            this.fERRAMENTASToolStripMenuItem,
            this.sUPORTEToolStripMenuItem,
            this.tREINAMENTOToolStripMenuItem,
            this.janelasToolStripMenuItem,
            this.dESLIGARToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.janelasToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1034, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cadastroToolStripMenuItem
            // 
            this.cadastroToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.produtosToolStripMenuItem,
            this.pessoasToolStripMenuItem,
            this.contasCorrentesBancáriasToolStripMenuItem,
            this.planoDeContasToolStripMenuItem,
            this.centroDeCustoToolStripMenuItem,
            this.centroDeReceitasToolStripMenuItem,
            this.históricoToolStripMenuItem,
            this.tipoDeDocumentosToolStripMenuItem,
            this.pagamentoToolStripMenuItem,
            this.departamentoSetorToolStripMenuItem,
            this.rotasToolStripMenuItem,
            this.ramosDeAtividadeToolStripMenuItem,
            this.terminaisToolStripMenuItem,
            this.empresaToolStripMenuItem,
            this.gerenciadorDeMesasToolStripMenuItem});
            this.cadastroToolStripMenuItem.Name = "cadastroToolStripMenuItem";
            this.cadastroToolStripMenuItem.Size = new Size(80, 20);
            this.cadastroToolStripMenuItem.Text = "CADASTRO";
            // 
            // produtosToolStripMenuItem
            // 
            this.produtosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.produtoToolStripMenuItem,
            this.grupoToolStripMenuItem,
            this.seçãoToolStripMenuItem,
            this.unidadeDeMedidaToolStripMenuItem,
            this.localizaçãoDeProdutoToolStripMenuItem,
            this.grupoDeTributaçãoToolStripMenuItem,
            this.famíliaDePreçosToolStripMenuItem,
            this.localDeEstoqueToolStripMenuItem,
            this.tabelaDePreçosToolStripMenuItem,
            this.tipoDeVendaToolStripMenuItem,
            this.corToolStripMenuItem,
            this.substânciaToolStripMenuItem,
            this.cargaToolStripMenuItem,
            this.cargaBalançaToolStripMenuItem,
            this.etiquetasToolStripMenuItem,
            this.reajusteDePreçosToolStripMenuItem,
            this.alteraçãoDePreçoToolStripMenuItem,
            this.toolStripMenuItem18,
            this.promoçãoToolStripMenuItem1});
            this.produtosToolStripMenuItem.Name = "produtosToolStripMenuItem";
            this.produtosToolStripMenuItem.Size = new Size(220, 22);
            this.produtosToolStripMenuItem.Text = "Produtos";
            // 
            // produtoToolStripMenuItem
            // 
            this.produtoToolStripMenuItem.Name = "produtoToolStripMenuItem";
            this.produtoToolStripMenuItem.Size = new Size(197, 22);
            this.produtoToolStripMenuItem.Text = "Produto";
            this.produtoToolStripMenuItem.Click += new EventHandler(this.produtoToolStripMenuItem_Click);
            // 
            // grupoToolStripMenuItem
            // 
            this.grupoToolStripMenuItem.Name = "grupoToolStripMenuItem";
            this.grupoToolStripMenuItem.Size = new Size(197, 22);
            this.grupoToolStripMenuItem.Text = "Grupo";
            this.grupoToolStripMenuItem.Click += new EventHandler(this.grupoToolStripMenuItem_Click);
            // 
            // seçãoToolStripMenuItem
            // 
            this.seçãoToolStripMenuItem.Name = "seçãoToolStripMenuItem";
            this.seçãoToolStripMenuItem.Size = new Size(197, 22);
            this.seçãoToolStripMenuItem.Text = "Seção";
            this.seçãoToolStripMenuItem.Click += new EventHandler(this.seçãoToolStripMenuItem_Click);
            // 
            // unidadeDeMedidaToolStripMenuItem
            // 
            this.unidadeDeMedidaToolStripMenuItem.Name = "unidadeDeMedidaToolStripMenuItem";
            this.unidadeDeMedidaToolStripMenuItem.Size = new Size(197, 22);
            this.unidadeDeMedidaToolStripMenuItem.Text = "Unidade de Medida";
            this.unidadeDeMedidaToolStripMenuItem.Click += new EventHandler(this.unidadeDeMedidaToolStripMenuItem_Click);
            // 
            // localizaçãoDeProdutoToolStripMenuItem
            // 
            this.localizaçãoDeProdutoToolStripMenuItem.Name = "localizaçãoDeProdutoToolStripMenuItem";
            this.localizaçãoDeProdutoToolStripMenuItem.Size = new Size(197, 22);
            this.localizaçãoDeProdutoToolStripMenuItem.Text = "Localização de Produto";
            this.localizaçãoDeProdutoToolStripMenuItem.Click += new EventHandler(this.localizaçãoDeProdutoToolStripMenuItem_Click);
            // 
            // grupoDeTributaçãoToolStripMenuItem
            // 
            this.grupoDeTributaçãoToolStripMenuItem.Name = "grupoDeTributaçãoToolStripMenuItem";
            this.grupoDeTributaçãoToolStripMenuItem.Size = new Size(197, 22);
            this.grupoDeTributaçãoToolStripMenuItem.Text = "Grupo de Tributação";
            this.grupoDeTributaçãoToolStripMenuItem.Visible = false;
            this.grupoDeTributaçãoToolStripMenuItem.Click += new EventHandler(this.grupoDeTributaçãoToolStripMenuItem_Click);
            // 
            // famíliaDePreçosToolStripMenuItem
            // 
            this.famíliaDePreçosToolStripMenuItem.Name = "famíliaDePreçosToolStripMenuItem";
            this.famíliaDePreçosToolStripMenuItem.Size = new Size(197, 22);
            this.famíliaDePreçosToolStripMenuItem.Text = "Família de Preços";
            this.famíliaDePreçosToolStripMenuItem.Click += new EventHandler(this.famíliaDePreçosToolStripMenuItem_Click);
            // 
            // localDeEstoqueToolStripMenuItem
            // 
            this.localDeEstoqueToolStripMenuItem.Name = "localDeEstoqueToolStripMenuItem";
            this.localDeEstoqueToolStripMenuItem.Size = new Size(197, 22);
            this.localDeEstoqueToolStripMenuItem.Text = "Local de Estoque";
            this.localDeEstoqueToolStripMenuItem.Click += new EventHandler(this.localDeEstoqueToolStripMenuItem_Click);
            // 
            // tabelaDePreçosToolStripMenuItem
            // 
            this.tabelaDePreçosToolStripMenuItem.Name = "tabelaDePreçosToolStripMenuItem";
            this.tabelaDePreçosToolStripMenuItem.Size = new Size(197, 22);
            this.tabelaDePreçosToolStripMenuItem.Text = "Tabela de Preços";
            this.tabelaDePreçosToolStripMenuItem.Click += new EventHandler(this.tabelaDePreçosToolStripMenuItem_Click);
            // 
            // tipoDeVendaToolStripMenuItem
            // 
            this.tipoDeVendaToolStripMenuItem.Name = "tipoDeVendaToolStripMenuItem";
            this.tipoDeVendaToolStripMenuItem.Size = new Size(197, 22);
            this.tipoDeVendaToolStripMenuItem.Text = "Tipo de Venda";
            this.tipoDeVendaToolStripMenuItem.Click += new EventHandler(this.tipoDeVendaToolStripMenuItem_Click);
            // 
            // corToolStripMenuItem
            // 
            this.corToolStripMenuItem.Name = "corToolStripMenuItem";
            this.corToolStripMenuItem.Size = new Size(197, 22);
            this.corToolStripMenuItem.Text = "Cor ";
            this.corToolStripMenuItem.Click += new EventHandler(this.corToolStripMenuItem_Click);
            // 
            // substânciaToolStripMenuItem
            // 
            this.substânciaToolStripMenuItem.Name = "substânciaToolStripMenuItem";
            this.substânciaToolStripMenuItem.Size = new Size(197, 22);
            this.substânciaToolStripMenuItem.Text = "Substância";
            this.substânciaToolStripMenuItem.Click += new EventHandler(this.substânciaToolStripMenuItem_Click);
            // 
            // cargaToolStripMenuItem
            // 
            this.cargaToolStripMenuItem.Name = "cargaToolStripMenuItem";
            this.cargaToolStripMenuItem.Size = new Size(197, 22);
            this.cargaToolStripMenuItem.Text = "Carga - Preços";
            this.cargaToolStripMenuItem.Click += new EventHandler(this.cargaToolStripMenuItem_Click);
            // 
            // cargaBalançaToolStripMenuItem
            // 
            this.cargaBalançaToolStripMenuItem.Name = "cargaBalançaToolStripMenuItem";
            this.cargaBalançaToolStripMenuItem.Size = new Size(197, 22);
            this.cargaBalançaToolStripMenuItem.Text = "Carga - Balança";
            this.cargaBalançaToolStripMenuItem.Click += new EventHandler(this.cargaBalançaToolStripMenuItem_Click);
            // 
            // etiquetasToolStripMenuItem
            // 
            this.etiquetasToolStripMenuItem.Name = "etiquetasToolStripMenuItem";
            this.etiquetasToolStripMenuItem.Size = new Size(197, 22);
            this.etiquetasToolStripMenuItem.Text = "Etiquetas";
            this.etiquetasToolStripMenuItem.Click += new EventHandler(this.etiquetasToolStripMenuItem_Click);
            // 
            // reajusteDePreçosToolStripMenuItem
            // 
            this.reajusteDePreçosToolStripMenuItem.Name = "reajusteDePreçosToolStripMenuItem";
            this.reajusteDePreçosToolStripMenuItem.Size = new Size(197, 22);
            this.reajusteDePreçosToolStripMenuItem.Text = "Reajuste de Preços";
            this.reajusteDePreçosToolStripMenuItem.Click += new EventHandler(this.reajusteDePreçosToolStripMenuItem_Click);
            // 
            // alteraçãoDePreçoToolStripMenuItem
            // 
            this.alteraçãoDePreçoToolStripMenuItem.Name = "alteraçãoDePreçoToolStripMenuItem";
            this.alteraçãoDePreçoToolStripMenuItem.Size = new Size(197, 22);
            this.alteraçãoDePreçoToolStripMenuItem.Text = "Alteração de Preço";
            this.alteraçãoDePreçoToolStripMenuItem.Click += new EventHandler(this.alteraçãoDePreçoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new Size(194, 6);
            // 
            // promoçãoToolStripMenuItem1
            // 
            this.promoçãoToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.produtosCartãoDeDescontoToolStripMenuItem,
            this.promoçãoComboToolStripMenuItem1,
            this.promoçãoSemanalToolStripMenuItem,
            this.promoçãoScantechToolStripMenuItem});
            this.promoçãoToolStripMenuItem1.Name = "promoçãoToolStripMenuItem1";
            this.promoçãoToolStripMenuItem1.Size = new Size(197, 22);
            this.promoçãoToolStripMenuItem1.Text = "Promoções";
            // 
            // produtosCartãoDeDescontoToolStripMenuItem
            // 
            this.produtosCartãoDeDescontoToolStripMenuItem.Name = "produtosCartãoDeDescontoToolStripMenuItem";
            this.produtosCartãoDeDescontoToolStripMenuItem.Size = new Size(244, 22);
            this.produtosCartãoDeDescontoToolStripMenuItem.Text = "Promoção - Cartão de Desconto";
            this.produtosCartãoDeDescontoToolStripMenuItem.Click += new EventHandler(this.produtosCartãoDeDescontoToolStripMenuItem_Click);
            // 
            // promoçãoComboToolStripMenuItem1
            // 
            this.promoçãoComboToolStripMenuItem1.Name = "promoçãoComboToolStripMenuItem1";
            this.promoçãoComboToolStripMenuItem1.Size = new Size(244, 22);
            this.promoçãoComboToolStripMenuItem1.Text = "Promoção - Combo";
            this.promoçãoComboToolStripMenuItem1.Click += new EventHandler(this.promoçãoComboToolStripMenuItem1_Click);
            // 
            // promoçãoSemanalToolStripMenuItem
            // 
            this.promoçãoSemanalToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.lançamentosToolStripMenuItem,
            this.produtosEmPromoçãoDoDiaToolStripMenuItem});
            this.promoçãoSemanalToolStripMenuItem.Name = "promoçãoSemanalToolStripMenuItem";
            this.promoçãoSemanalToolStripMenuItem.Size = new Size(244, 22);
            this.promoçãoSemanalToolStripMenuItem.Text = "Promoção - Semanal";
            this.promoçãoSemanalToolStripMenuItem.Click += new EventHandler(this.promoçãoSemanalToolStripMenuItem_Click);
            // 
            // lançamentosToolStripMenuItem
            // 
            this.lançamentosToolStripMenuItem.Name = "lançamentosToolStripMenuItem";
            this.lançamentosToolStripMenuItem.Size = new Size(237, 22);
            this.lançamentosToolStripMenuItem.Text = "Promoções";
            this.lançamentosToolStripMenuItem.Click += new EventHandler(this.lançamentosToolStripMenuItem_Click);
            // 
            // produtosEmPromoçãoDoDiaToolStripMenuItem
            // 
            this.produtosEmPromoçãoDoDiaToolStripMenuItem.Name = "produtosEmPromoçãoDoDiaToolStripMenuItem";
            this.produtosEmPromoçãoDoDiaToolStripMenuItem.Size = new Size(237, 22);
            this.produtosEmPromoçãoDoDiaToolStripMenuItem.Text = "Produtos em Promoção do Dia";
            this.produtosEmPromoçãoDoDiaToolStripMenuItem.Click += new EventHandler(this.produtosEmPromoçãoDoDiaToolStripMenuItem_Click);
            // 
            // promoçãoScantechToolStripMenuItem
            // 
            this.promoçãoScantechToolStripMenuItem.Name = "promoçãoScantechToolStripMenuItem";
            this.promoçãoScantechToolStripMenuItem.Size = new Size(244, 22);
            this.promoçãoScantechToolStripMenuItem.Text = "Promoção - Scantech";
            this.promoçãoScantechToolStripMenuItem.Click += new EventHandler(this.promoçãoScantechToolStripMenuItem_Click);
            // 
            // pessoasToolStripMenuItem
            // 
            this.pessoasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.clientesToolStripMenuItem1,
            this.cartãoDeDescontoToolStripMenuItem,
            this.toolStripMenuItem17,
            this.fornecedoresToolStripMenuItem1,
            this.emitentesToolStripMenuItem1,
            this.transportadoresToolStripMenuItem1,
            this.fabricantesToolStripMenuItem1,
            this.funcionáriosToolStripMenuItem2,
            this.vendedorToolStripMenuItem,
            this.técnicoToolStripMenuItem,
            this.entregadoresToolStripMenuItem,
            this.toolStripMenuItem22,
            this.cargosToolStripMenuItem,
            this.agendaTelefônicaToolStripMenuItem,
            this.cadastroViaAppToolStripMenuItem});
            this.pessoasToolStripMenuItem.Name = "pessoasToolStripMenuItem";
            this.pessoasToolStripMenuItem.Size = new Size(220, 22);
            this.pessoasToolStripMenuItem.Text = "Pessoa";
            // 
            // clientesToolStripMenuItem1
            // 
            this.clientesToolStripMenuItem1.Name = "clientesToolStripMenuItem1";
            this.clientesToolStripMenuItem1.Size = new Size(182, 22);
            this.clientesToolStripMenuItem1.Text = "Clientes";
            this.clientesToolStripMenuItem1.Click += new EventHandler(this.clientesToolStripMenuItem1_Click);
            // 
            // cartãoDeDescontoToolStripMenuItem
            // 
            this.cartãoDeDescontoToolStripMenuItem.Name = "cartãoDeDescontoToolStripMenuItem";
            this.cartãoDeDescontoToolStripMenuItem.Size = new Size(182, 22);
            this.cartãoDeDescontoToolStripMenuItem.Text = "Cartão de Desconto";
            this.cartãoDeDescontoToolStripMenuItem.Click += new EventHandler(this.cartãoDeDescontoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new Size(179, 6);
            // 
            // fornecedoresToolStripMenuItem1
            // 
            this.fornecedoresToolStripMenuItem1.Name = "fornecedoresToolStripMenuItem1";
            this.fornecedoresToolStripMenuItem1.Size = new Size(182, 22);
            this.fornecedoresToolStripMenuItem1.Text = "Fornecedores";
            this.fornecedoresToolStripMenuItem1.Click += new EventHandler(this.fornecedoresToolStripMenuItem1_Click);
            // 
            // emitentesToolStripMenuItem1
            // 
            this.emitentesToolStripMenuItem1.Name = "emitentesToolStripMenuItem1";
            this.emitentesToolStripMenuItem1.Size = new Size(182, 22);
            this.emitentesToolStripMenuItem1.Text = "Emitentes";
            this.emitentesToolStripMenuItem1.Click += new EventHandler(this.emitentesToolStripMenuItem1_Click);
            // 
            // transportadoresToolStripMenuItem1
            // 
            this.transportadoresToolStripMenuItem1.Name = "transportadoresToolStripMenuItem1";
            this.transportadoresToolStripMenuItem1.Size = new Size(182, 22);
            this.transportadoresToolStripMenuItem1.Text = "Transportadores";
            this.transportadoresToolStripMenuItem1.Click += new EventHandler(this.transportadoresToolStripMenuItem1_Click);
            // 
            // fabricantesToolStripMenuItem1
            // 
            this.fabricantesToolStripMenuItem1.Name = "fabricantesToolStripMenuItem1";
            this.fabricantesToolStripMenuItem1.Size = new Size(182, 22);
            this.fabricantesToolStripMenuItem1.Text = "Fabricantes";
            this.fabricantesToolStripMenuItem1.Click += new EventHandler(this.fabricantesToolStripMenuItem1_Click);
            // 
            // funcionáriosToolStripMenuItem2
            // 
            this.funcionáriosToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
            this.funcionárioToolStripMenuItem1,
            this.loginDeAcessoToolStripMenuItem,
            this.grupoDeUsuáriosToolStripMenuItem1});
            this.funcionáriosToolStripMenuItem2.Name = "funcionáriosToolStripMenuItem2";
            this.funcionáriosToolStripMenuItem2.Size = new Size(182, 22);
            this.funcionáriosToolStripMenuItem2.Text = "Funcionários";
            this.funcionáriosToolStripMenuItem2.Click += new EventHandler(this.funcionáriosToolStripMenuItem2_Click);
            // 
            // funcionárioToolStripMenuItem1
            // 
            this.funcionárioToolStripMenuItem1.Name = "funcionárioToolStripMenuItem1";
            this.funcionárioToolStripMenuItem1.Size = new Size(171, 22);
            this.funcionárioToolStripMenuItem1.Text = "Funcionário";
            this.funcionárioToolStripMenuItem1.Click += new EventHandler(this.funcionárioToolStripMenuItem1_Click);
            // 
            // loginDeAcessoToolStripMenuItem
            // 
            this.loginDeAcessoToolStripMenuItem.Name = "loginDeAcessoToolStripMenuItem";
            this.loginDeAcessoToolStripMenuItem.Size = new Size(171, 22);
            this.loginDeAcessoToolStripMenuItem.Text = "Login de Acesso";
            this.loginDeAcessoToolStripMenuItem.Click += new EventHandler(this.loginDeAcessoToolStripMenuItem_Click);
            // 
            // grupoDeUsuáriosToolStripMenuItem1
            // 
            this.grupoDeUsuáriosToolStripMenuItem1.Name = "grupoDeUsuáriosToolStripMenuItem1";
            this.grupoDeUsuáriosToolStripMenuItem1.Size = new Size(171, 22);
            this.grupoDeUsuáriosToolStripMenuItem1.Text = "Grupo de Usuários";
            this.grupoDeUsuáriosToolStripMenuItem1.Click += new EventHandler(this.grupoDeUsuáriosToolStripMenuItem1_Click);
            // 
            // vendedorToolStripMenuItem
            // 
            this.vendedorToolStripMenuItem.Name = "vendedorToolStripMenuItem";
            this.vendedorToolStripMenuItem.Size = new Size(182, 22);
            this.vendedorToolStripMenuItem.Text = "Vendedor";
            this.vendedorToolStripMenuItem.Click += new EventHandler(this.vendedorToolStripMenuItem_Click);
            // 
            // técnicoToolStripMenuItem
            // 
            this.técnicoToolStripMenuItem.Name = "técnicoToolStripMenuItem";
            this.técnicoToolStripMenuItem.Size = new Size(182, 22);
            this.técnicoToolStripMenuItem.Text = "Técnico";
            this.técnicoToolStripMenuItem.Click += new EventHandler(this.técnicoToolStripMenuItem_Click);
            // 
            // entregadoresToolStripMenuItem
            // 
            this.entregadoresToolStripMenuItem.Name = "entregadoresToolStripMenuItem";
            this.entregadoresToolStripMenuItem.Size = new Size(182, 22);
            this.entregadoresToolStripMenuItem.Text = "Entregadores";
            this.entregadoresToolStripMenuItem.Visible = false;
            this.entregadoresToolStripMenuItem.Click += new EventHandler(this.entregadoresToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new Size(179, 6);
            // 
            // cargosToolStripMenuItem
            // 
            this.cargosToolStripMenuItem.Name = "cargosToolStripMenuItem";
            this.cargosToolStripMenuItem.Size = new Size(182, 22);
            this.cargosToolStripMenuItem.Text = "Cargos";
            this.cargosToolStripMenuItem.Click += new EventHandler(this.cargosToolStripMenuItem_Click);
            // 
            // agendaTelefônicaToolStripMenuItem
            // 
            this.agendaTelefônicaToolStripMenuItem.Name = "agendaTelefônicaToolStripMenuItem";
            this.agendaTelefônicaToolStripMenuItem.Size = new Size(182, 22);
            this.agendaTelefônicaToolStripMenuItem.Text = "Agenda de Contatos";
            this.agendaTelefônicaToolStripMenuItem.Click += new EventHandler(this.agendaTelefônicaToolStripMenuItem_Click);
            // 
            // cadastroViaAppToolStripMenuItem
            // 
            this.cadastroViaAppToolStripMenuItem.Name = "cadastroViaAppToolStripMenuItem";
            this.cadastroViaAppToolStripMenuItem.Size = new Size(182, 22);
            this.cadastroViaAppToolStripMenuItem.Text = "Cadastro via App";
            this.cadastroViaAppToolStripMenuItem.Visible = false;
            this.cadastroViaAppToolStripMenuItem.Click += new EventHandler(this.cadastroViaAppToolStripMenuItem_Click);
            // 
            // contasCorrentesBancáriasToolStripMenuItem
            // 
            this.contasCorrentesBancáriasToolStripMenuItem.Name = "contasCorrentesBancáriasToolStripMenuItem";
            this.contasCorrentesBancáriasToolStripMenuItem.Size = new Size(220, 22);
            this.contasCorrentesBancáriasToolStripMenuItem.Text = "Contas Correntes/Bancárias";
            this.contasCorrentesBancáriasToolStripMenuItem.Click += new EventHandler(this.contasCorrentesBancáriasToolStripMenuItem_Click);
            // 
            // planoDeContasToolStripMenuItem
            // 
            this.planoDeContasToolStripMenuItem.Name = "planoDeContasToolStripMenuItem";
            this.planoDeContasToolStripMenuItem.Size = new Size(220, 22);
            this.planoDeContasToolStripMenuItem.Text = "Plano de Contas";
            this.planoDeContasToolStripMenuItem.Click += new EventHandler(this.planoDeContasToolStripMenuItem_Click);
            // 
            // centroDeCustoToolStripMenuItem
            // 
            this.centroDeCustoToolStripMenuItem.Name = "centroDeCustoToolStripMenuItem";
            this.centroDeCustoToolStripMenuItem.Size = new Size(220, 22);
            this.centroDeCustoToolStripMenuItem.Text = "Centro de Custos";
            this.centroDeCustoToolStripMenuItem.Click += new EventHandler(this.centroDeCustoToolStripMenuItem_Click);
            // 
            // centroDeReceitasToolStripMenuItem
            // 
            this.centroDeReceitasToolStripMenuItem.Name = "centroDeReceitasToolStripMenuItem";
            this.centroDeReceitasToolStripMenuItem.Size = new Size(220, 22);
            this.centroDeReceitasToolStripMenuItem.Text = "Centro de Receitas";
            this.centroDeReceitasToolStripMenuItem.Click += new EventHandler(this.centroDeReceitasToolStripMenuItem_Click);
            // 
            // históricoToolStripMenuItem
            // 
            this.históricoToolStripMenuItem.Name = "históricoToolStripMenuItem";
            this.históricoToolStripMenuItem.Size = new Size(220, 22);
            this.históricoToolStripMenuItem.Text = "Histórico";
            this.históricoToolStripMenuItem.Click += new EventHandler(this.históricoToolStripMenuItem_Click);
            // 
            // tipoDeDocumentosToolStripMenuItem
            // 
            this.tipoDeDocumentosToolStripMenuItem.Name = "tipoDeDocumentosToolStripMenuItem";
            this.tipoDeDocumentosToolStripMenuItem.Size = new Size(220, 22);
            this.tipoDeDocumentosToolStripMenuItem.Text = "Tipo de Documentos";
            this.tipoDeDocumentosToolStripMenuItem.Click += new EventHandler(this.tipoDeDocumentosToolStripMenuItem_Click);
            // 
            // pagamentoToolStripMenuItem
            // 
            this.pagamentoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.formasDePagamentoToolStripMenuItem1,
            this.condiçãoDePagamentoToolStripMenuItem,
            this.locaisDePagamentoToolStripMenuItem1,
            this.bandeiraDeCartãoToolStripMenuItem,
            this.convêniosToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.tabelaFormasDePagamentoNFeToolStripMenuItem});
            this.pagamentoToolStripMenuItem.Name = "pagamentoToolStripMenuItem";
            this.pagamentoToolStripMenuItem.Size = new Size(220, 22);
            this.pagamentoToolStripMenuItem.Text = "Pagamentos";
            // 
            // formasDePagamentoToolStripMenuItem1
            // 
            this.formasDePagamentoToolStripMenuItem1.Name = "formasDePagamentoToolStripMenuItem1";
            this.formasDePagamentoToolStripMenuItem1.Size = new Size(262, 22);
            this.formasDePagamentoToolStripMenuItem1.Text = "Formas de Pagamento";
            this.formasDePagamentoToolStripMenuItem1.Click += new EventHandler(this.formasDePagamentoToolStripMenuItem1_Click);
            // 
            // condiçãoDePagamentoToolStripMenuItem
            // 
            this.condiçãoDePagamentoToolStripMenuItem.Name = "condiçãoDePagamentoToolStripMenuItem";
            this.condiçãoDePagamentoToolStripMenuItem.Size = new Size(262, 22);
            this.condiçãoDePagamentoToolStripMenuItem.Text = "Condição de Pagamento";
            this.condiçãoDePagamentoToolStripMenuItem.Click += new EventHandler(this.condiçãoDePagamentoToolStripMenuItem_Click);
            // 
            // locaisDePagamentoToolStripMenuItem1
            // 
            this.locaisDePagamentoToolStripMenuItem1.Name = "locaisDePagamentoToolStripMenuItem1";
            this.locaisDePagamentoToolStripMenuItem1.Size = new Size(262, 22);
            this.locaisDePagamentoToolStripMenuItem1.Text = "Locais de Pagamento";
            this.locaisDePagamentoToolStripMenuItem1.Click += new EventHandler(this.locaisDePagamentoToolStripMenuItem1_Click);
            // 
            // bandeiraDeCartãoToolStripMenuItem
            // 
            this.bandeiraDeCartãoToolStripMenuItem.Name = "bandeiraDeCartãoToolStripMenuItem";
            this.bandeiraDeCartãoToolStripMenuItem.Size = new Size(262, 22);
            this.bandeiraDeCartãoToolStripMenuItem.Text = "Bandeira de Cartão";
            this.bandeiraDeCartãoToolStripMenuItem.Click += new EventHandler(this.bandeiraDeCartãoToolStripMenuItem_Click);
            // 
            // convêniosToolStripMenuItem1
            // 
            this.convêniosToolStripMenuItem1.Name = "convêniosToolStripMenuItem1";
            this.convêniosToolStripMenuItem1.Size = new Size(262, 22);
            this.convêniosToolStripMenuItem1.Text = "Convênios";
            this.convêniosToolStripMenuItem1.Click += new EventHandler(this.convêniosToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(259, 6);
            // 
            // tabelaFormasDePagamentoNFeToolStripMenuItem
            // 
            this.tabelaFormasDePagamentoNFeToolStripMenuItem.Name = "tabelaFormasDePagamentoNFeToolStripMenuItem";
            this.tabelaFormasDePagamentoNFeToolStripMenuItem.Size = new Size(262, 22);
            this.tabelaFormasDePagamentoNFeToolStripMenuItem.Text = "Tabela Formas de Pagamento (NFe)";
            this.tabelaFormasDePagamentoNFeToolStripMenuItem.Click += new EventHandler(this.tabelaFormasDePagamentoNFeToolStripMenuItem_Click);
            // 
            // departamentoSetorToolStripMenuItem
            // 
            this.departamentoSetorToolStripMenuItem.Name = "departamentoSetorToolStripMenuItem";
            this.departamentoSetorToolStripMenuItem.Size = new Size(220, 22);
            this.departamentoSetorToolStripMenuItem.Text = "Departamento(Setor)";
            this.departamentoSetorToolStripMenuItem.Click += new EventHandler(this.departamentoSetorToolStripMenuItem_Click);
            // 
            // rotasToolStripMenuItem
            // 
            this.rotasToolStripMenuItem.Name = "rotasToolStripMenuItem";
            this.rotasToolStripMenuItem.Size = new Size(220, 22);
            this.rotasToolStripMenuItem.Text = "Rotas";
            this.rotasToolStripMenuItem.Click += new EventHandler(this.rotasToolStripMenuItem_Click);
            // 
            // ramosDeAtividadeToolStripMenuItem
            // 
            this.ramosDeAtividadeToolStripMenuItem.Name = "ramosDeAtividadeToolStripMenuItem";
            this.ramosDeAtividadeToolStripMenuItem.Size = new Size(220, 22);
            this.ramosDeAtividadeToolStripMenuItem.Text = "Ramos de Atividade";
            this.ramosDeAtividadeToolStripMenuItem.Click += new EventHandler(this.ramosDeAtividadeToolStripMenuItem_Click);
            // 
            // terminaisToolStripMenuItem
            // 
            this.terminaisToolStripMenuItem.Name = "terminaisToolStripMenuItem";
            this.terminaisToolStripMenuItem.Size = new Size(220, 22);
            this.terminaisToolStripMenuItem.Text = "Terminais";
            this.terminaisToolStripMenuItem.Click += new EventHandler(this.terminaisToolStripMenuItem_Click);
            // 
            // empresaToolStripMenuItem
            // 
            this.empresaToolStripMenuItem.Name = "empresaToolStripMenuItem";
            this.empresaToolStripMenuItem.Size = new Size(220, 22);
            this.empresaToolStripMenuItem.Text = "Empresa";
            this.empresaToolStripMenuItem.Click += new EventHandler(this.empresaToolStripMenuItem_Click);
            // 
            // gerenciadorDeMesasToolStripMenuItem
            // 
            this.gerenciadorDeMesasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mesasToolStripMenuItem,
            this.impressorasToolStripMenuItem,
            this.setorToolStripMenuItem,
            this.acompanhamentosToolStripMenuItem,
            this.guiasToolStripMenuItem});
            this.gerenciadorDeMesasToolStripMenuItem.Name = "gerenciadorDeMesasToolStripMenuItem";
            this.gerenciadorDeMesasToolStripMenuItem.Size = new Size(220, 22);
            this.gerenciadorDeMesasToolStripMenuItem.Text = "Gerenciador de Mesas";
            this.gerenciadorDeMesasToolStripMenuItem.Visible = false;
            // 
            // mesasToolStripMenuItem
            // 
            this.mesasToolStripMenuItem.Name = "mesasToolStripMenuItem";
            this.mesasToolStripMenuItem.Size = new Size(179, 22);
            this.mesasToolStripMenuItem.Text = "Mesas";
            this.mesasToolStripMenuItem.Click += new EventHandler(this.mesasToolStripMenuItem_Click);
            // 
            // impressorasToolStripMenuItem
            // 
            this.impressorasToolStripMenuItem.Name = "impressorasToolStripMenuItem";
            this.impressorasToolStripMenuItem.Size = new Size(179, 22);
            this.impressorasToolStripMenuItem.Text = "Impressoras";
            this.impressorasToolStripMenuItem.Click += new EventHandler(this.impressorasToolStripMenuItem_Click);
            // 
            // setorToolStripMenuItem
            // 
            this.setorToolStripMenuItem.Name = "setorToolStripMenuItem";
            this.setorToolStripMenuItem.Size = new Size(179, 22);
            this.setorToolStripMenuItem.Text = "Setor";
            this.setorToolStripMenuItem.Click += new EventHandler(this.setorToolStripMenuItem_Click);
            // 
            // acompanhamentosToolStripMenuItem
            // 
            this.acompanhamentosToolStripMenuItem.Name = "acompanhamentosToolStripMenuItem";
            this.acompanhamentosToolStripMenuItem.Size = new Size(179, 22);
            this.acompanhamentosToolStripMenuItem.Text = "Acompanhamentos";
            this.acompanhamentosToolStripMenuItem.Click += new EventHandler(this.acompanhamentosToolStripMenuItem_Click);
            // 
            // guiasToolStripMenuItem
            // 
            this.guiasToolStripMenuItem.Name = "guiasToolStripMenuItem";
            this.guiasToolStripMenuItem.Size = new Size(179, 22);
            this.guiasToolStripMenuItem.Text = "Guias";
            this.guiasToolStripMenuItem.Click += new EventHandler(this.guiasToolStripMenuItem_Click);
            // 
            // tabelasToolStripMenuItem
            // 
            this.tabelasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.alíquotaDeICMSECFToolStripMenuItem,
            this.nCMsNãoTributadosToolStripMenuItem,
            this.cFOPToolStripMenuItem,
            this.cFOPDevoluçãoToolStripMenuItem,
            this.cSTToolStripMenuItem,
            this.cESTToolStripMenuItem,
            this.iBPTToolStripMenuItem,
            this.pISCOFINSToolStripMenuItem,
            this.cSTPISCOFINSToolStripMenuItem,
            this.sPEDGênerosToolStripMenuItem,
            this.sPEDTiposToolStripMenuItem,
            this.tiposDeDoToolStripMenuItem,
            this.bancosToolStripMenuItem,
            this.cSTIPIToolStripMenuItem,
            this.enquadramentoIPIToolStripMenuItem,
            this.tipoIPIToolStripMenuItem,
            this.validaçãoSpedPISCOFINSToolStripMenuItem1,
            this.tabelaANPToolStripMenuItem,
            this.marcaToolStripMenuItem});
            this.tabelasToolStripMenuItem.Name = "tabelasToolStripMenuItem";
            this.tabelasToolStripMenuItem.Size = new Size(66, 20);
            this.tabelasToolStripMenuItem.Text = "TABELAS";
            // 
            // alíquotaDeICMSECFToolStripMenuItem
            // 
            this.alíquotaDeICMSECFToolStripMenuItem.Name = "alíquotaDeICMSECFToolStripMenuItem";
            this.alíquotaDeICMSECFToolStripMenuItem.Size = new Size(307, 22);
            this.alíquotaDeICMSECFToolStripMenuItem.Text = "Alíquota de ICMS";
            this.alíquotaDeICMSECFToolStripMenuItem.Click += new EventHandler(this.alíquotaDeICMSECFToolStripMenuItem_Click);
            // 
            // nCMsNãoTributadosToolStripMenuItem
            // 
            this.nCMsNãoTributadosToolStripMenuItem.Name = "nCMsNãoTributadosToolStripMenuItem";
            this.nCMsNãoTributadosToolStripMenuItem.Size = new Size(307, 22);
            this.nCMsNãoTributadosToolStripMenuItem.Text = "NCM's Não Tributados";
            this.nCMsNãoTributadosToolStripMenuItem.Click += new EventHandler(this.nCMsNãoTributadosToolStripMenuItem_Click);
            // 
            // cFOPToolStripMenuItem
            // 
            this.cFOPToolStripMenuItem.Name = "cFOPToolStripMenuItem";
            this.cFOPToolStripMenuItem.Size = new Size(307, 22);
            this.cFOPToolStripMenuItem.Text = "Natureza Operação";
            this.cFOPToolStripMenuItem.Click += new EventHandler(this.cFOPToolStripMenuItem_Click);
            // 
            // cFOPDevoluçãoToolStripMenuItem
            // 
            this.cFOPDevoluçãoToolStripMenuItem.Name = "cFOPDevoluçãoToolStripMenuItem";
            this.cFOPDevoluçãoToolStripMenuItem.Size = new Size(307, 22);
            this.cFOPDevoluçãoToolStripMenuItem.Text = "CFOP";
            this.cFOPDevoluçãoToolStripMenuItem.Click += new EventHandler(this.cFOPDevoluçãoToolStripMenuItem_Click);
            // 
            // cSTToolStripMenuItem
            // 
            this.cSTToolStripMenuItem.Name = "cSTToolStripMenuItem";
            this.cSTToolStripMenuItem.Size = new Size(307, 22);
            this.cSTToolStripMenuItem.Text = "CST/VALIDAÇÃO";
            this.cSTToolStripMenuItem.Click += new EventHandler(this.cSTToolStripMenuItem_Click);
            // 
            // cESTToolStripMenuItem
            // 
            this.cESTToolStripMenuItem.Name = "cESTToolStripMenuItem";
            this.cESTToolStripMenuItem.Size = new Size(307, 22);
            this.cESTToolStripMenuItem.Text = "CEST";
            this.cESTToolStripMenuItem.Click += new EventHandler(this.cESTToolStripMenuItem_Click);
            // 
            // iBPTToolStripMenuItem
            // 
            this.iBPTToolStripMenuItem.Name = "iBPTToolStripMenuItem";
            this.iBPTToolStripMenuItem.Size = new Size(307, 22);
            this.iBPTToolStripMenuItem.Text = "IBPT/NCM";
            this.iBPTToolStripMenuItem.Click += new EventHandler(this.iBPTToolStripMenuItem_Click);
            // 
            // pISCOFINSToolStripMenuItem
            // 
            this.pISCOFINSToolStripMenuItem.Name = "pISCOFINSToolStripMenuItem";
            this.pISCOFINSToolStripMenuItem.Size = new Size(307, 22);
            this.pISCOFINSToolStripMenuItem.Text = "PIS/COFINS";
            this.pISCOFINSToolStripMenuItem.Click += new EventHandler(this.pISCOFINSToolStripMenuItem_Click);
            // 
            // cSTPISCOFINSToolStripMenuItem
            // 
            this.cSTPISCOFINSToolStripMenuItem.Name = "cSTPISCOFINSToolStripMenuItem";
            this.cSTPISCOFINSToolStripMenuItem.Size = new Size(307, 22);
            this.cSTPISCOFINSToolStripMenuItem.Text = "CST PIS/COFINS";
            this.cSTPISCOFINSToolStripMenuItem.Click += new EventHandler(this.cSTPISCOFINSToolStripMenuItem_Click);
            // 
            // sPEDGênerosToolStripMenuItem
            // 
            this.sPEDGênerosToolStripMenuItem.Name = "sPEDGênerosToolStripMenuItem";
            this.sPEDGênerosToolStripMenuItem.Size = new Size(307, 22);
            this.sPEDGênerosToolStripMenuItem.Text = "SPED(Gêneros)";
            this.sPEDGênerosToolStripMenuItem.Click += new EventHandler(this.sPEDGênerosToolStripMenuItem_Click);
            // 
            // sPEDTiposToolStripMenuItem
            // 
            this.sPEDTiposToolStripMenuItem.Name = "sPEDTiposToolStripMenuItem";
            this.sPEDTiposToolStripMenuItem.Size = new Size(307, 22);
            this.sPEDTiposToolStripMenuItem.Text = "SPED(Tipos)";
            this.sPEDTiposToolStripMenuItem.Click += new EventHandler(this.sPEDTiposToolStripMenuItem_Click);
            // 
            // tiposDeDoToolStripMenuItem
            // 
            this.tiposDeDoToolStripMenuItem.Name = "tiposDeDoToolStripMenuItem";
            this.tiposDeDoToolStripMenuItem.Size = new Size(307, 22);
            this.tiposDeDoToolStripMenuItem.Text = "Tipos de Documentos Fiscais";
            this.tiposDeDoToolStripMenuItem.Click += new EventHandler(this.tiposDeDoToolStripMenuItem_Click);
            // 
            // bancosToolStripMenuItem
            // 
            this.bancosToolStripMenuItem.Name = "bancosToolStripMenuItem";
            this.bancosToolStripMenuItem.Size = new Size(307, 22);
            this.bancosToolStripMenuItem.Text = "Bancos";
            this.bancosToolStripMenuItem.Click += new EventHandler(this.bancosToolStripMenuItem_Click);
            // 
            // cSTIPIToolStripMenuItem
            // 
            this.cSTIPIToolStripMenuItem.Name = "cSTIPIToolStripMenuItem";
            this.cSTIPIToolStripMenuItem.Size = new Size(307, 22);
            this.cSTIPIToolStripMenuItem.Text = "CST IPI";
            this.cSTIPIToolStripMenuItem.Click += new EventHandler(this.cSTIPIToolStripMenuItem_Click);
            // 
            // enquadramentoIPIToolStripMenuItem
            // 
            this.enquadramentoIPIToolStripMenuItem.Name = "enquadramentoIPIToolStripMenuItem";
            this.enquadramentoIPIToolStripMenuItem.Size = new Size(307, 22);
            this.enquadramentoIPIToolStripMenuItem.Text = "Enquadramento IPI";
            this.enquadramentoIPIToolStripMenuItem.Click += new EventHandler(this.enquadramentoIPIToolStripMenuItem_Click);
            // 
            // tipoIPIToolStripMenuItem
            // 
            this.tipoIPIToolStripMenuItem.Name = "tipoIPIToolStripMenuItem";
            this.tipoIPIToolStripMenuItem.Size = new Size(307, 22);
            this.tipoIPIToolStripMenuItem.Text = "Tipo IPI";
            this.tipoIPIToolStripMenuItem.Click += new EventHandler(this.tipoIPIToolStripMenuItem_Click);
            // 
            // validaçãoSpedPISCOFINSToolStripMenuItem1
            // 
            this.validaçãoSpedPISCOFINSToolStripMenuItem1.Name = "validaçãoSpedPISCOFINSToolStripMenuItem1";
            this.validaçãoSpedPISCOFINSToolStripMenuItem1.Size = new Size(307, 22);
            this.validaçãoSpedPISCOFINSToolStripMenuItem1.Text = "Validação  Registro M105 (Sped PIS/COFINS)";
            this.validaçãoSpedPISCOFINSToolStripMenuItem1.Click += new EventHandler(this.validaçãoSpedPISCOFINSToolStripMenuItem1_Click);
            // 
            // tabelaANPToolStripMenuItem
            // 
            this.tabelaANPToolStripMenuItem.Name = "tabelaANPToolStripMenuItem";
            this.tabelaANPToolStripMenuItem.Size = new Size(307, 22);
            this.tabelaANPToolStripMenuItem.Text = "Tabela ANP";
            this.tabelaANPToolStripMenuItem.Click += new EventHandler(this.tabelaANPToolStripMenuItem_Click);
            // 
            // marcaToolStripMenuItem
            // 
            this.marcaToolStripMenuItem.Name = "marcaToolStripMenuItem";
            this.marcaToolStripMenuItem.Size = new Size(307, 22);
            this.marcaToolStripMenuItem.Text = "Marca";
            this.marcaToolStripMenuItem.Click += new EventHandler(this.marcaToolStripMenuItem_Click);
            // 
            // movimentoToolStripMenuItem
            // 
            this.movimentoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.entradaDeNotasFiscaisdToolStripMenuItem,
            this.pedidosDeCompraToolStripMenuItem,
            this.cotaçãoToolStripMenuItem,
            this.emissãoDeNotasFiscaisToolStripMenuItem,
            this.devoluçãoDeVendaToolStripMenuItem,
            this.toolStripMenuItem11,
            this.gerenciadorDeNotasFiscaisToolStripMenuItem,
            this.indústriaToolStripMenuItem,
            this.toolStripMenuItem12,
            this.romaneioToolStripMenuItem,
            this.reservaDeEstoqueToolStripMenuItem,
            this.balançoRecontagemDeEstoquuToolStripMenuItem,
            this.recontagemDeEstoqueManualToolStripMenuItem,
            this.transferênciasEstoqueToolStripMenuItem,
            this.inventárioToolStripMenuItem1,
            this.toolStripMenuItem13,
            this.entregasToolStripMenuItem,
            this.transaçõesTEFToolStripMenuItem,
            this.transaçõesPIXToolStripMenuItem,
            this.fechamentoDeTurnoToolStripMenuItem,
            this.monitoramentoDeVendasNFCEToolStripMenuItem,
            this.perdasToolStripMenuItem});
            this.movimentoToolStripMenuItem.Name = "movimentoToolStripMenuItem";
            this.movimentoToolStripMenuItem.Size = new Size(90, 20);
            this.movimentoToolStripMenuItem.Text = "MOVIMENTO";
            // 
            // entradaDeNotasFiscaisdToolStripMenuItem
            // 
            this.entradaDeNotasFiscaisdToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.manifestaçãoDeNotasToolStripMenuItem1,
            this.emissãoToolStripMenuItem,
            this.conhecimentoDeFreteToolStripMenuItem});
            this.entradaDeNotasFiscaisdToolStripMenuItem.Name = "entradaDeNotasFiscaisdToolStripMenuItem";
            this.entradaDeNotasFiscaisdToolStripMenuItem.Size = new Size(255, 22);
            this.entradaDeNotasFiscaisdToolStripMenuItem.Text = "Entrada de Notas Fiscais";
            this.entradaDeNotasFiscaisdToolStripMenuItem.Click += new EventHandler(this.entradaDeNotasFiscaisdToolStripMenuItem_Click);
            // 
            // manifestaçãoDeNotasToolStripMenuItem1
            // 
            this.manifestaçãoDeNotasToolStripMenuItem1.Name = "manifestaçãoDeNotasToolStripMenuItem1";
            this.manifestaçãoDeNotasToolStripMenuItem1.Size = new Size(249, 22);
            this.manifestaçãoDeNotasToolStripMenuItem1.Text = "Manifestação de Notas";
            this.manifestaçãoDeNotasToolStripMenuItem1.Click += new EventHandler(this.manifestaçãoDeNotasToolStripMenuItem1_Click);
            // 
            // emissãoToolStripMenuItem
            // 
            this.emissãoToolStripMenuItem.Name = "emissãoToolStripMenuItem";
            this.emissãoToolStripMenuItem.Size = new Size(249, 22);
            this.emissãoToolStripMenuItem.Text = "Lançamento de Notas de Entrada";
            this.emissãoToolStripMenuItem.Click += new EventHandler(this.emissãoToolStripMenuItem_Click);
            // 
            // conhecimentoDeFreteToolStripMenuItem
            // 
            this.conhecimentoDeFreteToolStripMenuItem.Name = "conhecimentoDeFreteToolStripMenuItem";
            this.conhecimentoDeFreteToolStripMenuItem.Size = new Size(249, 22);
            this.conhecimentoDeFreteToolStripMenuItem.Text = "Conhecimento de Frete";
            this.conhecimentoDeFreteToolStripMenuItem.Click += new EventHandler(this.conhecimentoDeFreteToolStripMenuItem_Click);
            // 
            // pedidosDeCompraToolStripMenuItem
            // 
            this.pedidosDeCompraToolStripMenuItem.Name = "pedidosDeCompraToolStripMenuItem";
            this.pedidosDeCompraToolStripMenuItem.Size = new Size(255, 22);
            this.pedidosDeCompraToolStripMenuItem.Text = "Pedidos de Compra";
            this.pedidosDeCompraToolStripMenuItem.Click += new EventHandler(this.pedidosDeCompraToolStripMenuItem_Click);
            // 
            // cotaçãoToolStripMenuItem
            // 
            this.cotaçãoToolStripMenuItem.Name = "cotaçãoToolStripMenuItem";
            this.cotaçãoToolStripMenuItem.Size = new Size(255, 22);
            this.cotaçãoToolStripMenuItem.Text = "Cotação";
            this.cotaçãoToolStripMenuItem.Click += new EventHandler(this.cotaçãoToolStripMenuItem_Click);
            // 
            // emissãoDeNotasFiscaisToolStripMenuItem
            // 
            this.emissãoDeNotasFiscaisToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.emissãoDeNotaToolStripMenuItem,
            this.importarXMLToolStripMenuItem});
            this.emissãoDeNotasFiscaisToolStripMenuItem.Name = "emissãoDeNotasFiscaisToolStripMenuItem";
            this.emissãoDeNotasFiscaisToolStripMenuItem.Size = new Size(255, 22);
            this.emissãoDeNotasFiscaisToolStripMenuItem.Text = "Emissão de Notas Fiscais";
            // 
            // emissãoDeNotaToolStripMenuItem
            // 
            this.emissãoDeNotaToolStripMenuItem.Name = "emissãoDeNotaToolStripMenuItem";
            this.emissãoDeNotaToolStripMenuItem.Size = new Size(162, 22);
            this.emissãoDeNotaToolStripMenuItem.Text = "Emissão de Nota";
            this.emissãoDeNotaToolStripMenuItem.Click += new EventHandler(this.emissãoDeNotaToolStripMenuItem_Click);
            // 
            // importarXMLToolStripMenuItem
            // 
            this.importarXMLToolStripMenuItem.Name = "importarXMLToolStripMenuItem";
            this.importarXMLToolStripMenuItem.Size = new Size(162, 22);
            this.importarXMLToolStripMenuItem.Text = "Importar XML";
            this.importarXMLToolStripMenuItem.Click += new EventHandler(this.importarXMLToolStripMenuItem_Click);
            // 
            // devoluçãoDeVendaToolStripMenuItem
            // 
            this.devoluçãoDeVendaToolStripMenuItem.Name = "devoluçãoDeVendaToolStripMenuItem";
            this.devoluçãoDeVendaToolStripMenuItem.Size = new Size(255, 22);
            this.devoluçãoDeVendaToolStripMenuItem.Text = "Devolução de Venda";
            this.devoluçãoDeVendaToolStripMenuItem.Click += new EventHandler(this.devoluçãoDeVendaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new Size(252, 6);
            // 
            // gerenciadorDeNotasFiscaisToolStripMenuItem
            // 
            this.gerenciadorDeNotasFiscaisToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.nfeToolStripMenuItem,
            this.nFCeToolStripMenuItem});
            this.gerenciadorDeNotasFiscaisToolStripMenuItem.Name = "gerenciadorDeNotasFiscaisToolStripMenuItem";
            this.gerenciadorDeNotasFiscaisToolStripMenuItem.Size = new Size(255, 22);
            this.gerenciadorDeNotasFiscaisToolStripMenuItem.Text = "Gerenciador de Notas Fiscais ";
            // 
            // nfeToolStripMenuItem
            // 
            this.nfeToolStripMenuItem.Name = "nfeToolStripMenuItem";
            this.nfeToolStripMenuItem.Size = new Size(103, 22);
            this.nfeToolStripMenuItem.Text = "NFe";
            this.nfeToolStripMenuItem.Click += new EventHandler(this.nfeToolStripMenuItem_Click);
            // 
            // nFCeToolStripMenuItem
            // 
            this.nFCeToolStripMenuItem.Name = "nFCeToolStripMenuItem";
            this.nFCeToolStripMenuItem.Size = new Size(103, 22);
            this.nFCeToolStripMenuItem.Text = "NFCe";
            this.nFCeToolStripMenuItem.Click += new EventHandler(this.nFCeToolStripMenuItem_Click);
            // 
            // indústriaToolStripMenuItem
            // 
            this.indústriaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.produçãoToolStripMenuItem});
            this.indústriaToolStripMenuItem.Name = "indústriaToolStripMenuItem";
            this.indústriaToolStripMenuItem.Size = new Size(255, 22);
            this.indústriaToolStripMenuItem.Text = "Indústria ";
            // 
            // produçãoToolStripMenuItem
            // 
            this.produçãoToolStripMenuItem.Name = "produçãoToolStripMenuItem";
            this.produçãoToolStripMenuItem.Size = new Size(125, 22);
            this.produçãoToolStripMenuItem.Text = "Produção";
            this.produçãoToolStripMenuItem.Click += new EventHandler(this.produçãoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new Size(252, 6);
            // 
            // romaneioToolStripMenuItem
            // 
            this.romaneioToolStripMenuItem.Name = "romaneioToolStripMenuItem";
            this.romaneioToolStripMenuItem.Size = new Size(255, 22);
            this.romaneioToolStripMenuItem.Text = "Romaneio";
            this.romaneioToolStripMenuItem.Click += new EventHandler(this.romaneioToolStripMenuItem_Click);
            // 
            // reservaDeEstoqueToolStripMenuItem
            // 
            this.reservaDeEstoqueToolStripMenuItem.Name = "reservaDeEstoqueToolStripMenuItem";
            this.reservaDeEstoqueToolStripMenuItem.Size = new Size(255, 22);
            this.reservaDeEstoqueToolStripMenuItem.Text = "Reserva de Estoque";
            this.reservaDeEstoqueToolStripMenuItem.Click += new EventHandler(this.reservaDeEstoqueToolStripMenuItem_Click);
            // 
            // balançoRecontagemDeEstoquuToolStripMenuItem
            // 
            this.balançoRecontagemDeEstoquuToolStripMenuItem.Name = "balançoRecontagemDeEstoquuToolStripMenuItem";
            this.balançoRecontagemDeEstoquuToolStripMenuItem.Size = new Size(255, 22);
            this.balançoRecontagemDeEstoquuToolStripMenuItem.Text = "Recontagem de Estoque - Balanço";
            this.balançoRecontagemDeEstoquuToolStripMenuItem.Click += new EventHandler(this.balançoRecontagemDeEstoquuToolStripMenuItem_Click);
            // 
            // recontagemDeEstoqueManualToolStripMenuItem
            // 
            this.recontagemDeEstoqueManualToolStripMenuItem.Name = "recontagemDeEstoqueManualToolStripMenuItem";
            this.recontagemDeEstoqueManualToolStripMenuItem.Size = new Size(255, 22);
            this.recontagemDeEstoqueManualToolStripMenuItem.Text = "Recontagem de Estoque - Manual";
            this.recontagemDeEstoqueManualToolStripMenuItem.Click += new EventHandler(this.recontagemDeEstoqueManualToolStripMenuItem_Click);
            // 
            // transferênciasEstoqueToolStripMenuItem
            // 
            this.transferênciasEstoqueToolStripMenuItem.Name = "transferênciasEstoqueToolStripMenuItem";
            this.transferênciasEstoqueToolStripMenuItem.Size = new Size(255, 22);
            this.transferênciasEstoqueToolStripMenuItem.Text = "Transferências Estoque";
            this.transferênciasEstoqueToolStripMenuItem.Click += new EventHandler(this.transferênciasEstoqueToolStripMenuItem_Click);
            // 
            // inventárioToolStripMenuItem1
            // 
            this.inventárioToolStripMenuItem1.Name = "inventárioToolStripMenuItem1";
            this.inventárioToolStripMenuItem1.Size = new Size(255, 22);
            this.inventárioToolStripMenuItem1.Text = "Inventário Retroativo";
            this.inventárioToolStripMenuItem1.Click += new EventHandler(this.inventárioToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new Size(252, 6);
            // 
            // entregasToolStripMenuItem
            // 
            this.entregasToolStripMenuItem.Name = "entregasToolStripMenuItem";
            this.entregasToolStripMenuItem.Size = new Size(255, 22);
            this.entregasToolStripMenuItem.Text = "Entregas";
            this.entregasToolStripMenuItem.Click += new EventHandler(this.entregasToolStripMenuItem_Click);
            // 
            // transaçõesTEFToolStripMenuItem
            // 
            this.transaçõesTEFToolStripMenuItem.Name = "transaçõesTEFToolStripMenuItem";
            this.transaçõesTEFToolStripMenuItem.Size = new Size(255, 22);
            this.transaçõesTEFToolStripMenuItem.Text = "Transações TEF";
            this.transaçõesTEFToolStripMenuItem.Click += new EventHandler(this.transaçõesTEFToolStripMenuItem_Click);
            // 
            // transaçõesPIXToolStripMenuItem
            // 
            this.transaçõesPIXToolStripMenuItem.Name = "transaçõesPIXToolStripMenuItem";
            this.transaçõesPIXToolStripMenuItem.Size = new Size(255, 22);
            this.transaçõesPIXToolStripMenuItem.Text = "Transações PIX";
            this.transaçõesPIXToolStripMenuItem.Visible = false;
            this.transaçõesPIXToolStripMenuItem.Click += new EventHandler(this.transaçõesPIXToolStripMenuItem_Click);
            // 
            // fechamentoDeTurnoToolStripMenuItem
            // 
            this.fechamentoDeTurnoToolStripMenuItem.Name = "fechamentoDeTurnoToolStripMenuItem";
            this.fechamentoDeTurnoToolStripMenuItem.Size = new Size(255, 22);
            this.fechamentoDeTurnoToolStripMenuItem.Text = "Fechamento de Turno";
            this.fechamentoDeTurnoToolStripMenuItem.Click += new EventHandler(this.fechamentoDeTurnoToolStripMenuItem_Click);
            // 
            // monitoramentoDeVendasNFCEToolStripMenuItem
            // 
            this.monitoramentoDeVendasNFCEToolStripMenuItem.Name = "monitoramentoDeVendasNFCEToolStripMenuItem";
            this.monitoramentoDeVendasNFCEToolStripMenuItem.Size = new Size(255, 22);
            this.monitoramentoDeVendasNFCEToolStripMenuItem.Text = "Monitoramento de Vendas NFC-E";
            this.monitoramentoDeVendasNFCEToolStripMenuItem.Click += new EventHandler(this.monitoramentoDeVendasNFCEToolStripMenuItem_Click);
            // 
            // perdasToolStripMenuItem
            // 
            this.perdasToolStripMenuItem.Name = "perdasToolStripMenuItem";
            this.perdasToolStripMenuItem.Size = new Size(255, 22);
            this.perdasToolStripMenuItem.Text = "Perdas/Trocas";
            this.perdasToolStripMenuItem.Click += new EventHandler(this.perdasToolStripMenuItem_Click);
            // 
            // fINANCEIROToolStripMenuItem
            // 
            this.fINANCEIROToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.contasAPagarToolStripMenuItem,
            this.contasARecebeToolStripMenuItem,
            this.chequesRecebidosToolStripMenuItem,
            this.chequesEmitidosToolStripMenuItem,
            this.caixaContaCorrenteToolStripMenuItem,
            this.estornosToolStripMenuItem,
            this.conciliaçãoCartãoToolStripMenuItem,
            this.gerenciadorDeBoletoToolStripMenuItem,
            this.toolStripMenuItem23,
            this.conciliaçãoBancáriaToolStripMenuItem});
            this.fINANCEIROToolStripMenuItem.Name = "fINANCEIROToolStripMenuItem";
            this.fINANCEIROToolStripMenuItem.Size = new Size(87, 20);
            this.fINANCEIROToolStripMenuItem.Text = "FINANCEIRO";
            // 
            // contasAPagarToolStripMenuItem
            // 
            this.contasAPagarToolStripMenuItem.Name = "contasAPagarToolStripMenuItem";
            this.contasAPagarToolStripMenuItem.Size = new Size(268, 22);
            this.contasAPagarToolStripMenuItem.Text = "Contas a Pagar";
            this.contasAPagarToolStripMenuItem.Click += new EventHandler(this.contasAPagarToolStripMenuItem_Click);
            // 
            // contasARecebeToolStripMenuItem
            // 
            this.contasARecebeToolStripMenuItem.Name = "contasARecebeToolStripMenuItem";
            this.contasARecebeToolStripMenuItem.Size = new Size(268, 22);
            this.contasARecebeToolStripMenuItem.Text = "Contas a Receber";
            this.contasARecebeToolStripMenuItem.Click += new EventHandler(this.contasARecebeToolStripMenuItem_Click);
            // 
            // chequesRecebidosToolStripMenuItem
            // 
            this.chequesRecebidosToolStripMenuItem.Name = "chequesRecebidosToolStripMenuItem";
            this.chequesRecebidosToolStripMenuItem.Size = new Size(268, 22);
            this.chequesRecebidosToolStripMenuItem.Text = "Cheques Recebidos";
            this.chequesRecebidosToolStripMenuItem.Click += new EventHandler(this.chequesRecebidosToolStripMenuItem_Click);
            // 
            // chequesEmitidosToolStripMenuItem
            // 
            this.chequesEmitidosToolStripMenuItem.Name = "chequesEmitidosToolStripMenuItem";
            this.chequesEmitidosToolStripMenuItem.Size = new Size(268, 22);
            this.chequesEmitidosToolStripMenuItem.Text = "Cheques Emitidos";
            this.chequesEmitidosToolStripMenuItem.Click += new EventHandler(this.chequesEmitidosToolStripMenuItem_Click);
            // 
            // caixaContaCorrenteToolStripMenuItem
            // 
            this.caixaContaCorrenteToolStripMenuItem.Name = "caixaContaCorrenteToolStripMenuItem";
            this.caixaContaCorrenteToolStripMenuItem.Size = new Size(268, 22);
            this.caixaContaCorrenteToolStripMenuItem.Text = "Caixa/Conta Corrente";
            this.caixaContaCorrenteToolStripMenuItem.Click += new EventHandler(this.caixaContaCorrenteToolStripMenuItem_Click);
            // 
            // estornosToolStripMenuItem
            // 
            this.estornosToolStripMenuItem.Name = "estornosToolStripMenuItem";
            this.estornosToolStripMenuItem.Size = new Size(268, 22);
            this.estornosToolStripMenuItem.Text = "Estornos Pagamentos/Recebimentos";
            this.estornosToolStripMenuItem.Click += new EventHandler(this.estornosToolStripMenuItem_Click);
            // 
            // conciliaçãoCartãoToolStripMenuItem
            // 
            this.conciliaçãoCartãoToolStripMenuItem.Name = "conciliaçãoCartãoToolStripMenuItem";
            this.conciliaçãoCartãoToolStripMenuItem.Size = new Size(268, 22);
            this.conciliaçãoCartãoToolStripMenuItem.Text = "Conciliação - Cartão";
            this.conciliaçãoCartãoToolStripMenuItem.Click += new EventHandler(this.conciliaçãoCartãoToolStripMenuItem_Click);
            // 
            // gerenciadorDeBoletoToolStripMenuItem
            // 
            this.gerenciadorDeBoletoToolStripMenuItem.Name = "gerenciadorDeBoletoToolStripMenuItem";
            this.gerenciadorDeBoletoToolStripMenuItem.Size = new Size(268, 22);
            this.gerenciadorDeBoletoToolStripMenuItem.Text = "Gerenciador de Boleto";
            this.gerenciadorDeBoletoToolStripMenuItem.Click += new EventHandler(this.gerenciadorDeBoletoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new Size(265, 6);
            // 
            // conciliaçãoBancáriaToolStripMenuItem
            // 
            this.conciliaçãoBancáriaToolStripMenuItem.Name = "conciliaçãoBancáriaToolStripMenuItem";
            this.conciliaçãoBancáriaToolStripMenuItem.Size = new Size(268, 22);
            this.conciliaçãoBancáriaToolStripMenuItem.Text = "Conciliação Bancária";
            this.conciliaçãoBancáriaToolStripMenuItem.Click += new EventHandler(this.conciliaçãoBancáriaToolStripMenuItem_Click);
            // 
            // fSCALToolStripMenuItem
            // 
            this.fSCALToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.gerarSintegraToolStripMenuItem,
            this.gerarSPEDFiscalToolStripMenuItem,
            this.gerarSPEDPISCOFINSToolStripMenuItem,
            this.ajusteDeAToolStripMenuItem,
            this.vendaCartõesRegistro1600ToolStripMenuItem,
            this.livrosFiscaisToolStripMenuItem,
            this.planoDeContasContábilToolStripMenuItem,
            this.centroDeCustoContábilToolStripMenuItem,
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem,
            this.tipoDeCréditoPISCOFINSToolStripMenuItem,
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem,
            this.créditoPressumidoEstoqueToolStripMenuItem,
            this.reprocessaSpedToolStripMenuItem});
            this.fSCALToolStripMenuItem.Name = "fSCALToolStripMenuItem";
            this.fSCALToolStripMenuItem.Size = new Size(56, 20);
            this.fSCALToolStripMenuItem.Text = "FISCAL";
            // 
            // gerarSintegraToolStripMenuItem
            // 
            this.gerarSintegraToolStripMenuItem.Name = "gerarSintegraToolStripMenuItem";
            this.gerarSintegraToolStripMenuItem.Size = new Size(311, 22);
            this.gerarSintegraToolStripMenuItem.Text = "Gerar Sintegra";
            this.gerarSintegraToolStripMenuItem.Click += new EventHandler(this.gerarSintegraToolStripMenuItem_Click);
            // 
            // gerarSPEDFiscalToolStripMenuItem
            // 
            this.gerarSPEDFiscalToolStripMenuItem.Name = "gerarSPEDFiscalToolStripMenuItem";
            this.gerarSPEDFiscalToolStripMenuItem.Size = new Size(311, 22);
            this.gerarSPEDFiscalToolStripMenuItem.Text = "Gerar SPED FISCAL";
            this.gerarSPEDFiscalToolStripMenuItem.Click += new EventHandler(this.gerarSPEDFiscalToolStripMenuItem_Click);
            // 
            // gerarSPEDPISCOFINSToolStripMenuItem
            // 
            this.gerarSPEDPISCOFINSToolStripMenuItem.Name = "gerarSPEDPISCOFINSToolStripMenuItem";
            this.gerarSPEDPISCOFINSToolStripMenuItem.Size = new Size(311, 22);
            this.gerarSPEDPISCOFINSToolStripMenuItem.Text = "Gerar SPED PIS/COFINS";
            this.gerarSPEDPISCOFINSToolStripMenuItem.Click += new EventHandler(this.gerarSPEDPISCOFINSToolStripMenuItem_Click);
            // 
            // ajusteDeAToolStripMenuItem
            // 
            this.ajusteDeAToolStripMenuItem.Name = "ajusteDeAToolStripMenuItem";
            this.ajusteDeAToolStripMenuItem.Size = new Size(311, 22);
            this.ajusteDeAToolStripMenuItem.Text = "Ajuste de Apuração (SPED FISCAL)";
            this.ajusteDeAToolStripMenuItem.Click += new EventHandler(this.ajusteDeAToolStripMenuItem_Click);
            // 
            // vendaCartõesRegistro1600ToolStripMenuItem
            // 
            this.vendaCartõesRegistro1600ToolStripMenuItem.Name = "vendaCartõesRegistro1600ToolStripMenuItem";
            this.vendaCartõesRegistro1600ToolStripMenuItem.Size = new Size(311, 22);
            this.vendaCartõesRegistro1600ToolStripMenuItem.Text = "Venda Cartões (Registro 1600)";
            this.vendaCartõesRegistro1600ToolStripMenuItem.Click += new EventHandler(this.vendaCartõesRegistro1600ToolStripMenuItem_Click);
            // 
            // livrosFiscaisToolStripMenuItem
            // 
            this.livrosFiscaisToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.livroDeEntradaICMSToolStripMenuItem,
            this.livroDeSaidaICMSToolStripMenuItem,
            this.livroDeApuraçãoICMSToolStripMenuItem,
            this.toolStripMenuItem5,
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem});
            this.livrosFiscaisToolStripMenuItem.Name = "livrosFiscaisToolStripMenuItem";
            this.livrosFiscaisToolStripMenuItem.Size = new Size(311, 22);
            this.livrosFiscaisToolStripMenuItem.Text = "Livros Fiscais";
            // 
            // livroDeEntradaICMSToolStripMenuItem
            // 
            this.livroDeEntradaICMSToolStripMenuItem.Name = "livroDeEntradaICMSToolStripMenuItem";
            this.livroDeEntradaICMSToolStripMenuItem.Size = new Size(243, 22);
            this.livroDeEntradaICMSToolStripMenuItem.Text = "Livro de Entrada (ICMS)";
            this.livroDeEntradaICMSToolStripMenuItem.Click += new EventHandler(this.livroDeEntradaICMSToolStripMenuItem_Click);
            // 
            // livroDeSaidaICMSToolStripMenuItem
            // 
            this.livroDeSaidaICMSToolStripMenuItem.Name = "livroDeSaidaICMSToolStripMenuItem";
            this.livroDeSaidaICMSToolStripMenuItem.Size = new Size(243, 22);
            this.livroDeSaidaICMSToolStripMenuItem.Text = "Livro de Saida(ICMS)";
            this.livroDeSaidaICMSToolStripMenuItem.Click += new EventHandler(this.livroDeSaidaICMSToolStripMenuItem_Click);
            // 
            // livroDeApuraçãoICMSToolStripMenuItem
            // 
            this.livroDeApuraçãoICMSToolStripMenuItem.Name = "livroDeApuraçãoICMSToolStripMenuItem";
            this.livroDeApuraçãoICMSToolStripMenuItem.Size = new Size(243, 22);
            this.livroDeApuraçãoICMSToolStripMenuItem.Text = "Livro de Apuração (ICMS)";
            this.livroDeApuraçãoICMSToolStripMenuItem.Click += new EventHandler(this.livroDeApuraçãoICMSToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(240, 6);
            // 
            // livroDeApuraçãoPÍSCOFINSToolStripMenuItem
            // 
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem.Name = "livroDeApuraçãoPÍSCOFINSToolStripMenuItem";
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem.Size = new Size(243, 22);
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem.Text = "Livro de Apuração (PÍS/COFINS)";
            this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem.Click += new EventHandler(this.livroDeApuraçãoPÍSCOFINSToolStripMenuItem_Click);
            // 
            // planoDeContasContábilToolStripMenuItem
            // 
            this.planoDeContasContábilToolStripMenuItem.Name = "planoDeContasContábilToolStripMenuItem";
            this.planoDeContasContábilToolStripMenuItem.Size = new Size(311, 22);
            this.planoDeContasContábilToolStripMenuItem.Text = "Plano de Contas - Contábil";
            this.planoDeContasContábilToolStripMenuItem.Click += new EventHandler(this.planoDeContasContábilToolStripMenuItem_Click);
            // 
            // centroDeCustoContábilToolStripMenuItem
            // 
            this.centroDeCustoContábilToolStripMenuItem.Name = "centroDeCustoContábilToolStripMenuItem";
            this.centroDeCustoContábilToolStripMenuItem.Size = new Size(311, 22);
            this.centroDeCustoContábilToolStripMenuItem.Text = "Centro de Custo - Contábil";
            this.centroDeCustoContábilToolStripMenuItem.Click += new EventHandler(this.centroDeCustoContábilToolStripMenuItem_Click);
            // 
            // lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem
            // 
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem.Name = "lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem";
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem.Size = new Size(311, 22);
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem.Text = "Lançamento Saldo Inicial de Crédito de ICMS";
            this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem.Click += new EventHandler(this.lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem_Click);
            // 
            // tipoDeCréditoPISCOFINSToolStripMenuItem
            // 
            this.tipoDeCréditoPISCOFINSToolStripMenuItem.Name = "tipoDeCréditoPISCOFINSToolStripMenuItem";
            this.tipoDeCréditoPISCOFINSToolStripMenuItem.Size = new Size(311, 22);
            this.tipoDeCréditoPISCOFINSToolStripMenuItem.Text = "Crédito PIS/COFINS";
            this.tipoDeCréditoPISCOFINSToolStripMenuItem.Click += new EventHandler(this.tipoDeCréditoPISCOFINSToolStripMenuItem_Click);
            // 
            // importaçãoSpedPisCofinsFilialToolStripMenuItem
            // 
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem.Name = "importaçãoSpedPisCofinsFilialToolStripMenuItem";
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem.Size = new Size(311, 22);
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem.Text = "Importação Sped Pis/Cofins (Filial)";
            this.importaçãoSpedPisCofinsFilialToolStripMenuItem.Click += new EventHandler(this.importaçãoSpedPisCofinsFilialToolStripMenuItem_Click);
            // 
            // créditoPressumidoEstoqueToolStripMenuItem
            // 
            this.créditoPressumidoEstoqueToolStripMenuItem.Name = "créditoPressumidoEstoqueToolStripMenuItem";
            this.créditoPressumidoEstoqueToolStripMenuItem.Size = new Size(311, 22);
            this.créditoPressumidoEstoqueToolStripMenuItem.Text = "Crédito Presumido - Estoque";
            this.créditoPressumidoEstoqueToolStripMenuItem.Click += new EventHandler(this.créditoPressumidoEstoqueToolStripMenuItem_Click);
            // 
            // reprocessaSpedToolStripMenuItem
            // 
            this.reprocessaSpedToolStripMenuItem.Name = "reprocessaSpedToolStripMenuItem";
            this.reprocessaSpedToolStripMenuItem.Size = new Size(311, 22);
            this.reprocessaSpedToolStripMenuItem.Text = "Reprocessa Sped";
            this.reprocessaSpedToolStripMenuItem.Click += new EventHandler(this.reprocessaSpedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.DropDownItems.AddRange(new ToolStripItem[] {
            this.veículoToolStripMenuItem,
            this.motoristaToolStripMenuItem,
            this.emissãoToolStripMenuItem1,
            this.gerenciadorToolStripMenuItem});
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new Size(40, 20);
            this.toolStripMenuItem19.Text = "CTE";
            // 
            // veículoToolStripMenuItem
            // 
            this.veículoToolStripMenuItem.Name = "veículoToolStripMenuItem";
            this.veículoToolStripMenuItem.Size = new Size(138, 22);
            this.veículoToolStripMenuItem.Text = "Veículo";
            this.veículoToolStripMenuItem.Click += new EventHandler(this.veículoToolStripMenuItem_Click);
            // 
            // motoristaToolStripMenuItem
            // 
            this.motoristaToolStripMenuItem.Name = "motoristaToolStripMenuItem";
            this.motoristaToolStripMenuItem.Size = new Size(138, 22);
            this.motoristaToolStripMenuItem.Text = "Motorista";
            this.motoristaToolStripMenuItem.Click += new EventHandler(this.motoristaToolStripMenuItem_Click);
            // 
            // emissãoToolStripMenuItem1
            // 
            this.emissãoToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.conhecimentoDeFreteToolStripMenuItem2,
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem});
            this.emissãoToolStripMenuItem1.Name = "emissãoToolStripMenuItem1";
            this.emissãoToolStripMenuItem1.Size = new Size(138, 22);
            this.emissãoToolStripMenuItem1.Text = "Emissão";
            // 
            // conhecimentoDeFreteToolStripMenuItem2
            // 
            this.conhecimentoDeFreteToolStripMenuItem2.Name = "conhecimentoDeFreteToolStripMenuItem2";
            this.conhecimentoDeFreteToolStripMenuItem2.Size = new Size(270, 22);
            this.conhecimentoDeFreteToolStripMenuItem2.Text = "Conhecimento de Frete";
            this.conhecimentoDeFreteToolStripMenuItem2.Click += new EventHandler(this.conhecimentoDeFreteToolStripMenuItem2_Click);
            // 
            // manifestoEletrônicoDeDocumentosToolStripMenuItem
            // 
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem.Name = "manifestoEletrônicoDeDocumentosToolStripMenuItem";
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem.Size = new Size(270, 22);
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem.Text = "Manifesto Eletrônico de Documentos";
            this.manifestoEletrônicoDeDocumentosToolStripMenuItem.Click += new EventHandler(this.manifestoEletrônicoDeDocumentosToolStripMenuItem_Click);
            // 
            // gerenciadorToolStripMenuItem
            // 
            this.gerenciadorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.cteToolStripMenuItem1,
            this.mDFeToolStripMenuItem});
            this.gerenciadorToolStripMenuItem.Name = "gerenciadorToolStripMenuItem";
            this.gerenciadorToolStripMenuItem.Size = new Size(138, 22);
            this.gerenciadorToolStripMenuItem.Text = "Gerenciador";
            // 
            // cteToolStripMenuItem1
            // 
            this.cteToolStripMenuItem1.Name = "cteToolStripMenuItem1";
            this.cteToolStripMenuItem1.Size = new Size(105, 22);
            this.cteToolStripMenuItem1.Text = "Cte";
            this.cteToolStripMenuItem1.Click += new EventHandler(this.cteToolStripMenuItem1_Click);
            // 
            // mDFeToolStripMenuItem
            // 
            this.mDFeToolStripMenuItem.Name = "mDFeToolStripMenuItem";
            this.mDFeToolStripMenuItem.Size = new Size(105, 22);
            this.mDFeToolStripMenuItem.Text = "MDFe";
            this.mDFeToolStripMenuItem.Click += new EventHandler(this.mDFeToolStripMenuItem_Click);
            // 
            // sNGPCToolStripMenuItem
            // 
            this.sNGPCToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.sNGPCToolStripMenuItem1,
            this.farmáciaPopularToolStripMenuItem});
            this.sNGPCToolStripMenuItem.Name = "sNGPCToolStripMenuItem";
            this.sNGPCToolStripMenuItem.Size = new Size(77, 20);
            this.sNGPCToolStripMenuItem.Text = "FARMÁCIA";
            this.sNGPCToolStripMenuItem.Click += new EventHandler(this.sNGPCToolStripMenuItem_Click);
            // 
            // sNGPCToolStripMenuItem1
            // 
            this.sNGPCToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.médicosToolStripMenuItem,
            this.inventárioToolStripMenuItem3,
            this.movimentoToolStripMenuItem2,
            this.remessaToolStripMenuItem1});
            this.sNGPCToolStripMenuItem1.Name = "sNGPCToolStripMenuItem1";
            this.sNGPCToolStripMenuItem1.Size = new Size(166, 22);
            this.sNGPCToolStripMenuItem1.Text = "SNGPC";
            this.sNGPCToolStripMenuItem1.Click += new EventHandler(this.sNGPCToolStripMenuItem1_Click);
            // 
            // médicosToolStripMenuItem
            // 
            this.médicosToolStripMenuItem.Name = "médicosToolStripMenuItem";
            this.médicosToolStripMenuItem.Size = new Size(136, 22);
            this.médicosToolStripMenuItem.Text = "Médicos";
            this.médicosToolStripMenuItem.Click += new EventHandler(this.médicosToolStripMenuItem_Click);
            // 
            // inventárioToolStripMenuItem3
            // 
            this.inventárioToolStripMenuItem3.Name = "inventárioToolStripMenuItem3";
            this.inventárioToolStripMenuItem3.Size = new Size(136, 22);
            this.inventárioToolStripMenuItem3.Text = "Inventário";
            this.inventárioToolStripMenuItem3.Click += new EventHandler(this.inventárioToolStripMenuItem3_Click);
            // 
            // movimentoToolStripMenuItem2
            // 
            this.movimentoToolStripMenuItem2.Name = "movimentoToolStripMenuItem2";
            this.movimentoToolStripMenuItem2.Size = new Size(136, 22);
            this.movimentoToolStripMenuItem2.Text = "Movimento";
            this.movimentoToolStripMenuItem2.Click += new EventHandler(this.movimentoToolStripMenuItem2_Click);
            // 
            // remessaToolStripMenuItem1
            // 
            this.remessaToolStripMenuItem1.Name = "remessaToolStripMenuItem1";
            this.remessaToolStripMenuItem1.Size = new Size(136, 22);
            this.remessaToolStripMenuItem1.Text = "Remessa";
            this.remessaToolStripMenuItem1.Click += new EventHandler(this.remessaToolStripMenuItem1_Click);
            // 
            // farmáciaPopularToolStripMenuItem
            // 
            this.farmáciaPopularToolStripMenuItem.Name = "farmáciaPopularToolStripMenuItem";
            this.farmáciaPopularToolStripMenuItem.Size = new Size(166, 22);
            this.farmáciaPopularToolStripMenuItem.Text = "Farmácia Popular";
            this.farmáciaPopularToolStripMenuItem.Click += new EventHandler(this.farmáciaPopularToolStripMenuItem_Click);
            // 
            // rELATÒRIOSToolStripMenuItem
            // 
            this.rELATÒRIOSToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.produtosToolStripMenuItem1,
            this.gerencialToolStripMenuItem,
            this.financeiroToolStripMenuItem1,
            this.clienteToolStripMenuItem,
            this.fornecedorToolStripMenuItem,
            this.funcionáriosToolStripMenuItem1,
            this.fabricanteToolStripMenuItem,
            this.transportadorToolStripMenuItem,
            this.emitenteToolStripMenuItem,
            this.romaneioToolStripMenuItem1});
            this.rELATÒRIOSToolStripMenuItem.Name = "rELATÒRIOSToolStripMenuItem";
            this.rELATÒRIOSToolStripMenuItem.Size = new Size(85, 20);
            this.rELATÒRIOSToolStripMenuItem.Text = "RELATÓRIOS";
            // 
            // produtosToolStripMenuItem1
            // 
            this.produtosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.geralToolStripMenuItem1,
            this.inventárioToolStripMenuItem,
            this.listagemComPreçoDeCustoVendaToolStripMenuItem,
            this.tributaçãoToolStripMenuItem,
            this.toolStripMenuItem10,
            this.tabelaDePreçosToolStripMenuItem1,
            this.margemNegativaToolStripMenuItem,
            this.produtoSemMovimentaçãoToolStripMenuItem,
            this.sugestãoDeComprasToolStripMenuItem,
            this.toolStripMenuItem21,
            this.movimentaçãoDeEstoqueToolStripMenuItem,
            this.validadesToolStripMenuItem,
            this.transferenciasToolStripMenuItem,
            this.gradeDeProdutosToolStripMenuItem});
            this.produtosToolStripMenuItem1.Name = "produtosToolStripMenuItem1";
            this.produtosToolStripMenuItem1.Size = new Size(148, 22);
            this.produtosToolStripMenuItem1.Text = "Produtos";
            this.produtosToolStripMenuItem1.Click += new EventHandler(this.produtosToolStripMenuItem1_Click);
            // 
            // geralToolStripMenuItem1
            // 
            this.geralToolStripMenuItem1.Name = "geralToolStripMenuItem1";
            this.geralToolStripMenuItem1.Size = new Size(269, 22);
            this.geralToolStripMenuItem1.Text = "Geral";
            this.geralToolStripMenuItem1.Click += new EventHandler(this.geralToolStripMenuItem1_Click);
            // 
            // inventárioToolStripMenuItem
            // 
            this.inventárioToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.atualToolStripMenuItem,
            this.retroativoToolStripMenuItem});
            this.inventárioToolStripMenuItem.Name = "inventárioToolStripMenuItem";
            this.inventárioToolStripMenuItem.Size = new Size(269, 22);
            this.inventárioToolStripMenuItem.Text = "Inventário";
            this.inventárioToolStripMenuItem.Click += new EventHandler(this.inventárioToolStripMenuItem_Click);
            // 
            // atualToolStripMenuItem
            // 
            this.atualToolStripMenuItem.Name = "atualToolStripMenuItem";
            this.atualToolStripMenuItem.Size = new Size(128, 22);
            this.atualToolStripMenuItem.Text = "Atual";
            this.atualToolStripMenuItem.Click += new EventHandler(this.atualToolStripMenuItem_Click);
            // 
            // retroativoToolStripMenuItem
            // 
            this.retroativoToolStripMenuItem.Name = "retroativoToolStripMenuItem";
            this.retroativoToolStripMenuItem.Size = new Size(128, 22);
            this.retroativoToolStripMenuItem.Text = "Retroativo";
            this.retroativoToolStripMenuItem.Click += new EventHandler(this.retroativoToolStripMenuItem_Click);
            // 
            // listagemComPreçoDeCustoVendaToolStripMenuItem
            // 
            this.listagemComPreçoDeCustoVendaToolStripMenuItem.Name = "listagemComPreçoDeCustoVendaToolStripMenuItem";
            this.listagemComPreçoDeCustoVendaToolStripMenuItem.Size = new Size(269, 22);
            this.listagemComPreçoDeCustoVendaToolStripMenuItem.Text = "Listagem com Preço de Custo/Venda";
            this.listagemComPreçoDeCustoVendaToolStripMenuItem.Click += new EventHandler(this.listagemComPreçoDeCustoVendaToolStripMenuItem_Click);
            // 
            // tributaçãoToolStripMenuItem
            // 
            this.tributaçãoToolStripMenuItem.Name = "tributaçãoToolStripMenuItem";
            this.tributaçãoToolStripMenuItem.Size = new Size(269, 22);
            this.tributaçãoToolStripMenuItem.Text = "Tributação";
            this.tributaçãoToolStripMenuItem.Click += new EventHandler(this.tributaçãoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new Size(266, 6);
            // 
            // tabelaDePreçosToolStripMenuItem1
            // 
            this.tabelaDePreçosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.porTipoDePreçosToolStripMenuItem,
            this.padrãoToolStripMenuItem,
            this.com4PreçosToolStripMenuItem});
            this.tabelaDePreçosToolStripMenuItem1.Name = "tabelaDePreçosToolStripMenuItem1";
            this.tabelaDePreçosToolStripMenuItem1.Size = new Size(269, 22);
            this.tabelaDePreçosToolStripMenuItem1.Text = "Tabela de Preços";
            this.tabelaDePreçosToolStripMenuItem1.Click += new EventHandler(this.tabelaDePreçosToolStripMenuItem1_Click);
            // 
            // porTipoDePreçosToolStripMenuItem
            // 
            this.porTipoDePreçosToolStripMenuItem.Name = "porTipoDePreçosToolStripMenuItem";
            this.porTipoDePreçosToolStripMenuItem.Size = new Size(183, 22);
            this.porTipoDePreçosToolStripMenuItem.Text = "Por Tipo de Preços";
            this.porTipoDePreçosToolStripMenuItem.Click += new EventHandler(this.porTipoDePreçosToolStripMenuItem_Click);
            // 
            // padrãoToolStripMenuItem
            // 
            this.padrãoToolStripMenuItem.Name = "padrãoToolStripMenuItem";
            this.padrãoToolStripMenuItem.Size = new Size(183, 22);
            this.padrãoToolStripMenuItem.Text = "Por Tabela de Preços";
            this.padrãoToolStripMenuItem.Click += new EventHandler(this.padrãoToolStripMenuItem_Click);
            // 
            // com4PreçosToolStripMenuItem
            // 
            this.com4PreçosToolStripMenuItem.Name = "com4PreçosToolStripMenuItem";
            this.com4PreçosToolStripMenuItem.Size = new Size(183, 22);
            this.com4PreçosToolStripMenuItem.Text = "Com 4 Preços";
            this.com4PreçosToolStripMenuItem.Click += new EventHandler(this.com4PreçosToolStripMenuItem_Click);
            // 
            // margemNegativaToolStripMenuItem
            // 
            this.margemNegativaToolStripMenuItem.Name = "margemNegativaToolStripMenuItem";
            this.margemNegativaToolStripMenuItem.Size = new Size(269, 22);
            this.margemNegativaToolStripMenuItem.Text = "Margem Negativa";
            this.margemNegativaToolStripMenuItem.Click += new EventHandler(this.margemNegativaToolStripMenuItem_Click);
            // 
            // produtoSemMovimentaçãoToolStripMenuItem
            // 
            this.produtoSemMovimentaçãoToolStripMenuItem.Name = "produtoSemMovimentaçãoToolStripMenuItem";
            this.produtoSemMovimentaçãoToolStripMenuItem.Size = new Size(269, 22);
            this.produtoSemMovimentaçãoToolStripMenuItem.Text = "Produto sem Movimentação";
            this.produtoSemMovimentaçãoToolStripMenuItem.Click += new EventHandler(this.produtoSemMovimentaçãoToolStripMenuItem_Click);
            // 
            // sugestãoDeComprasToolStripMenuItem
            // 
            this.sugestãoDeComprasToolStripMenuItem.Name = "sugestãoDeComprasToolStripMenuItem";
            this.sugestãoDeComprasToolStripMenuItem.Size = new Size(269, 22);
            this.sugestãoDeComprasToolStripMenuItem.Text = "Sugestão de Compras";
            this.sugestãoDeComprasToolStripMenuItem.Click += new EventHandler(this.sugestãoDeComprasToolStripMenuItem_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new Size(266, 6);
            // 
            // movimentaçãoDeEstoqueToolStripMenuItem
            // 
            this.movimentaçãoDeEstoqueToolStripMenuItem.Name = "movimentaçãoDeEstoqueToolStripMenuItem";
            this.movimentaçãoDeEstoqueToolStripMenuItem.Size = new Size(269, 22);
            this.movimentaçãoDeEstoqueToolStripMenuItem.Text = "Movimentação de Estoque";
            this.movimentaçãoDeEstoqueToolStripMenuItem.Click += new EventHandler(this.movimentaçãoDeEstoqueToolStripMenuItem_Click);
            // 
            // validadesToolStripMenuItem
            // 
            this.validadesToolStripMenuItem.Name = "validadesToolStripMenuItem";
            this.validadesToolStripMenuItem.Size = new Size(269, 22);
            this.validadesToolStripMenuItem.Text = "Validades";
            this.validadesToolStripMenuItem.Click += new EventHandler(this.validadesToolStripMenuItem_Click);
            // 
            // transferenciasToolStripMenuItem
            // 
            this.transferenciasToolStripMenuItem.Name = "transferenciasToolStripMenuItem";
            this.transferenciasToolStripMenuItem.Size = new Size(269, 22);
            this.transferenciasToolStripMenuItem.Text = "Transferências";
            this.transferenciasToolStripMenuItem.Click += new EventHandler(this.transferenciasToolStripMenuItem_Click);
            // 
            // gradeDeProdutosToolStripMenuItem
            // 
            this.gradeDeProdutosToolStripMenuItem.Name = "gradeDeProdutosToolStripMenuItem";
            this.gradeDeProdutosToolStripMenuItem.Size = new Size(269, 22);
            this.gradeDeProdutosToolStripMenuItem.Text = "Grade de Produtos";
            this.gradeDeProdutosToolStripMenuItem.Click += new EventHandler(this.gradeDeProdutosToolStripMenuItem_Click);
            // 
            // gerencialToolStripMenuItem
            // 
            this.gerencialToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.comparativoComprasVendasToolStripMenuItem,
            this.comprasToolStripMenuItem,
            this.vendasToolStripMenuItem,
            this.toolStripMenuItem3,
            this.fechamentoDeTurnoToolStripMenuItem1,
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem,
            this.fechamentoDeTurnoPeríodoToolStripMenuItem,
            this.conferênciaDeCaixaToolStripMenuItem,
            this.toolStripMenuItem8,
            this.dREToolStripMenuItem,
            this.orçamentosToolStripMenuItem,
            this.préVendaToolStripMenuItem,
            this.toolStripMenuItem20,
            this.comissãoToolStripMenuItem,
            this.ordemDeServiçoToolStripMenuItem});
            this.gerencialToolStripMenuItem.Name = "gerencialToolStripMenuItem";
            this.gerencialToolStripMenuItem.Size = new Size(148, 22);
            this.gerencialToolStripMenuItem.Text = "Gerencial";
            this.gerencialToolStripMenuItem.Click += new EventHandler(this.gerencialToolStripMenuItem_Click);
            // 
            // comparativoComprasVendasToolStripMenuItem
            // 
            this.comparativoComprasVendasToolStripMenuItem.Name = "comparativoComprasVendasToolStripMenuItem";
            this.comparativoComprasVendasToolStripMenuItem.Size = new Size(253, 22);
            this.comparativoComprasVendasToolStripMenuItem.Text = "Comparativo - Compras/Vendas";
            this.comparativoComprasVendasToolStripMenuItem.Click += new EventHandler(this.comparativoComprasVendasToolStripMenuItem_Click);
            // 
            // comprasToolStripMenuItem
            // 
            this.comprasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.comprasNotasFiscaisToolStripMenuItem,
            this.comprasFormaDePagamentoToolStripMenuItem,
            this.comprasFornecedorToolStripMenuItem,
            this.comprasProdutoToolStripMenuItem,
            this.comprasSeçãoGrupoToolStripMenuItem,
            this.comprasCFOPCSTToolStripMenuItem,
            this.comprasPISCOFINSToolStripMenuItem,
            this.comprasRemarcaçãoDePreçosToolStripMenuItem,
            this.comprasCurvaABCToolStripMenuItem,
            this.comprasXVendasXPerdasToolStripMenuItem,
            this.comprasTributaçãoToolStripMenuItem});
            this.comprasToolStripMenuItem.Name = "comprasToolStripMenuItem";
            this.comprasToolStripMenuItem.Size = new Size(253, 22);
            this.comprasToolStripMenuItem.Text = "Compras";
            // 
            // comprasNotasFiscaisToolStripMenuItem
            // 
            this.comprasNotasFiscaisToolStripMenuItem.Name = "comprasNotasFiscaisToolStripMenuItem";
            this.comprasNotasFiscaisToolStripMenuItem.Size = new Size(252, 22);
            this.comprasNotasFiscaisToolStripMenuItem.Text = "Compras - Notas Fiscais ";
            this.comprasNotasFiscaisToolStripMenuItem.Click += new EventHandler(this.comprasNotasFiscaisToolStripMenuItem_Click);
            // 
            // comprasFormaDePagamentoToolStripMenuItem
            // 
            this.comprasFormaDePagamentoToolStripMenuItem.Name = "comprasFormaDePagamentoToolStripMenuItem";
            this.comprasFormaDePagamentoToolStripMenuItem.Size = new Size(252, 22);
            this.comprasFormaDePagamentoToolStripMenuItem.Text = "Compras - Forma de Pagamento";
            this.comprasFormaDePagamentoToolStripMenuItem.Click += new EventHandler(this.comprasFormaDePagamentoToolStripMenuItem_Click);
            // 
            // comprasFornecedorToolStripMenuItem
            // 
            this.comprasFornecedorToolStripMenuItem.Name = "comprasFornecedorToolStripMenuItem";
            this.comprasFornecedorToolStripMenuItem.Size = new Size(252, 22);
            this.comprasFornecedorToolStripMenuItem.Text = "Compras - Fornecedor";
            this.comprasFornecedorToolStripMenuItem.Click += new EventHandler(this.comprasFornecedorToolStripMenuItem_Click);
            // 
            // comprasProdutoToolStripMenuItem
            // 
            this.comprasProdutoToolStripMenuItem.Name = "comprasProdutoToolStripMenuItem";
            this.comprasProdutoToolStripMenuItem.Size = new Size(252, 22);
            this.comprasProdutoToolStripMenuItem.Text = "Compras - Produto";
            this.comprasProdutoToolStripMenuItem.Click += new EventHandler(this.comprasProdutoToolStripMenuItem_Click);
            // 
            // comprasSeçãoGrupoToolStripMenuItem
            // 
            this.comprasSeçãoGrupoToolStripMenuItem.Name = "comprasSeçãoGrupoToolStripMenuItem";
            this.comprasSeçãoGrupoToolStripMenuItem.Size = new Size(252, 22);
            this.comprasSeçãoGrupoToolStripMenuItem.Text = "Compras - Seção/Grupo";
            this.comprasSeçãoGrupoToolStripMenuItem.Click += new EventHandler(this.comprasSeçãoGrupoToolStripMenuItem_Click);
            // 
            // comprasCFOPCSTToolStripMenuItem
            // 
            this.comprasCFOPCSTToolStripMenuItem.Name = "comprasCFOPCSTToolStripMenuItem";
            this.comprasCFOPCSTToolStripMenuItem.Size = new Size(252, 22);
            this.comprasCFOPCSTToolStripMenuItem.Text = "Compras - CFOP/CST";
            this.comprasCFOPCSTToolStripMenuItem.Click += new EventHandler(this.comprasCFOPCSTToolStripMenuItem_Click);
            // 
            // comprasPISCOFINSToolStripMenuItem
            // 
            this.comprasPISCOFINSToolStripMenuItem.Name = "comprasPISCOFINSToolStripMenuItem";
            this.comprasPISCOFINSToolStripMenuItem.Size = new Size(252, 22);
            this.comprasPISCOFINSToolStripMenuItem.Text = "Compras - PIS/COFINS";
            this.comprasPISCOFINSToolStripMenuItem.Click += new EventHandler(this.comprasPISCOFINSToolStripMenuItem_Click);
            // 
            // comprasRemarcaçãoDePreçosToolStripMenuItem
            // 
            this.comprasRemarcaçãoDePreçosToolStripMenuItem.Name = "comprasRemarcaçãoDePreçosToolStripMenuItem";
            this.comprasRemarcaçãoDePreçosToolStripMenuItem.Size = new Size(252, 22);
            this.comprasRemarcaçãoDePreçosToolStripMenuItem.Text = "Compras - Remarcação de Preços";
            this.comprasRemarcaçãoDePreçosToolStripMenuItem.Click += new EventHandler(this.comprasRemarcaçãoDePreçosToolStripMenuItem_Click);
            // 
            // comprasCurvaABCToolStripMenuItem
            // 
            this.comprasCurvaABCToolStripMenuItem.Name = "comprasCurvaABCToolStripMenuItem";
            this.comprasCurvaABCToolStripMenuItem.Size = new Size(252, 22);
            this.comprasCurvaABCToolStripMenuItem.Text = "Compras - CurvaABC";
            this.comprasCurvaABCToolStripMenuItem.Click += new EventHandler(this.comprasCurvaABCToolStripMenuItem_Click);
            // 
            // comprasXVendasXPerdasToolStripMenuItem
            // 
            this.comprasXVendasXPerdasToolStripMenuItem.Name = "comprasXVendasXPerdasToolStripMenuItem";
            this.comprasXVendasXPerdasToolStripMenuItem.Size = new Size(252, 22);
            this.comprasXVendasXPerdasToolStripMenuItem.Text = "Compras x Vendas x Perdas";
            this.comprasXVendasXPerdasToolStripMenuItem.Click += new EventHandler(this.comprasXVendasXPerdasToolStripMenuItem_Click);
            // 
            // comprasTributaçãoToolStripMenuItem
            // 
            this.comprasTributaçãoToolStripMenuItem.Name = "comprasTributaçãoToolStripMenuItem";
            this.comprasTributaçãoToolStripMenuItem.Size = new Size(252, 22);
            this.comprasTributaçãoToolStripMenuItem.Text = "Compras - Tributação";
            this.comprasTributaçãoToolStripMenuItem.Click += new EventHandler(this.comprasTributaçãoToolStripMenuItem_Click);
            // 
            // vendasToolStripMenuItem
            // 
            this.vendasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.vendasTerminalToolStripMenuItem,
            this.vendasNotasFiscaisToolStripMenuItem,
            this.vendasPProdutoToolStripMenuItem,
            this.vendasProdutoTributaçãoToolStripMenuItem,
            this.vendasCartãoToolStripMenuItem,
            this.vendasPISCOFINSToolStripMenuItem,
            this.mapaResumoToolStripMenuItem,
            this.vendasCFOPCSTToolStripMenuItem,
            this.vendasPSeçãoGrupoToolStripMenuItem,
            this.vendasPFormaDePagamentoToolStripMenuItem,
            this.vendasLucroLíquidoToolStripMenuItem,
            this.curvaABCToolStripMenuItem,
            this.vendasDepartamentoToolStripMenuItem,
            this.vendasClientesToolStripMenuItem,
            this.ferramentaDeArrastoToolStripMenuItem,
            this.vendasLojasToolStripMenuItem,
            this.vendasModeloToolStripMenuItem,
            this.vendasAnualToolStripMenuItem});
            this.vendasToolStripMenuItem.Name = "vendasToolStripMenuItem";
            this.vendasToolStripMenuItem.Size = new Size(253, 22);
            this.vendasToolStripMenuItem.Text = "Vendas";
            // 
            // vendasTerminalToolStripMenuItem
            // 
            this.vendasTerminalToolStripMenuItem.Name = "vendasTerminalToolStripMenuItem";
            this.vendasTerminalToolStripMenuItem.Size = new Size(239, 22);
            this.vendasTerminalToolStripMenuItem.Text = "Vendas - Terminal";
            this.vendasTerminalToolStripMenuItem.Click += new EventHandler(this.vendasTerminalToolStripMenuItem_Click);
            // 
            // vendasNotasFiscaisToolStripMenuItem
            // 
            this.vendasNotasFiscaisToolStripMenuItem.Name = "vendasNotasFiscaisToolStripMenuItem";
            this.vendasNotasFiscaisToolStripMenuItem.Size = new Size(239, 22);
            this.vendasNotasFiscaisToolStripMenuItem.Text = "Vendas - Notas Fiscais";
            this.vendasNotasFiscaisToolStripMenuItem.Click += new EventHandler(this.vendasNotasFiscaisToolStripMenuItem_Click);
            // 
            // vendasPProdutoToolStripMenuItem
            // 
            this.vendasPProdutoToolStripMenuItem.Name = "vendasPProdutoToolStripMenuItem";
            this.vendasPProdutoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasPProdutoToolStripMenuItem.Text = "Vendas - Produto";
            this.vendasPProdutoToolStripMenuItem.Click += new EventHandler(this.vendasPProdutoToolStripMenuItem_Click);
            // 
            // vendasProdutoTributaçãoToolStripMenuItem
            // 
            this.vendasProdutoTributaçãoToolStripMenuItem.Name = "vendasProdutoTributaçãoToolStripMenuItem";
            this.vendasProdutoTributaçãoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasProdutoTributaçãoToolStripMenuItem.Text = "Vendas - Produto - Tributação";
            this.vendasProdutoTributaçãoToolStripMenuItem.Click += new EventHandler(this.vendasProdutoTributaçãoToolStripMenuItem_Click);
            // 
            // vendasCartãoToolStripMenuItem
            // 
            this.vendasCartãoToolStripMenuItem.Name = "vendasCartãoToolStripMenuItem";
            this.vendasCartãoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasCartãoToolStripMenuItem.Text = "Vendas - Cartão";
            this.vendasCartãoToolStripMenuItem.Click += new EventHandler(this.vendasCartãoToolStripMenuItem_Click);
            // 
            // vendasPISCOFINSToolStripMenuItem
            // 
            this.vendasPISCOFINSToolStripMenuItem.Name = "vendasPISCOFINSToolStripMenuItem";
            this.vendasPISCOFINSToolStripMenuItem.Size = new Size(239, 22);
            this.vendasPISCOFINSToolStripMenuItem.Text = "Vendas - PIS/COFINS";
            this.vendasPISCOFINSToolStripMenuItem.Click += new EventHandler(this.vendasPISCOFINSToolStripMenuItem_Click);
            // 
            // mapaResumoToolStripMenuItem
            // 
            this.mapaResumoToolStripMenuItem.Name = "mapaResumoToolStripMenuItem";
            this.mapaResumoToolStripMenuItem.Size = new Size(239, 22);
            this.mapaResumoToolStripMenuItem.Text = "Vendas - Mapa Resumo";
            this.mapaResumoToolStripMenuItem.Click += new EventHandler(this.mapaResumoToolStripMenuItem_Click);
            // 
            // vendasCFOPCSTToolStripMenuItem
            // 
            this.vendasCFOPCSTToolStripMenuItem.Name = "vendasCFOPCSTToolStripMenuItem";
            this.vendasCFOPCSTToolStripMenuItem.Size = new Size(239, 22);
            this.vendasCFOPCSTToolStripMenuItem.Text = "Vendas - CFOP/CST/ALÍQUOTA";
            this.vendasCFOPCSTToolStripMenuItem.Click += new EventHandler(this.vendasCFOPCSTToolStripMenuItem_Click);
            // 
            // vendasPSeçãoGrupoToolStripMenuItem
            // 
            this.vendasPSeçãoGrupoToolStripMenuItem.Name = "vendasPSeçãoGrupoToolStripMenuItem";
            this.vendasPSeçãoGrupoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasPSeçãoGrupoToolStripMenuItem.Text = "Vendas - Seção/Grupo";
            this.vendasPSeçãoGrupoToolStripMenuItem.Click += new EventHandler(this.vendasPSeçãoGrupoToolStripMenuItem_Click);
            // 
            // vendasPFormaDePagamentoToolStripMenuItem
            // 
            this.vendasPFormaDePagamentoToolStripMenuItem.Name = "vendasPFormaDePagamentoToolStripMenuItem";
            this.vendasPFormaDePagamentoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasPFormaDePagamentoToolStripMenuItem.Text = "Vendas - Forma de Pagamento";
            this.vendasPFormaDePagamentoToolStripMenuItem.Click += new EventHandler(this.vendasPFormaDePagamentoToolStripMenuItem_Click);
            // 
            // vendasLucroLíquidoToolStripMenuItem
            // 
            this.vendasLucroLíquidoToolStripMenuItem.Name = "vendasLucroLíquidoToolStripMenuItem";
            this.vendasLucroLíquidoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasLucroLíquidoToolStripMenuItem.Text = "Vendas - Lucro";
            this.vendasLucroLíquidoToolStripMenuItem.Click += new EventHandler(this.vendasLucroLíquidoToolStripMenuItem_Click);
            // 
            // curvaABCToolStripMenuItem
            // 
            this.curvaABCToolStripMenuItem.Name = "curvaABCToolStripMenuItem";
            this.curvaABCToolStripMenuItem.Size = new Size(239, 22);
            this.curvaABCToolStripMenuItem.Text = "Vendas - Curva ABC";
            this.curvaABCToolStripMenuItem.Click += new EventHandler(this.curvaABCToolStripMenuItem_Click);
            // 
            // vendasDepartamentoToolStripMenuItem
            // 
            this.vendasDepartamentoToolStripMenuItem.Name = "vendasDepartamentoToolStripMenuItem";
            this.vendasDepartamentoToolStripMenuItem.Size = new Size(239, 22);
            this.vendasDepartamentoToolStripMenuItem.Text = "Vendas - Departamento";
            this.vendasDepartamentoToolStripMenuItem.Click += new EventHandler(this.vendasDepartamentoToolStripMenuItem_Click);
            // 
            // vendasClientesToolStripMenuItem
            // 
            this.vendasClientesToolStripMenuItem.Name = "vendasClientesToolStripMenuItem";
            this.vendasClientesToolStripMenuItem.Size = new Size(239, 22);
            this.vendasClientesToolStripMenuItem.Text = "Vendas - Clientes";
            this.vendasClientesToolStripMenuItem.Click += new EventHandler(this.vendasClientesToolStripMenuItem_Click);
            // 
            // ferramentaDeArrastoToolStripMenuItem
            // 
            this.ferramentaDeArrastoToolStripMenuItem.Name = "ferramentaDeArrastoToolStripMenuItem";
            this.ferramentaDeArrastoToolStripMenuItem.Size = new Size(239, 22);
            this.ferramentaDeArrastoToolStripMenuItem.Text = "Vendas -  Por Arrasto";
            this.ferramentaDeArrastoToolStripMenuItem.Click += new EventHandler(this.ferramentaDeArrastoToolStripMenuItem_Click);
            // 
            // vendasLojasToolStripMenuItem
            // 
            this.vendasLojasToolStripMenuItem.Name = "vendasLojasToolStripMenuItem";
            this.vendasLojasToolStripMenuItem.Size = new Size(239, 22);
            this.vendasLojasToolStripMenuItem.Text = "Vendas - Lojas";
            this.vendasLojasToolStripMenuItem.Click += new EventHandler(this.vendasLojasToolStripMenuItem_Click);
            // 
            // vendasModeloToolStripMenuItem
            // 
            this.vendasModeloToolStripMenuItem.Name = "vendasModeloToolStripMenuItem";
            this.vendasModeloToolStripMenuItem.Size = new Size(239, 22);
            this.vendasModeloToolStripMenuItem.Text = "Vendas - Modelo";
            this.vendasModeloToolStripMenuItem.Click += new EventHandler(this.vendasModeloToolStripMenuItem_Click);
            // 
            // vendasAnualToolStripMenuItem
            // 
            this.vendasAnualToolStripMenuItem.Name = "vendasAnualToolStripMenuItem";
            this.vendasAnualToolStripMenuItem.Size = new Size(239, 22);
            this.vendasAnualToolStripMenuItem.Text = "Vendas - Anual";
            this.vendasAnualToolStripMenuItem.Click += new EventHandler(this.vendasAnualToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(250, 6);
            // 
            // fechamentoDeTurnoToolStripMenuItem1
            // 
            this.fechamentoDeTurnoToolStripMenuItem1.Name = "fechamentoDeTurnoToolStripMenuItem1";
            this.fechamentoDeTurnoToolStripMenuItem1.Size = new Size(253, 22);
            this.fechamentoDeTurnoToolStripMenuItem1.Text = "Fechamento de Turno";
            this.fechamentoDeTurnoToolStripMenuItem1.Click += new EventHandler(this.fechamentoDeTurnoToolStripMenuItem1_Click);
            // 
            // fechamentoDeTurnoOperaçãoToolStripMenuItem
            // 
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem.Name = "fechamentoDeTurnoOperaçãoToolStripMenuItem";
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem.Size = new Size(253, 22);
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem.Text = "Fechamento de Turno - Operação";
            this.fechamentoDeTurnoOperaçãoToolStripMenuItem.Click += new EventHandler(this.fechamentoDeTurnoOperaçãoToolStripMenuItem_Click);
            // 
            // fechamentoDeTurnoPeríodoToolStripMenuItem
            // 
            this.fechamentoDeTurnoPeríodoToolStripMenuItem.Name = "fechamentoDeTurnoPeríodoToolStripMenuItem";
            this.fechamentoDeTurnoPeríodoToolStripMenuItem.Size = new Size(253, 22);
            this.fechamentoDeTurnoPeríodoToolStripMenuItem.Text = "Fechamento de Turno - Período";
            this.fechamentoDeTurnoPeríodoToolStripMenuItem.Click += new EventHandler(this.fechamentoDeTurnoPeríodoToolStripMenuItem_Click);
            // 
            // conferênciaDeCaixaToolStripMenuItem
            // 
            this.conferênciaDeCaixaToolStripMenuItem.Name = "conferênciaDeCaixaToolStripMenuItem";
            this.conferênciaDeCaixaToolStripMenuItem.Size = new Size(253, 22);
            this.conferênciaDeCaixaToolStripMenuItem.Text = "Conferência de Caixa";
            this.conferênciaDeCaixaToolStripMenuItem.Click += new EventHandler(this.conferênciaDeCaixaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new Size(250, 6);
            // 
            // dREToolStripMenuItem
            // 
            this.dREToolStripMenuItem.Name = "dREToolStripMenuItem";
            this.dREToolStripMenuItem.Size = new Size(253, 22);
            this.dREToolStripMenuItem.Text = "DRE";
            this.dREToolStripMenuItem.Click += new EventHandler(this.dREToolStripMenuItem_Click);
            // 
            // orçamentosToolStripMenuItem
            // 
            this.orçamentosToolStripMenuItem.Name = "orçamentosToolStripMenuItem";
            this.orçamentosToolStripMenuItem.Size = new Size(253, 22);
            this.orçamentosToolStripMenuItem.Text = "Orçamentos";
            this.orçamentosToolStripMenuItem.Click += new EventHandler(this.orçamentosToolStripMenuItem_Click);
            // 
            // préVendaToolStripMenuItem
            // 
            this.préVendaToolStripMenuItem.Name = "préVendaToolStripMenuItem";
            this.préVendaToolStripMenuItem.Size = new Size(253, 22);
            this.préVendaToolStripMenuItem.Text = "Pré-Venda";
            this.préVendaToolStripMenuItem.Click += new EventHandler(this.préVendaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new Size(250, 6);
            // 
            // comissãoToolStripMenuItem
            // 
            this.comissãoToolStripMenuItem.Name = "comissãoToolStripMenuItem";
            this.comissãoToolStripMenuItem.Size = new Size(253, 22);
            this.comissãoToolStripMenuItem.Text = "Comissão - Vendas";
            this.comissãoToolStripMenuItem.Click += new EventHandler(this.comissãoToolStripMenuItem_Click);
            // 
            // ordemDeServiçoToolStripMenuItem
            // 
            this.ordemDeServiçoToolStripMenuItem.Name = "ordemDeServiçoToolStripMenuItem";
            this.ordemDeServiçoToolStripMenuItem.Size = new Size(253, 22);
            this.ordemDeServiçoToolStripMenuItem.Text = "Ordem de Serviço";
            this.ordemDeServiçoToolStripMenuItem.Click += new EventHandler(this.ordemDeServiçoToolStripMenuItem_Click);
            // 
            // financeiroToolStripMenuItem1
            // 
            this.financeiroToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.contasAPagarAnalíticoToolStripMenuItem,
            this.contasAPagarSintéticoToolStripMenuItem,
            this.toolStripMenuItem14,
            this.contasAReceberAnalíticoToolStripMenuItem,
            this.contasAReceberSintéticoToolStripMenuItem,
            this.relátorioDeCobrançaToolStripMenuItem,
            this.toolStripMenuItem15,
            this.chequesRecebidosAnalíticoToolStripMenuItem,
            this.chequesRecebidosSintéticoToolStripMenuItem,
            this.toolStripMenuItem16,
            this.chequesEmitidosAnalíticoToolStripMenuItem,
            this.chequesEmitidosSintéticoToolStripMenuItem,
            this.toolStripMenuItem6,
            this.contaCorrenteExtratoToolStripMenuItem,
            this.resumoFinanceiroToolStripMenuItem,
            this.fluxoDeCaixaToolStripMenuItem1,
            this.planoDeContasToolStripMenuItem1});
            this.financeiroToolStripMenuItem1.Name = "financeiroToolStripMenuItem1";
            this.financeiroToolStripMenuItem1.Size = new Size(148, 22);
            this.financeiroToolStripMenuItem1.Text = "Financeiro";
            // 
            // contasAPagarAnalíticoToolStripMenuItem
            // 
            this.contasAPagarAnalíticoToolStripMenuItem.Name = "contasAPagarAnalíticoToolStripMenuItem";
            this.contasAPagarAnalíticoToolStripMenuItem.Size = new Size(249, 22);
            this.contasAPagarAnalíticoToolStripMenuItem.Text = "Contas a Pagar - Analítico";
            this.contasAPagarAnalíticoToolStripMenuItem.Click += new EventHandler(this.contasAPagarAnalíticoToolStripMenuItem_Click);
            // 
            // contasAPagarSintéticoToolStripMenuItem
            // 
            this.contasAPagarSintéticoToolStripMenuItem.Name = "contasAPagarSintéticoToolStripMenuItem";
            this.contasAPagarSintéticoToolStripMenuItem.Size = new Size(249, 22);
            this.contasAPagarSintéticoToolStripMenuItem.Text = "Contas a Pagar - Sintético";
            this.contasAPagarSintéticoToolStripMenuItem.Click += new EventHandler(this.contasAPagarSintéticoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new Size(246, 6);
            // 
            // contasAReceberAnalíticoToolStripMenuItem
            // 
            this.contasAReceberAnalíticoToolStripMenuItem.Name = "contasAReceberAnalíticoToolStripMenuItem";
            this.contasAReceberAnalíticoToolStripMenuItem.Size = new Size(249, 22);
            this.contasAReceberAnalíticoToolStripMenuItem.Text = "Contas a Receber - Analítico";
            this.contasAReceberAnalíticoToolStripMenuItem.Click += new EventHandler(this.contasAReceberAnalíticoToolStripMenuItem_Click);
            // 
            // contasAReceberSintéticoToolStripMenuItem
            // 
            this.contasAReceberSintéticoToolStripMenuItem.Name = "contasAReceberSintéticoToolStripMenuItem";
            this.contasAReceberSintéticoToolStripMenuItem.Size = new Size(249, 22);
            this.contasAReceberSintéticoToolStripMenuItem.Text = "Contas a Receber - Sintético";
            this.contasAReceberSintéticoToolStripMenuItem.Click += new EventHandler(this.contasAReceberSintéticoToolStripMenuItem_Click);
            // 
            // relátorioDeCobrançaToolStripMenuItem
            // 
            this.relátorioDeCobrançaToolStripMenuItem.Name = "relátorioDeCobrançaToolStripMenuItem";
            this.relátorioDeCobrançaToolStripMenuItem.Size = new Size(249, 22);
            this.relátorioDeCobrançaToolStripMenuItem.Text = "Relátorio de Cobrança";
            this.relátorioDeCobrançaToolStripMenuItem.Click += new EventHandler(this.relátorioDeCobrançaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new Size(246, 6);
            // 
            // chequesRecebidosAnalíticoToolStripMenuItem
            // 
            this.chequesRecebidosAnalíticoToolStripMenuItem.Name = "chequesRecebidosAnalíticoToolStripMenuItem";
            this.chequesRecebidosAnalíticoToolStripMenuItem.Size = new Size(249, 22);
            this.chequesRecebidosAnalíticoToolStripMenuItem.Text = "Cheques Recebidos - Analítico";
            this.chequesRecebidosAnalíticoToolStripMenuItem.Click += new EventHandler(this.chequesRecebidosAnalíticoToolStripMenuItem_Click);
            // 
            // chequesRecebidosSintéticoToolStripMenuItem
            // 
            this.chequesRecebidosSintéticoToolStripMenuItem.Name = "chequesRecebidosSintéticoToolStripMenuItem";
            this.chequesRecebidosSintéticoToolStripMenuItem.Size = new Size(249, 22);
            this.chequesRecebidosSintéticoToolStripMenuItem.Text = "Cheques Recebidos - Sintético";
            this.chequesRecebidosSintéticoToolStripMenuItem.Click += new EventHandler(this.chequesRecebidosSintéticoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new Size(246, 6);
            // 
            // chequesEmitidosAnalíticoToolStripMenuItem
            // 
            this.chequesEmitidosAnalíticoToolStripMenuItem.Name = "chequesEmitidosAnalíticoToolStripMenuItem";
            this.chequesEmitidosAnalíticoToolStripMenuItem.Size = new Size(249, 22);
            this.chequesEmitidosAnalíticoToolStripMenuItem.Text = "Cheques Emitidos - Analítico";
            this.chequesEmitidosAnalíticoToolStripMenuItem.Click += new EventHandler(this.chequesEmitidosAnalíticoToolStripMenuItem_Click);
            // 
            // chequesEmitidosSintéticoToolStripMenuItem
            // 
            this.chequesEmitidosSintéticoToolStripMenuItem.Name = "chequesEmitidosSintéticoToolStripMenuItem";
            this.chequesEmitidosSintéticoToolStripMenuItem.Size = new Size(249, 22);
            this.chequesEmitidosSintéticoToolStripMenuItem.Text = "Cheques Emitidos - Sintético";
            this.chequesEmitidosSintéticoToolStripMenuItem.Click += new EventHandler(this.chequesEmitidosSintéticoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new Size(246, 6);
            // 
            // contaCorrenteExtratoToolStripMenuItem
            // 
            this.contaCorrenteExtratoToolStripMenuItem.Name = "contaCorrenteExtratoToolStripMenuItem";
            this.contaCorrenteExtratoToolStripMenuItem.Size = new Size(249, 22);
            this.contaCorrenteExtratoToolStripMenuItem.Text = "Conta Corrente";
            this.contaCorrenteExtratoToolStripMenuItem.Click += new EventHandler(this.contaCorrenteExtratoToolStripMenuItem_Click);
            // 
            // resumoFinanceiroToolStripMenuItem
            // 
            this.resumoFinanceiroToolStripMenuItem.Name = "resumoFinanceiroToolStripMenuItem";
            this.resumoFinanceiroToolStripMenuItem.Size = new Size(249, 22);
            this.resumoFinanceiroToolStripMenuItem.Text = "Resumo Financeiro";
            this.resumoFinanceiroToolStripMenuItem.Click += new EventHandler(this.resumoFinanceiroToolStripMenuItem_Click);
            // 
            // fluxoDeCaixaToolStripMenuItem1
            // 
            this.fluxoDeCaixaToolStripMenuItem1.Name = "fluxoDeCaixaToolStripMenuItem1";
            this.fluxoDeCaixaToolStripMenuItem1.Size = new Size(249, 22);
            this.fluxoDeCaixaToolStripMenuItem1.Text = "Fluxo de Caixa";
            this.fluxoDeCaixaToolStripMenuItem1.Click += new EventHandler(this.fluxoDeCaixaToolStripMenuItem1_Click);
            // 
            // planoDeContasToolStripMenuItem1
            // 
            this.planoDeContasToolStripMenuItem1.Name = "planoDeContasToolStripMenuItem1";
            this.planoDeContasToolStripMenuItem1.Size = new Size(249, 22);
            this.planoDeContasToolStripMenuItem1.Text = "Plano de Contas (Demonstrativo)";
            this.planoDeContasToolStripMenuItem1.Click += new EventHandler(this.planoDeContasToolStripMenuItem1_Click);
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.listaDeClientesToolStripMenuItem,
            this.clientesSemComprasToolStripMenuItem,
            this.toolStripMenuItem24,
            this.valeCréditoToolStripMenuItem,
            this.cartãoFidelidadeToolStripMenuItem});
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.Size = new Size(148, 22);
            this.clienteToolStripMenuItem.Text = "Cliente";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // listaDeClientesToolStripMenuItem
            // 
            this.listaDeClientesToolStripMenuItem.Name = "listaDeClientesToolStripMenuItem";
            this.listaDeClientesToolStripMenuItem.Size = new Size(192, 22);
            this.listaDeClientesToolStripMenuItem.Text = "Lista de Clientes";
            this.listaDeClientesToolStripMenuItem.Click += new EventHandler(this.listaDeClientesToolStripMenuItem_Click);
            // 
            // clientesSemComprasToolStripMenuItem
            // 
            this.clientesSemComprasToolStripMenuItem.Name = "clientesSemComprasToolStripMenuItem";
            this.clientesSemComprasToolStripMenuItem.Size = new Size(192, 22);
            this.clientesSemComprasToolStripMenuItem.Text = "Clientes sem Compras";
            this.clientesSemComprasToolStripMenuItem.Click += new EventHandler(this.clientesSemComprasToolStripMenuItem_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new Size(189, 6);
            // 
            // valeCréditoToolStripMenuItem
            // 
            this.valeCréditoToolStripMenuItem.Name = "valeCréditoToolStripMenuItem";
            this.valeCréditoToolStripMenuItem.Size = new Size(192, 22);
            this.valeCréditoToolStripMenuItem.Text = "Vale Crédito";
            this.valeCréditoToolStripMenuItem.Click += new EventHandler(this.valeCréditoToolStripMenuItem_Click);
            // 
            // cartãoFidelidadeToolStripMenuItem
            // 
            this.cartãoFidelidadeToolStripMenuItem.Name = "cartãoFidelidadeToolStripMenuItem";
            this.cartãoFidelidadeToolStripMenuItem.Size = new Size(192, 22);
            this.cartãoFidelidadeToolStripMenuItem.Text = "Cartão Fidelidade";
            this.cartãoFidelidadeToolStripMenuItem.Click += new EventHandler(this.cartãoFidelidadeToolStripMenuItem_Click);
            // 
            // fornecedorToolStripMenuItem
            // 
            this.fornecedorToolStripMenuItem.Name = "fornecedorToolStripMenuItem";
            this.fornecedorToolStripMenuItem.Size = new Size(148, 22);
            this.fornecedorToolStripMenuItem.Text = "Fornecedor";
            this.fornecedorToolStripMenuItem.Click += new EventHandler(this.fornecedorToolStripMenuItem_Click);
            // 
            // funcionáriosToolStripMenuItem1
            // 
            this.funcionáriosToolStripMenuItem1.Name = "funcionáriosToolStripMenuItem1";
            this.funcionáriosToolStripMenuItem1.Size = new Size(148, 22);
            this.funcionáriosToolStripMenuItem1.Text = "Funcionários";
            this.funcionáriosToolStripMenuItem1.Click += new EventHandler(this.funcionáriosToolStripMenuItem1_Click);
            // 
            // fabricanteToolStripMenuItem
            // 
            this.fabricanteToolStripMenuItem.Name = "fabricanteToolStripMenuItem";
            this.fabricanteToolStripMenuItem.Size = new Size(148, 22);
            this.fabricanteToolStripMenuItem.Text = "Fabricante";
            this.fabricanteToolStripMenuItem.Click += new EventHandler(this.fabricanteToolStripMenuItem_Click);
            // 
            // transportadorToolStripMenuItem
            // 
            this.transportadorToolStripMenuItem.Name = "transportadorToolStripMenuItem";
            this.transportadorToolStripMenuItem.Size = new Size(148, 22);
            this.transportadorToolStripMenuItem.Text = "Transportador";
            this.transportadorToolStripMenuItem.Click += new EventHandler(this.transportadorToolStripMenuItem_Click);
            // 
            // emitenteToolStripMenuItem
            // 
            this.emitenteToolStripMenuItem.Name = "emitenteToolStripMenuItem";
            this.emitenteToolStripMenuItem.Size = new Size(148, 22);
            this.emitenteToolStripMenuItem.Text = "Emitente";
            this.emitenteToolStripMenuItem.Click += new EventHandler(this.emitenteToolStripMenuItem_Click);
            // 
            // romaneioToolStripMenuItem1
            // 
            this.romaneioToolStripMenuItem1.Name = "romaneioToolStripMenuItem1";
            this.romaneioToolStripMenuItem1.Size = new Size(148, 22);
            this.romaneioToolStripMenuItem1.Text = "Romaneio";
            this.romaneioToolStripMenuItem1.Click += new EventHandler(this.romaneioToolStripMenuItem1_Click);
            // 
            // fERRAMENTASToolStripMenuItem
            // 
            this.fERRAMENTASToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.parametrosDoSistemaToolStripMenuItem,
            this.sPEDToolStripMenuItem,
            this.importaçãoDeArquivosToolStripMenuItem,
            this.configuraçãoDeBackupToolStripMenuItem,
            this.gerarRemessaRetornoToolStripMenuItem1,
            this.auditoriaToolStripMenuItem,
            this.informativoToolStripMenuItem,
            this.validarGTINSEFAZToolStripMenuItem,
            this.toolStripMenuItem7,
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem,
            this.estoqueNãoConsolidadoToolStripMenuItem,
            this.zerarEstoqueBalançoToolStripMenuItem,
            this.cargaMobileToolStripMenuItem,
            this.toolStripMenuItem9,
            this.parceirosToolStripMenuItem,
            this.ferramentasAdministrativasToolStripMenuItem,
            this.toolStripMenuItem2,
            this.enviarNotasPContabilidadeToolStripMenuItem,
            this.baixarBoletoToolStripMenuItem,
            this.appCalleLixaToolStripMenuItem,
            this.agendaDeContatosToolStripMenuItem});
            this.fERRAMENTASToolStripMenuItem.Name = "fERRAMENTASToolStripMenuItem";
            this.fERRAMENTASToolStripMenuItem.Size = new Size(99, 20);
            this.fERRAMENTASToolStripMenuItem.Text = "FERRAMENTAS";
            this.fERRAMENTASToolStripMenuItem.Click += new EventHandler(this.fERRAMENTASToolStripMenuItem_Click);
            // 
            // parametrosDoSistemaToolStripMenuItem
            // 
            this.parametrosDoSistemaToolStripMenuItem.Name = "parametrosDoSistemaToolStripMenuItem";
            this.parametrosDoSistemaToolStripMenuItem.Size = new Size(295, 22);
            this.parametrosDoSistemaToolStripMenuItem.Text = "Parâmetros do Sistema";
            this.parametrosDoSistemaToolStripMenuItem.Click += new EventHandler(this.parametrosDoSistemaToolStripMenuItem_Click);
            // 
            // sPEDToolStripMenuItem
            // 
            this.sPEDToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.atualizarTabelasSPEDToolStripMenuItem});
            this.sPEDToolStripMenuItem.Name = "sPEDToolStripMenuItem";
            this.sPEDToolStripMenuItem.Size = new Size(295, 22);
            this.sPEDToolStripMenuItem.Text = "SPED";
            // 
            // atualizarTabelasSPEDToolStripMenuItem
            // 
            this.atualizarTabelasSPEDToolStripMenuItem.Name = "atualizarTabelasSPEDToolStripMenuItem";
            this.atualizarTabelasSPEDToolStripMenuItem.Size = new Size(195, 22);
            this.atualizarTabelasSPEDToolStripMenuItem.Text = "Atualizar Tabelas SPED ";
            this.atualizarTabelasSPEDToolStripMenuItem.Click += new EventHandler(this.atualizarTabelasSPEDToolStripMenuItem_Click);
            // 
            // importaçãoDeArquivosToolStripMenuItem
            // 
            this.importaçãoDeArquivosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem,
            this.importarVendasTXTToolStripMenuItem,
            this.importarTabeLasToolStripMenuItem,
            this.atualizarTributacaçãoWebServiceToolStripMenuItem,
            this.reformaTributáriaToolStripMenuItem});
            this.importaçãoDeArquivosToolStripMenuItem.Name = "importaçãoDeArquivosToolStripMenuItem";
            this.importaçãoDeArquivosToolStripMenuItem.Size = new Size(295, 22);
            this.importaçãoDeArquivosToolStripMenuItem.Text = "Importação de Arquivos";
            // 
            // importaçãoExportaçãoDeProdutostxtToolStripMenuItem
            // 
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem.Name = "importaçãoExportaçãoDeProdutostxtToolStripMenuItem";
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem.Size = new Size(292, 22);
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem.Text = "Importação/Exportação de Produtos (txt|)";
            this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem.Click += new EventHandler(this.importaçãoExportaçãoDeProdutostxtToolStripMenuItem_Click);
            // 
            // importarVendasTXTToolStripMenuItem
            // 
            this.importarVendasTXTToolStripMenuItem.Name = "importarVendasTXTToolStripMenuItem";
            this.importarVendasTXTToolStripMenuItem.Size = new Size(292, 22);
            this.importarVendasTXTToolStripMenuItem.Text = "Importar Vendas TXT";
            this.importarVendasTXTToolStripMenuItem.Click += new EventHandler(this.importarVendasTXTToolStripMenuItem_Click);
            // 
            // importarTabeLasToolStripMenuItem
            // 
            this.importarTabeLasToolStripMenuItem.Name = "importarTabeLasToolStripMenuItem";
            this.importarTabeLasToolStripMenuItem.Size = new Size(292, 22);
            this.importarTabeLasToolStripMenuItem.Text = "Importar TabeLas";
            this.importarTabeLasToolStripMenuItem.Click += new EventHandler(this.importarTabeLasToolStripMenuItem_Click);
            // 
            // atualizarTributacaçãoWebServiceToolStripMenuItem
            // 
            this.atualizarTributacaçãoWebServiceToolStripMenuItem.Name = "atualizarTributacaçãoWebServiceToolStripMenuItem";
            this.atualizarTributacaçãoWebServiceToolStripMenuItem.Size = new Size(292, 22);
            this.atualizarTributacaçãoWebServiceToolStripMenuItem.Text = "Atualizar Tributação (WebService)";
            this.atualizarTributacaçãoWebServiceToolStripMenuItem.Click += new EventHandler(this.atualizarTributacaçãoWebServiceToolStripMenuItem_Click);
            // 
            // configuraçãoDeBackupToolStripMenuItem
            // 
            this.configuraçãoDeBackupToolStripMenuItem.Name = "configuraçãoDeBackupToolStripMenuItem";
            this.configuraçãoDeBackupToolStripMenuItem.Size = new Size(295, 22);
            this.configuraçãoDeBackupToolStripMenuItem.Text = "Configuração de Backup";
            this.configuraçãoDeBackupToolStripMenuItem.Click += new EventHandler(this.configuraçãoDeBackupToolStripMenuItem_Click);
            // 
            // gerarRemessaRetornoToolStripMenuItem1
            // 
            this.gerarRemessaRetornoToolStripMenuItem1.Name = "gerarRemessaRetornoToolStripMenuItem1";
            this.gerarRemessaRetornoToolStripMenuItem1.Size = new Size(295, 22);
            this.gerarRemessaRetornoToolStripMenuItem1.Text = "Gerar Remessa/Retorno";
            this.gerarRemessaRetornoToolStripMenuItem1.Visible = false;
            this.gerarRemessaRetornoToolStripMenuItem1.Click += new EventHandler(this.gerarRemessaRetornoToolStripMenuItem1_Click);
            // 
            // auditoriaToolStripMenuItem
            // 
            this.auditoriaToolStripMenuItem.Name = "auditoriaToolStripMenuItem";
            this.auditoriaToolStripMenuItem.Size = new Size(295, 22);
            this.auditoriaToolStripMenuItem.Text = "Auditoria";
            this.auditoriaToolStripMenuItem.Click += new EventHandler(this.auditoriaToolStripMenuItem_Click);
            // 
            // informativoToolStripMenuItem
            // 
            this.informativoToolStripMenuItem.Name = "informativoToolStripMenuItem";
            this.informativoToolStripMenuItem.Size = new Size(295, 22);
            this.informativoToolStripMenuItem.Text = "Informativo";
            this.informativoToolStripMenuItem.Click += new EventHandler(this.informativoToolStripMenuItem_Click);
            // 
            // validarGTINSEFAZToolStripMenuItem
            // 
            this.validarGTINSEFAZToolStripMenuItem.Name = "validarGTINSEFAZToolStripMenuItem";
            this.validarGTINSEFAZToolStripMenuItem.Size = new Size(295, 22);
            this.validarGTINSEFAZToolStripMenuItem.Text = "Validar GTIN - SEFAZ";
            this.validarGTINSEFAZToolStripMenuItem.Click += new EventHandler(this.validarGTINSEFAZToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new Size(292, 6);
            // 
            // cargaDeProdutosTerminalDeConsultaToolStripMenuItem
            // 
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem.Name = "cargaDeProdutosTerminalDeConsultaToolStripMenuItem";
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem.Size = new Size(295, 22);
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem.Text = "Carga de Produtos (Terminal de Consulta)";
            this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem.Click += new EventHandler(this.cargaDeProdutosTerminalDeConsultaToolStripMenuItem_Click);
            // 
            // estoqueNãoConsolidadoToolStripMenuItem
            // 
            this.estoqueNãoConsolidadoToolStripMenuItem.Name = "estoqueNãoConsolidadoToolStripMenuItem";
            this.estoqueNãoConsolidadoToolStripMenuItem.Size = new Size(295, 22);
            this.estoqueNãoConsolidadoToolStripMenuItem.Text = "Estoque não consolidado";
            this.estoqueNãoConsolidadoToolStripMenuItem.Click += new EventHandler(this.estoqueNãoConsolidadoToolStripMenuItem_Click);
            // 
            // zerarEstoqueBalançoToolStripMenuItem
            // 
            this.zerarEstoqueBalançoToolStripMenuItem.Name = "zerarEstoqueBalançoToolStripMenuItem";
            this.zerarEstoqueBalançoToolStripMenuItem.Size = new Size(295, 22);
            this.zerarEstoqueBalançoToolStripMenuItem.Text = "Zerar Estoque - Balanço";
            this.zerarEstoqueBalançoToolStripMenuItem.Click += new EventHandler(this.zerarEstoqueBalançoToolStripMenuItem_Click);
            // 
            // cargaMobileToolStripMenuItem
            // 
            this.cargaMobileToolStripMenuItem.Name = "cargaMobileToolStripMenuItem";
            this.cargaMobileToolStripMenuItem.Size = new Size(295, 22);
            this.cargaMobileToolStripMenuItem.Text = "Concentrador Mobile";
            this.cargaMobileToolStripMenuItem.Click += new EventHandler(this.cargaMobileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new Size(292, 6);
            // 
            // parceirosToolStripMenuItem
            // 
            this.parceirosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.scannTechToolStripMenuItem1,
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem,
            this.neoGridToolStripMenuItem,
            this.northToolStripMenuItem,
            this.mercaFácilToolStripMenuItem,
            this.mixFiscalToolStripMenuItem,
            this.mercadappToolStripMenuItem,
            this.iMendesToolStripMenuItem});
            this.parceirosToolStripMenuItem.Name = "parceirosToolStripMenuItem";
            this.parceirosToolStripMenuItem.Size = new Size(295, 22);
            this.parceirosToolStripMenuItem.Text = "Parceiros";
            // 
            // scannTechToolStripMenuItem1
            // 
            this.scannTechToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem,
            this.relatórioDeVendasToolStripMenuItem,
            this.relatórioDeProdutosToolStripMenuItem});
            this.scannTechToolStripMenuItem1.Name = "scannTechToolStripMenuItem1";
            this.scannTechToolStripMenuItem1.Size = new Size(158, 22);
            this.scannTechToolStripMenuItem1.Text = "ScannTech";
            // 
            // enviarMovimentoAtualizarTabelasToolStripMenuItem
            // 
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem.Name = "enviarMovimentoAtualizarTabelasToolStripMenuItem";
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem.Size = new Size(264, 22);
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem.Text = "Enviar Movimento/Atualizar Tabelas";
            this.enviarMovimentoAtualizarTabelasToolStripMenuItem.Click += new EventHandler(this.enviarMovimentoAtualizarTabelasToolStripMenuItem_Click);
            // 
            // relatórioDeVendasToolStripMenuItem
            // 
            this.relatórioDeVendasToolStripMenuItem.Name = "relatórioDeVendasToolStripMenuItem";
            this.relatórioDeVendasToolStripMenuItem.Size = new Size(264, 22);
            this.relatórioDeVendasToolStripMenuItem.Text = "Relatório de Vendas";
            this.relatórioDeVendasToolStripMenuItem.Click += new EventHandler(this.relatórioDeVendasToolStripMenuItem_Click);
            // 
            // relatórioDeProdutosToolStripMenuItem
            // 
            this.relatórioDeProdutosToolStripMenuItem.Name = "relatórioDeProdutosToolStripMenuItem";
            this.relatórioDeProdutosToolStripMenuItem.Size = new Size(264, 22);
            this.relatórioDeProdutosToolStripMenuItem.Text = "Relatório de Produtos (Promoção)";
            this.relatórioDeProdutosToolStripMenuItem.Click += new EventHandler(this.relatórioDeProdutosToolStripMenuItem_Click);
            // 
            // sincronizaçãoFENRETECConsultoriaToolStripMenuItem
            // 
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem.Name = "sincronizaçãoFENRETECConsultoriaToolStripMenuItem";
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem.Size = new Size(158, 22);
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem.Text = "FENRETEC Consultoria";
            this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem.Click += new EventHandler(this.sincronizaçãoFENRETECConsultoriaToolStripMenuItem_Click);
            // 
            // neoGridToolStripMenuItem
            // 
            this.neoGridToolStripMenuItem.Name = "neoGridToolStripMenuItem";
            this.neoGridToolStripMenuItem.Size = new Size(158, 22);
            this.neoGridToolStripMenuItem.Text = "NeoGrid";
            this.neoGridToolStripMenuItem.Click += new EventHandler(this.neoGridToolStripMenuItem_Click);
            // 
            // northToolStripMenuItem
            // 
            this.northToolStripMenuItem.Name = "northToolStripMenuItem";
            this.northToolStripMenuItem.Size = new Size(158, 22);
            this.northToolStripMenuItem.Text = "InstitutoNorth";
            this.northToolStripMenuItem.Click += new EventHandler(this.northToolStripMenuItem_Click);
            // 
            // mercaFácilToolStripMenuItem
            // 
            this.mercaFácilToolStripMenuItem.Name = "mercaFácilToolStripMenuItem";
            this.mercaFácilToolStripMenuItem.Size = new Size(158, 22);
            this.mercaFácilToolStripMenuItem.Text = "MercaFácil";
            this.mercaFácilToolStripMenuItem.Click += new EventHandler(this.mercaFácilToolStripMenuItem_Click);
            // 
            // mixFiscalToolStripMenuItem
            // 
            this.mixFiscalToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.enviarDadosToolStripMenuItem,
            this.receberDadosToolStripMenuItem});
            this.mixFiscalToolStripMenuItem.Name = "mixFiscalToolStripMenuItem";
            this.mixFiscalToolStripMenuItem.Size = new Size(158, 22);
            this.mixFiscalToolStripMenuItem.Text = "MixFiscal";
            this.mixFiscalToolStripMenuItem.Click += new EventHandler(this.mixFiscalToolStripMenuItem_Click);
            // 
            // enviarDadosToolStripMenuItem
            // 
            this.enviarDadosToolStripMenuItem.Name = "enviarDadosToolStripMenuItem";
            this.enviarDadosToolStripMenuItem.Size = new Size(152, 22);
            this.enviarDadosToolStripMenuItem.Text = "Enviar Dados";
            this.enviarDadosToolStripMenuItem.Click += new EventHandler(this.enviarDadosToolStripMenuItem_Click);
            // 
            // receberDadosToolStripMenuItem
            // 
            this.receberDadosToolStripMenuItem.Name = "receberDadosToolStripMenuItem";
            this.receberDadosToolStripMenuItem.Size = new Size(152, 22);
            this.receberDadosToolStripMenuItem.Text = "Receber Dados";
            this.receberDadosToolStripMenuItem.Click += new EventHandler(this.receberDadosToolStripMenuItem_Click);
            // 
            // mercadappToolStripMenuItem
            // 
            this.mercadappToolStripMenuItem.Name = "mercadappToolStripMenuItem";
            this.mercadappToolStripMenuItem.Size = new Size(158, 22);
            this.mercadappToolStripMenuItem.Text = "Mercadapp";
            this.mercadappToolStripMenuItem.Click += new EventHandler(this.mercadappToolStripMenuItem_Click);
            // 
            // iMendesToolStripMenuItem
            // 
            this.iMendesToolStripMenuItem.Name = "iMendesToolStripMenuItem";
            this.iMendesToolStripMenuItem.Size = new Size(158, 22);
            this.iMendesToolStripMenuItem.Text = "iMendes";
            this.iMendesToolStripMenuItem.Click += new EventHandler(this.iMendesToolStripMenuItem_Click);
            // 
            // ferramentasAdministrativasToolStripMenuItem
            // 
            this.ferramentasAdministrativasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.consultasAvançadasToolStripMenuItem,
            this.agendadorDeTarefasToolStripMenuItem,
            this.rotinasInternasToolStripMenuItem,
            this.arquivarXMLToolStripMenuItem,
            this.configACBrLibToolStripMenuItem});
            this.ferramentasAdministrativasToolStripMenuItem.Name = "ferramentasAdministrativasToolStripMenuItem";
            this.ferramentasAdministrativasToolStripMenuItem.Size = new Size(295, 22);
            this.ferramentasAdministrativasToolStripMenuItem.Text = "Ferramentas Administrativas";
            // 
            // consultasAvançadasToolStripMenuItem
            // 
            this.consultasAvançadasToolStripMenuItem.Name = "consultasAvançadasToolStripMenuItem";
            this.consultasAvançadasToolStripMenuItem.Size = new Size(189, 22);
            this.consultasAvançadasToolStripMenuItem.Text = "Consultas Avançadas";
            this.consultasAvançadasToolStripMenuItem.Click += new EventHandler(this.consultasAvançadasToolStripMenuItem_Click);
            // 
            // agendadorDeTarefasToolStripMenuItem
            // 
            this.agendadorDeTarefasToolStripMenuItem.Name = "agendadorDeTarefasToolStripMenuItem";
            this.agendadorDeTarefasToolStripMenuItem.Size = new Size(189, 22);
            this.agendadorDeTarefasToolStripMenuItem.Text = "Agendador de Tarefas";
            this.agendadorDeTarefasToolStripMenuItem.Click += new EventHandler(this.agendadorDeTarefasToolStripMenuItem_Click);
            // 
            // rotinasInternasToolStripMenuItem
            // 
            this.rotinasInternasToolStripMenuItem.Name = "rotinasInternasToolStripMenuItem";
            this.rotinasInternasToolStripMenuItem.Size = new Size(189, 22);
            this.rotinasInternasToolStripMenuItem.Text = "Rotinas Internas";
            this.rotinasInternasToolStripMenuItem.Click += new EventHandler(this.rotinasInternasToolStripMenuItem_Click);
            // 
            // arquivarXMLToolStripMenuItem
            // 
            this.arquivarXMLToolStripMenuItem.Name = "arquivarXMLToolStripMenuItem";
            this.arquivarXMLToolStripMenuItem.Size = new Size(189, 22);
            this.arquivarXMLToolStripMenuItem.Text = "Arquivar XML";
            this.arquivarXMLToolStripMenuItem.Click += new EventHandler(this.arquivarXMLToolStripMenuItem_Click);
            // 
            // configACBrLibToolStripMenuItem
            // 
            this.configACBrLibToolStripMenuItem.Name = "configACBrLibToolStripMenuItem";
            this.configACBrLibToolStripMenuItem.Size = new Size(189, 22);
            this.configACBrLibToolStripMenuItem.Text = "Config ACBrLib";
            this.configACBrLibToolStripMenuItem.Click += new EventHandler(this.configACBrLibToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(292, 6);
            // 
            // enviarNotasPContabilidadeToolStripMenuItem
            // 
            this.enviarNotasPContabilidadeToolStripMenuItem.Name = "enviarNotasPContabilidadeToolStripMenuItem";
            this.enviarNotasPContabilidadeToolStripMenuItem.Size = new Size(295, 22);
            this.enviarNotasPContabilidadeToolStripMenuItem.Text = "Enviar Notas p/ Contabilidade";
            this.enviarNotasPContabilidadeToolStripMenuItem.Click += new EventHandler(this.enviarNotasPContabilidadeToolStripMenuItem_Click);
            // 
            // baixarBoletoToolStripMenuItem
            // 
            this.baixarBoletoToolStripMenuItem.Name = "baixarBoletoToolStripMenuItem";
            this.baixarBoletoToolStripMenuItem.Size = new Size(295, 22);
            this.baixarBoletoToolStripMenuItem.Text = "Baixar Boleto";
            this.baixarBoletoToolStripMenuItem.Click += new EventHandler(this.baixarBoletoToolStripMenuItem_Click);
            // 
            // appCalleLixaToolStripMenuItem
            // 
            this.appCalleLixaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.cargaInicialToolStripMenuItem,
            this.gerarQRCODEToolStripMenuItem});
            this.appCalleLixaToolStripMenuItem.Name = "appCalleLixaToolStripMenuItem";
            this.appCalleLixaToolStripMenuItem.Size = new Size(295, 22);
            this.appCalleLixaToolStripMenuItem.Text = "AppCalleLix";
            this.appCalleLixaToolStripMenuItem.Click += new EventHandler(this.appCalleLixaToolStripMenuItem_Click);
            // 
            // cargaInicialToolStripMenuItem
            // 
            this.cargaInicialToolStripMenuItem.Name = "cargaInicialToolStripMenuItem";
            this.cargaInicialToolStripMenuItem.Size = new Size(152, 22);
            this.cargaInicialToolStripMenuItem.Text = "Carga Inicial";
            this.cargaInicialToolStripMenuItem.Click += new EventHandler(this.cargaInicialToolStripMenuItem_Click);
            // 
            // gerarQRCODEToolStripMenuItem
            // 
            this.gerarQRCODEToolStripMenuItem.Name = "gerarQRCODEToolStripMenuItem";
            this.gerarQRCODEToolStripMenuItem.Size = new Size(152, 22);
            this.gerarQRCODEToolStripMenuItem.Text = "Gerar QRCODE";
            this.gerarQRCODEToolStripMenuItem.Click += new EventHandler(this.gerarQRCODEToolStripMenuItem_Click);
            // 
            // agendaDeContatosToolStripMenuItem
            // 
            this.agendaDeContatosToolStripMenuItem.Name = "agendaDeContatosToolStripMenuItem";
            this.agendaDeContatosToolStripMenuItem.Size = new Size(295, 22);
            this.agendaDeContatosToolStripMenuItem.Text = "Agenda de Contatos";
            this.agendaDeContatosToolStripMenuItem.Click += new EventHandler(this.agendaDeContatosToolStripMenuItem_Click);
            // 
            // sUPORTEToolStripMenuItem
            // 
            this.sUPORTEToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tToolStripMenuItem});
            this.sUPORTEToolStripMenuItem.Name = "sUPORTEToolStripMenuItem";
            this.sUPORTEToolStripMenuItem.Size = new Size(68, 20);
            this.sUPORTEToolStripMenuItem.Text = "SUPORTE";
            // 
            // tToolStripMenuItem
            // 
            this.tToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.teamViewerToolStripMenuItem,
            this.showMyPcToolStripMenuItem,
            this.anyDeskToolStripMenuItem});
            this.tToolStripMenuItem.Name = "tToolStripMenuItem";
            this.tToolStripMenuItem.Size = new Size(156, 22);
            this.tToolStripMenuItem.Text = "Acesso Remoto";
            // 
            // teamViewerToolStripMenuItem
            // 
            this.teamViewerToolStripMenuItem.Name = "teamViewerToolStripMenuItem";
            this.teamViewerToolStripMenuItem.Size = new Size(138, 22);
            this.teamViewerToolStripMenuItem.Text = "TeamViewer";
            this.teamViewerToolStripMenuItem.Click += new EventHandler(this.teamViewerToolStripMenuItem_Click);
            // 
            // showMyPcToolStripMenuItem
            // 
            this.showMyPcToolStripMenuItem.Name = "showMyPcToolStripMenuItem";
            this.showMyPcToolStripMenuItem.Size = new Size(138, 22);
            this.showMyPcToolStripMenuItem.Text = "ShowMyPc";
            this.showMyPcToolStripMenuItem.Click += new EventHandler(this.showMyPcToolStripMenuItem_Click);
            // 
            // anyDeskToolStripMenuItem
            // 
            this.anyDeskToolStripMenuItem.Name = "anyDeskToolStripMenuItem";
            this.anyDeskToolStripMenuItem.Size = new Size(138, 22);
            this.anyDeskToolStripMenuItem.Text = "AnyDesk";
            this.anyDeskToolStripMenuItem.Click += new EventHandler(this.anyDeskToolStripMenuItem_Click);
            // 
            // tREINAMENTOToolStripMenuItem
            // 
            this.tREINAMENTOToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.videoAulasToolStripMenuItem});
            this.tREINAMENTOToolStripMenuItem.Name = "tREINAMENTOToolStripMenuItem";
            this.tREINAMENTOToolStripMenuItem.Size = new Size(100, 20);
            this.tREINAMENTOToolStripMenuItem.Text = "TREINAMENTO";
            // 
            // videoAulasToolStripMenuItem
            // 
            this.videoAulasToolStripMenuItem.Name = "videoAulasToolStripMenuItem";
            this.videoAulasToolStripMenuItem.Size = new Size(136, 22);
            this.videoAulasToolStripMenuItem.Text = "Video Aulas";
            this.videoAulasToolStripMenuItem.Click += new EventHandler(this.videoAulasToolStripMenuItem_Click);
            // 
            // janelasToolStripMenuItem
            // 
            this.janelasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.cascataToolStripMenuItem,
            this.ladoALadoToolStripMenuItem,
            this.verticalToolStripMenuItem,
            this.fecharTodosToolStripMenuItem,
            this.toolStripMenuItem1});
            this.janelasToolStripMenuItem.Name = "janelasToolStripMenuItem";
            this.janelasToolStripMenuItem.Size = new Size(66, 20);
            this.janelasToolStripMenuItem.Text = "JANELAS";
            // 
            // cascataToolStripMenuItem
            // 
            this.cascataToolStripMenuItem.Name = "cascataToolStripMenuItem";
            this.cascataToolStripMenuItem.Size = new Size(144, 22);
            this.cascataToolStripMenuItem.Text = "Cascata";
            this.cascataToolStripMenuItem.Click += new EventHandler(this.cascataToolStripMenuItem_Click);
            // 
            // ladoALadoToolStripMenuItem
            // 
            this.ladoALadoToolStripMenuItem.Name = "ladoALadoToolStripMenuItem";
            this.ladoALadoToolStripMenuItem.Size = new Size(144, 22);
            this.ladoALadoToolStripMenuItem.Text = "Horizontal";
            this.ladoALadoToolStripMenuItem.Click += new EventHandler(this.ladoALadoToolStripMenuItem_Click);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new Size(144, 22);
            this.verticalToolStripMenuItem.Text = "Vertical";
            this.verticalToolStripMenuItem.Click += new EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // fecharTodosToolStripMenuItem
            // 
            this.fecharTodosToolStripMenuItem.Name = "fecharTodosToolStripMenuItem";
            this.fecharTodosToolStripMenuItem.Size = new Size(144, 22);
            this.fecharTodosToolStripMenuItem.Text = "Fechar Todos";
            this.fecharTodosToolStripMenuItem.Click += new EventHandler(this.fecharTodosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(141, 6);
            // 
            // dESLIGARToolStripMenuItem
            // 
            this.dESLIGARToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.fazerLogOFFToolStripMenuItem,
            this.sairDoSistemaToolStripMenuItem});
            this.dESLIGARToolStripMenuItem.Name = "dESLIGARToolStripMenuItem";
            this.dESLIGARToolStripMenuItem.Size = new Size(71, 20);
            this.dESLIGARToolStripMenuItem.Text = "DESLIGAR";
            // 
            // fazerLogOFFToolStripMenuItem
            // 
            this.fazerLogOFFToolStripMenuItem.Name = "fazerLogOFFToolStripMenuItem";
            this.fazerLogOFFToolStripMenuItem.Size = new Size(154, 22);
            this.fazerLogOFFToolStripMenuItem.Text = "Fazer LogOFF";
            this.fazerLogOFFToolStripMenuItem.Click += new EventHandler(this.fazerLogOFFToolStripMenuItem_Click);
            // 
            // sairDoSistemaToolStripMenuItem
            // 
            this.sairDoSistemaToolStripMenuItem.Name = "sairDoSistemaToolStripMenuItem";
            this.sairDoSistemaToolStripMenuItem.Size = new Size(154, 22);
            this.sairDoSistemaToolStripMenuItem.Text = "Sair do Sistema";
            this.sairDoSistemaToolStripMenuItem.Click += new EventHandler(this.sairDoSistemaToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "telaDinheiro01.png");
            this.imageList1.Images.SetKeyName(1, "telaDinheiro03.png");
            // 
            // tool_barra_ferramentas
            // 
            this.tool_barra_ferramentas.Font = new Font("Segoe UI", 9F);
            this.tool_barra_ferramentas.ImageScalingSize = new Size(48, 48);
            this.tool_barra_ferramentas.Items.AddRange(new ToolStripItem[] {
            this.tool_produto,
            this.tool_cliente,
            this.toolStripButton2,
            this.toolStripButton1,
            this.tool_nfe,
            this.toolStripSeparator1,
            this.tool_contasreceber,
            this.tool_contaspagar,
            this.toolStripSeparator2,
            this.toolStripButton8,
            this.toolStripButton7,
            this.toolStripButton10,
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton9,
            this.ctl_dashboard,
            this.toolStripSeparator3,
            this.tool_config,
            this.tool_logoff,
            this.tool_desligar});
            this.tool_barra_ferramentas.Location = new Point(0, 24);
            this.tool_barra_ferramentas.Name = "tool_barra_ferramentas";
            this.tool_barra_ferramentas.Size = new Size(1034, 55);
            this.tool_barra_ferramentas.TabIndex = 8;
            this.tool_barra_ferramentas.Text = "toolStrip1";
            // 
            // tool_produto
            // 
            this.tool_produto.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_produto.Image = ((Image)(resources.GetObject("tool_produto.Image")));
            this.tool_produto.ImageTransparentColor = Color.Magenta;
            this.tool_produto.Name = "tool_produto";
            this.tool_produto.Size = new Size(52, 52);
            this.tool_produto.Text = "Produtos";
            this.tool_produto.Click += new EventHandler(this.tool_produto_Click);
            // 
            // tool_cliente
            // 
            this.tool_cliente.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_cliente.Image = ((Image)(resources.GetObject("tool_cliente.Image")));
            this.tool_cliente.ImageTransparentColor = Color.Magenta;
            this.tool_cliente.Name = "tool_cliente";
            this.tool_cliente.Size = new Size(52, 52);
            this.tool_cliente.Text = "Clientes";
            this.tool_cliente.Click += new EventHandler(this.tool_cliente_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(52, 52);
            this.toolStripButton2.Text = "Manifestação de Nota (NFe)";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(52, 52);
            this.toolStripButton1.Text = "Lançamento de Nota Fiscal de Entrada";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // tool_nfe
            // 
            this.tool_nfe.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_nfe.Image = ((Image)(resources.GetObject("tool_nfe.Image")));
            this.tool_nfe.ImageTransparentColor = Color.Magenta;
            this.tool_nfe.Name = "tool_nfe";
            this.tool_nfe.Size = new Size(52, 52);
            this.tool_nfe.Text = "Emissão de NFe";
            this.tool_nfe.Click += new EventHandler(this.tool_nfe_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 55);
            // 
            // tool_contasreceber
            // 
            this.tool_contasreceber.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_contasreceber.Image = ((Image)(resources.GetObject("tool_contasreceber.Image")));
            this.tool_contasreceber.ImageTransparentColor = Color.Magenta;
            this.tool_contasreceber.Name = "tool_contasreceber";
            this.tool_contasreceber.Size = new Size(52, 52);
            this.tool_contasreceber.Text = "Contas a Receber";
            this.tool_contasreceber.Click += new EventHandler(this.tool_contasreceber_Click);
            // 
            // tool_contaspagar
            // 
            this.tool_contaspagar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_contaspagar.Image = ((Image)(resources.GetObject("tool_contaspagar.Image")));
            this.tool_contaspagar.ImageTransparentColor = Color.Magenta;
            this.tool_contaspagar.Name = "tool_contaspagar";
            this.tool_contaspagar.Size = new Size(52, 52);
            this.tool_contaspagar.Text = "Contas a Pagar";
            this.tool_contaspagar.Click += new EventHandler(this.tool_contaspagar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 55);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = ((Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageTransparentColor = Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new Size(52, 52);
            this.toolStripButton8.Text = "Gerenciador NFC-e";
            this.toolStripButton8.Click += new EventHandler(this.toolStripButton8_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = ((Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new Size(52, 52);
            this.toolStripButton7.Text = "Gerenciador NF-e";
            this.toolStripButton7.Click += new EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton10.Image = ((Image)(resources.GetObject("toolStripButton10.Image")));
            this.toolStripButton10.ImageTransparentColor = Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new Size(52, 52);
            this.toolStripButton10.Text = "Enviar XML´s p/ Contabilidade";
            this.toolStripButton10.Click += new EventHandler(this.toolStripButton10_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new Size(52, 52);
            this.toolStripButton6.Text = "Etiquetas";
            this.toolStripButton6.Click += new EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new Size(52, 52);
            this.toolStripButton5.Text = "Enviar Carga de Preços";
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(52, 52);
            this.toolStripButton4.Text = " Carga Balança";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(52, 52);
            this.toolStripButton3.Text = "Login de Acesso";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.Image = ((Image)(resources.GetObject("toolStripButton9.Image")));
            this.toolStripButton9.ImageTransparentColor = Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new Size(52, 52);
            this.toolStripButton9.Text = "Carga SmartPhones";
            this.toolStripButton9.Click += new EventHandler(this.toolStripButton9_Click);
            // 
            // ctl_dashboard
            // 
            this.ctl_dashboard.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ctl_dashboard.Image = ((Image)(resources.GetObject("ctl_dashboard.Image")));
            this.ctl_dashboard.ImageTransparentColor = Color.Magenta;
            this.ctl_dashboard.Name = "ctl_dashboard";
            this.ctl_dashboard.Size = new Size(52, 52);
            this.ctl_dashboard.Text = "Dashboard - Gráficos gerenciais";
            this.ctl_dashboard.Click += new EventHandler(this.ctl_dashboard_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 55);
            // 
            // tool_config
            // 
            this.tool_config.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_config.Image = ((Image)(resources.GetObject("tool_config.Image")));
            this.tool_config.ImageTransparentColor = Color.Magenta;
            this.tool_config.Name = "tool_config";
            this.tool_config.Size = new Size(52, 52);
            this.tool_config.Text = "Configuração do Sistema";
            this.tool_config.Click += new EventHandler(this.tool_config_Click);
            // 
            // tool_logoff
            // 
            this.tool_logoff.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_logoff.Image = ((Image)(resources.GetObject("tool_logoff.Image")));
            this.tool_logoff.ImageTransparentColor = Color.Magenta;
            this.tool_logoff.Name = "tool_logoff";
            this.tool_logoff.Size = new Size(52, 52);
            this.tool_logoff.Text = "LogOFF";
            this.tool_logoff.Click += new EventHandler(this.tool_logoff_Click);
            // 
            // tool_desligar
            // 
            this.tool_desligar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tool_desligar.Image = ((Image)(resources.GetObject("tool_desligar.Image")));
            this.tool_desligar.ImageTransparentColor = Color.Magenta;
            this.tool_desligar.Name = "tool_desligar";
            this.tool_desligar.Size = new Size(52, 52);
            this.tool_desligar.Text = "Sair do Sistema";
            this.tool_desligar.Click += new EventHandler(this.tool_desligar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel5});
            this.statusStrip1.Location = new Point(0, 484);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1034, 24);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(118, 19);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(122, 19);
            this.toolStripStatusLabel4.Text = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Click += new EventHandler(this.toolStripStatusLabel4_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel2.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabel2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(122, 19);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel3.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(539, 19);
            this.toolStripStatusLabel3.Spring = true;
            this.toolStripStatusLabel3.Text = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.TextAlign = ContentAlignment.MiddleRight;
            this.toolStripStatusLabel3.Click += new EventHandler(this.toolStripStatusLabel3_Click);
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(118, 19);
            this.toolStripStatusLabel5.Text = "toolStripStatusLabel5";
            // 
            // pnl_pesquisa_lateral
            // 
            this.pnl_pesquisa_lateral.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.pnl_pesquisa_lateral.BackColor = Color.White;
            this.pnl_pesquisa_lateral.Controls.Add(this.btnBuscar);
            this.pnl_pesquisa_lateral.Controls.Add(this.txtPesqTreeView);
            this.pnl_pesquisa_lateral.Controls.Add(this.btnAbreFechaPesquisaLateral);
            this.pnl_pesquisa_lateral.Controls.Add(this.treeView1);
            this.pnl_pesquisa_lateral.Location = new Point(0, 82);
            this.pnl_pesquisa_lateral.Name = "pnl_pesquisa_lateral";
            this.pnl_pesquisa_lateral.Size = new Size(330, 399);
            this.pnl_pesquisa_lateral.TabIndex = 12;
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = Color.White;
            this.btnBuscar.FlatAppearance.BorderSize = 0;
            this.btnBuscar.FlatStyle = FlatStyle.Flat;
            this.btnBuscar.Image = ((Image)(resources.GetObject("btnBuscar.Image")));
            this.btnBuscar.Location = new Point(296, 6);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(28, 27);
            this.btnBuscar.TabIndex = 16;
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // txtPesqTreeView
            // 
            this.txtPesqTreeView.Location = new Point(37, 9);
            this.txtPesqTreeView.Name = "txtPesqTreeView";
            this.txtPesqTreeView.Size = new Size(253, 20);
            this.txtPesqTreeView.TabIndex = 15;
            this.txtPesqTreeView.Enter += new EventHandler(this.txtPesqTreeView_Enter);
            this.txtPesqTreeView.KeyDown += new KeyEventHandler(this.txtPesqTreeView_KeyDown);
            this.txtPesqTreeView.Leave += new EventHandler(this.txtPesqTreeView_Leave);
            // 
            // btnAbreFechaPesquisaLateral
            // 
            this.btnAbreFechaPesquisaLateral.BackColor = Color.White;
            this.btnAbreFechaPesquisaLateral.FlatAppearance.BorderSize = 0;
            this.btnAbreFechaPesquisaLateral.FlatStyle = FlatStyle.Flat;
            this.btnAbreFechaPesquisaLateral.Image = ((Image)(resources.GetObject("btnAbreFechaPesquisaLateral.Image")));
            this.btnAbreFechaPesquisaLateral.Location = new Point(3, 4);
            this.btnAbreFechaPesquisaLateral.Name = "btnAbreFechaPesquisaLateral";
            this.btnAbreFechaPesquisaLateral.Size = new Size(28, 27);
            this.btnAbreFechaPesquisaLateral.TabIndex = 14;
            this.btnAbreFechaPesquisaLateral.Tag = ">>";
            this.btnAbreFechaPesquisaLateral.UseVisualStyleBackColor = false;
            this.btnAbreFechaPesquisaLateral.Click += new EventHandler(this.btnAbreFechaPesquisaLateral_Click);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.treeView1.Location = new Point(3, 36);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(321, 360);
            this.treeView1.TabIndex = 13;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            // 
            // pnlDadosWeb
            // 
            this.pnlDadosWeb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.pnlDadosWeb.BackColor = Color.White;
            this.pnlDadosWeb.Controls.Add(this.btn_baixar_boleto);
            this.pnlDadosWeb.Controls.Add(this.webView21);
            this.pnlDadosWeb.Location = new Point(582, 82);
            this.pnlDadosWeb.Name = "pnlDadosWeb";
            this.pnlDadosWeb.Size = new Size(450, 396);
            this.pnlDadosWeb.TabIndex = 14;
            // 
            // btn_baixar_boleto
            // 
            this.btn_baixar_boleto.BackColor = Color.Transparent;
            this.btn_baixar_boleto.BackgroundImage = ((Image)(resources.GetObject("btn_baixar_boleto.BackgroundImage")));
            this.btn_baixar_boleto.BackgroundImageLayout = ImageLayout.Center;
            this.btn_baixar_boleto.FlatStyle = FlatStyle.Flat;
            this.btn_baixar_boleto.ForeColor = Color.White;
            this.btn_baixar_boleto.Location = new Point(3, 4);
            this.btn_baixar_boleto.Name = "btn_baixar_boleto";
            this.btn_baixar_boleto.Size = new Size(35, 29);
            this.btn_baixar_boleto.TabIndex = 62;
            this.btn_baixar_boleto.UseVisualStyleBackColor = false;
            this.btn_baixar_boleto.Click += new EventHandler(this.btn_baixar_boleto_Click);
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = Color.White;
            this.webView21.Location = new Point(3, 36);
            this.webView21.Name = "webView21";
            this.webView21.Size = new Size(444, 357);
            this.webView21.TabIndex = 61;
            this.webView21.ZoomFactor = 1D;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // btnEsconder
            // 
            this.btnEsconder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnEsconder.BackColor = Color.White;
            this.btnEsconder.FlatAppearance.BorderSize = 0;
            this.btnEsconder.FlatStyle = FlatStyle.Flat;
            this.btnEsconder.Image = ((Image)(resources.GetObject("btnEsconder.Image")));
            this.btnEsconder.Location = new Point(1000, 85);
            this.btnEsconder.Name = "btnEsconder";
            this.btnEsconder.Size = new Size(32, 30);
            this.btnEsconder.TabIndex = 59;
            this.btnEsconder.TextAlign = ContentAlignment.MiddleRight;
            this.btnEsconder.UseVisualStyleBackColor = false;
            this.btnEsconder.Click += new EventHandler(this.btnEsconder_Click);
            // 
            // reformaTributáriaToolStripMenuItem
            // 
            this.reformaTributáriaToolStripMenuItem.Name = "reformaTributáriaToolStripMenuItem";
            this.reformaTributáriaToolStripMenuItem.Size = new Size(292, 22);
            this.reformaTributáriaToolStripMenuItem.Text = "Reforma Tributária";
            this.reformaTributáriaToolStripMenuItem.Click += new EventHandler(this.reformaTributáriaToolStripMenuItem_Click);
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(1034, 508);
            this.Controls.Add(this.btnEsconder);
            this.Controls.Add(this.pnlDadosWeb);
            this.Controls.Add(this.pnl_pesquisa_lateral);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tool_barra_ferramentas);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmPrincipal";
            this.Text = "Diamante - Retaguarda";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.FrmPrincipal_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmPrincipal_FormClosing);
            this.Load += new EventHandler(this.FrmPrincipal_Load);
            this.KeyDown += new KeyEventHandler(this.FrmPrincipal_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tool_barra_ferramentas.ResumeLayout(false);
            this.tool_barra_ferramentas.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnl_pesquisa_lateral.ResumeLayout(false);
            this.pnl_pesquisa_lateral.PerformLayout();
            this.pnlDadosWeb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
