/*
 * Main MDI window of the program. The constructor picks a background image, and the Load handler
 * runs a fixed start-up sequence: menu and tree setup, an audit entry, module and CFOP account
 * checks, a certificate expiry warning, a count of untransmitted fiscal notes, the system
 * configuration load, optional notice windows and an update-history import. Several checks pass
 * results through shared state: ValidaContaContabil fills MensagemCfopContaContabil for Load to
 * read, and the note count can land in ConfigRetaguarda. Menu handlers check a permission, set
 * UteisForms.FormPadrao and open a form by its qualified name through MenuSistema.menuPrincipal,
 * while closing runs the backup routine once.
 */
using ACBrConfig;
using BLL;
using DAO;
using DB;
using ESTOQUE;
using FORMS;
using UTEIS;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Log file in the program folder that every UteisForms.ArquivoLog call in this class
        /// writes to, including the start-up trace and the configuration dump.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\LogMenuPrincipal.txt";
        /// <summary>
        /// Filled by ValidaContaContabil with CFOP codes that have no accounting plan; Load treats
        /// any non-empty value as the signal to block the product and financial menus.
        /// </summary>
        private string MensagemCfopContaContabil = "";
        private String NomeEventoSelecionado = "";

        public FrmPrincipal()
        {
            InitializeComponent();
            // Required because Load later gives frmHistorico this form as MdiParent, and the
            // MdiClient search in Load only finds a client area on an MDI container.
            this.IsMdiContainer= true;
            Image fundo = null;
            string fundoPNG = Application.StartupPath + "\\tela_fundo.png";
            string fundoJPG = Application.StartupPath + "\\tela_fundo.jpg";
            string fundoJPEG = Application.StartupPath + "\\tela_fundo.jpeg";
            string fundoCONFIG = Application.StartupPath + "\\" + ConfiguracaoSistema.imagem_fundo;
            try
            {
                // Priority order is the configured file, then tela_fundo.png, .jpg and .jpeg; the
                // first existing file wins, and if none exists fundo stays null so the form shows
                // no background image.
                if (File.Exists(fundoCONFIG))
                {
                    fundo = UteisForms.CarregaImagem(fundoCONFIG);
                }
                else{
                    if (File.Exists(fundoPNG))
                    {
                        fundo = UteisForms.CarregaImagem(fundoPNG);
                    }
                    else{
                        if (File.Exists(fundoJPG))
                        {
                            fundo = UteisForms.CarregaImagem(fundoJPG);
                        }
                        else{
                            if (File.Exists(fundoJPEG))
                            {
                                fundo = UteisForms.CarregaImagem(fundoJPEG);
                            }  
                        }
                    }
                }
                this.BackgroundImage = fundo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private int NotasNaoEmitidas()
        {
            int total = 0;
            try
            {
                // Connection "1" is selected before the query; afterwards it switches to "2" only
                // when Tipo_ConexaoBanco is 2, otherwise "1" stays selected for whatever runs
                // next.
                ConexaoSql.SetarConexao = "1";                                
                total = NfSaidaDAO.RetornaNotasNaoEmitidas(UteisEmpresa.IdEmpresa);
                if(ConfigFrenteCaixa.Tipo_ConexaoBanco == 2) {
                    ConexaoSql.SetarConexao = "2";
                }
            }
            catch (Exception e1)
            {
                // A failed query is reported and counted as zero, so Load simply skips the
                // contingency warning.
                total = 0;
                MessageBox.Show( " Erro :: " + e1.Message );
            }
            return total;
        }
        /// <summary>
        /// Writes every property of a new ConfiguracaoSistema, static and non-public ones included,
        /// to the log file. Load calls it right after UteisForms.ConfiguracoesSistema, so the dump
        /// reflects the state at that point.
        /// </summary>
        private void ImprimirObjeto(){
            ConfiguracaoSistema config = new ConfiguracaoSistema();
            Type objectType = config.GetType();
            PropertyInfo[] properties = objectType.GetProperties(
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (PropertyInfo property in properties)
            {
                object propValue = property.GetValue(config, null);

                // List-valued properties are logged one element per line, without the property
                // name in front.
                if (propValue is IList propValueList)
                {
                    foreach (object item in propValueList)
                    {
                        UteisForms.ArquivoLog(this.ArquivoMensagem , "Config:  item : " + item);
                    }
                }
                else if (property.PropertyType.Assembly == objectType.Assembly)
                {
                    UteisForms.ArquivoLog(this.ArquivoMensagem , "Config:  property.Name : " + property.Name + " propValue: " + propValue);
                }
                else
                {
                    UteisForms.ArquivoLog(this.ArquivoMensagem , "Config: property.Name : " + property.Name + " propValue: " + propValue);
                }

            }
        }
        /// <summary>
        /// Searches the current user's personal certificate store for the certificate whose serial
        /// number equals ConfiguracaoSistema.acbr_numero_certificado, and warns when it expires
        /// within 30 days, measured against the server's date rather than the local clock.
        /// </summary>
        private void VerificaVencimentoCertificado()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Enumerator enumerator = store.Certificates.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    X509Certificate2 oX509Certificate2 = enumerator.Current;                  
                    string SerialNumber = oX509Certificate2.SerialNumber;
                    
                    // An empty configured serial matches nothing, so no certificate is examined
                    // and no warning appears.
                    if (ConfiguracaoSistema.acbr_numero_certificado != "" && ConfiguracaoSistema.acbr_numero_certificado == SerialNumber){
                        int qtd = 0;

                        DateTime data = oX509Certificate2.NotAfter;
                        DateTime dataservidor = UteisForms.DataServidor();

                        // TimeSpan.Days truncates to whole days. NotAfter 10 days 20 hours after
                        // the server date gives 10 and a warning, 30 days 23 hours gives 30 and a
                        // warning, and 31 days gives none. An already expired certificate gives 0
                        // or less, which also shows nothing.
                        qtd = (data - dataservidor).Days;

                        if (qtd > 0 && qtd <= 30){
                            MessageBox.Show("SEU CERTIFICADO EXPIRARÁ EM " + qtd + " DIAS. \n NÃO SERÁ POSSÍVEL EMITIR NFCe COM CERTIFICADO VENCIDO. \n FAVOR PROVIDENCIAR UM NOVO CERTIFICADO." ,"A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        } 
                        // Only the first certificate with the matching serial is evaluated.
                        break;
                    }                                           
                }                
            }
            catch (Exception e)
            {
                MessageBox.Show("Ocorreu um erro ao carregar o Cerfificado Digital \n" + e.Message.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Closed in finally so the store is released even when opening or reading it
                // threw.
                store.Close();
            }
        }
        private void configuraNfce ()
        {

        }

        /// <summary>
        /// Asks NfSaidaItensDAO.ValidaCfopContaContabil for CFOP records and builds, in
        /// MensagemCfopContaContabil, a message listing those whose plano_conta_contabil_id is 0.
        /// Errors are only shown, leaving whatever text was built before the failure.
        /// </summary>
        private void ValidaContaContabil()
        {
            // Cleared first so text from an earlier call never carries into this check.
            MensagemCfopContaContabil = "";
            try
            {
                int contReg = 1;
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection _conn = conn.Open())
                {
                    NfSaidaItensDAO nfsiDAO = new NfSaidaItensDAO(_conn);
                    List<Cfop> listaCfop = new List<Cfop>();
                    listaCfop = nfsiDAO.ValidaCfopContaContabil();
                    foreach (var item in listaCfop)
                    {
                        // contReg counts every returned record, not just the flagged ones, so the
                        // heading text is considered only for the first record.
                        if (contReg == 1)
                        {
                            if (item.plano_conta_contabil_id == 0) 
                                MensagemCfopContaContabil = "Validação Sped \nFavor configurar os planos de contas nos seguintes CFOP\n" + item.cfop + "\n";
                        }
                        else
                        {
                            if (item.plano_conta_contabil_id == 0)                            
                                MensagemCfopContaContabil = MensagemCfopContaContabil + item.cfop + "\n";
                        }
                        contReg = contReg + 1;
                    }                                           
                }
                conn.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message ,"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);                
            }
        }
        /// <summary>
        /// Start-up sequence. Every step runs inside one try block, so the first exception shows a
        /// single message and skips all later steps, including the notice windows and the history
        /// import.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            bool FormAberto = false;
            try
            {
                CarregaAcionamentoMenu();
                CarregaDadosWeb();
                // Both designed sizes are captured here, before the side panel is shrunk;
                // capturing them after the resize would record the collapsed 33×33 size instead.
                this.size_panel_lateral_origenal = this.pnl_pesquisa_lateral.Size;
                this.size_panel_DadosWeb = this.pnlDadosWeb.Size;
                this.pnl_pesquisa_lateral.Parent = this;
                this.pnl_pesquisa_lateral.Size = new Size(33, 33);
                this.btnAbreFechaPesquisaLateral.Tag = ">>";


                CarregaArvore();
                // insere o log do Menu .
                UteisForms.auditoria(ConfigRetaguarda.IdUsuario, "Sistema", "Usuário entrou no sistema. Estação:" + Environment.MachineName, this.Name);
                Validacao.ValidaModulos();
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : apos frmInformativo.Show();");
                // The CFOP account check is skipped entirely when TipoEmpresa is "2".
                if(ConfiguracaoSistema.TipoEmpresa != "2") {
                    ValidaContaContabil();
                    // A non-empty message disables the financial and product menus and the product
                    // toolbar button for this session, after the user has closed the dialog.
                    if (MensagemCfopContaContabil != ""){
                        MensagemCfopContaContabil = MensagemCfopContaContabil + "\nCadastro de Produto , Financeiro será bloqueado.\n Favor entrar em contato com suporte. ";
                        FrmMensagemProduto frm =new FrmMensagemProduto(MensagemCfopContaContabil, "R");
                        frm.ShowDialog();

                        fINANCEIROToolStripMenuItem.Enabled = false;
                        produtosToolStripMenuItem.Enabled = false;
                        tool_produto.Enabled = false;
                    }
                }
                VerificaVencimentoCertificado();
                // Reset before counting, so it stays 0 unless the count below exceeds the
                // configured threshold.
                ConfigRetaguarda.TotalNotasContingencia = 0;         
                int nfcStatus = 0;

                nfcStatus = NotasNaoEmitidas();
                if( nfcStatus > 0) {
                    FrmMensagemProduto frm = new FrmMensagemProduto("ATENÇÃO!\n Existem " + nfcStatus + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO.", "R");
                    frm.ShowDialog();
                    // aviso_contingencia is parsed as an integer threshold. With a threshold of 5,
                    // 7 pending notes show the warning and store 7, while 3 pending notes still
                    // show the warning but leave 0 stored. A non-numeric value throws and aborts
                    // the rest of Load.
                    if(nfcStatus > System.Convert.ToInt32(ConfiguracaoSistema.aviso_contingencia)) {
                        ConfigRetaguarda.TotalNotasContingencia = nfcStatus;
                    }
                }
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : entrou");

                UteisForms.ModuloSistema = "RETAGUARDA";
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : antes de  UteisForms.ConfiguracoesSistema Empresa : " + UteisEmpresa.IdEmpresa);
                // ModuloSistema is set to RETAGUARDA just before this call, and the configuration
                // dump and the "S" flags tested below are read only after it.
                UteisForms.ConfiguracoesSistema();
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : depois de  UteisForms.ConfiguracoesSistema Empresa : " + UteisEmpresa.IdEmpresa);
                
                ImprimirObjeto();
                // validação para abrir as telas  de produto validade
                if (ConfiguracaoSistema.notificacao_produto_validade == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeProdutoValidade", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.cheque_emitidos_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeChequeEmitido", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.cheque_recebidos_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeChequeRecebido", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.conta_pagar_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeContaPagarVencidasVencer", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.conta_receber_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeContaReceberVencidasVencer", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.produto_estoque_minimo == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeEstoqueMinimo", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (ConfiguracaoSistema.aniversariantes_dia == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeAniversariantesDia", "", "RETAGUARDA");
                    FormAberto = true;
                }
                if (FormAberto)
                {
                    LayoutMdi(MdiLayout.Cascade);
                }
                // Only the first MdiClient found is recoloured; it is the client area behind the
                // child windows.
                foreach (System.Windows.Forms.Control ctl in this.Controls)
                {
                    if (ctl is MdiClient)
                    {
                        ctl.BackColor = System.Drawing.Color.White;
                        break;
                    }
                }
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : antes carregaDadosTreeView");
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : depois carregaDadosTreeView");

                if (ConfiguracaoSistema.ModuloRestaurante == "S") {
                    gerenciadorDeMesasToolStripMenuItem.Visible = true;
                }
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : antes BuscaHistoricoAtualizacoes()");
                // A true result means history lines were imported, and the history window opens as
                // a child of this form with the argument "0".
                if (BuscaHistoricoAtualizacoes()) {
                    FrmHistoricoAtualizacoes frmHistorico = new FrmHistoricoAtualizacoes("0");
                    frmHistorico.MdiParent = this;
                    frmHistorico.Show();
                }
                UteisForms.ArquivoLog(this.ArquivoMensagem , "FrmPrincipal_Load : apos BuscaHistoricoAtualizacoes()");
              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Reads HistoricoAtualizacao.txt from the program folder, one "sequencial;descricao"
        /// record per line, and passes each to InsereHistoricoAtualizacoes. The result follows the
        /// last line read: a final line with an empty first field gives false, a missing file gives
        /// false, and an existing file with no lines keeps the initial true.
        /// </summary>
        private bool BuscaHistoricoAtualizacoes() {
            bool exibeMensagem = true;
            String nome_arquivo = Application.StartupPath  + "\\HistoricoAtualizacao.txt"; 
            if (File.Exists(nome_arquivo)) {
                try {
                    string linha;                    
                    String[] strlist;

                    // Encoding.Default reads the file in the system's default code page.
                    using (StreamReader sr = new StreamReader(nome_arquivo, Encoding.Default)) {
                        while ((linha = sr.ReadLine()) != null) {
                            strlist = linha.Split(';');
                            if (strlist[0].ToString() != "") {
                                // The first field must be an integer and each line needs a second
                                // field; otherwise Convert.ToInt32 or the index throws, the
                                // exception is rethrown, and Load's catch stops start-up there.
                                // For example, "12;Nova rotina" inserts sequence 12.
                                InsereHistoricoAtualizacoes(Convert.ToInt32(strlist[0].ToString()), strlist[1].ToString()); 
                                exibeMensagem = true;
                            } else {
                                exibeMensagem = false;
                            }
                        }                        
                    }
                } catch (Exception ex) {
                    throw ex;
                }
            } else {
                exibeMensagem = false;
            }
            return exibeMensagem;
        }
        /// <summary>
        /// Inserts a history record only when LocalizarRegistro finds none with this sequence
        /// number, so importing the same file on every start never adds a line twice. Errors are
        /// shown per line and do not stop the lines after it.
        /// </summary>
        private void InsereHistoricoAtualizacoes(int Sequencial, string Descricao)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection _conn = conn.Open())
                {
                    HistoricoAtualizacoesDAO HistoricoAtualizacoesDAO = new HistoricoAtualizacoesDAO(_conn);
                    HistoricoAtualizacoes Historico = new HistoricoAtualizacoes();
                    Historico = HistoricoAtualizacoesDAO.LocalizarRegistro(Sequencial);
                    if (Historico == null) {                        
                        Historico = new HistoricoAtualizacoes();
                        Historico.descricao = Descricao ;
                        Historico.sequencial = Sequencial;                       
                        HistoricoAtualizacoesDAO.InserirRegistro(Historico);
                    }                      
                }                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void cascataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void ladoALadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void fecharTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        /// <summary>
        /// Runs the backup routine unless EfetuouBackup is already set, then unloads the printing
        /// libraries and ends the application.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!EfetuouBackup)
            {
                CarregaConfigBackup();
            }
            ACBrConfig.CarregaLibsImpressao.DescarregaLibs();
            e.Cancel = false;
            Application.Exit();
            Process.GetCurrentProcess().Close();
        }


        /// <summary>
        /// EfetuouBackup is set before anything else, so the routine runs at most once even if it
        /// fails or closing is triggered again. With backup_ao_sair_sistema "S", GeraBackup gets
        /// "N" and asks no question; any other value passes "S"; a missing configuration only shows
        /// a warning.
        /// </summary>
        private void CarregaConfigBackup()
        {
            ConfigBackupBll bll = new ConfigBackupBll();           
            try
            {
                EfetuouBackup = true;                
                ConfigBackup config = new ConfigBackup(); ;
                config = bll.LocalizarRegistro();               
                
                if (config != null)
                {
                    if (config.backup_ao_sair_sistema == "S")
                    {
                        GeraBackup(config.config_backup_id, "N");
                    }
                    else
                    {
                        GeraBackup(config.config_backup_id, "S");
                    }
                }
                else
                {
                    MessageBox.Show("O BACKUP NÃO ESTÁ CONFIGURADO !\nEntre em Contato com o Suporte Técnico para Configurá-lo.", "A T E N Ç Ã O ",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void GeraBackup(int IdBackup, string Pergunta)
        {
            try
            {
                // These static settings are assigned before FrmBackup is opened, marking the run
                // as not local and as coming from "SAIR".
                ConfigRetaguarda.backpLocal = false;
                ConfigRetaguarda.backupOrigem = "SAIR";

                if (Pergunta == "S")
                {
                    if (MessageBox.Show("Deseja fazer o BACKUP dos Dados ? \nFaça BACKUP pelo menos 1 vez ao dia\npara evitar a PERDA de dados.", "A T E N Ç Ã O",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        UteisForms.FormPadrao = "FORMS";
                        MenuSistema.menuPrincipal("FORMS.FrmBackup", "", "RETAGUARDA");
                    }
                    else
                    {
                        UteisForms.FormPadrao = "FORMS";
                        MenuSistema.menuPrincipal("FORMS.FrmBackup", "", "RETAGUARDA");
                    }
                }
                else
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmBackup", "", "RETAGUARDA");
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void btAbrir_Click(object sender, EventArgs e)
        {

        }

        private void btVoltar_Click(object sender, EventArgs e)
        {

        }        

        /// <summary>
        /// Looks up a menu record by its key text, checks read permission for its form, and opens
        /// it either through AbreFormParamterto or generically as Modulo.NomeForm. The fixed texts
        /// tested first are window commands handled here that return before any database access.
        /// </summary>
        private void chamaForm()
        {
            try
            {
                string keyString = "";
                if (keyString == "Sair do Sistema")
                {
                    Application.Exit();
                    return;
                }
                if (keyString == "Fazer LogOff")
                {
                    FrmLoginAcesso form = new FrmLoginAcesso();
                    form.ShowDialog();
                    return;
                }
                if (keyString == "Cascata")
                {
                    LayoutMdi(MdiLayout.Cascade);
                    return;
                }
                if (keyString == "Organizar na Vertical")
                {
                    LayoutMdi(MdiLayout.TileVertical);
                    return;
                }
                if (keyString == "Organizar na Horizontal")
                {
                    LayoutMdi(MdiLayout.TileHorizontal);
                    return;
                }
                if (keyString == "Fechar Todas")
                {
                    foreach (Form childForm in MdiChildren)
                    {
                        childForm.Close();
                    }
                    return;
                }

                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection _conn = conn.Open())
                {
                    MenuDAO menuDAO = new MenuDAO(_conn);
                    POJOS.Menu menu = new POJOS.Menu();
                    menu = menuDAO.LocalizarRegistro(keyString);
                    // A missing record or an empty form name opens nothing and shows no message.
                    if (menu != null && menu.NomeForm != "")
                    {
                        if (!UteisForms.Permissoes("C", menu.NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // Forms that need constructor arguments are built by AbreFormParamterto;
                        // the generic opener is used only when it returns false.
                        if (!AbreFormParamterto(menu.NomeForm))
                        {
                            UteisForms.FormPadrao = menu.FormPadrao;
                            MenuSistema.menuPrincipal(menu.Modulo + "." + menu.NomeForm, "", "RETAGUARDA");
                        }
                    }

                }
                conn.Close();
            }
            catch (Exception excetcao)
            {
                MessageBox.Show(excetcao.ToString());
            }
        }
        /// <summary>
        /// Returns true only when it opened the form itself, which happens just for
        /// FrmProdutoRelatorio. That form is created with the "Produto" argument and parented to
        /// the window MenuSistema returns for RETAGUARDA.
        /// </summary>
        private Boolean AbreFormParamterto(string NomeForm)
        {
            bool retorno = false;
            if (NomeForm == "FrmProdutoRelatorio")
            {
                FrmProdutoRelatorio frm = new FrmProdutoRelatorio("Produto");
                frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
                MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
                retorno = true;
            }
            return retorno;
        }
        private void tvMenu_DoubleClick(object sender, EventArgs e)
        {
            chamaForm();
        }

        private void txtFuncao_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                    case Keys.Enter:
                break;
            }
        }

        

        /// <summary>
        /// The menu handlers share one pattern: a permission check with "C", the form name, the
        /// login id and "R", then FormPadrao set to the namespace prefix of the qualified name
        /// passed to menuPrincipal. A failed check only shows a message.
        /// </summary>
        private void grupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGrupo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGrupoSubgrupoCategoria", "", "RETAGUARDA");
        }

        private void nfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Before the permission check, two flags from Informativo are tested: the NFe module
            // must be "1" and the system must not be blocked ("1"). Either failure stops here with
            // its own message.
            if(Informativo.modulo_nfe != "1") {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Lorbemex Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                return;
            }
            if(Informativo.bloqueado == "1") {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lorbemex Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmGerenciadorNfe", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfe", "", "RETAGUARDA");
        }

        private void seçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmSecao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSecao", "", "RETAGUARDA");
        }

        private void unidadeDeMedidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmUnidade", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmUnidade", "", "RETAGUARDA");
        }

        private void localizaçãoDeProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmProdutoLocalizacao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoLocalizacao", "", "RETAGUARDA");
        }

        private void grupoDeTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGrupoTributacao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGrupoTributacao", "", "RETAGUARDA");
        }

        private void famíliaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmFamiliaPreco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmFamiliaPreco", "", "RETAGUARDA");
        }

        private void localDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLocalEstoque", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmLocalEstoque", "", "RETAGUARDA");
        }

        private void promoçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void tabelaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTabelaPreco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTabelaPreco", "", "RETAGUARDA");
        }

        private void corToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Unlike the neighbouring stock handlers, this form is opened under FORMS, and
            // FormPadrao follows that prefix.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCor", "", "RETAGUARDA");
        }

        private void substânciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmSubstancia", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSubstancia", "", "RETAGUARDA");
        }

        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void funcionárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void fornecedoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void emitentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void transportadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void fabricantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void loginAcessoToolStripMenuItem_Click(object sender, EventArgs e)
        {            
        }

        private void contasCorrentesBancáriasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmContaBancaria", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show( "Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Opened under the FINANCEIRO prefix, with FormPadrao set to match.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaBancaria", "", "RETAGUARDA");
        }
    }
}
