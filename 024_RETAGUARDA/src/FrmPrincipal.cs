/*
 * Drives the application's main window. Nearly every menu and toolbar click first passes an access
 * gate. That gate is ValidaNivelAcesso, or loginfornecedor for the purchase-entry, production,
 * store and mix screens. The click then calls AbrirPesquisa, shows a modal dialog, or hands a new
 * form, title and size to OpenForm to be hosted in PanelDados. Shutdown, logoff and exit go
 * through confirmation prompts and a backup dialog, and Program.fechanavisito short-circuits them
 * to an immediate process exit. Each activation starts a thread that totals overdue receivables,
 * and backgroundWorker1 sends or receives invoice data off the UI thread.
 */
using Ark.View;
using ARQUITETURA_GERAL;
using ARQUITETURA_GERAL.icons;
using BLL;
using DAO;
using FORMS.FINALIZADORAS;
using FORMS.OUTROS.AGENDATELEFONICA;
using FORMS.OUTROS.LOGINSENHA;
using FORMSPADRAO.FINALIZADORAS;
using POJOS;
using RETAGUARDA.OUTROS;
using RETAGUARDA.PEDIDOS;
using RETAGUARDA.PREVENDA;
using RETAGUARDA.RELATORIOS;
using RETAGUARDA.VENDAS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        bool achouMenu = false;
        bool EfetuouBackup = false;
        /// <summary>
        /// Maps a menu item to an event handler. It is created by the field initializer, so it
        /// already exists when the constructor passes menuStrip1.Items to
        /// PopulateMenuItemsDictionary. Dictionary keys are unique, so one item can carry at most
        /// one entry, and calling Add twice with the same item would throw ArgumentException.
        /// </summary>
        private Dictionary<ToolStripMenuItem, EventHandler> menuItemsAndEvents = new Dictionary<ToolStripMenuItem, EventHandler>();
        private bool AcionouEventoClickEsconderPainelWeb;
        private Size size_panel_lateral_origenal;
        private Size size_panel_DadosWeb;
        private int currentSearch;
        private int loop;
        private int found;
        private bool carrgegou;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cadastroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem janelasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ladoALadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharTodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem produtosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unidadeDeMedidaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localizaçãoDeProdutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupoDeTributaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem famíliaDePreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localDeEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabelaDePreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem corToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem substânciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasCorrentesBancáriasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planoDeContasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centroDeCustoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centroDeReceitasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem históricoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipoDeDocumentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ramosDeAtividadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem empresaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabelasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alíquotaDeICMSECFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cFOPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cFOPDevoluçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cESTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iBPTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSTPISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sPEDGênerosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sPEDTiposToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiposDeDoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bancosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSTIPIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enquadramentoIPIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipoIPIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entradaDeNotasFiscaisdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pedidosDeCompraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emissãoDeNotasFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entregasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorDeNotasFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nFCeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechamentoDeTurnoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fINANCEIROToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAPagarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasARecebeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesRecebidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesEmitidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem caixaContaCorrenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estornosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fSCALToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarSintegraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarSPEDFiscalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarSPEDPISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajusteDeAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem livrosFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem livroDeEntradaICMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem livroDeSaidaICMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem livroDeApuraçãoICMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rELATÒRIOSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem gerencialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem financeiroToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dESLIGARToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fazerLogOFFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairDoSistemaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fERRAMENTASToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip tool_barra_ferramentas;
        private System.Windows.Forms.ToolStripButton tool_produto;
        private System.Windows.Forms.ToolStripButton tool_cliente;
        private System.Windows.Forms.ToolStripButton tool_nfe;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tool_contasreceber;
        private System.Windows.Forms.ToolStripButton tool_contaspagar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tool_config;
        private System.Windows.Forms.ToolStripButton tool_desligar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tool_logoff;
        private System.Windows.Forms.ToolStripMenuItem fechamentoDeTurnoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem contasAPagarAnalíticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAPagarSintéticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAReceberAnalíticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAReceberSintéticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesRecebidosAnalíticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesRecebidosSintéticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesEmitidosAnalíticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequesEmitidosSintéticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçãoDeBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fornecedorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funcionáriosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fabricanteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportadorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emitenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retroativoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pessoasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formasDePagamentoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem condiçãoDePagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locaisDePagamentoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bandeiraDeCartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convêniosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fornecedoresToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem emitentesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem transportadoresToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fabricantesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem funcionáriosToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem funcionárioToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loginDeAcessoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupoDeUsuáriosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vendedorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem técnicoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarRemessaRetornoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem monitoramentoDeVendasNFCEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechamentoDeTurnoOperaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transaçõesTEFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cargaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manifestaçãoDeNotasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem emissãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validaçãoSpedPISCOFINSToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem fechamentoDeTurnoPeríodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cargaBalançaToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripMenuItem etiquetasToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        /// <summary>
        /// FrmPosMain_Activated flips this strip's BackColor between white and the system
        /// active-caption colour each time it runs.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripMenuItem balançoRecontagemDeEstoquuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planoDeContasContábilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centroDeCustoContábilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventárioToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auditoriaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem livroDeApuraçãoPÍSCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entregadoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem contaCorrenteExtratoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sUPORTEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem teamViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMyPcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conciliaçãoCartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipoDeCréditoPISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem cargaDeProdutosTerminalDeConsultaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estoqueNãoConsolidadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importaçãoSpedPisCofinsFilialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem créditoPressumidoEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reprocessaSpedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem dREToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyDeskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zerarEstoqueBalançoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recontagemDeEstoqueManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alteraçãoDePreçoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reservaDeEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indústriaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem geralToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tributaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem tabelaDePreçosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem padrãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem com4PreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porTipoDePreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem cargaMobileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem préVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conhecimentoDeFreteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem romaneioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tREINAMENTOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videoAulasToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripMenuItem cartãoDeDescontoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem promoçãoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem produtosCartãoDeDescontoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem promoçãoComboToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem promoçãoSemanalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem vendaCartõesRegistro1600ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nCMsNãoTributadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem romaneioToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem emissãoDeNotaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sNGPCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem veículoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem motoristaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emissãoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem conhecimentoDeFreteToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem manifestoEletrônicoDeDocumentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mDFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorDeBoletoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipoDeVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sNGPCToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem médicosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventárioToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem movimentoToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem remessaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem farmáciaPopularToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoFinanceiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fluxoDeCaixaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sugestãoDeComprasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem comissãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transferênciasEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informativoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reajusteDePreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabelaANPToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripMenuItem validadesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conferênciaDeCaixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agendaTelefônicaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cargosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripButton ctl_agenda_contatos;
        private System.Windows.Forms.ToolStripMenuItem ferramentasAdministrativasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultasAvançadasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agendadorDeTarefasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotinasInternasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arquivarXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parceirosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scannTechToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sincronizaçãoFENRETECConsultoriaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importaçãoDeArquivosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importaçãoExportaçãoDeProdutostxtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarVendasTXTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarTabeLasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sPEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualizarTabelasSPEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enviarMovimentoAtualizarTabelasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatórioDeVendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasCartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasLucroLíquidoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasPISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapaResumoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasTerminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasCFOPCSTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasNotasFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasPSeçãoGrupoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasPProdutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasPFormaDePagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasNotasFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasFormaDePagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasFornecedorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasProdutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasSeçãoGrupoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasCFOPCSTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasPISCOFINSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprasRemarcaçãoDePreçosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem margemNegativaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curvaABCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtoSemMovimentaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem enviarNotasPContabilidadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripMenuItem listagemComPreçoDeCustoVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cotaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planoDeContasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem departamentoSetorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configACBrLibToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasDepartamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comparativoComprasVendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem devoluçãoDeVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tabelaFormasDePagamentoNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relátorioDeCobrançaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametrosDoSistemaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baixarBoletoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neoGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorDeMesasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mesasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem impressorasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acompanhamentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guiasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasProdutoTributaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validarGTINSEFAZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem perdasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem northToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appCalleLixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cargaInicialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarQRCODEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ferramentaDeArrastoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasClientesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualizarTributacaçãoWebServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatórioDeProdutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mercaFácilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendasLojasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mixFiscalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enviarDadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receberDadosToolStripMenuItem;
        private System.Windows.Forms.Panel pnl_pesquisa_lateral;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TextBox txtPesqTreeView;
        private System.Windows.Forms.Button btnAbreFechaPesquisaLateral;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Panel pnlDadosWeb;
        private System.Windows.Forms.Button btnEsconder;
        /// <summary>
        /// Carries the send and receive jobs. RunWorkerAsync gets true to send or false to receive,
        /// DoWork turns that into a number stored in e.Result, and RunWorkerCompleted shows that
        /// number to the user.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.Windows.Forms.Button btn_baixar_boleto;

        public FrmPrincipal()
        {
            // Designer-generated setup that assigns the control fields declared above, none of
            // which has an initializer of its own.
            InitializeComponent();

            // Must come after InitializeComponent, because menuStrip1 is null until then and
            // reading its Items earlier would throw NullReferenceException. Only the top-level
            // Items collection is passed, so reaching submenu entries is left to
            // PopulateMenuItemsDictionary.
            PopulateMenuItemsDictionary(menuStrip1.Items);


        }




        #region Botões do menu 

        /// <summary>
        /// Opens the table configuration dialog after the access gate. When ACBrPosPrinter1 is
        /// still null, AbreCaixa runs first, so the dialog is reached only after that call has
        /// returned.
        /// </summary>
        private void MesasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Most handlers below follow this shape: a false result from ValidaNivelAcesso ends
            // the click at once, with no message from this handler and no other side effect.
            if (!ValidaNivelAcesso())
                return;

            // AbreCaixa is skipped whenever ACBrPosPrinter1 already holds an object, so repeated
            // clicks do not repeat that step unless the field has gone back to null.
            if (ACBrPosPrinter1 == null)
                AbreCaixa();
            // ShowDialog blocks this handler until the user closes the dialog. A fresh instance is
            // built on every click, so no state carries over between visits.
            new FrmConfigMesa().ShowDialog();
        }

        /// <summary>
        /// Modal printer dialog behind the access gate. Unlike the tables handler above, no
        /// printer-object check or AbreCaixa call comes before it.
        /// </summary>
        private void ImpressorasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            new FrmImpressoras().ShowDialog();
        }



        private void ToolStripButton2_Click(object sender, EventArgs e)
        {
            // Shows an error-styled message box and returns. There is no access check and no
            // screen opens, whatever the user's rights.
            MessageBox.Show("PRECISA REATIVAR A ROTINA", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Has no access gate, so any user who reaches this item goes straight to AbrirPesquisa.
        /// That call takes nothing from sender or e, so this handler gives it no hint of which item
        /// was clicked.
        /// </summary>
        private void ContasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Also ungated. It has the same direct call as the accounts-payable handler just above.
        /// </summary>
        private void ContasARecebeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Gated, unlike the two accounts handlers above it. Users without access get no search
        /// screen from this item.
        /// </summary>
        private void ChequesRecebidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Same gate-then-search shape as the received-cheques handler.
        /// </summary>
        private void ChequesEmitidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gate-then-search for the cash and current-account item.
        /// </summary>
        private void CaixaContaCorrenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }


        /// <summary>
        /// Gate-then-search for the new billing item. Its body matches the neighbouring cheque
        /// handlers.
        /// </summary>
        private void NovoFaturamentoSaidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// A second receivables handler with a 1 suffix. Like the first one, it is ungated.
        /// </summary>
        private void ContasARecebeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        private void ContasAPagarToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gated search. A lower-case toolStripButton4_Click with the same body appears further
        /// down. C# names are case-sensitive, so the two are distinct methods.
        /// </summary>
        private void ToolStripButton4_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void ToolStripButton5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ungated, in contrast to most toolbar buttons in this file.
        /// </summary>
        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated. ToolBntCaixaContaCorrente_Click_1 further down has the access gate in front of
        /// the same call.
        /// </summary>
        private void ToolBntCaixaContaCorrente_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }


        /// <summary>
        /// C# identifiers are case-sensitive, so this method and seçãoToolStripMenuItem_Click
        /// further down are separate methods with identical bodies. Which one runs depends only on
        /// how the click events are wired.
        /// </summary>
        private void SeçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of grupoToolStripMenuItem_Click. Both gate before searching.
        /// </summary>
        private void GrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of planoDeContasToolStripMenuItem_Click with the same gate.
        /// </summary>
        private void PlanoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }


        /// <summary>
        /// Capitalized twin of famíliaDePreçosToolStripMenuItem_Click.
        /// </summary>
        private void FamíliaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated. The lower-case centroDeCustoToolStripMenuItem_Click checks access before the
        /// same call, so the two paths differ in who gets through.
        /// </summary>
        private void CentroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of localDeEstoqueToolStripMenuItem_Click.
        /// </summary>
        private void LocalDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of corToolStripMenuItem_Click.
        /// </summary>
        private void CorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }


        /// <summary>
        /// Capitalized twin of centroDeReceitasToolStripMenuItem_Click.
        /// </summary>
        private void CentroDeReceitasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of localizaçãoDeProdutoToolStripMenuItem_Click.
        /// </summary>
        private void LocalizaçãoDeProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Uses the positive form of the gate, so the dialog opens only inside the true branch.
        /// This behaves the same as the early-return style. It shows CTablePreco modally instead of
        /// calling AbrirPesquisa, which is what tabelaDePreçosToolStripMenuItem_Click does.
        /// </summary>
        private void TabeLaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ValidaNivelAcesso())
            {
                new CTablePreco().ShowDialog();
            }
        }

        /// <summary>
        /// Opens TributacaoGrupo modally when access is granted. The lower-case
        /// grupoDeTributaçãoToolStripMenuItem_Click is ungated and calls AbrirPesquisa instead.
        /// </summary>
        private void GrupoDeTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ValidaNivelAcesso())
            {
                new TributacaoGrupo().ShowDialog();
            }

        }

        /// <summary>
        /// Ungated. The lower-case livroDeEntradaICMSToolStripMenuItem_Click gates the same call.
        /// </summary>
        private void LivroDeEntradaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Gated twin of livroDeApuraçãoICMSToolStripMenuItem_Click.
        /// </summary>
        private void LivroDeApuraçãoICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated twin of ajusteDeAToolStripMenuItem_Click.
        /// </summary>
        private void AjusteDeAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated. The lower-case livroDeSaidaICMSToolStripMenuItem_Click performs the access
        /// check first.
        /// </summary>
        private void LivroDeSaidaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of bancosToolStripMenuItem_Click.
        /// </summary>
        private void BancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of tipoDeDocumentosToolStripMenuItem_Click.
        /// </summary>
        private void TipoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Named differently from tiposDeDoToolStripMenuItem_Click, but it has the same gate and
        /// call.
        /// </summary>
        private void TiposDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of ramosDeAtividadeToolStripMenuItem_Click.
        /// </summary>
        private void RamosDeAtividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated. The lower-case rotasToolStripMenuItem_Click adds the check.
        /// </summary>
        private void RotasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of empresaToolStripMenuItem_Click.
        /// </summary>
        private void EmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated. Both produtoToolStripMenuItem_Click and produtoToolStripMenuItem1_Click check
        /// access before the same call.
        /// </summary>
        private void ProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search with no lower-case counterpart in this file.
        /// </summary>
        private void OperaçãoFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search; like the fiscal-operation handler, it has no lower-case twin.
        /// </summary>
        private void ImpostosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of alíquotaDeICMSECFToolStripMenuItem_Click.
        /// </summary>
        private void AlíquotaDeICMSECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cFOPToolStripMenuItem_Click.
        /// </summary>
        private void CFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cFOPDevoluçãoToolStripMenuItem_Click.
        /// </summary>
        private void CFOPDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cSTToolStripMenuItem_Click.
        /// </summary>
        private void CSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cESTToolStripMenuItem_Click.
        /// </summary>
        private void CESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of iBPTToolStripMenuItem_Click.
        /// </summary>
        private void IBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of pISCOFINSToolStripMenuItem_Click.
        /// </summary>
        private void PISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cSTPISCOFINSToolStripMenuItem_Click.
        /// </summary>
        private void CSTPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of sPEDGênerosToolStripMenuItem_Click.
        /// </summary>
        private void SPEDGênerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of sPEDTiposToolStripMenuItem_Click.
        /// </summary>
        private void SPEDTiposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of cSTIPIToolStripMenuItem_Click.
        /// </summary>
        private void CSTIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of enquadramentoIPIToolStripMenuItem_Click.
        /// </summary>
        private void EnquadramentoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Capitalized twin of tipoIPIToolStripMenuItem_Click.
        /// </summary>
        private void TipoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the deliveries item.
        /// </summary>
        private void EntregasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Opens FrmManifestoEventos modally instead of calling AbrirPesquisa. The form is fully
        /// qualified with the RETAGUARDA namespace.
        /// </summary>
        private void GerenciadorDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            var form = new RETAGUARDA.FrmManifestoEventos();
            form.ShowDialog();
        }

        private void NfeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gated search for the NFC-e item.
        /// </summary>
        private void NFCeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// One of four fechamento-de-turno handlers in this file. All four gate and then call
        /// AbrirPesquisa.
        /// </summary>
        private void FechamentoDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// This is the only handler in the file that passes an argument, true, to
        /// ValidaNivelAcesso. The cancellation form opens only if the lookup finds at least one
        /// matching nfdados row. With none, the click ends silently.
        /// </summary>
        private void EstornosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso(true))
                return;

            NFDADOSDAO lNFDADOSDAO = new NFDADOSDAO();
            // SQL Server getdate() includes the time, so rows qualify when dtvendimento is at or
            // after the current moment. Program.vEMPRESA_IDS is pasted verbatim into the IN list:
            // "1,3" yields EMPRESA_ID in (1,3). It must therefore already be a comma-separated
            // list of ids.
            lNFDADOSDAO.ExecutarCON($"Select * from nfdados where getdate() <= dtvendimento and tipodoc_fiscal_id = 1  AND EMPRESA_ID in ({Program.vEMPRESA_IDS})");
            // ExecutarCON's result is not captured, so the rows are read back from the same DAO
            // instance through RetornaDataTable.
            if (lNFDADOSDAO.RetornaDataTable().Rows.Count > 0)
            {
                // No row data is handed to the form. The query only decides whether the form
                // opens.
                VENDA_NOTA_SAIDA_CANC f = new VENDA_NOTA_SAIDA_CANC();
                f.ShowDialog();
            }

        }

        /// <summary>
        /// Has two exits. With Program.fechanavisito set, the process ends at once. Otherwise a Yes
        /// opens the backup dialog, and this handler itself neither closes the window nor exits
        /// afterwards.
        /// </summary>
        private void DESLIGARToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.fechanavisito == true)
            {
                // Environment.Exit(0) terminates the process without raising the form's closing
                // events, so FrmPrincipal_FormClosing's question is not asked on this path.
                Environment.Exit(0);
            }
            else
            {
                // Answering No leaves everything running exactly as before.
                if (MessageBox.Show(@"Deseja desligar o sistema ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    new VENDAS.FrmBackupConfigDialog().ShowDialog();
                }
            }
        }
        /// <summary>
        /// Same fechanavisito shortcut as DESLIGAR. Otherwise a Yes restarts the application rather
        /// than opening the backup dialog.
        /// </summary>
        private void FazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.fechanavisito == true)
            {
                Environment.Exit(0);
            }
            else
            {
                if (MessageBox.Show(@"Deseja fazer lOGOFF no sistema ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Application.Restart ends this instance and launches a new one from the same
                    // executable, so the user goes back through whatever startup and login the
                    // program performs.
                    Application.Restart();
                }
            }
        }

        /// <summary>
        /// Same confirm-then-backup-dialog path as DESLIGAR, but without the fechanavisito
        /// shortcut, so the question is always asked first.
        /// </summary>
        private void SairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(@"Deseja fechar o sistema ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                new VENDAS.FrmBackupConfigDialog().ShowDialog();
            }
        }
        /// <summary>
        /// Arranges the MDI children overlapping. Like the two tiling handlers, it has no access
        /// gate.
        /// </summary>
        private void CascataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void LadoALadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TileVertical lines the children up side by side as columns.
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void VerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TileHorizontal stacks the children as rows, one above another.
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void FecharTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns a new array, so closing children inside the loop does not
            // disturb the iteration. A child that cancels its own FormClosing stays open and the
            // loop moves on to the next one.
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }
        }

        /// <summary>
        /// Gated search for the Sintegra generation item.
        /// </summary>
        private void GerarSintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for SPED Fiscal generation.
        /// </summary>
        private void GerarSPEDFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for SPED PIS/COFINS generation.
        /// </summary>
        private void GerarSPEDPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search. pedidosDeCompraToolStripMenuItem1_Click, with the 1 suffix, takes a
        /// different route through loginfornecedor and OpenForm.
        /// </summary>
        private void pedidosDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated by loginfornecedor(1) rather than ValidaNivelAcesso. On success, a new
        /// VENDA_NOTA_ENTRADA(false, true) is hosted through OpenForm in PanelDados at 570 by 525.
        /// </summary>
        private void emissãoDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (loginfornecedor(1))
                OpenForm(new VENDA_NOTA_ENTRADA(false, true), "Entrada de Compras", new Size(570, 525), PanelDados);
        }

        /// <summary>
        /// Shares the loginfornecedor(1) gate and the 570 by 525 size with the purchase-entry
        /// handler above. It differs only in the second constructor flag, false here, and in the
        /// title.
        /// </summary>
        private void pedidosDeCompraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (loginfornecedor(1))
                OpenForm(new VENDA_NOTA_ENTRADA(false, false), "Pedido de Compras", new Size(570, 525), PanelDados);
        }

        /// <summary>
        /// Lower-case product handler. It gates, whereas ProdutoToolStripMenuItem_Click does not.
        /// </summary>
        private void produtoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of SeçãoToolStripMenuItem_Click.
        /// </summary>
        private void seçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of GrupoToolStripMenuItem_Click.
        /// </summary>
        private void grupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for units of measure. It has no capitalized twin.
        /// </summary>
        private void unidadeDeMedidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of LocalizaçãoDeProdutoToolStripMenuItem_Click.
        /// </summary>
        private void localizaçãoDeProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Ungated search. The capitalized GrupoDeTributaçãoToolStripMenuItem_Click instead gates
        /// and opens TributacaoGrupo.
        /// </summary>
        private void grupoDeTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of FamíliaDePreçosToolStripMenuItem_Click.
        /// </summary>
        private void famíliaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of LocalDeEstoqueToolStripMenuItem_Click.
        /// </summary>
        private void localDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search. The similarly named TabeLaDePreçosToolStripMenuItem_Click opens
        /// CTablePreco instead.
        /// </summary>
        private void tabelaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CorToolStripMenuItem_Click.
        /// </summary>
        private void corToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for substances. It has only this lower-case form.
        /// </summary>
        private void substânciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for bank current accounts.
        /// </summary>
        private void contasCorrentesBancáriasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of PlanoDeContasToolStripMenuItem_Click.
        /// </summary>
        private void planoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated, unlike the capitalized CentroDeCustoToolStripMenuItem_Click.
        /// </summary>
        private void centroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CentroDeReceitasToolStripMenuItem_Click.
        /// </summary>
        private void centroDeReceitasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the history item.
        /// </summary>
        private void históricoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of TipoDeDocumentosToolStripMenuItem_Click.
        /// </summary>
        private void tipoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated, unlike the capitalized RotasToolStripMenuItem_Click.
        /// </summary>
        private void rotasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of RamosDeAtividadeToolStripMenuItem_Click.
        /// </summary>
        private void ramosDeAtividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for terminals.
        /// </summary>
        private void terminaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of EmpresaToolStripMenuItem_Click.
        /// </summary>
        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of AlíquotaDeICMSECFToolStripMenuItem_Click.
        /// </summary>
        private void alíquotaDeICMSECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CFOPToolStripMenuItem_Click.
        /// </summary>
        private void cFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CFOPDevoluçãoToolStripMenuItem_Click.
        /// </summary>
        private void cFOPDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CSTToolStripMenuItem_Click.
        /// </summary>
        private void cSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CESTToolStripMenuItem_Click.
        /// </summary>
        private void cESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of IBPTToolStripMenuItem_Click.
        /// </summary>
        private void iBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of PISCOFINSToolStripMenuItem_Click.
        /// </summary>
        private void pISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CSTPISCOFINSToolStripMenuItem_Click.
        /// </summary>
        private void cSTPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of SPEDGênerosToolStripMenuItem_Click.
        /// </summary>
        private void sPEDGênerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of SPEDTiposToolStripMenuItem_Click.
        /// </summary>
        private void sPEDTiposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Same body as TiposDoToolStripMenuItem_Click under a longer name.
        /// </summary>
        private void tiposDeDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the IBPT types item. It sits alongside the two IBPT handlers above.
        /// </summary>
        private void tiposIBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of BancosToolStripMenuItem_Click.
        /// </summary>
        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of CSTIPIToolStripMenuItem_Click.
        /// </summary>
        private void cSTIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of EnquadramentoIPIToolStripMenuItem_Click.
        /// </summary>
        private void enquadramentoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of TipoIPIToolStripMenuItem_Click.
        /// </summary>
        private void tipoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated, whereas the capitalized LivroDeEntradaICMSToolStripMenuItem_Click is not.
        /// </summary>
        private void livroDeEntradaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;
            AbrirPesquisa();
        }

        /// <summary>
        /// Gated, whereas the capitalized LivroDeSaidaICMSToolStripMenuItem_Click is not.
        /// </summary>
        private void livroDeSaidaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of LivroDeApuraçãoICMSToolStripMenuItem_Click.
        /// </summary>
        private void livroDeApuraçãoICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Lower-case twin of AjusteDeAToolStripMenuItem_Click.
        /// </summary>
        private void ajusteDeAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the products report item.
        /// </summary>
        private void produtosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the management report item.
        /// </summary>
        private void gerencialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the financial report item.
        /// </summary>
        private void financeiroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void tool_config_Click(object sender, EventArgs e)
        {
            // The only check here is Program.vEmpFinalidade, and ValidaNivelAcesso is not called.
            // When that flag is false, Form_Empresas is hosted at 250 by 200. When it is true, the
            // click does nothing.
            if (!Program.vEmpFinalidade) OpenForm(new Form_Empresas(), "Códigos de Controle", new Size(250, 200), PanelDados);
        }

        /// <summary>
        /// Clicking the menu header itself runs this handler. After the gate it shows AbreAjudar
        /// modally rather than searching.
        /// </summary>
        private void fERRAMENTASToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbreAjudar fAbreAjudar = new AbreAjudar();
            fAbreAjudar.ShowDialog();
        }

        private void dESLIGARToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the capitalized handler with null arguments. That handler never reads
            // sender or e, so the result is the same as clicking the other item.
            DESLIGARToolStripMenuItem_Click(null, null);
        }

        private void fazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same null-argument forwarding, to the capitalized logoff handler, including its
            // fechanavisito shortcut.
            FazerLogOFFToolStripMenuItem_Click(null, null);
        }

        private void sairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the capitalized exit handler, which always asks before showing the
            // backup dialog.
            SairDoSistemaToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Lower-case twin of FechamentoDeTurnoToolStripMenuItem_Click.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the backup configuration item.
        /// </summary>
        private void configuraçãoDeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for clients. The clientes report handler further down has the same shape.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for suppliers.
        /// </summary>
        private void fornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for employees, one of three employee-named handlers that all gate.
        /// </summary>
        private void funcionáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for manufacturers.
        /// </summary>
        private void fabricanteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for carriers.
        /// </summary>
        private void transportadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for issuers.
        /// </summary>
        private void emitenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the current inventory item. The retroactive item that follows is
        /// handled the same way.
        /// </summary>
        private void atualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Same gate and call as the current-inventory handler above.
        /// </summary>
        private void retroativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for payment forms.
        /// </summary>
        private void pagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for payment conditions.
        /// </summary>
        private void condiçãoDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for payment places.
        /// </summary>
        private void locaisDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for card brands. bandeiraDoCartãoToolStripMenuItem_Click further down has
        /// the same body.
        /// </summary>
        private void bandeiraDeCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated. It hosts FORMS.CONVENIO_PESSOAS.CONVENIOS through OpenForm at 550 by 450 rather
        /// than calling AbrirPesquisa.
        /// </summary>
        private void convêniosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            OpenForm(new FORMS.CONVENIO_PESSOAS.CONVENIOS(), "Convênios", new Size(550, 450), PanelDados);
        }

        /// <summary>
        /// Third fechamento-de-turno handler. fechamentoDeTurnoToolStripMenuItem1_Click_1 further
        /// down repeats it under a _1 suffix.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the analytic accounts-payable report. The synthetic variant that
        /// follows is identical in code.
        /// </summary>
        private void contasAPagarAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Same gate and call as its analytic sibling.
        /// </summary>
        private void contasAPagarSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Analytic receivables report. The code matches the synthetic handler below.
        /// </summary>
        private void contasAReceberAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Synthetic receivables report with the same gate.
        /// </summary>
        private void contasAReceberSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Analytic received-cheques report.
        /// </summary>
        private void chequesRecebidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Synthetic received-cheques report.
        /// </summary>
        private void chequesRecebidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Analytic issued-cheques report.
        /// </summary>
        private void chequesEmitidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Synthetic issued-cheques report.
        /// </summary>
        private void chequesEmitidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the client listing report.
        /// </summary>
        private void clientesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the supplier listing report.
        /// </summary>
        private void fornecedoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the issuer listing report.
        /// </summary>
        private void emitentesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the carrier listing report.
        /// </summary>
        private void transportadoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the manufacturer listing report.
        /// </summary>
        private void fabricantesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the employee listing report.
        /// </summary>
        private void funcionáriosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the single-employee item.
        /// </summary>
        private void funcionárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for access logins.
        /// </summary>
        private void loginDeAcessoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for user groups.
        /// </summary>
        private void grupoDeUsuáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for salespeople.
        /// </summary>
        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for technicians.
        /// </summary>
        private void técnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the remittance/return generation item.
        /// </summary>
        private void gerarRemessaRetornoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for the NFC-e sales monitoring item.
        /// </summary>
        private void monitoramentoDeVendasNFCEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for shift closing by operation.
        /// </summary>
        private void fechamentoDeTurnoOperaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        /// <summary>
        /// Gated search for TEF transactions.
        /// </summary>
        private void transaçõesTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void conferênciaDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null Program.ECF stops here with a message. That is the only precondition, since
            // no access gate runs before CONFERENCIA_CAIXA opens modally.
            if (Program.ECF == null) { MessageBox.Show("PDV não foi configurado no login !"); return; }
            new CONFERENCIA_CAIXA().ShowDialog();
        }

        private void cargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the load item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void manifestaçãoDeNotasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Hosts CONSULTADISTDFE(false) at 595 by 390 after the gate, instead of calling
            // AbrirPesquisa.
            OpenForm(new CONSULTADISTDFE(false), "Manifestação de Notas", new Size(595, 390), PanelDados);
        }

        private void emissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the emission item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void validaçãoSpedPISCOFINSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RETAGUARDA.RELATORIOS.INSPECAO_SPED_PISCOFINS teste = new RETAGUARDA.RELATORIOS.INSPECAO_SPED_PISCOFINS();
            // Runs the inspection synchronously on the UI thread, with two fixed file-system paths
            // and false, and with no access gate. The window cannot respond until ExecInspecao
            // returns.
            teste.ExecInspecao("c:\\AuditoriaNotepad", "C:\\diamanteretaguarda\\SpedEFDContribuicoes.txt", false);
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Fourth fechamento-de-turno handler, a _1-suffixed copy of
        /// fechamentoDeTurnoToolStripMenuItem1_Click.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void cargaBalançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for scale load.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void documentosSATNFCEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the click with a message only. No gate runs and nothing opens.
            MessageBox.Show("Não implementado !");
        }

        /// <summary>
        /// Lower-case twin of ToolStripButton4_Click.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void etiquetasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for labels.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void FrmPosMain_Activated(object sender, EventArgs e)
        {
            // Alternates on each run: ActiveCaption becomes White, and any other colour becomes
            // ActiveCaption. Starting from ActiveCaption, the first activation gives White and the
            // second gives ActiveCaption again.
            statusStrip1.BackColor = statusStrip1.BackColor == SystemColors.ActiveCaption ? Color.White : SystemColors.ActiveCaption;
        }

        private void balançoRecontagemDeEstoquuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for stock balance recount.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void planoDeContasContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the accounting chart of accounts.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void centroDeCustoContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the accounting cost centre.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void inventárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Gated search for the second inventory item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the opening ICMS credit balance entry.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void ToolStripButton6_Click(object sender, EventArgs e)
        {
            // Gated search from the sixth toolbar button.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            // Gated search for the item stored in the toolStripMenuItem21 field, which is declared
            // as a separator.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void devoluçãoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for sales returns.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void auditoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for auditing.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void livroDeApuraçãoPÍSCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the PIS/COFINS ledger.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void entregadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for delivery drivers.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void contaCorrenteExtratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the current-account statement.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void FrmPrincipal_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, which WinForms raises each time the window regains focus.
            // Switching away and back therefore starts another thread while earlier ones may still
            // be sleeping. A new Thread is a foreground thread by default, so it keeps the process
            // alive until Aguarde returns.
            Thread t = new Thread(new ThreadStart(this.Aguarde));
            t.Start();
        }


        /// <summary>
        /// Runs on the worker thread started by FrmPrincipal_Activated. It waits, totals open
        /// overdue DUPLICATA values, and opens FrmSignalRCient when that total exceeds 20.
        /// </summary>
        private void Aguarde()
        {
            // Delays the check three seconds after activation. Only this worker thread waits; the
            // UI thread is not held.
            System.Threading.Thread.Sleep(3000);
            DUPLICATADAO lDUPLICATADAO = new DUPLICATADAO();
            // Per row it adds VLRTOTAL and VLR_1 and subtracts VLRPAGO, with nulls counted as 0.
            // Only unreceived rows due by now with ALTERAR = 0 count. For example, 100 + 5 - 80
            // gives 25.00. The alias soma is read as SOMA because DataTable column lookup falls
            // back to a case-insensitive match.
            lDUPLICATADAO.ExecutarCON("SELECT convert(numeric(15,2),sum(COALESCE(VLRTOTAL,0)+COALESCE(VLR_1,0)-COALESCE(VLRPAGO,0))) as soma FROM DUPLICATA where (recebido is null) and (vencimento <=getdate()) and ALTERAR=0");
            // An aggregate without GROUP BY returns exactly one row, so this count test passes
            // whenever the query itself runs.
            if (lDUPLICATADAO.RetornaDataTable().Rows.Count > 0)
                if (Convert.ToDecimal(lDUPLICATADAO.RetornaDataTable().Rows[0]["SOMA"]) > 20)
                {
                    // The threshold is strict: a total of exactly 20.00 does not open the dialog,
                    // while 20.01 does. ShowDialog blocks this worker thread, not the UI thread,
                    // until the dialog closes.
                    FrmSignalRCient testeForm = new FrmSignalRCient();
                    testeForm.ShowDialog();
                    // The six-second pause starts only after the dialog closes, and it just delays
                    // the end of this thread.
                    System.Threading.Thread.Sleep(6000);

                }
        }

        private void contabilToolStripButton1_Click(object sender, EventArgs e)
        {
            // Gated search from the accounting toolbar button.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void produtoSemMovimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for products without movement.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void curvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the ABC curve report.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void margemNegativaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the negative-margin report.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasRemarcaçãoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the price-remarking purchases report. The purchase report handlers
            // that follow all share this shape.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by PIS/COFINS.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by CFOP/CST.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by section/group.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by product.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by supplier.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by payment form.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comprasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases by invoice.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasPSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by section/group. This starts the run of gated sales reports.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasPProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by product.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasPFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by payment form.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by invoice.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by CFOP/CST.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by terminal.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales by PIS/COFINS.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasLucroLíquidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales net profit.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void vendasCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Card sales.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void enviarDeArquivosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the file sending item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for XML import.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void importarTabeLasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for table import.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void atualizarTabelasSPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the SPED table update.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void manifestoEletrônicoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the electronic document manifest.
            // manifestoEletrônicoToolStripMenuItem1_Click below is an identical copy.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void manifestoEletrônicoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same gate and call as the manifest handler above.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void mapaResumoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the summary map report.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void OSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the OS item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void cargaMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ungated. It calls AbrirPesquisa directly, like the handful of other unchecked items.
            AbrirPesquisa();
        }

        private void emissãoDeOrçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the quote emission item.
            AbrirPesquisa();
        }

        private void conhecimentoDeFreteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Saves through CRONHECIMENTODAO directly after the gate. No form opens and no
            // confirmation follows, so a click triggers the save immediately.
            new CRONHECIMENTODAO().SalvarCRONHECIMENTO();
        }

        private void romaneioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void videoAulasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // No access gate. The address is parsed into a Uri first, so a malformed string would
            // throw UriFormatException before Process.Start runs. AbsoluteUri then passes on the
            // normalized form.
            System.Uri uri = new System.Uri("https://treinamento.example/videoaulas");
            System.Diagnostics.Process.Start(uri.AbsoluteUri);
        }

        private void gerarEnviarArquivoECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the ECF file generation and sending item.
            AbrirPesquisa();
        }

        private void cartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for discount cards.
            AbrirPesquisa();
        }
        private void produtosCartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for discount-card products.
            AbrirPesquisa();
        }

        private void promoçãoSemanalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the weekly promotion.
            AbrirPesquisa();
        }

        private void ToolStripButton8_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search from the eighth toolbar button.
            AbrirPesquisa();
        }

        private void vendaCartõesRegistro1600ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for card sales under register 1600.
            AbrirPesquisa();
        }

        private void nCMsNãoTributadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for non-taxed NCMs.
            AbrirPesquisa();
        }

        private void importarVendasTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for TXT sales import. The SIAC import submenu handlers below use
            // FormSICONFIS instead.
            AbrirPesquisa();
        }

        private void emissãoDeNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the note emission item.
            AbrirPesquisa();
        }

        private void sNGPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for SNGPC.
            AbrirPesquisa();
        }

        private void relatórioDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the sales report.
            AbrirPesquisa();
        }

        private void emissãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;
            // Gated search for the second emission item.
            AbrirPesquisa();
        }

        private void conhecimentoDeFreteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search. The unsuffixed conhecimentoDeFreteToolStripMenuItem_Click saves
            // directly through the DAO instead.
            AbrirPesquisa();
        }

        private void gerenciadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the manager item.
            AbrirPesquisa();
        }

        private void gerenciadorDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the boleto manager.
            AbrirPesquisa();
        }

        private void inventárioToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the third inventory item.
            AbrirPesquisa();
        }

        private void movimentoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the second movement item.
            AbrirPesquisa();
        }

        private void remessaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for remittance.
            AbrirPesquisa();
        }

        private void farmáciaPopularToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the popular pharmacy item.
            AbrirPesquisa();
        }

        private void fluxoDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for cash flow.
            AbrirPesquisa();
        }

        private void resumoFinanceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the financial summary.
            AbrirPesquisa();
        }

        private void sugestãoDeComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for purchase suggestions.
            AbrirPesquisa();
        }

        private void geradorNFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the NFF generator.
            AbrirPesquisa();
        }

        /// <summary>
        /// Gated copy of the ungated ToolBntCaixaContaCorrente_Click.
        /// </summary>
        private void ToolBntCaixaContaCorrente_Click_1(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void replicaçãoDeUsuáriosPorFilialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for replicating users per branch.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void transferênciasEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for stock transfers.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void informativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for the informational item.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void comissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated search for commissions.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void reajusteDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Hosts REAJUSTE_PRECO at 610 by 420 after the gate, instead of searching.
            OpenForm(new FORMS.PRODUTOS.REAJUSTE_PRECO(), "ALTERAÇÃO DE PREÇOS .: REAJUSTE", new Size(610, 420), PanelDados);
        }

        private void importaçãoExportaçãoDeProdutostxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for TXT product import/export.
            AbrirPesquisa();
        }

        private void enviarMovimentoAtualizarTabelasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for sending movement and updating tables.
            AbrirPesquisa();
        }

        private void movimentaçãoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for stock movement.
            AbrirPesquisa();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ToolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        private void cargaDeProdutosTerminalDeConsultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the product load to query terminals.
            AbrirPesquisa();
        }

        private void configuraçãoDaPontaLocalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the local-endpoint configuration.
            AbrirPesquisa();
        }

        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;
        }

        /// <summary>
        /// Raised for every close attempt. A Yes shows the backup dialog and the close then
        /// continues. A No also lets it continue, because e.Cancel is never set. The answer only
        /// decides whether the backup dialog appears.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show(@"Deseja desligar o sistema ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                new VENDAS.FrmBackupConfigDialog().ShowDialog();
            }
        }

        private void consultasAvançadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for advanced queries.
            AbrirPesquisa();
        }

        private void agendaTelefônicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the phone book.
            AbrirPesquisa();
        }

        private void vendasDepartamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for sales by department.
            AbrirPesquisa();
        }

        private void relátorioDeCobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the collection report.
            AbrirPesquisa();
        }

        private void parametrosDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for system parameters.
            AbrirPesquisa();

        }

        private void baixarBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // After the gate, BAIXARBOLETODUPLICATA is hosted at 1200 by 700 and AbrirPesquisa
            // then runs as well, in that order. btn_baixar_boleto_Click opens the same form
            // without that second call.
            OpenForm(new FORMS.FINANCAS.BANCOS_BOLETOS.BAIXARBOLETODUPLICATA(), "Baixa de boletos do banco", new Size(1200, 700), PanelDados);

            AbrirPesquisa();
        }

        private void neoGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No gate. Show, unlike ShowDialog, returns immediately, so each click creates another
            // independent FrmPosMesas window.
            RETAGUARDA.PREVENDA.FrmPosMesas frmPosMesas = new RETAGUARDA.PREVENDA.FrmPosMesas();
            frmPosMesas.Show();
        }

        private void setorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the sector item.
            AbrirPesquisa();
        }

        private void guiasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for guides.
            AbrirPesquisa();
        }

        private void acompanhamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for accompaniments.
            AbrirPesquisa();
        }

        private void perdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for losses.
            AbrirPesquisa();
        }

        private void comparativoComprasVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the purchases-versus-sales comparison.
            AbrirPesquisa();
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the item stored in the toolStripMenuItem11 field.
            AbrirPesquisa();
        }

        private void codigoSuperiorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the parent-code item.
            AbrirPesquisa();
        }

        private void produtoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Third product handler. It gates just as produtoToolStripMenuItem_Click does.
            AbrirPesquisa();
        }

        private void formasDePagamentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for payment forms, alongside pagamentoToolStripMenuItem_Click.
            AbrirPesquisa();
        }

        private void impressorasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search. The capitalized ImpressorasToolStripMenuItem_Click opens
            // FrmImpressoras directly instead.
            AbrirPesquisa();
        }

        private void bandeiraDoCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same body as bandeiraDeCartãoToolStripMenuItem_Click.
            AbrirPesquisa();
        }

        private void tipoDeCréditoPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for PIS/COFINS credit types.
            AbrirPesquisa();
        }

        private void dREToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the DRE report.
            AbrirPesquisa();
        }

        private void ferramentasBackupESPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the backup and SPED tools.
            AbrirPesquisa();
        }

        private void estoqueNãoConsolidadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for non-consolidated stock.
            AbrirPesquisa();
        }

        private void atualizarProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for product updates.
            AbrirPesquisa();
        }

        private void importaçãoSpedPisCofinsFilialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for branch SPED PIS/COFINS import.
            AbrirPesquisa();
        }

        private void restaurarBackupDeAntigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for restoring an old backup.
            AbrirPesquisa();
        }

        private void créditoPressumidoEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for presumed stock credit.
            AbrirPesquisa();
        }

        private void deletarInventárioMensalPorta1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for deleting the monthly inventory.
            AbrirPesquisa();
        }

        private void reprocessaSpedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for SPED reprocessing.
            AbrirPesquisa();
        }

        private void anyDeskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No gate. Process.Start on a fixed executable path throws Win32Exception when that
            // file is absent.
            Process.Start(@"c:\diamanteretaguarda\AnyDesk.exe");
        }

        private void zerarEstoqueBalançoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for zeroing stock for a balance.
            AbrirPesquisa();
        }

        private void recontagemDeEstoqueManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for manual stock recount.
            AbrirPesquisa();
        }

        private void alteraçãoDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for price changes. reajusteDePreçosToolStripMenuItem_Click opens
            // REAJUSTE_PRECO directly instead.
            AbrirPesquisa();
        }

        private void reservaDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for stock reservation.
            AbrirPesquisa();
        }

        private void validadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for expiry dates.
            AbrirPesquisa();
        }

        private void produçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated by loginfornecedor(2). It uses the three-argument VENDA_NOTA_ENTRADA(false,
            // true, true), which matches the purchase-entry flags plus a third true, at the same
            // 570 by 525 size.
            if (loginfornecedor(2))
                OpenForm(new VENDA_NOTA_ENTRADA(false, true, true), "Produção de Entrada Interna", new Size(570, 525), PanelDados);
        }

        private void balançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the scale item.
            AbrirPesquisa();
        }

        private void geralToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Hosts FormTEFNFC at 1050 by 440 after the gate.
            OpenForm(new FormTEFNFC(), "Fechamento de Caixa - Cartão", new Size(1050, 440), PanelDados);
        }

        private void tributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void padrãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // The four SIAC import handlers share the title and the 553 by 230 size. They differ
            // only in the integer passed to FormSICONFIS: 1 here, then 2, 3 and 4.
            OpenForm(new FormSICONFIS(1), "Importação de Vendas - TXT SIAC", new Size(553, 230), PanelDados);
        }

        private void com4PreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same as the default import, with FormSICONFIS(2).
            OpenForm(new FormSICONFIS(2), "Importação de Vendas - TXT SIAC", new Size(553, 230), PanelDados);
        }

        private void porTipoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same again, with FormSICONFIS(3).
            OpenForm(new FormSICONFIS(3), "Importação de Vendas - TXT SIAC", new Size(553, 230), PanelDados);
        }

        private void vendasComGTINInválidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same again, with FormSICONFIS(4). The title does not distinguish it from the other
            // three.
            OpenForm(new FormSICONFIS(4), "Importação de Vendas - TXT SIAC", new Size(553, 230), PanelDados);
        }

        private void cotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for quotations.
            AbrirPesquisa();
        }

        private void planoDeContasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Second chart-of-accounts handler with the 1 suffix. Its code matches the other two.
            AbrirPesquisa();
        }

        private void departamentoSetorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for department/sector.
            AbrirPesquisa();
        }

        private void configACBrLibToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the library configuration.
            AbrirPesquisa();
        }

        private void tabelaFormasDePagamentoNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the NF-e payment-form table.
            AbrirPesquisa();
        }

        private void transportadoraPadraoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Message only, with no gate, like the third-party import handler that follows.
            MessageBox.Show("Rotina indisponível !");
        }

        private void importarDeDeTerceirosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Message only, with the same text as the default carrier handler above.
            MessageBox.Show("Rotina indisponível !");
        }

        private void tabelaANPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the ANP table.
            AbrirPesquisa();

        }

        private void txt_consulta_rapida_TextChanged(object sender, EventArgs e)
        {

        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search from the tenth toolbar button.
            AbrirPesquisa();
        }

        private void listagemComPreçoDeCustoVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the cost/sale price listing.
            AbrirPesquisa();
        }

        private void mercafacilXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the XML variant of this integration.
            AbrirPesquisa();
        }



        private void geradorPessoasCLIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the client generator item.
            AbrirPesquisa();
        }

        private void gerenciadorDeMesasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search. The _Click_1 variant below opens FrmPosMesas directly and ungated.
            AbrirPesquisa();
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void tool_produto_Click(object sender, EventArgs e)
        {

        }

        private void appCalleLixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for this app integration.
            AbrirPesquisa();
        }

        private void pedidosCNPQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the CNPQ orders item.
            AbrirPesquisa();
        }

        private void cargaInicialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the initial load.
            AbrirPesquisa();
        }

        private void gerarQRCODEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for QR code generation.
            AbrirPesquisa();
        }

        private void ferramentaDeArrastoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the drag tool.
            AbrirPesquisa();
        }

        private void vendasClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for sales by client.
            AbrirPesquisa();
        }

        private void atualizarTributacaçãoWebServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No gate. The update runs synchronously on the UI thread for Program.vEMPRESA_ID
            // alone, not for the vEMPRESA_IDS list used by the reversal lookup.
            RegimeBLL lRegimeBLL = new RegimeBLL();
            lRegimeBLL.AtualizarTributacaoWebService(Program.vEMPRESA_ID);
            // Shown only after AtualizarTributacaoWebService returns. If that call throws, the
            // exception leaves the handler before this line runs.
            MessageBox.Show($"TRIBUTAÇÃO ATUALIZADA ! {Environment.NewLine}Previa de 90% dos produtos", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void relatórioDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for the product report.
            AbrirPesquisa();
        }

        private void mercaFácilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Gated search for this integration's main item.
            AbrirPesquisa();
        }

        private void vendasLojasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated by loginfornecedor(3). It hosts RELATORIO_LOJA at 1050 by 440, the same size
            // as the card-closing screen.
            if (loginfornecedor(3))
                OpenForm(new RELATORIO_LOJA(), "Relatório de Lojas", new Size(1050, 440), PanelDados);
        }

        private void mixFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // loginfornecedor is called with no argument here, unlike the 1, 2 and 3 used
            // elsewhere. RELATORIO_MIXFISCAL opens at 570 by 525.
            if (loginfornecedor())
                OpenForm(new RELATORIO_MIXFISCAL(), "Mix Fiscal", new Size(570, 525), PanelDados);
        }

        private void devoluçãoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Gated by loginfornecedor(1), like purchase entry. It uses VENDA_NOTA_ENTRADA(true,
            // false) and a shorter 500 height.
            if (loginfornecedor(1))
                OpenForm(new VENDA_NOTA_ENTRADA(true, false), "Devolução", new Size(570, 500), PanelDados);
        }

        private void enviarDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // The connection dialog must return OK. Any other result, such as closing it, ends the
            // click without starting the worker.
            if (new RETAGUARDA.FrmConectPoolConfigDialog().ShowDialog() == DialogResult.OK)
            {
                // RunWorkerAsync throws InvalidOperationException while backgroundWorker1 is still
                // busy with an earlier send or receive, since it allows only one run at a time.
                backgroundWorker1.RunWorkerAsync(true);
            }
        }

        private void receberDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same connection dialog requirement as sending, before the worker starts in receive
            // mode.
            if (new RETAGUARDA.FrmConectPoolConfigDialog().ShowDialog() == DialogResult.OK)
            {
                // false selects the receive branch in DoWork. The same one-run-at-a-time rule
                // applies.
                backgroundWorker1.RunWorkerAsync(false);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls. Everything it needs comes from
        /// e.Argument, and its output goes back through e.Result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            var numnfctMax = 0;

            // The boxed argument from RunWorkerAsync selects the direction. The unboxing cast
            // requires a bool, which both callers pass.
            if ((bool)e.Argument == true)
            {
                // Only EnviarNotas supplies the reported number. The mix and load updates run
                // afterwards, and their results are not kept.
                numnfctMax = new ENVIA_RECEBE_NOTAS().EnviarNotas();
                new ENVIA_RECEBE_MIX().EnvioAtualizacaoMix();

                // Four table identifiers from ClassSqlTabela, cast to long because
                // EnviarAtualizacao_Carga takes a long array.
                long[] duploenvio = new long[4] { (long)POJOS.AppLorbemexVenda.ClassSqlTabela.LoadTableProduto, (long)POJOS.AppLorbemexVenda.ClassSqlTabela.loadt_Bandeira, (long)POJOS.AppLorbemexVenda.ClassSqlTabela.loadt_ECF_ImpressoraTouch, (long)POJOS.AppLorbemexVenda.ClassSqlTabela.LoadTableProdutoGrupo };
                new ENVIA_RECEBE_AtualizacaoCarga().EnviarAtualizacao_Carga(duploenvio);
            }
            else
                numnfctMax = new ENVIA_RECEBE_NOTAS().ReceberNotas();
            // Passed to RunWorkerCompleted as e.Result, holding whichever of EnviarNotas or
            // ReceberNotas ran.
            e.Result = numnfctMax;

        }

        /// <summary>
        /// Raised after DoWork on the thread that started the worker, here the UI thread, so the
        /// message box is owned by that thread.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If DoWork ended in an exception, e.Error holds it and reading e.Result throws
            // TargetInvocationException instead of showing a number.
            MessageBox.Show($"Ultima NFCE Recebida {e.Result}");
        }

        private void enviarArquivoECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            // Gated search from the ninth toolbar button.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void toolStripStatusLabel3_Click(object sender, EventArgs e)
        {

        }

        private void gerenciadorDeMesasToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Ungated and non-modal, the same as neoGridToolStripMenuItem_Click. Each click opens
            // another FrmPosMesas.
            RETAGUARDA.PREVENDA.FrmPosMesas frmPosMesas = new RETAGUARDA.PREVENDA.FrmPosMesas();
            frmPosMesas.Show();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Gated search from the seventh toolbar button.
            if (!ValidaNivelAcesso())
                return;

            AbrirPesquisa();
        }

        private void btn_baixar_boleto_Click(object sender, EventArgs e)
        {
            if (!ValidaNivelAcesso())
                return;

            // Same gate and hosted BAIXARBOLETODUPLICATA form at 1200 by 700 as the menu version,
            // but no AbrirPesquisa call follows.
            OpenForm(new FORMS.FINANCAS.BANCOS_BOLETOS.BAIXARBOLETODUPLICATA(), "Baixa de boletos do banco", new Size(1200, 700), PanelDados);
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
