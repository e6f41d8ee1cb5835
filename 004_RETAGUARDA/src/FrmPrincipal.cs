using ACBrConfig;
using AutoUpdaterDotNET;
using BLL;
using BLL.BLL;
using BLL.BLO;
using BLL.BLO_Retaguarda;
using CredenciamentoClient;
using DB;
using ESTOQUE;
using FORMS;
using FORMS.FENRETECConsultoriaWEB;
using FORMS.RootClass;
using FORMSPADRAO;
using Integradora.BLL;
using Integradora.POJOS;
using Microsoft.VisualBasic;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        bool achouMenu = false;
        Boolean PressionouBotaoSair;
        Boolean EfetuouBackup;

        Dictionary<ToolStripMenuItem, System.EventHandler> menuItemsAndEvents = new Dictionary<ToolStripMenuItem, System.EventHandler>();
        private bool AcionouEventoClickEsconderPainelWeb = false;
        private Size size_panel_lateral_origenal;
        private Size size_panel_DadosWeb;
        private int currentSearch;
        private int loop;
        private int found;
        private bool carrgegou;

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem cadastroToolStripMenuItem;
        private ToolStripMenuItem janelasToolStripMenuItem;
        private ToolStripMenuItem cascataToolStripMenuItem;
        private ToolStripMenuItem ladoALadoToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem fecharTodosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem produtosToolStripMenuItem;
        private ToolStripMenuItem produtoToolStripMenuItem;
        private ToolStripMenuItem grupoToolStripMenuItem;
        private ToolStripMenuItem seçãoToolStripMenuItem;
        private ToolStripMenuItem unidadeDeMedidaToolStripMenuItem;
        private ToolStripMenuItem localizaçãoDeProdutoToolStripMenuItem;
        private ToolStripMenuItem grupoDeTributaçãoToolStripMenuItem;
        private ToolStripMenuItem famíliaDePreçosToolStripMenuItem;
        private ToolStripMenuItem localDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem tabelaDePreçosToolStripMenuItem;
        private ToolStripMenuItem corToolStripMenuItem;
        private ToolStripMenuItem substânciaToolStripMenuItem;
        private ToolStripMenuItem contasCorrentesBancáriasToolStripMenuItem;
        private ToolStripMenuItem planoDeContasToolStripMenuItem;
        private ToolStripMenuItem centroDeCustoToolStripMenuItem;
        private ToolStripMenuItem centroDeReceitasToolStripMenuItem;
        private ToolStripMenuItem históricoToolStripMenuItem;
        private ToolStripMenuItem tipoDeDocumentosToolStripMenuItem;
        private ToolStripMenuItem rotasToolStripMenuItem;
        private ToolStripMenuItem ramosDeAtividadeToolStripMenuItem;
        private ToolStripMenuItem terminaisToolStripMenuItem;
        private ToolStripMenuItem empresaToolStripMenuItem;
        private ToolStripMenuItem tabelasToolStripMenuItem;
        private ToolStripMenuItem alíquotaDeICMSECFToolStripMenuItem;
        private ToolStripMenuItem cFOPToolStripMenuItem;
        private ToolStripMenuItem cFOPDevoluçãoToolStripMenuItem;
        private ToolStripMenuItem cSTToolStripMenuItem;
        private ToolStripMenuItem cESTToolStripMenuItem;
        private ToolStripMenuItem iBPTToolStripMenuItem;
        private ToolStripMenuItem pISCOFINSToolStripMenuItem;
        private ToolStripMenuItem cSTPISCOFINSToolStripMenuItem;
        private ToolStripMenuItem sPEDGênerosToolStripMenuItem;
        private ToolStripMenuItem sPEDTiposToolStripMenuItem;
        private ToolStripMenuItem tiposDeDoToolStripMenuItem;
        private ToolStripMenuItem bancosToolStripMenuItem;
        private ToolStripMenuItem cSTIPIToolStripMenuItem;
        private ToolStripMenuItem enquadramentoIPIToolStripMenuItem;
        private ToolStripMenuItem tipoIPIToolStripMenuItem;
        private ToolStripMenuItem movimentoToolStripMenuItem;
        private ToolStripMenuItem entradaDeNotasFiscaisdToolStripMenuItem;
        private ToolStripMenuItem pedidosDeCompraToolStripMenuItem;
        private ToolStripMenuItem emissãoDeNotasFiscaisToolStripMenuItem;
        private ToolStripMenuItem entregasToolStripMenuItem;
        private ToolStripMenuItem gerenciadorDeNotasFiscaisToolStripMenuItem;
        private ToolStripMenuItem nfeToolStripMenuItem;
        private ToolStripMenuItem nFCeToolStripMenuItem;
        private ToolStripMenuItem fechamentoDeTurnoToolStripMenuItem;
        private ToolStripMenuItem fINANCEIROToolStripMenuItem;
        private ToolStripMenuItem contasAPagarToolStripMenuItem;
        private ToolStripMenuItem contasARecebeToolStripMenuItem;
        private ToolStripMenuItem chequesRecebidosToolStripMenuItem;
        private ToolStripMenuItem chequesEmitidosToolStripMenuItem;
        private ToolStripMenuItem caixaContaCorrenteToolStripMenuItem;
        private ToolStripMenuItem estornosToolStripMenuItem;
        private ToolStripMenuItem fSCALToolStripMenuItem;
        private ToolStripMenuItem gerarSintegraToolStripMenuItem;
        private ToolStripMenuItem gerarSPEDFiscalToolStripMenuItem;
        private ToolStripMenuItem gerarSPEDPISCOFINSToolStripMenuItem;
        private ToolStripMenuItem ajusteDeAToolStripMenuItem;
        private ToolStripMenuItem livrosFiscaisToolStripMenuItem;
        private ToolStripMenuItem livroDeEntradaICMSToolStripMenuItem;
        private ToolStripMenuItem livroDeSaidaICMSToolStripMenuItem;
        private ToolStripMenuItem livroDeApuraçãoICMSToolStripMenuItem;
        private ToolStripMenuItem rELATÒRIOSToolStripMenuItem;
        private ToolStripMenuItem produtosToolStripMenuItem1;
        private ToolStripMenuItem gerencialToolStripMenuItem;
        private ToolStripMenuItem financeiroToolStripMenuItem1;
        private ToolStripMenuItem dESLIGARToolStripMenuItem;
        private ToolStripMenuItem fazerLogOFFToolStripMenuItem;
        private ToolStripMenuItem sairDoSistemaToolStripMenuItem;
        private ToolStripMenuItem fERRAMENTASToolStripMenuItem;
        private ImageList imageList1;
        private ToolStrip tool_barra_ferramentas;
        private ToolStripButton tool_produto;
        private ToolStripButton tool_cliente;
        private ToolStripButton tool_nfe;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tool_contasreceber;
        private ToolStripButton tool_contaspagar;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tool_config;
        private ToolStripButton tool_desligar;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tool_logoff;
        private ToolStripMenuItem fechamentoDeTurnoToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem contasAPagarAnalíticoToolStripMenuItem;
        private ToolStripMenuItem contasAPagarSintéticoToolStripMenuItem;
        private ToolStripMenuItem contasAReceberAnalíticoToolStripMenuItem;
        private ToolStripMenuItem contasAReceberSintéticoToolStripMenuItem;
        private ToolStripMenuItem chequesRecebidosAnalíticoToolStripMenuItem;
        private ToolStripMenuItem chequesRecebidosSintéticoToolStripMenuItem;
        private ToolStripMenuItem chequesEmitidosAnalíticoToolStripMenuItem;
        private ToolStripMenuItem chequesEmitidosSintéticoToolStripMenuItem;
        private ToolStripMenuItem configuraçãoDeBackupToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem fornecedorToolStripMenuItem;
        private ToolStripMenuItem funcionáriosToolStripMenuItem1;
        private ToolStripMenuItem fabricanteToolStripMenuItem;
        private ToolStripMenuItem transportadorToolStripMenuItem;
        private ToolStripMenuItem emitenteToolStripMenuItem;
        private ToolStripMenuItem inventárioToolStripMenuItem;
        private ToolStripMenuItem atualToolStripMenuItem;
        private ToolStripMenuItem retroativoToolStripMenuItem;
        private ToolStripMenuItem pessoasToolStripMenuItem;
        private ToolStripMenuItem pagamentoToolStripMenuItem;
        private ToolStripMenuItem formasDePagamentoToolStripMenuItem1;
        private ToolStripMenuItem condiçãoDePagamentoToolStripMenuItem;
        private ToolStripMenuItem locaisDePagamentoToolStripMenuItem1;
        private ToolStripMenuItem bandeiraDeCartãoToolStripMenuItem;
        private ToolStripMenuItem convêniosToolStripMenuItem1;
        private ToolStripMenuItem clientesToolStripMenuItem1;
        private ToolStripMenuItem fornecedoresToolStripMenuItem1;
        private ToolStripMenuItem emitentesToolStripMenuItem1;
        private ToolStripMenuItem transportadoresToolStripMenuItem1;
        private ToolStripMenuItem fabricantesToolStripMenuItem1;
        private ToolStripMenuItem funcionáriosToolStripMenuItem2;
        private ToolStripMenuItem funcionárioToolStripMenuItem1;
        private ToolStripMenuItem loginDeAcessoToolStripMenuItem;
        private ToolStripMenuItem grupoDeUsuáriosToolStripMenuItem1;
        private ToolStripMenuItem vendedorToolStripMenuItem;
        private ToolStripMenuItem técnicoToolStripMenuItem;
        private ToolStripMenuItem gerarRemessaRetornoToolStripMenuItem1;
        private ToolStripMenuItem monitoramentoDeVendasNFCEToolStripMenuItem;
        private ToolStripMenuItem fechamentoDeTurnoOperaçãoToolStripMenuItem;
        private ToolStripMenuItem transaçõesTEFToolStripMenuItem;
        private ToolStripMenuItem cargaToolStripMenuItem;
        private ToolStripMenuItem manifestaçãoDeNotasToolStripMenuItem1;
        private ToolStripMenuItem emissãoToolStripMenuItem;
        private ToolStripMenuItem validaçãoSpedPISCOFINSToolStripMenuItem1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton3;
        private ToolStripMenuItem fechamentoDeTurnoPeríodoToolStripMenuItem;
        private ToolStripMenuItem cargaBalançaToolStripMenuItem;
        private ToolStripButton toolStripButton4;
        private ToolStripMenuItem etiquetasToolStripMenuItem;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripMenuItem balançoRecontagemDeEstoquuToolStripMenuItem;
        private ToolStripMenuItem planoDeContasContábilToolStripMenuItem;
        private ToolStripMenuItem centroDeCustoContábilToolStripMenuItem;
        private ToolStripMenuItem inventárioToolStripMenuItem1;
        private ToolStripMenuItem lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem;
        private ToolStripMenuItem auditoriaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem livroDeApuraçãoPÍSCOFINSToolStripMenuItem;
        private ToolStripMenuItem entregadoresToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem contaCorrenteExtratoToolStripMenuItem;
        private ToolStripMenuItem sUPORTEToolStripMenuItem;
        private ToolStripMenuItem tToolStripMenuItem;
        private ToolStripMenuItem teamViewerToolStripMenuItem;
        private ToolStripMenuItem showMyPcToolStripMenuItem;
        private ToolStripMenuItem conciliaçãoCartãoToolStripMenuItem;
        private ToolStripMenuItem tipoDeCréditoPISCOFINSToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem cargaDeProdutosTerminalDeConsultaToolStripMenuItem;
        private ToolStripMenuItem estoqueNãoConsolidadoToolStripMenuItem;
        private ToolStripMenuItem importaçãoSpedPisCofinsFilialToolStripMenuItem;
        private ToolStripMenuItem créditoPressumidoEstoqueToolStripMenuItem;
        private ToolStripMenuItem reprocessaSpedToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem dREToolStripMenuItem;
        private ToolStripMenuItem anyDeskToolStripMenuItem;
        private ToolStripMenuItem zerarEstoqueBalançoToolStripMenuItem;
        private ToolStripMenuItem recontagemDeEstoqueManualToolStripMenuItem;
        private ToolStripMenuItem alteraçãoDePreçoToolStripMenuItem;
        private ToolStripMenuItem reservaDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem indústriaToolStripMenuItem;
        private ToolStripMenuItem produçãoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem geralToolStripMenuItem1;
        private ToolStripMenuItem tributaçãoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem tabelaDePreçosToolStripMenuItem1;
        private ToolStripMenuItem padrãoToolStripMenuItem;
        private ToolStripMenuItem com4PreçosToolStripMenuItem;
        private ToolStripMenuItem porTipoDePreçosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem cargaMobileToolStripMenuItem;
        private ToolStripMenuItem préVendaToolStripMenuItem;
        private ToolStripMenuItem conhecimentoDeFreteToolStripMenuItem;
        private ToolStripMenuItem romaneioToolStripMenuItem;
        private ToolStripMenuItem tREINAMENTOToolStripMenuItem;
        private ToolStripMenuItem videoAulasToolStripMenuItem;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton7;
        private ToolStripMenuItem cartãoDeDescontoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripMenuItem promoçãoToolStripMenuItem1;
        private ToolStripMenuItem produtosCartãoDeDescontoToolStripMenuItem;
        private ToolStripMenuItem promoçãoComboToolStripMenuItem1;
        private ToolStripMenuItem promoçãoSemanalToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem vendaCartõesRegistro1600ToolStripMenuItem;
        private ToolStripMenuItem nCMsNãoTributadosToolStripMenuItem;
        private ToolStripMenuItem romaneioToolStripMenuItem1;
        private ToolStripMenuItem emissãoDeNotaToolStripMenuItem;
        private ToolStripMenuItem sNGPCToolStripMenuItem;
        private ToolStripMenuItem importarXMLToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem veículoToolStripMenuItem;
        private ToolStripMenuItem motoristaToolStripMenuItem;
        private ToolStripMenuItem emissãoToolStripMenuItem1;
        private ToolStripMenuItem conhecimentoDeFreteToolStripMenuItem2;
        private ToolStripMenuItem manifestoEletrônicoDeDocumentosToolStripMenuItem;
        private ToolStripMenuItem gerenciadorToolStripMenuItem;
        private ToolStripMenuItem cteToolStripMenuItem1;
        private ToolStripMenuItem mDFeToolStripMenuItem;
        private ToolStripMenuItem gerenciadorDeBoletoToolStripMenuItem;
        private ToolStripMenuItem tipoDeVendaToolStripMenuItem;
        private ToolStripMenuItem sNGPCToolStripMenuItem1;
        private ToolStripMenuItem médicosToolStripMenuItem;
        private ToolStripMenuItem inventárioToolStripMenuItem3;
        private ToolStripMenuItem movimentoToolStripMenuItem2;
        private ToolStripMenuItem remessaToolStripMenuItem1;
        private ToolStripMenuItem farmáciaPopularToolStripMenuItem;
        private ToolStripMenuItem resumoFinanceiroToolStripMenuItem;
        private ToolStripMenuItem fluxoDeCaixaToolStripMenuItem1;
        private ToolStripMenuItem sugestãoDeComprasToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem comissãoToolStripMenuItem;
        private ToolStripMenuItem transferênciasEstoqueToolStripMenuItem;
        private ToolStripMenuItem informativoToolStripMenuItem;
        private ToolStripMenuItem reajusteDePreçosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem tabelaANPToolStripMenuItem;
        private ToolStripButton toolStripButton9;
        private ToolStripMenuItem validadesToolStripMenuItem;
        private ToolStripMenuItem marcaToolStripMenuItem;
        private ToolStripMenuItem conferênciaDeCaixaToolStripMenuItem;
        private ToolStripMenuItem agendaTelefônicaToolStripMenuItem;
        private ToolStripMenuItem cargosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripButton ctl_dashboard;
        private ToolStripMenuItem ferramentasAdministrativasToolStripMenuItem;
        private ToolStripMenuItem consultasAvançadasToolStripMenuItem;
        private ToolStripMenuItem agendadorDeTarefasToolStripMenuItem;
        private ToolStripMenuItem rotinasInternasToolStripMenuItem;
        private ToolStripMenuItem arquivarXMLToolStripMenuItem;
        private ToolStripMenuItem parceirosToolStripMenuItem;
        private ToolStripMenuItem scannTechToolStripMenuItem1;
        private ToolStripMenuItem sincronizaçãoFENRETECConsultoriaToolStripMenuItem;
        private ToolStripMenuItem importaçãoDeArquivosToolStripMenuItem;
        private ToolStripMenuItem importaçãoExportaçãoDeProdutostxtToolStripMenuItem;
        private ToolStripMenuItem importarVendasTXTToolStripMenuItem;
        private ToolStripMenuItem importarTabeLasToolStripMenuItem;
        private ToolStripMenuItem sPEDToolStripMenuItem;
        private ToolStripMenuItem atualizarTabelasSPEDToolStripMenuItem;
        private ToolStripMenuItem enviarMovimentoAtualizarTabelasToolStripMenuItem;
        private ToolStripMenuItem relatórioDeVendasToolStripMenuItem;
        private ToolStripMenuItem vendasToolStripMenuItem;
        private ToolStripMenuItem vendasCartãoToolStripMenuItem;
        private ToolStripMenuItem vendasLucroLíquidoToolStripMenuItem;
        private ToolStripMenuItem vendasPISCOFINSToolStripMenuItem;
        private ToolStripMenuItem mapaResumoToolStripMenuItem;
        private ToolStripMenuItem vendasTerminalToolStripMenuItem;
        private ToolStripMenuItem vendasCFOPCSTToolStripMenuItem;
        private ToolStripMenuItem vendasNotasFiscaisToolStripMenuItem;
        private ToolStripMenuItem vendasPSeçãoGrupoToolStripMenuItem;
        private ToolStripMenuItem vendasPProdutoToolStripMenuItem;
        private ToolStripMenuItem vendasPFormaDePagamentoToolStripMenuItem;
        private ToolStripMenuItem comprasToolStripMenuItem;
        private ToolStripMenuItem comprasNotasFiscaisToolStripMenuItem;
        private ToolStripMenuItem comprasFormaDePagamentoToolStripMenuItem;
        private ToolStripMenuItem comprasFornecedorToolStripMenuItem;
        private ToolStripMenuItem comprasProdutoToolStripMenuItem;
        private ToolStripMenuItem comprasSeçãoGrupoToolStripMenuItem;
        private ToolStripMenuItem comprasCFOPCSTToolStripMenuItem;
        private ToolStripMenuItem comprasPISCOFINSToolStripMenuItem;
        private ToolStripMenuItem comprasRemarcaçãoDePreçosToolStripMenuItem;
        private ToolStripMenuItem margemNegativaToolStripMenuItem;
        private ToolStripMenuItem curvaABCToolStripMenuItem;
        private ToolStripMenuItem produtoSemMovimentaçãoToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem enviarNotasPContabilidadeToolStripMenuItem;
        private ToolStripButton toolStripButton10;
        private ToolStripMenuItem listagemComPreçoDeCustoVendaToolStripMenuItem;
        private ToolStripMenuItem cotaçãoToolStripMenuItem;
        private ToolStripMenuItem planoDeContasToolStripMenuItem1;
        private ToolStripMenuItem departamentoSetorToolStripMenuItem;
        private ToolStripMenuItem configACBrLibToolStripMenuItem;
        private ToolStripMenuItem vendasDepartamentoToolStripMenuItem;
        private ToolStripMenuItem comparativoComprasVendasToolStripMenuItem;
        private ToolStripMenuItem devoluçãoDeVendaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tabelaFormasDePagamentoNFeToolStripMenuItem;
        private ToolStripMenuItem relátorioDeCobrançaToolStripMenuItem;
        private ToolStripMenuItem parametrosDoSistemaToolStripMenuItem;
        private ToolStripMenuItem baixarBoletoToolStripMenuItem;
        private ToolStripMenuItem neoGridToolStripMenuItem;
        private ToolStripMenuItem gerenciadorDeMesasToolStripMenuItem;
        private ToolStripMenuItem mesasToolStripMenuItem;
        private ToolStripMenuItem impressorasToolStripMenuItem;
        private ToolStripMenuItem setorToolStripMenuItem;
        private ToolStripMenuItem acompanhamentosToolStripMenuItem;
        private ToolStripMenuItem guiasToolStripMenuItem;
        private ToolStripMenuItem vendasProdutoTributaçãoToolStripMenuItem;
        private ToolStripMenuItem validarGTINSEFAZToolStripMenuItem;
        private ToolStripMenuItem perdasToolStripMenuItem;
        private ToolStripMenuItem northToolStripMenuItem;
        private ToolStripMenuItem appCalleLixaToolStripMenuItem;
        private ToolStripMenuItem cargaInicialToolStripMenuItem;
        private ToolStripMenuItem gerarQRCODEToolStripMenuItem;
        private ToolStripMenuItem ferramentaDeArrastoToolStripMenuItem;
        private ToolStripMenuItem vendasClientesToolStripMenuItem;
        private ToolStripMenuItem atualizarTributacaçãoWebServiceToolStripMenuItem;
        private ToolStripMenuItem relatórioDeProdutosToolStripMenuItem;
        private ToolStripMenuItem mercaFácilToolStripMenuItem;
        private ToolStripMenuItem vendasLojasToolStripMenuItem;
        private ToolStripMenuItem mixFiscalToolStripMenuItem;
        private ToolStripMenuItem enviarDadosToolStripMenuItem;
        private ToolStripMenuItem receberDadosToolStripMenuItem;
        private Panel pnl_pesquisa_lateral;
        private TreeView treeView1;
        private TextBox txtPesqTreeView;
        private Button btnAbreFechaPesquisaLateral;
        private Button btnBuscar;
        private ImageList imageList2;
        private Panel pnlDadosWeb;
        private Button btnEsconder;
        private BackgroundWorker backgroundWorker1;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private Button btn_baixar_boleto;
        private ToolStripMenuItem comprasCurvaABCToolStripMenuItem;
        private ToolStripMenuItem comprasXVendasXPerdasToolStripMenuItem;
        private ToolStripMenuItem mercadappToolStripMenuItem;
        private ToolStripMenuItem lançamentosToolStripMenuItem;
        private ToolStripMenuItem produtosEmPromoçãoDoDiaToolStripMenuItem;
        private ToolStripMenuItem transaçõesPIXToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem23;
        private ToolStripMenuItem conciliaçãoBancáriaToolStripMenuItem;
        private ToolStripMenuItem comprasTributaçãoToolStripMenuItem;
        private ToolStripMenuItem listaDeClientesToolStripMenuItem;
        private ToolStripMenuItem clientesSemComprasToolStripMenuItem;
        private ToolStripMenuItem ordemDeServiçoToolStripMenuItem;
        private ToolStripMenuItem orçamentosToolStripMenuItem;
        private ToolStripMenuItem promoçãoScantechToolStripMenuItem;
        private ToolStripMenuItem agendaDeContatosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripMenuItem valeCréditoToolStripMenuItem;
        private ToolStripMenuItem cartãoFidelidadeToolStripMenuItem;
        private ToolStripMenuItem transferenciasToolStripMenuItem;
        private ToolStripMenuItem gradeDeProdutosToolStripMenuItem;
        private ToolStripMenuItem cadastroViaAppToolStripMenuItem;
        private ToolStripMenuItem iMendesToolStripMenuItem;
        private ToolStripMenuItem vendasModeloToolStripMenuItem;
        private ToolStripMenuItem vendasAnualToolStripMenuItem;
        private ToolStripMenuItem reformaTributáriaToolStripMenuItem;

        public FrmPrincipal()
        {
            InitializeComponent();

            Utilidades.FormataDataGridV(this.backgrowDataGridView);
            Utilidades.FormataDataGridV(this.principalDataGridView);
            Utilidades.FormataDataGridV(this.pesqDataGridView);
        }


        #region Click Menu

        //imigo mendes
        private void iMendesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSinosPaulista frmSinosPaulista = new FrmSinosPaulista();
            frmSinosPaulista.Show();
        }

        private void acompanhamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCfgAcompanhamentos frmCfgAcompanhamentos = new FrmCfgAcompanhamentos();
            frmCfgAcompanhamentos.Show();
        }

        private void grupoDeTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmGruposTributacao_V2 tribut = new FrmGruposTributacao_V2();
            tribut.ShowInTaskbar = false;

            MdiLayout("MenuUnidadeMedida", tribut);
        }

        private void usuariosOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmUsuarioOnline usuarioOnline = new FrmUsuarioOnline();
            usuarioOnline.Show();
        }

        private void gerarQRCODEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmGerarQrCode gerarQrCode = new FrmGerarQrCode();
            gerarQrCode.ShowInTaskbar = false;
            gerarQrCode.WindowState = FormWindowState.Normal;
            gerarQrCode.Location = this.Location;

            gerarQrCode.ShowDialog();

        }

        private void planoDeContasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmPlanoContasV2 plan = new FrmPlanoContasV2();
            plan.ShowInTaskbar = false;
            MdiLayout("MenuPlanoContas", plan);
        }

        private void colorirCamposToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            //Buscar menuItems e Eventos no XML - inicio
          
            string XmlMenuItemsAndEvents = BLL_Ecranet.getXmlMenuItemsAndEvents();
            if (XmlMenuItemsAndEvents.Trim().Length != 0)
            {
                if (File.Exists(BLL_INTEGRADORA_TEF.PastaArquivosCripto + "menuItems.xml"))
                    File.Delete(BLL_INTEGRADORA_TEF.PastaArquivosCripto + "menuItems.xml");

                StreamWriter txtMenuItems = new StreamWriter(BLL_INTEGRADORA_TEF.PastaArquivosCripto + "menuItems.xml");
                txtMenuItems.Write(XmlMenuItemsAndEvents);
                txtMenuItems.Close();
            }

            Hashtable tabela;
            OleDbParameter p;
            string sql;
            DataTable menuItems = null;
            bool existemMenusMarcados = false;
            DataView dv;

            using (OleDbConnection conn = XmlDataConnection.getInstance.AbrirConexao())
            {
                tabela = new Hashtable();

                //Se nao existirem menus marcados, habilite o menu financeiro e os menus que estao no grupo financeiro
                sql = "SELECT FUNCAO FROM RETAGUARDA.TBMENUS WHERE " +
                      "RETAGUARDA.TBMENUS.SISTEMA = '2' AND " +
                      "RETAGUARDA.TBMENUS.HABILITADO = 1";

                DataTable dt = PersistenciaUtils.ConsultaGenerico(sql, tabela, conn);

                if (dt.Rows.Count > 0)
                    existemMenusMarcados = true;
            }


            //Buscar menuItems e Eventos no XML - fim

            foreach (ToolStripItem ctr in this.menuStrip1.Items)
                GetAllSubItem(ctr, 0);
        }

        private void GetAllSubItem(ToolStripItem ctrMenu, int nivel)
        {
            ToolStripItemCollection tsmi;
            if (ctrMenu.GetType() == typeof(ToolStripMenuItem))
                tsmi = ((ToolStripMenuItem)ctrMenu).DropDownItems;
            else
                return;


            if (tsmi.Count > 0)
            {
                foreach (ToolStripItem it in tsmi)
                {
                    GetAllSubItem(it, nivel + 1);
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            int i = ucTelaBemVindaGrafico1.TotalContasReceberAtraso;
            ucTelaBemVindaGrafico1.TotalContasReceberAtraso = 33;
        }


        // METODOS INVERSOS CHAMADOS DE OUTROS FORMULARIOS POR PROCESSO CORRELATIVOS A TELA PRINCIPAL
        public void RecuperaMenuSoSuperior()
        {
            // menu superior
            foreach (ToolStripItem ctr in menuStrip1.Items)
                ctr.Visible = true;

            tool_barra_ferramentas.Visible = true;
            MenuToolTrip(true);
        }
        public void EscondeMenuSuperior(Boolean plMantemBarraFerrameta)
        {
            // menu superior
            foreach (ToolStripItem ctr in menuStrip1.Items)
                ctr.Visible = false;

            MenuToolTrip(plMantemBarraFerrameta);
        }
        public void AtivarCasoMenuDentro(Boolean achou)
        {
            achouMenu = achou;
        }
        public void RecuperaMenu()
        {
            foreach (ToolStripItem ctr in this.menuStrip1.Items)
                PercorreMenu(ctr, BLL_Seguranca.getInstance().GrupoUsuarioLogado, true);

            achouMenu = false;

            tool_barra_ferramentas.Visible = true;
            MenuToolTrip(true);
        }

        public void EscondeMenu()
        {
            foreach (ToolStripItem ctr in this.menuStrip1.Items)
                PercorreMenu(ctr, BLL_Seguranca.getInstance().GrupoUsuarioLogado, false);
            achouMenu = false;

            MenuToolTrip(false);
        }
        public void AntendeAberturaMDIMenuLateral(Boolean abreaParaOTelaMenuLateral, string psTextoTelaMenuLateral)
        {
            foreach (ToolStripItem ctMenuStrip in this.menuStrip1.Items)
                PercorreAberturaMDIMenuLateral(ctMenuStrip, BLL_Seguranca.getInstance().GrupoUsuarioLogado, abreaParaOTelaMenuLateral, psTextoTelaMenuLateral);
            achouMenu = false;
        }

        public void RealizarConsultasTelaPrincipal()
        {
            backgrowDataGridView.Visible = true;
            principalDataGridView.Visible = true;
            WaitMessageBox Sobre = new WaitMessageBox();
            Sobre.Max = 10;
            Sobre.Mesage = "Consultando informações!";
            Sobre.Show();
            object[] par = new object[2];
            par[1] = Sobre;
            backgrowDataGridView.Visible = true;
            bool adm = false;
            foreach (int i in BLL_Seguranca.getInstance().GrupoUsuarioLogado.Sistema)
                if (i.Equals(65536))
                    adm = true;
            if (adm)
                ConsultaBack(par);
            else
            {
                par[0] = "selec";
                backgroundWorker1.RunWorkerAsync(par);
            }
        }
        public void EscondeMenu_Adicionar()
        {
            foreach (ToolStripItem ctr in this.menuStrip1.Items)
                PercorreMenu(ctr, BLL_Seguranca.getInstance().GrupoUsuarioLogado, false);
            achouMenu = false;

            MenuToolTrip(false);
        }
        // ate aqui


        //restringir Acessos
        public void PercorreMenu(ToolStripItem ctrMenu, POJOS.Usuario_POJO user, Boolean MostrarmenuSeAcessoPermitido)
        {
            ToolStripItemCollection tsmi;
            if (ctrMenu.GetType() == typeof(ToolStripMenuItem))
                tsmi = ((ToolStripMenuItem)ctrMenu).DropDownItems;
            else
                return;
            if ((tsmi.Count > 0) & !achouMenu)
            {
                foreach (ToolStripItem it in tsmi)
                {
                    if (achouMenu)
                        break;
                    PercorreMenu(it, user, MostrarmenuSeAcessoPermitido);
                }
            }
            else if (!achouMenu)
            {
                string desc_meu = Utilidades.descJunta(ctrMenu.Text);
                int cod = BLL_Seguranca.getInstance().VerificarPermissaoMenu(desc_meu);
                if (this.menuItemsAndEvents.Count == 0) // verifica apenas uma vez a consistencia do hash menu por funcao
                    this.PreenchendoHashMenuFuncaoRetaguarda();

                if (this.menuItemsAndEvents.ContainsKey((ToolStripMenuItem)ctrMenu) && BLL_Seguranca.getInstance().VerificarPermissaoMenu(menuItemsAndEvents[(ToolStripMenuItem)ctrMenu]) == 0 && MostrarmenuSeAcessoPermitido)//so mostra se a funcao esta no hash e a funcao pertence ao grupo de usuario
                {
                    if (e_sub_Item_acesso_Negado((ToolStripMenuItem)ctrMenu))
                    {
                        ((ToolStripMenuItem)ctrMenu).Visible = false;
                        ((ToolStripMenuItem)ctrMenu).Enabled = false;
                    }
                    else if (((ToolStripMenuItem)ctrMenu).Image == null && e_sub_Item((ToolStripMenuItem)ctrMenu))
                        ((ToolStripMenuItem)ctrMenu).Visible = false;
                    else
                    {
                        ((ToolStripMenuItem)ctrMenu).Visible = true;
                        ((ToolStripMenuItem)ctrMenu).Enabled = true;
                    }
                }
                else if (!MostrarmenuSeAcessoPermitido)
                    ((ToolStripMenuItem)ctrMenu).Enabled = true;
                else if (BLL_Seguranca.getInstance().VerificarPermissaoMenu(menuItemsAndEvents[(ToolStripMenuItem)ctrMenu]) != 0) //se a função não existe no menu e diferente de 0 no hash, desabilita o item de menu
                    ((ToolStripMenuItem)ctrMenu).Visible = false;


                if (desc_meu.Equals(user.GrupoUsuario.MenuSuperior.DESCRICAO) || useradm == 1)
                {
                    achouMenu = true;
                }

            }
        }
        public void PercorreAberturaMDIMenuLateral(ToolStripItem ctrMenu, POJOS.Usuario_POJO user, Boolean vlAbreaParaOTelaMenuLateral, string psTextoTelaMenuLateral)
        {
            ToolStripItemCollection tsmi;
            if (ctrMenu.GetType() == typeof(ToolStripMenuItem))
                tsmi = ((ToolStripMenuItem)ctrMenu).DropDownItems;
            else
                return;
            if ((tsmi.Count > 0) & !achouMenu)
            {
                foreach (ToolStripItem it in tsmi)
                {
                    if (achouMenu)
                        break;
                    PercorreAberturaMDIMenuLateral(it, user, vlAbreaParaOTelaMenuLateral, psTextoTelaMenuLateral);
                }
            }
            else if (!achouMenu)
            {
                string desc_meu = Utilidades.descJunta(ctrMenu.Text);
                int cod = BLL_Seguranca.getInstance().VerificarPermissaoMenu(desc_meu);
                if (this.menuItemsAndEvents.Count == 0) // verifica apenas uma vez a consistencia do hash menu por funcao
                    this.PreenchendoHashMenuFuncaoRetaguarda();

                if (this.menuItemsAndEvents.ContainsKey((ToolStripMenuItem)ctrMenu))
                {
                    if ((vlAbreaParaOTelaMenuLateral) && psTextoTelaMenuLateral == ((ToolStripMenuItem)ctrMenu).Text)
                    {
                        ((ToolStripMenuItem)ctrMenu).PerformClick();
                    }
                }


                if (desc_meu.Equals(user.GrupoUsuario.MenuSuperior.DESCRICAO) || useradm == 1)
                {
                    achouMenu = true;
                }

            }
        }
        private bool e_sub_Item_acesso_Negado(ToolStripMenuItem menuItemAux)
        {
            foreach (ToolStripMenuItem menuItem in menuItemAux.DropDownItems.OfType<ToolStripMenuItem>())
            {
                if (this.menuItemsAndEvents.ContainsKey(menuItem) && BLL_Seguranca.getInstance().VerificarPermissaoMenu(menuItemsAndEvents[menuItem]) != 0)//achou item de menu e pertence ao grupo de usuario
                    return true;
                if (e_sub_Item_acesso_Negado(menuItem))
                {
                    return true;
                }
            }
            if (menuItemAux.DropDownItems.Count == 0 && !this.menuItemsAndEvents.ContainsKey(menuItemAux))
                return true;
            return false;
        }

        //vai no subitem caso nao tenha acesso no item de menu em questao.
        private bool e_sub_Item(ToolStripMenuItem menuItemAux)
        {

            foreach (ToolStripMenuItem menuItem in menuItemAux.DropDownItems.OfType<ToolStripMenuItem>())
            {
                if (menuItem.Visible)
                {
                    return true;
                }
                if (e_sub_Item(menuItem))
                {
                    return true;
                }
            }

            return false;
        }


        #endregion

        private void tool_programacao_Click(object sender, EventArgs e)
        {
            try
            {
                FormRedirecionamentoLinks frmRedirecionamentoLinks = new FormRedirecionamentoLinks();
                frmRedirecionamentoLinks.CarregarURL($@"https://web.whatsapp.com/");
                frmRedirecionamentoLinks.Show();
            }
            catch (Exception ex)
            {
                Utilidades.MensagemErroPadrao("Erro ao carregar tela.", ex.Message + " " + ex.StackTrace);
            }
        }

        private void alíquotaDeICMSECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmECF_V2 ecf = new FrmECF_V2();
            ecf.isRetaguarda = true;
            ecf.VarAux = "";
            MdiLayout("MenuAliquotaEcf", ecf);
        }

        private void cFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCFOP_V2 cfop = new FrmCFOP_V2();
            cfop.VarAux = "";
            MdiLayout("MenuCfop", cfop);
        }

        private void cFOPDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCFOPDev_V2 cfopdevV2 = new FrmCFOPDev_V2();
            cfopdevV2.VarAux = "";
            MdiLayout("MenuCfopDevolucao", cfopdevV2);
        }

        private void cSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCST cST = new FrmCST();
            cST.VarAux = "";
            MdiLayout("MenuCst", cST);
        }
        private void iBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmIBPT IBPT = new FrmIBPT();
            MdiLayout("MenuIBPT", IBPT);
        }

        private void pISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmpisCofins pC = new FrmpisCofins();
            MdiLayout("MenuPisCofins", pC);
        }

        private void cSTPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCST_PISCOFINS CST_PC = new FrmCST_PISCOFINS();
            MdiLayout("MenuCstPisCofins", CST_PC);
        }

        private void métodosDePagamentoESPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmFormasDePagamentoSpedV2 p = new FrmFormasDePagamentoSpedV2();
            MdiLayout("MenuPreenchimentoFormasDePagamentoSped", p);
        }

        private void sPEDGênerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSpedGenero SpG = new FrmSpedGenero();
            MdiLayout("MenuSpedGenero", SpG);
        }

        private void sPEDTiposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSPEDTipo stp = new FrmSPEDTipo();
            MdiLayout("MenuSpedTipo", stp);
        }

        private void tiposDeDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmTipoDO Tdo = new FrmTipoDO();
            MdiLayout("MenuTipoDo", Tdo);
        }

        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmBanco_V2 ban = new FrmBanco_V2();
            ban.MdiParent = this;
            ban.Show();
        }

        private void cSTIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCST_IPI CSTIP = new FrmCST_IPI();
            MdiLayout("MenuCstIpi", CSTIP);
        }

        private void enquadramentoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Frm_Enquadramento_IPI Erquad = new Frm_Enquadramento_IPI();
            MdiLayout("MenuEnqIpi", Erquad);
        }

        private void tipoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmTipoIPIV2 Tipo_IPI_V2 = new FrmTipoIPIV2();
            MdiLayout("MenuTipoIpi", Tipo_IPI_V2);
        }

        private void entradaDeNotasFiscaisdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AtivarCasoMenuDentro(true);
            FrmEntradaNotaFiscal_V2 en = new FrmEntradaNotaFiscal_V2();
            en.MdiParent = this.VerificarFormAberto(en);
            en.Show();
            en.registroUnicoToolStripMenuItem.PerformClick();
        }

        private void pedidosDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AtivarCasoMenuDentro(true);
            FrmPedido_V2 pd = new FrmPedido_V2();
            pd.MdiParent = this.VerificarFormAberto(pd);
            pd.Show();
            pd.registroDoMesToolStripMenuItem.PerformClick();
        }

        private void vendasPedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPedidosWeb formPedidosWeb = new FormPedidosWeb();
            formPedidosWeb.ShowInTaskbar = false;
            MdiLayout("VendasemPedidoWeb", formPedidosWeb);
        }

        public Tela_publicidade Frm_tela_publicidadeAberto = null;

        public void AbreTela_publicidade()
        {
            if (Frm_tela_publicidadeAberto == null)
            {
                Tela_publicidade frm_tela_publicidade = new Tela_publicidade();
                frm_tela_publicidade.Show();
                Console.WriteLine("01 - " + frm_tela_publicidade.Monitor);
            }
        }
        private void emissãoDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BLL_Ecranet.getInstance().RotinaVendasChefe().Equals("Balcão"))
            {
                EscondeMenuSuperior(false);

                AtivarCasoMenuDentro(true);
                Frm_Emissao_NFE_NFCE_VEND inicial = new Frm_Emissao_NFE_NFCE_VEND();

                if (AcionouEventoClickEsconderPainelWeb)
                    inicial.AcionouEventoClickEsconderPainelWeb = true;
                inicial.MdiParent = this.VerificarFormAberto(inicial);
                inicial.Show();
            }
            else
            {
                AtivarCasoMenuDentro(true);
                FrmEmissaoNotaFiscal_V2 en = new FrmEmissaoNotaFiscal_V2();
                en.MdiParent = this.VerificarFormAberto(en);
                en.Show();
            }
        }

        private void nfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AtivarCasoMenuDentro(true);
            FrmNFE_V2 ent = new FrmNFE_V2();
            ent.MdiParent = this.VerificarFormAberto(ent);
            ent.Show();
            ent.registroUnicoToolStripMenuItem.PerformClick();
        }

        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmContaPagar_V2 pa = new FrmContaPagar_V2();

            MdiLayout("MenuContasPagar", pa);
        }

        private void contasARecebeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmContaReceber_V2 re = new FrmContaReceber_V2();
            MdiLayout("MenuContasReceber", re, new List<Form>());
        }

        private void chequesRecebidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmRecebimentoCheque ch = new FrmRecebimentoCheque();
            MdiLayout("MenuChequeRecebido", ch);
        }

        private void chequesEmitidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmEmissaoCheque ch = new FrmEmissaoCheque();
            MdiLayout("MenuChequeEmitido", ch);
        }

        private void caixaContaCorrenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmConta_Caixa con = new FrmConta_Caixa();
            MdiLayout("MenuContaCaixa", con);
        }

        private void estornosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmEstornoContaCaixa estorno = new FrmEstornoContaCaixa();
            MdiLayout("MenuEstornoContaCaixa", estorno);
        }

        private void fSCALToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmRelatorioFiscal r = new FrmRelatorioFiscal();
            MdiLayout("MenuFiscal", r);
        }

        private void abrirFecharExpedienteToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void recurarSPEDPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void gerarSintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSINTEGRA frm = new FrmSINTEGRA();
            frm.ShowDialog();
        }

        private void gerarSPEDFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
