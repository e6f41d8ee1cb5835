/*
 * Sets up the main cash-register form and records sale items as delimited text lines. The
 * constructor first picks the fiscal document model from the configured terminal type. It then
 * creates an ACBrLib scale object, adjusts connection and window settings from the static
 * ConfigFrenteCaixa values, and publishes the receipt list box through a static property. Ativar
 * must run before the scale is used: it loads the scale configuration and activates the device,
 * and Desativar releases it. Both log failures to the daily log and rethrow them. Arquivo turns
 * one item into a semicolon-separated line and appends it to a given text file, scaling the money
 * fields by a factor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ACBrLib.BAL;
using ACBrLib.Core.NFe;
using ACBrLib.Core.Sat;
using BLL;
using DAO;
using DB;
using FORMSNFCE.Classes;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        #region Constantes

        #region Inifile
        
        /// <summary>
        /// Win32 INI access: GetPrivateProfileString copies the value of a section/key into the
        /// StringBuilder, or the default when the key is absent, and the write counterpart below
        /// stores a string under a section/key.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);
        
        // Função para gravar no ini
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        #endregion
        public static string ImportaVendatxt { get; set; }
        bool _produtoGrade = false;
        int promocao_id = 0;
        public List<GradeMovimento> listaProdutosGrade = new List<GradeMovimento>();

        string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        private string _produto_anvisa = "N";

        BLL.ReimprimeFechamentoTurnoBll bllCaixa = new BLL.ReimprimeFechamentoTurnoBll();
        BLL.PessoaBll pessoaBll = new BLL.PessoaBll();

        private string CodigoCartaoDesconto = "";

        private string ArquivoBalanco = Application.StartupPath + "\\balanco\\bala";
        private string ArquivoVisorTeclado = Application.StartupPath + "\\ENT.TXT";
        private string ArquivoPreVendaTXT = Application.StartupPath + "\\prevenda.txt";
        private string ArquivoNumeroNF = Application.StartupPath + "\\arq_nf.dat";
        private string ArquivoMensagem = Application.StartupPath + "\\LogCaixa.txt";
        /// <summary>
        /// The daily log name keeps the first 10 characters of the server date text and drops the
        /// slashes, so a dd/MM/yyyy value gives ddMMyyyy. It is computed once when the form is
        /// built, so a form left open past midnight keeps writing to the previous day's file.
        /// </summary>
        private string ArquivoMensagem1 = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private string LogInicial = Application.StartupPath + "\\LogInicial.txt";
        private string CaminhoLogo = Application.StartupPath + "\\logo";
        private string strPathFile = Application.StartupPath + "\\Venda.txt";
        private string strPathFileCopia = Application.StartupPath + "\\Venda_bac.txt";
        private string CaminhoConfig = Application.StartupPath + "\\config.xml";
        private string strPathFileLogVendas = Application.StartupPath + "\\vendasTxt\\";
        private string strErroNota = Application.StartupPath + "\\LogNotaErro.txt";
        private string ArquivoXML = Application.StartupPath + "\\xml_log.txt";
        private string VendaTemp = Application.StartupPath + "\\venda_temp";
        /// <summary>
        /// Same date-stamped naming as the daily sale log, evaluated once at construction, placed
        /// under the log_tef folder.
        /// </summary>
        private string LogTef = Application.StartupPath + "\\log_tef\\LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        System.Collections.ArrayList ListaFechaVenda1 = new ArrayList();
        System.Collections.ArrayList ListaFechaVenda2 = new ArrayList();

        private string TipoPreco = "1";
        private int TipoVendaId = 1;
        private string _promocao = "N";

        private bool _alterouPreco = false;
        DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        PrintDocument oPrintDocument = new PrintDocument();

        private string produto_kit_insumos = "N";
        public static string CodigoProduto { get; set; }

        private bool carregaconfiguracaocertificado;

        private ACBrLib.BAL.ACBrBAL bal;
        public Label lblDescricaoProduto;

        private Random random = new Random();

        public TextBox txtCodigo;
        private XmlDocument xDoc = new XmlDocument();

        private bool AcionouDescontoAcrescimoItem = false;

        private bool PromocaoQuantidade = false;

        private decimal _preco_venda_padrao = 0.0m;
        private bool editar_quantidade = false;

        public TextBox txtQuantidade;
        public TextBox txtUnitario;
        public TextBox txtTotalItem;

        private string ProdutoPromocao = "N";
        private string ProdutoPromocao2 = "N";

        /// <summary>
        /// Static view of the instance list box; the constructor assigns it, so it refers to the
        /// most recently constructed form's receipt list.
        /// </summary>
        private static ListBox Bobina { get; set; }
        private ArrayList BobinaDetalhe = new ArrayList();

        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

        private System.Data.SqlClient.SqlTransaction tran;
        private SqlConnection conn;
        private POJOS.MovimentaEstoque rmMovimentaEstoque;
        private UTEIS.UteisEstoque rmUteisEstoque;
        private DB.ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        public PictureBox imageProduto;

        private POJOS.PermissaoNFEC rmPemissao = new PermissaoNFEC();
        private string Impressao = "";

        private OrcamentoDAO rmOrcamentoDAO;
        private PreVendaDAO rmPreVendaDAO;
        private PreVendaItemDAO rmPreVendaItemDAO;

        public ListBox bobina;
        public Label lblTotalGeral;
        public Label lblMensagens;

        private int PaginaAtual = 0;
        private int NovaImpressao = 0;
        private int UltimoItem = 0;


        private string CaminhoImagemFundo = Application.StartupPath + "\\imagens\\";

        private string CaminhoImagemFundo2 = Application.StartupPath + "\\";

        private string ProdutoNcm = "";

        private ArrayList ItensCancelados = new ArrayList();
        private ArrayList CupomCancelado = new ArrayList();

        private decimal TotalCancelamentos = 0;

        private string PastaLogTef = Application.StartupPath + "\\log_tef";
        private string PastaLogDia = Application.StartupPath + "\\log_dia";
        private string Pastapdf = Application.StartupPath + "\\pdf";
        private string PastaTempXml = Application.StartupPath + "\\xml_temp";
        private string PastaBackup = Application.StartupPath + "\\BACKUP";
        private string PastaBalanco = Application.StartupPath + "\\balanco";
        private string PastaLocalDB = Application.StartupPath + "\\LocalDB";
        private string Pastacarga_produto = Application.StartupPath + "\\carga_produto";
        private string PastavendasTxt = Application.StartupPath + "\\vendasTxt";
        private string Pastatxt = Application.StartupPath + "\\txt";
        private string Pastavenda_temp = Application.StartupPath + "\\xml_temp";
        private string PastaArquivarVenda = Application.StartupPath + "\\arquivar_venda";

        bool ProdutoKit = false;

        public VendaDetalhe vendaDetalhe;
        int ItemCupom = 0;

        decimal ValorDesconto = 0.0m;
        decimal ValorAcrescimo = 0.0m;
        decimal PercentualDesconto = 0.0m;
        decimal PercentualAcrescimo = 0.0m;

        NfSaidaItemNFCe rmNfSaidaItem = new NfSaidaItemNFCe();

        private Produto rmProduto = new Produto();
        private FormataColunaDataGrid formataColunaDataGridPesquisa = new FormataColunaDataGrid();
        private CliSitefAPI clisitef;

        TextBox txtCodCliente;

        NfSaida rmNotaFiscal = new NfSaida();

        int IdPreVenda = 0;
        #endregion
        private System.ComponentModel.IContainer components;
        Label lblCliente;
        Label lblTerminal;
        Label lblMovimento;
        Label lblTurno;
        Label lblOperador;
        Label lblHoraAbertura;
        public System.Windows.Forms.Timer timer1;
        Label lblEstacao;
        public Label labelStatusServico;
        Button button1;
        PictureBox pic_off;
        PictureBox pic_on;
        PictureBox pic_contingencia;
        PictureBox pic_normal;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Label lblDataHoraUltimaAtualizacao;
        private Label lblVersao;
        private Label lblCodVendedor;
        public TextBox txtQuantidade_ultimo;
        public TextBox txtUnitario_ultimo;
        public TextBox txtQuantidadeConferencia;

        /// <summary>
        /// Each step is written to LogInicial before and after InitializeComponent and the scale
        /// creation. When startup hangs or fails, the last logged line shows which step was
        /// reached.
        /// </summary>
        public FrmCaixa()
        {
            UteisForms.ArquivoLog(LogInicial, "FrmCaixa - Antes - InitializeComponent()");
            InitializeComponent();
            UteisForms.ArquivoLog(LogInicial, "FrmCaixa - Depois - InitializeComponent()");

            // The scale object starts with empty arguments; it only becomes usable after Ativar
            // loads its configuration and activates it.
            bal = new ACBrBAL("", "");
            UteisForms.ArquivoLog(LogInicial, "FrmCaixa - Depois - bal = new ACBrBAL()");

            // TipoTerminal 5 selects model "59", TipoTerminal 2 selects "01", and any other value
            // selects "65". Every branch also runs verificaEstacao and shows the machine name.
            if (ConfigFrenteCaixa.TipoTerminal != 2 && ConfigFrenteCaixa.TipoTerminal != 5)
            {
                ConfigFrenteCaixa.ModeloNota = "65";
                verificaEstacao();
                lblEstacao.Text = Environment.MachineName;
            }
            else if (ConfigFrenteCaixa.TipoTerminal == 5)
            {
                ConfigFrenteCaixa.ModeloNota = "59";
                verificaEstacao();
                lblEstacao.Text = Environment.MachineName;
            }
            else
            {
                ConfigFrenteCaixa.ModeloNota = "01";
                verificaEstacao();
                lblEstacao.Text = Environment.MachineName;
            }

            // In the REST module these two settings are overwritten regardless of what was
            // configured: connection type 1 and local database off.
            if (ConfigFrenteCaixa.Modulo == "REST")
            {
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                ConfigFrenteCaixa.HabilitarLocalDB = "N";
            }

            // Only the two exact strings "1024;768" and "1366;768" change the client size; any
            // other value keeps the size set by InitializeComponent.
            if (ConfigFrenteCaixa.Resolucao == "1024;768")
            {
                ClientSize = new Size(1024, 768);
            }
            else if (ConfigFrenteCaixa.Resolucao == "1366;768")
            {
                ClientSize = new Size(1366, 768);
            }

            // Runs after InitializeComponent, so the static property receives the instance field
            // as it stands at that point.
            Bobina = bobina;
        }

        /// <summary>
        /// The explicit Refresh calls repaint immediately. Without them, a message set during long
        /// synchronous work on the UI thread would not appear until that work finished.
        /// </summary>
        private void SetarMensagem(string Mensagem)
        {
            lblMensagens.Text = Mensagem;
            this.Refresh();
            lblMensagens.Refresh();
        }

        /// <summary>
        /// ConfigLer must run before Ativar so the device is activated with the loaded settings. A
        /// failure is written to the daily sale log and rethrown, so the caller decides how to
        /// react.
        /// </summary>
        public void Ativar()
        {
            try
            {
                bal.ConfigLer("");
                bal.Ativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa - Ativar(): " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Both catch blocks log the same text and rethrow. A NullReferenceException is treated
        /// exactly like any other error.
        /// </summary>
        public void Desativar()
        {
            try
            {
                bal.Desativar();
            }
            catch (NullReferenceException ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - Desativar() -- catch -" + ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - Desativar() -- catch -" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Valor scales only the total, discount and surcharge; quantity and unit prices are
        /// written unchanged. Example: ValorTotal 10.50, ValorDesconto 0.50 and Valor 2 write 21.00
        /// and 1.00. Fields, in order: item, product id, quantity, price, discount, surcharge,
        /// total, EAN, name, unit, the form's ProdutoPromocao flag, ICMS rate, stock location,
        /// default price, promotion id. The line ends with a trailing semicolon.
        /// </summary>
        private void Arquivo(string Caminho, NfSaidaItemNFCe Teste, decimal Valor)
        {
            decimal valorTotal = Teste.ValorTotal * Valor;
            decimal valorDesconto = Teste.ValorDesconto * Valor;
            decimal valorAcrescimo = Teste.ValorAcrescimo * Valor;
            string localEstoque = "";

            // Model "01" (TipoTerminal 2) draws stock from the pre-sale location; models "65" and
            // "59" use the exit location.
            if (ConfigFrenteCaixa.ModeloNota == "01")
            {
                localEstoque = ConfiguracaoSistema.IdLocalEstoquePreVenda.ToString();
            }
            else
            {
                localEstoque = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();
            }

            // Decimals are formatted with the current culture, so the decimal separator depends on
            // the machine's regional settings. Only the product name passes through
            // removeCaracteresEspeciais; EAN and unit are written as received.
            string linha = Teste.Item.ToString() + ";" + Teste.IdProduto.ToString() + ";" + Teste.Quantidade.ToString() + ";" +
                           Teste.PrecoVenda.ToString() + ";" + valorDesconto.ToString() + ";" + valorAcrescimo.ToString() + ";" +
                           valorTotal.ToString() + ";" + Teste.EAN + ";" + UteisForms.removeCaracteresEspeciais(Teste.NomeProduto) + ";" +
                           Teste.Unidade + ";" + ProdutoPromocao + ";" + Teste.AliquotaICMS + ";" + localEstoque + ";" +
                           Teste.PrecoVendaPadrao.ToString() + ";" + Teste.promocao_id.ToString() + ";";

            try
            {
                // A missing file is created with this line as its first; an existing file gets the
                // line appended, so earlier items stay in place.
                if (!File.Exists(Caminho))
                {
                    using (FileStream fs = File.Create(Caminho))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(linha);
                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(Caminho))
                    {
                        sw.WriteLine(linha);
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - Arquivo() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        private void editCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}