#if (TRIAL || DEMONSTRACAO)
            MessageBox.Show("Recurso não disponivel na versão Demonstração!", "ATENÇÃO");
#else
            FrmSpedFiscal_V6 frm = new FrmSpedFiscal_V6();
            AtivarCasoMenuDentro(true);
            frm.MdiParent = this.VerificarFormAberto(frm);
            frm.Show();
#endif

        }

        private void gerarSPEDPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
#if (TRIAL || DEMONSTRACAO)
            MessageBox.Show("Recurso não disponivel na versão Demonstração!", "ATENÇÃO");
#else
            FrmGerarSPEDPis_V2 s = new FrmGerarSPEDPis_V2();
            AtivarCasoMenuDentro(true);
            s.MdiParent = this.VerificarFormAberto(s);
            s.Show();
#endif
        }

        private void produtosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmRelatorioFiscalProdutos f = new FrmRelatorioFiscalProdutos();
            MdiLayout("MenuFiscalProdutos", f);
        }

        private void dESLIGARToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
            proc.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            proc.FileName = "cmd";
            proc.Arguments = "/C shutdown /s";

            this.Text = "Desligando o Windows, Aguarde!";

            System.Diagnostics.Process.Start(proc);

            System.Windows.Forms.Application.Exit();
        }

        private void fazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo proc2 = new System.Diagnostics.ProcessStartInfo();
            proc2.UseShellExecute = true;
            proc2.FileName = Application.ExecutablePath;
            proc2.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            System.Diagnostics.Process.Start(proc2);

            usuarioPrivilegiado = false;

            System.Windows.Forms.Application.Exit();
        }

        private void sairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Gerenciador de Janelas
        private void cascataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form f in this.MdiChildren)
            {
                f.WindowState = FormWindowState.Normal;
            }
            this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        private void ladoALadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form f in this.MdiChildren)
            {
                f.WindowState = FormWindowState.Normal;
            }
            this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }

        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form f in this.MdiChildren)
            {
                f.WindowState = FormWindowState.Normal;
            }
            this.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void fecharTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form f in this.MdiChildren)
            {
                f.WindowState = FormWindowState.Normal;
            }
            foreach (Form f in this.MdiChildren)
            {
                f.Close();
            }
            principalDataGridView.ContextMenuStrip = PrincipalPopUp;
            backgrowDataGridView.ContextMenuStrip = BackGrowPopUp;
        }

        #endregion

        private void financeiroToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void estoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void fechamentoDeTurnoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmFechamento_DePDV_V3 fechamentoDePDV_V3 = new FrmFechamento_DePDV_V3();
            fechamentoDePDV_V3.MdiParent = this.VerificarFormAberto(fechamentoDePDV_V3);
            AtivarCasoMenuDentro(true);
            fechamentoDePDV_V3.Show();
        }

        private void contasAPagarAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmReceber_Tipo_Resumo_V2 frm_receber_tipo_resumo = new FrmReceber_Tipo_Resumo_V2();
            frm_receber_tipo_resumo.MdiParent = this.VerificarFormAberto(frm_receber_tipo_resumo);
            cr_pr = "0";
            frm_receber_tipo_resumo.Show();
        }

        private void contasAPagarSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmReceber_Tipo_Resumo_V2 frm_receber_tipo_resumo = new FrmReceber_Tipo_Resumo_V2();
            frm_receber_tipo_resumo.MdiParent = this.VerificarFormAberto(frm_receber_tipo_resumo);
            cr_pr = "0";
            frm_receber_tipo_resumo.Show();
        }

        private void contasAReceberAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmReceber_Tipo_Resumo_V2 frm_receber_tipo_resumo = new FrmReceber_Tipo_Resumo_V2();
            frm_receber_tipo_resumo.MdiParent = this.VerificarFormAberto(frm_receber_tipo_resumo);
            cr_pr = "0";
            frm_receber_tipo_resumo.Show();
        }

        private void contasAReceberSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmReceber_Tipo_Resumo_V2 frm_receber_tipo_resumo = new FrmReceber_Tipo_Resumo_V2();
            frm_receber_tipo_resumo.MdiParent = this.VerificarFormAberto(frm_receber_tipo_resumo);
            cr_pr = "0";
            frm_receber_tipo_resumo.Show();
        }


        private void chequesRecebidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmChequeRecebidoAnalitico frm_cheque_recebido_analitico = new FrmChequeRecebidoAnalitico();
            frm_cheque_recebido_analitico.MdiParent = this.VerificarFormAberto(frm_cheque_recebido_analitico);
            ECF = "";
            frm_cheque_recebido_analitico.Show();
        }

        private void chequesRecebidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmChequeRecebidoSintetico frm_cheque_recebido_sintetico = new FrmChequeRecebidoSintetico();
            frm_cheque_recebido_sintetico.MdiParent = this.VerificarFormAberto(frm_cheque_recebido_sintetico);
            ECF = "";
            frm_cheque_recebido_sintetico.Show();
        }

        private void chequesEmitidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmChequeEmitidoAnalitico frm_cheque_emitido_analitico = new FrmChequeEmitidoAnalitico();
            frm_cheque_emitido_analitico.MdiParent = this.VerificarFormAberto(frm_cheque_emitido_analitico);
            ECF = "";
            frm_cheque_emitido_analitico.Show();
        }

        private void chequesEmitidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmChequeEmitidoSintetico frm_cheque_emitido_sintetico = new FrmChequeEmitidoSintetico();
            frm_cheque_emitido_sintetico.MdiParent = this.VerificarFormAberto(frm_cheque_emitido_sintetico);

            ECF = "";
            frm_cheque_emitido_sintetico.Show();
        }

        private void configuraçãoDeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmConfigBackup cfgBackup = new frmConfigBackup();
            MdiLayout("MenuConfigBackup", cfgBackup);
        }

        private void despesasToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void entradaDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void entradaDeProdutosManualToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void balançoRecontagemDeEstoquuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESTOQUE.FrmBalanco_Estoque balanco = new ESTOQUE.FrmBalanco_Estoque();
            balanco.MdiParent = this.VerificarFormAberto(balanco);
            AtivarCasoMenuDentro(true);
            balanco.Show();
        }

        private void planoDeContasContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmPlanoContasContabilV2 plan = new FrmPlanoContasContabilV2();
            plan.ShowInTaskbar = false;
            MdiLayout("MenuPlanoContabil", plan);
        }

        private void centroDeCustoContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCentroCusto se = new FrmCentroCusto();
            se.ShowInTaskbar = false;
            
            MdiLayout("MenuCentroCusto", se);
        }

        private void inventárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AtivarCasoMenuDentro(true);

            BLL.BLL.VariaveisGlobais.getInstance.RetornoBalanco = false;
            FrmInventario_V2 inventario = new FrmInventario_V2(0.ToString());
            inventario.MdiParent = this.VerificarFormAberto(inventario);
            inventario.ShowInTaskbar = false;
            MdiLayout("MenuInventario", inventario);
            inventario.registroDoMesToolStripMenuItem.PerformClick();

        }

        private void lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSaldoInicialCreditos credito = new FrmSaldoInicialCreditos();
            MdiLayout("MenuSaldoInicialICMS", credito);
        }

        private void livroDeApuraçãoPÍSCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmLivroApuracaoPisCofins livro = new FrmLivroApuracaoPisCofins();
            MdiLayout("MenuLivroApuracaoPis", livro);
        }

        public void formReceberTipoResumoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cr_pr = "0";
            FrmReceber_Tipo_Resumo_V2 frmform_receber_tipo_resumo_cr_pr = new FrmReceber_Tipo_Resumo_V2();
            MdiLayout("MenuContaCorrenteExtrato", frmform_receber_tipo_resumo_cr_pr);
        }
        private void conciliaçãoCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmConciliacaoCartaoV4 conc = new FrmConciliacaoCartaoV4();
            MdiLayout("MenuConciliacaoCartao", conc);
        }

        private void conciliaçãoBancáriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmConBancaria_V2 frm = new FrmConBancaria_V2();

            MdiLayout("MenuConciliacaoBancaria", frm);
        }

        private void tipoDeCréditoPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmTipoCreditoSpedPis tipoCrePis = new FrmTipoCreditoSpedPis();
            tipoCrePis.ShowInTaskbar = false;
            MdiLayout("MenutipoCreditoSpedPis", tipoCrePis);
        }

        private void anyDeskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAnyDesk inicial = new FrmAnyDesk();
            MdiLayout("Suporte", inicial);
        }

        private void teamViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmTeamViewTest inicial = new FrmTeamViewTest();
            MdiLayout("Suporte", inicial);
        }

        private void showMyPcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmShowMyPC inicial = new FrmShowMyPC();
            MdiLayout("Suporte", inicial);
        }

        private void zerarEstoqueBalançoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tem certeza que deseja realizar esta operação?", "ATENÇÃO", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (MessageBox.Show("Tem CERTEZA?", "ATENÇÃO", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    BLL_Estoque.getInstance().ZerarTodosEstoques("");
                    Utilidades.MensagemPadrao("Estoques Zerados.");
                }
            }
        }

        private void recontagemDeEstoqueManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmRecontaEstoque_v2 frmRecontaProd = new FrmRecontaEstoque_v2();
            MdiLayout("EstoqueRecontaEstoque", frmRecontaProd);
        }

        private void reservaDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmReservaEstoque reserva = new FrmReservaEstoque();
            MdiLayout("ManutReservaEstoque", reserva);
        }

        private void contrólDeLotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmProduto_Lote frm = new FrmProduto_Lote();

            MdiLayout("ManutLote", frm);
        }

        private void tip_abr_filtro_recontagem_Click(object sender, EventArgs e)
        {
            if (grupoFiltroRecontagem.Visible == true)
                tip_abr_filtro_recontagem.BackgroundImage = global::RETAGUARDA.Properties.Resources.Abrir_Filtro;
            else
                tip_abr_filtro_recontagem.BackgroundImage = global::RETAGUARDA.Properties.Resources.Fechar_Filtro;

            grupoFiltroRecontagem.Visible = !grupoFiltroRecontagem.Visible;

        }

        private void artigoV1506ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAjusteLC v = new FrmAjusteLC(1506);
            MdiLayout("NCMsNtrib", v);
        }

        private void artigo10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAjusteLC v = new FrmAjusteLC(1044);
            MdiLayout("NCMsNtrib", v);
        }

        private void artigo11ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmAjusteLC v = new FrmAjusteLC(1105);
            MdiLayout("NCMsNtrib", v);
        }

        private void artigo18ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAjusteLC v = new FrmAjusteLC(1803);
            MdiLayout("NCMsNtrib", v);
        }

        private void artigo59ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAjusteLC v = new FrmAjusteLC(1506);
            MdiLayout("NCMsNtrib", v);
        }

        private void listagemComPreçoDeCustoVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {          
            FrmEstoqueEmitirListagem v = new FrmEstoqueEmitirListagem();
            MdiLayout("EstoqueEmitirListagem", v);
        }


        private void txtCodBarFiltro_Enter(object sender, EventArgs e)
        {
            AcceptButton = bt_ConfPesquisa;
        }

        private void txtCodBarFiltro_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        #region menus de avisos
        private void menu_remocao_Click(object sender, EventArgs e)
        {
        }

        private void clearUserData_Click(object sender, EventArgs e)
        {
        }

        private void lembrarAposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEscolhaTempo escolhaTempo = new frmEscolhaTempo();
            if (escolhaTempo.ShowDialog().Equals(DialogResult.OK))
            {
                Seguranca.getInstance().AjustarAviso(VariaveisGlobais.getInstance.ItemClick, escolhaTempo.tempo);
            }
        }

        #region Click Menu

        private void cargaDeProdutosTerminalDeConsultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCargaScannTech cargaTerminal = new FrmCargaScannTech();
            MdiLayout("OpcoesCargaTerminal", cargaTerminal);
        }
        private void sincronizaçãoFENRETECConsultoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSincronizarFENRETEC cargaTerminal = new FrmSincronizarFENRETEC(FRM_PAINEL_INTEGRACAO);
            MdiLayout("SincronizarFENRETECConsultoria", cargaTerminal);
        }
        private void importaçãoSpedPisCofinsFilialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            importarSpedPISCOFINSFilialFilhoMatriz v = new importarSpedPISCOFINSFilialFilhoMatriz();
            MdiLayout("ImportarSpedPisCofinsFilhoMatriz", v);
        }
        private void créditoPressumidoEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCreditoPressumidoEstoque below = new FrmCreditoPressumidoEstoque();
            MdiLayout("SpedCreditoPressumidoEstoque", below);
        }
        private void dREToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDRE fRM_DRE = new FrmDRE();
            MdiLayout("SpedDRE", fRM_DRE);
        }


        #endregion

        private void pesqDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Utilidades.ColumnSortMode(ref this.pesqDataGridView, e);
        }

        #endregion

        private void produtosEmPromoçãoDoDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmMarkup produtosdiapromocao = new FrmMarkup();
            MdiLayout("EstoqueProdutosEmPromocao", produtosdiapromocao);
        }


        private void gerenciadorDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AtivarCasoMenuDentro(true);
            FrmLancaNota_V2 ln = new FrmLancaNota_V2();
            ln.MdiParent = this.VerificarFormAberto(ln);
            ln.Show();
        }

        private void conferênciaDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmFugiuCaixa frmFugiuCaixa = new FrmFugiuCaixa();

            MdiLayout("ManutPDVfugiuCaixa", frmFugiuCaixa);
        }

        private void validarGTINSEFAZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FrmValidarColunaGTIN frmValidarColunaGTIN = new FORMSPADRAO.FrmValidarColunaGTIN();

            MdiLayout("ManutValidarColunaGTIN", frmValidarColunaGTIN, this, this.treeView1, this.pnl_pesquisa_lateral, this.menuStrip1);
        }


        private void receberDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IntegradoraCientificaService integradoraCientifica = new IntegradoraCientificaService();
            integradoraCientifica.ReceberTodosDados();
        }

        private void enviarDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IntegradoraCientificaService integradoraCientifica = new IntegradoraCientificaService();
            integradoraCientifica.EnviarTodosDados();
        }




        private void produtosCartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmProdutosCartaoDesconto frmProdutosCartãoDesconto = new FrmProdutosCartaoDesconto();
            MdiLayout("FrmProdutosCartaoDesconto", frmProdutosCartãoDesconto);
        }


        public void Chame_FRM_PAINEL_INTEGRACAO()
        {
            FRM_PAINEL_INTEGRACAO frm = new FRM_PAINEL_INTEGRACAO();
            MdiLayout("FRM_PAINEL_INTEGRACAO", frm);
        }
        private void treeViewMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        private void AbreMenuComplementar(object sender, TreeViewEventArgs e)
        {
        }


        private void ctl_dashboard_Click(object sender, EventArgs e)
        {
            FrmTelaNova2 frmTelaNova2 = new FrmTelaNova2();

            MdiLayout("ManutTelaNova2", frmTelaNova2);
        }


        private void validadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FRM_VALIDAVELIDADE frm = new FRM_VALIDAVELIDADE();
            MdiLayout("ManutValidaVelidade", frm);
        }



        private void cargosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCargo frmCargo = new FrmCargo();
            MdiLayout("FrmCargo", frmCargo);
        }

        private void agendaTelefônicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAgendaTelefonica frm = new FrmAgendaTelefonica();
            MdiLayout("ManutAgendaTelefonica", frm);
        }


        private void transferênciasEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MdiLayout("ManutFrmTransferenciaEstoqueV2", new FrmTransferenciaEstoqueV2());
        }


        #region Paineis de controle FENRETEC v2.0
        public void AbrirTelaIntegracaoEcommerce()
        {
            FrmPainelControle frm = new FrmPainelControle();
            MdiLayout("ManutPainelControle", frm);
        }

        public void AbrirTelaPago()
        {
            FrmPagoPainelControleTransferencias frm = new FrmPagoPainelControleTransferencias();
            MdiLayout("ManutTransferenciasPainelControle", frm);
        }
        public void AbrirTelaPagoPainelTransacoes()
        {
            FrmPagoPainelControleTransacoes frm = new FrmPagoPainelControleTransacoes();
            MdiLayout("ManutTransacoesPainelControle", frm);
        }
        public void AbrirGlpi()
        {
            FrmGlpiPainelControle frm = new FrmGlpiPainelControle();
            MdiLayout("ManutTicketsSuporte", frm);
        }

        public void AbrirDiamanteSat()
        {
            FrmDiamanteSatTransferencias frmDiamanteSatTransferencias = new FrmDiamanteSatTransferencias();
            MdiLayout("ManutTransferenciasDiamanteSat", frmDiamanteSatTransferencias);
        }

        public void AbrirTfiscalPreco()
        {
            FrmTfiscalTransferencias frmTfiscalTransferencias = new FrmTfiscalTransferencias();
            MdiLayout("ManutTransferenciasTributacaoFiscal", frmTfiscalTransferencias);
        }
        #endregion




        #region Click Menu

        private void cargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ACBrConfig.TelaConfigACBrLibCTe telaConfigACBrLibCTe = new ACBrConfig.TelaConfigACBrLibCTe();

            MdiLayout("OpcoesConfigACBRLibCTe", telaConfigACBrLibCTe);
        }

        private void mDFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ACBrConfig.TelaConfigACBrLibMDFe telaConfigACBrLibMDFe = new ACBrConfig.TelaConfigACBrLibMDFe();

            MdiLayout("OpcoesConfigACBRLibMDFe", telaConfigACBrLibMDFe);
        }


        private void veículoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCadastroVeiculo frmCadastroVeiculo = new FrmCadastroVeiculo();

            MdiLayout("ManutCadastroVeiculo", frmCadastroVeiculo);
        }


        private void motoristaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCadastroMotorista frmCadastroMotorista = new FrmCadastroMotorista();

            MdiLayout("ManutCadastroMotorista", frmCadastroMotorista);
        }

        private void transportadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCadastroTransportador frmCadastroTransportador = new FrmCadastroTransportador();

            MdiLayout("ManutCadastroTransportador", frmCadastroTransportador);
        }


        private void emissãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmMDFe_V1 frmMDFe_V1 = new FrmMDFe_V1();

            MdiLayout("ManutMDFeEmissao", frmMDFe_V1);
        }

        private void manifestoEletrônicoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmMDFeGerenciador frmMDFeGerenciador = new FrmMDFeGerenciador();

            MdiLayout("ManutMDFeGerenciador", frmMDFeGerenciador);
        }

        private void cteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FRM_CTe_V1 frm = new FRM_CTe_V1();

            MdiLayout("ManutCTeEmissao", frm);
        }

        private void gerenciadorDeCTeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCTeGerenciador frmCTeGerenciador = new FrmCTeGerenciador();

            MdiLayout("ManutCTeGerenciador", frmCTeGerenciador);
        }

        private void conhecimentoDeFreteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FrmCargaIndividualCTe frmCargaIndividualCTe = new FrmCargaIndividualCTe();

            MdiLayout("ManutCargaIndividualCTe", frmCargaIndividualCTe);
        }

        private void emissão2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmCargaIndividualMDFe frmCargaIndividualMDFe = new FrmCargaIndividualMDFe();

            MdiLayout("ManutCargaIndividualMDFe", frmCargaIndividualMDFe);
        }

        private void atualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BalancoEstoquePeriodico(1);
        }

        private void retroativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BalancoEstoquePeriodico(2);
        }

        #endregion
    }
}
