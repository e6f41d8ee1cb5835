/*
 * Main MDI window of the back-office application. The constructor makes the form an MDI container
 * and picks a background image. The Load handler then runs startup checks in a fixed order: CFOPs
 * without an accounting plan, certificate expiry, backup age and untransmitted invoices, each
 * possibly showing a modal dialog. After that it opens notification child forms chosen by
 * configuration flags and records update history read from a text file. Menu handlers check a
 * permission for a form name, set the static UteisForms.FormPadrao and ask
 * MenuSistema.menuPrincipal to open the form by its qualified name, so FormPadrao is assigned
 * right before every such call.
 */
using BLL;
using DAO;
using DB;
using FORMS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ACBrConfig;
using UTEIS;
using POJOS;
using ESTOQUE;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace RETAGUARDA
{
    // Herda da Classe Form 
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Log file beside the executable; every UteisForms.ArquivoLog call in this class writes
        /// here, including the configuration dump from ImprimirObjeto.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + "\\LogMenuPrincipal.txt";

        /// <summary>
        /// Written by ValidaContaContabil and read right after it in FrmPrincipal_Load. An empty
        /// value means no CFOP lacking an accounting plan was collected, or the query failed, and
        /// in that case the product and finance menus stay enabled.
        /// </summary>
        string MensagemCfopContaContabil = "";

        string NomeEventoSelecionado = "";
        
        #region Construtor DESSA CLASSE 
        //COnstrutor da classe FrmPrincipal 
        public FrmPrincipal()
        {
            InitializeComponent();

            // Creates the MdiClient area that FrmPrincipal_Load later paints white and that hosts
            // child forms opened with MdiParent set to this form.
            IsMdiContainer = true; // Define a varivel interna Ismdithis como true 


            Image imagemFundo = null;

            string caminhoTelaFundoPng = Application.StartupPath + @"\tela_fundo.png";
            string caminhoTelaFundoJpg = Application.StartupPath + @"\tela_fundo.jpg";
            string caminhoTelaFundoJpeg = Application.StartupPath + @"\tela_fundo.jpeg";
            // Lookup order is the file named in ConfiguracaoSistema.imagem_fundo first, then
            // tela_fundo.png, tela_fundo.jpg and tela_fundo.jpeg in the startup folder; only the
            // first existing file is loaded.
            string caminhoTelaFundo = Application.StartupPath + @"\" + ConfiguracaoSistema.imagem_fundo;

            try
            {
                // Carrega a imagem de fundo 
                if (File.Exists(caminhoTelaFundo))
                {
                    imagemFundo = UteisForms.CarregaImagem(caminhoTelaFundo);
                }
                // Carrega a imagem de fundo 
                else if (File.Exists(caminhoTelaFundoPng))
                {
                    imagemFundo = UteisForms.CarregaImagem(caminhoTelaFundoPng);
                }
                // Carrega a imagem de fundo 
                else if (File.Exists(caminhoTelaFundoJpg))
                {
                    imagemFundo = UteisForms.CarregaImagem(caminhoTelaFundoJpg);
                }
                // Carrega a imagem de fundo 
                else if (File.Exists(caminhoTelaFundoJpeg))
                {
                    imagemFundo = UteisForms.CarregaImagem(caminhoTelaFundoJpeg);

                }
                // If none of the candidate files exists, imagemFundo is still null and the form is
                // left without a background image.
                this.BackgroundImage = imagemFundo;

            }
            catch (Exception)
            {

                throw;
            }

            
        }
        #endregion

        /// <summary>
        /// Counts this company's invoices of the given model that were not transmitted. On any
        /// error it shows the message and returns 0, so callers treat a failure as nothing pending
        /// and show no dialog.
        /// </summary>
        private int NotasNaoEmitidas(String modelo)
        {
            int total = 0;
            try
            {

                // SET RETAGUARDA 
                ConexaoSql.SetarConexao = "1";
                
                
                // SetarConexao is a shared static switch, so it is set to "1" before the query.
                // Afterwards it goes back to "2" only when ConfigFrenteCaixa.Tipo_ConexaoBanco is
                // 2; in every other case it stays at "1".
                total = NfSaidaDAO.RetornaNotasNaoEmitidas(UteisEmpresa.IdEmpresa, modelo);

                // RETORNA RETAGUARDA ANTIGA PARA NÃO INTERFIRIR NO FRENTECAIXA 
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }

            }
            catch (Exception erro)
            {
                total = 0;
                MessageBox.Show(" Erro :: " + erro.Message);
            }

            return total;

        }
        #region ImprimeObjeto Configurações 
        /// <summary>
        /// Writes every property of ConfiguracaoSistema to the log file, public or not and static
        /// or instance. Each property gets one line, and a list value gets one line per element
        /// instead.
        /// </summary>
        private void ImprimirObjeto()
        {
            ConfiguracaoSistema objeto = new ConfiguracaoSistema();

            Type objType = ((Object)objeto).GetType();

            foreach (PropertyInfo property in objType.GetProperties(BindingFlags.Public | BindingFlags.NonPublic |
                                                                                   BindingFlags.Static | BindingFlags.Instance))
            {
                object propValue = property.GetValue(objeto, null);

                // The test is a case-insensitive substring match, so any property whose name
                // contains "senha" or "password" anywhere is logged as **** instead of its value.
                if (property.Name.IndexOf("senha", StringComparison.OrdinalIgnoreCase) >= 0 || property.Name.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0)
                    propValue = "****";

                // A value implementing IList is logged element by element without the property
                // name. A string is not an IList, so it goes to the else branch as a single value.
                var elems = propValue as IList;
                if (elems != null)
                {
                    foreach (var item in elems)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Config:  item : " + item);
                    }
                }
                else
                {
                    if (property.PropertyType.Assembly == objType.Assembly)
                        UteisForms.ArquivoLog(ArquivoMensagem, "Config:  property.Name : " + property.Name + " propValue: " + propValue);
                    else
                        UteisForms.ArquivoLog(ArquivoMensagem, "Config: property.Name : " + property.Name + " propValue: " + propValue);
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches the current user's personal certificate store for the certificate whose serial
        /// number equals ConfiguracaoSistema.acbr_numero_certificado, and warns when that
        /// certificate expires within 30 days of the server date.
        /// </summary>
        private void VerificaVencimentoCertificado()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);

                X509Certificate2Enumerator e = (X509Certificate2Enumerator)store.Certificates.GetEnumerator();
                while (e.MoveNext())
                {
                    X509Certificate2 x509 = e.Current;
                    string num = x509.SerialNumber;

                    // An empty configured serial matches nothing, so no check happens. The
                    // comparison is exact, case-sensitive string equality against
                    // X509Certificate2.SerialNumber.
                    if ((ConfiguracaoSistema.acbr_numero_certificado != "") && (ConfiguracaoSistema.acbr_numero_certificado == num))
                    {

                        int certificado_dias_validade = 0;


                        DateTime DataEncerramento = x509.NotAfter;
                        DateTime dataAtual = UteisForms.DataServidor();

                        // diferença entre datas em dias 
                        certificado_dias_validade = (DataEncerramento - dataAtual).Days;
                        // TimeSpan.Days truncates, so 20 days and 6 hours left gives 20 and shows
                        // the warning. A result of 0 or less (under a day left, or already past
                        // NotAfter) shows nothing, and so does anything above 30.
                        if ((certificado_dias_validade > 0) && certificado_dias_validade <= 30)
                        {
                            MessageBox.Show("SEU CERTIFICADO EXPIRARÁ EM " + certificado_dias_validade.ToString() + " DIAS. \n NÃO SERÁ POSSÍVEL EMITIR NFCe COM CERTIFICADO VENCIDO. \n FAVOR PROVIDENCIAR UM NOVO CERTIFICADO.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // The loop stops at the first certificate with the matching serial, so at
                        // most one certificate is checked.
                        break;

                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro ao carregar o Cerfificado Digital \n" + ex.Message.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closing the store in finally releases it whether the enumeration succeeds or
                // throws.
                store.Close();
            }


        }
        private void configuraNfce()
        {
        }

        /// <summary>
        /// Resets MensagemCfopContaContabil, then walks the CFOPs returned by
        /// NfSaidaItensDAO.ValidaCfopContaContabil and adds the codes whose plano_conta_contabil_id
        /// is 0. Errors are shown in a box and leave the message as far as it was built.
        /// </summary>
        private void ValidaContaContabil()
        {

            MensagemCfopContaContabil = "";
            try
            {
                int i = 1;
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection cn = conn.Open())
                {

                    NfSaidaItensDAO NfSaidaItensD = new NfSaidaItensDAO(cn);

                    List<Cfop> retorno = new List<Cfop>(NfSaidaItensD.ValidaCfopContaContabil());

                    foreach (var item in retorno)
                    {
                        // The counter only singles out the first list element. The heading text is
                        // written only while handling that first CFOP, and only if it has no plan.
                        // Later CFOPs without a plan are appended one per line. Example: first
                        // 5102 with id 0, then 5405 with id 0, gives the heading, then "5102",
                        // then "5405".
                        if (i == 1)
                        {
                            if (item.plano_conta_contabil_id == 0)
                            {
                                MensagemCfopContaContabil = "Validação Sped \nFavor configurar os planos de contas nos seguintes CFOP\n"+ item.cfop + "\n";
                            }
                        }
                        else
                        {
                            if (item.plano_conta_contabil_id == 0)
                            {
                                MensagemCfopContaContabil = MensagemCfopContaContabil + item.cfop + "\n";
                            }
                        }

                        i++;
                    }



                }
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #region EVENTO : FrmPrincipal_Load 
        /// <summary>
        /// Runs setup (menus, web data, tree, audit, module validation), then the blocking checks
        /// (accounting plans, certificate, backup, contingency, model 55), then system settings,
        /// notification forms and update history. One catch wraps the whole sequence, so an
        /// exception in any step skips every later step and only shows its message.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            bool exibeTelaNotificacao = false;

            try
            {
                CarregaAcionamentoMenu();
                CarregaDadosWeb();

                // The designer sizes of both panels are saved in fields before the lateral search
                // panel is shrunk to 0x0, so the panel starts collapsed, with the toggle button
                // tagged ">>".
                size_panel_lateral_origenal = this.pnl_pesquisa_lateral.Size;
                size_panel_DadosWeb = this.pnlDadosWeb.Size;

                // Makes the form itself the lateral panel's direct parent, instead of whatever
                // container the designer placed it in.
                this.pnl_pesquisa_lateral.Parent = this;

                this.pnl_pesquisa_lateral.Size = new Size(0, 0);

                btnAbreFechaPesquisaLateral.Tag = ">>";
                CarregaArvore();

                UteisForms.auditoria(ConfigRetaguarda.IdUsuario, "Sistema", "Usuário entrou no sistema. Estação:" + Environment.MachineName, this.Name);

                Validacao.ValidaModulos();

                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : apos frmInformativo.Show();");

                // Se não for Pet Shop (tipos 2 e 3) valida contas configuradas 
                if (ConfiguracaoSistema.TipoEmpresa != "2" && ConfiguracaoSistema.TipoEmpresa != "3") // Pet 
                {
                    ValidaContaContabil();
                    if (MensagemCfopContaContabil != "")
                    {
                        MensagemCfopContaContabil = MensagemCfopContaContabil + "\nCadastro de Produto , Financeiro será bloqueado.\n Favor entrar em contato com suporte. ";
                        // Dispara emsagem para cliente que preicsa ser regularizado os CFOP configurar um plano de conta contabil 
                        FrmMensagemProduto mensagem = new FrmMensagemProduto(MensagemCfopContaContabil, "R");
                        // ShowDialog is modal, so the menus below are disabled only after the user
                        // closes the message.
                        mensagem.ShowDialog();

                        // Disables the finance menu, the product menu and the product toolbar
                        // button for the rest of this session.
                        fINANCEIROToolStripMenuItem.Enabled = false;
                        produtosToolStripMenuItem.Enabled = false;
                        tool_produto.Enabled = false;

                    }

                }

                // verifica data vencimento certificado digital 
                VerificaVencimentoCertificado();

                // verifica a data do ultimo backup 
                bool backupEmDia = false;
                string mensagemBackup = "";

                // An empty DataHoraUltimoBackup means no backup was ever recorded. Any other value
                // is parsed with Convert.ToDateTime, which follows the current culture's date
                // format.
                if (ConfigRetaguarda.DataHoraUltimoBackup == "")
                {
                    mensagemBackup = "ERRO NO BACKUP (Cópia de Segurança)!\n O sistema não possui NENHUM registro de backup.\nFavor entrar em contato com o suporte. \nNão existe nenhuma cópia de segurança dos dados.";
                }
                else
                {
                    TimeSpan diferencaBackup = UteisForms.DataServidor() - Convert.ToDateTime(ConfigRetaguarda.DataHoraUltimoBackup);
                    double diasSemBackup = diferencaBackup.TotalDays;

                    // Example: last backup 9.4 days ago and aviso_backup_pendente "7" gives 9.4 >
                    // 7, so the warning shows; 6.9 days sets backupEmDia. A non-numeric threshold
                    // throws here and ends the load.
                    if (diasSemBackup > Convert.ToInt32(ConfiguracaoSistema.aviso_backup_pendente))
                    {
                        mensagemBackup = "AVISO DE BACKUP (Cópia de Segurança)!\n\n Seu ultimo backup foi realizado em " + ConfigRetaguarda.DataHoraUltimoBackup + " há " + UteisForms.RetornaParteInteira(diasSemBackup).ToString() + " dias.\nMantenha o backup dos seus dados atualizados. \nEVITE PERDA DE DADOS!";
                    }
                    else
                    {
                        backupEmDia = true;
                    }
                }

                // The backup dialog is modal, so the rest of startup waits until the user closes
                // it.
                if (!backupEmDia)
                {
                    FrmMensagemBackup frmMensagemBackup = new FrmMensagemBackup(mensagemBackup, "R");
                    frmMensagemBackup.ShowDialog();
                }

                // notas modelo 65 em contingência 
                ConfigRetaguarda.TotalNotasContingencia = 0;
                // TotalNotasContingencia is reset just before this count, so it only ever holds
                // the value from the current startup.
                int totalContingencia = NotasNaoEmitidas("65");
                if (totalContingencia > 0)
                {
                    FrmMensagemProduto mensagemContingencia = new FrmMensagemProduto("Notas em Contingência! \n\n Existem " + totalContingencia.ToString() + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO.", "R");
                    mensagemContingencia.ShowDialog();

                    // The dialog shows for any positive count, but the total is stored only above
                    // the threshold. With aviso_contingencia "5", 8 pending notes store 8, while 3
                    // notes show the dialog and leave 0.
                    if (totalContingencia > Convert.ToInt32(ConfiguracaoSistema.aviso_contingencia))
                    {
                        ConfigRetaguarda.TotalNotasContingencia = totalContingencia;
                    }
                }

                // notas modelo 55 pendentes de transmissão 
                string mensagemModelo55 = "";
                // The count is taken first and the text is chosen by TipoEmpresa: "0" and "1" also
                // mention the SPED and PIS/COFINS impact. The message is built even when the count
                // is 0.
                int totalModelo55 = NotasNaoEmitidas("55");
                if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "1")
                {
                    mensagemModelo55 = "NOTAS MODELO 55 (PENDENTES DE TRANSMISSÃO! \n\n Existem " + totalModelo55.ToString() + " notas fiscais em Digitação que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar problemas na geração do SPED FISCAL / PIS COFINS e na sequência da Numeração";
                }
                else
                {
                    mensagemModelo55 = "NOTAS MODELO 55 (PENDENTES DE TRANSMISSÃO! \n\n Existem " + totalModelo55.ToString() + " notas fiscais em Digitação que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar problemas na sequência da Numeração ";
                }

                // Only a positive count opens the dialog; a query error already returned 0, so it
                // opens nothing.
                if (totalModelo55 > 0)
                {
                    FrmMensagemProduto mensagemNotas55 = new FrmMensagemProduto(mensagemModelo55, "R");
                    mensagemNotas55.ShowDialog();
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : entrou");

                // Sets the module name before ConfiguracoesSistema runs and before the
                // notification forms below are opened.
                UteisForms.ModuloSistema = "RETAGUARDA";

                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : antes de  UteisForms.ConfiguracoesSistema Empresa : " + UteisEmpresa.IdEmpresa.ToString());
                UteisForms.ConfiguracoesSistema();
                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : depois de  UteisForms.ConfiguracoesSistema Empresa : " + UteisEmpresa.IdEmpresa.ToString());

                // Runs after ConfiguracoesSistema, so the log records the settings as they stand
                // at that point.
                ImprimirObjeto();

                // telas de notificação 
                if (ConfiguracaoSistema.notificacao_produto_validade == "S")
                {
                    // Each flag equal to "S" opens one notification child through menuPrincipal.
                    // FormPadrao is reassigned to "FORMS" before every call because menuPrincipal
                    // reads that shared static.
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeProdutoValidade", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.cheque_emitidos_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeChequeEmitido", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.cheque_recebidos_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeChequeRecebido", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.conta_pagar_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeContaPagarVencidasVencer", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.conta_receber_vencidas_vencer == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeContaReceberVencidasVencer", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.produto_estoque_minimo == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeEstoqueMinimo", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                if (ConfiguracaoSistema.aniversariantes_dia == "S")
                {
                    UteisForms.FormPadrao = "FORMS";
                    MenuSistema.menuPrincipal("FORMS.FrmExibeAniversariantesDia", "", "RETAGUARDA");
                    exibeTelaNotificacao = true;
                }

                // Cascade arranges only when at least one notification form was requested, so the
                // child windows do not stack exactly on top of each other.
                if (exibeTelaNotificacao)
                {
                    LayoutMdi(MdiLayout.Cascade);
                }

                // fundo branco na área MDI 
                foreach (Control controle in this.Controls)
                {
                    // IsMdiContainer adds an MdiClient to Controls, and that client's own color,
                    // not the form's BackColor, is what shows behind child windows; the loop stops
                    // at the first one found.
                    if (controle is MdiClient)
                    {
                        controle.BackColor = Color.White;
                        break;
                    }
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : antes carregaDadosTreeView");
                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : depois carregaDadosTreeView");

                // The table-manager and app-registration menu items are only ever made visible
                // here, by their flags; with any other value they keep the visibility set in the
                // designer.
                if (ConfiguracaoSistema.ModuloRestaurante == "S")
                {
                    gerenciadorDeMesasToolStripMenuItem.Visible = true;
                }

                if (ConfiguracaoSistema.cadastro_cliente_app == "S")
                {
                    cadastroViaAppToolStripMenuItem.Visible = true;
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : antes BuscaHistoricoAtualizacoes()");
                // A true result opens the update history as an MDI child with argument "0". This
                // is non-modal, so the Load handler finishes while it stays open.
                if (BuscaHistoricoAtualizacoes())
                {
                    FrmHistoricoAtualizacoes frmHistorico = new FrmHistoricoAtualizacoes("0");
                    frmHistorico.MdiParent = this;
                    frmHistorico.Show();
                }
                UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load : apos BuscaHistoricoAtualizacoes()");

            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Reads HistoricoAtualizacao.txt line by line as "sequence;description" and stores each
        /// line with a non-empty sequence. A missing file returns false. An existing but empty file
        /// returns true, because retorno starts as true.
        /// </summary>
        private bool BuscaHistoricoAtualizacoes()
        {

            bool retorno = true;
            string nomeArquivo = Application.StartupPath + "\\HistoricoAtualizacao.txt";
            if (File.Exists(nomeArquivo))
            {
                try
                {
                    using (StreamReader arq = new StreamReader(nomeArquivo, Encoding.Default))
                    {
                        string line;
                        while ((line = arq.ReadLine()) != null)
                        {
                            string[] valores = line.Split(';');
                            // retorno is overwritten on every line, so the result reflects only
                            // the last line: true if its first field is filled, false if it is
                            // empty.
                            if (valores[0].ToString() != "")
                            {
                                // A line with a non-empty first field must have an integer before
                                // the first ';' and at least one ';'. Otherwise Convert.ToInt32 or
                                // valores[1] throws.
                                InsereHistoricoAtualizacoes(Convert.ToInt32(valores[0].ToString()), valores[1].ToString());
                                retorno = true;
                            }
                            else
                            {
                                retorno = false;
                            }

                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Rethrows to the caller, where the FrmPrincipal_Load catch shows the message
                    // and stops the rest of the load.
                    throw Ex;
                }


            }
            else
            {
                retorno = false;
            }


            return retorno;
        }
        /// <summary>
        /// Inserts a history row only when LocalizarRegistro finds no row with that sequence, so
        /// reading the same file at every startup does not create duplicates. Errors are shown per
        /// line and not passed back to the reader.
        /// </summary>
        private void InsereHistoricoAtualizacoes(int Sequencial, string Descricao)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection cn = conn.Open())
                {
                    HistoricoAtualizacoesDAO mHistorico = new HistoricoAtualizacoesDAO(cn);
                    HistoricoAtualizacoes p = new HistoricoAtualizacoes();

                    // The object created on the line above is discarded and replaced by the lookup
                    // result; null means the sequence is not stored yet.
                    p = mHistorico.LocalizarRegistro(Sequencial);

                    if (p == null)
                    {
                        HistoricoAtualizacoes h = new HistoricoAtualizacoes();

                        h.descricao = Descricao;
                        h.sequencial = Sequencial;

                        mHistorico.InserirRegistro(h);

                    }


                }

            }
            catch (Exception Ex)
            {

                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #region Eventos Botões Layout : cascataToolStripMenuItem_Click , ladoALadoToolStripMenuItem_Click , verticalToolStripMenuItem_Click 
        /// <summary>
        /// The three layout handlers differ only in the MdiLayout value they pass: cascade,
        /// horizontal tiles or vertical tiles.
        /// </summary>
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
        #endregion

        #region Evento fecharTodosToolStripMenuItem_Click
        private void fecharTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {   // Fecha todos Formularios 
            // Closes each open child form in turn; a child that cancels its own FormClosing stays
            // open.
            foreach (Form frm in this.MdiChildren)
            {
                frm.Close();
            }
        }
        #endregion

        #region Evento FrmPrincipal_FormClosing 
        /// <summary>
        /// Closing is cancelled and sent through the exit menu handler while PressionouBotaoSair is
        /// false. The window closes for real only when that flag is true.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Verifica se a variavel PressionouBotaoSair igual a false 
            if (!PressionouBotaoSair)
            {
                e.Cancel = true;
                sairDoSistemaToolStripMenuItem_Click(null, null);
            }
            else
                // Marca para sair 
                e.Cancel = false;

        }
        #endregion

        #region CarregaConfigBackup  
        /// <summary>
        /// Sets EfetuouBackup before the lookup. Then it asks GeraBackup to open the backup form,
        /// passing "N" (no question) when backup_ao_sair_sistema is "S" and "S" (ask first)
        /// otherwise. Without a configuration row it only warns.
        /// </summary>
        private void CarregaConfigBackup()
        {
            ConfigBackupBll configBackBll = new ConfigBackupBll();

            try
            {


                //  Foi efetuado backup 
                EfetuouBackup = true;

                ConfigBackup p = new ConfigBackup();

                // LocalizarRegistro takes no key, so the single configuration row it returns
                // decides the mode; null means backup is not configured.
                p = configBackBll.LocalizarRegistro();

                if (p != null)
                {
                    if (p.backup_ao_sair_sistema == "S")
                    {
                        GeraBackup(p.config_backup_id, "N");

                    }
                    else
                    {
                        GeraBackup(p.config_backup_id, "S");

                    }


                }
                else
                {
                    MessageBox.Show("O BACKUP NÃO ESTÁ CONFIGURADO !\nEntre em Contato com o Suporte Técnico para Configurá-lo.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception Ex)
            {

                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #endregion

        #region GeraBackup 
        /// <summary>
        /// Sets backpLocal to false and backupOrigem to "SAIR" in the shared ConfigRetaguarda
        /// before anything else. With Pergunta "S" the user decides between backing up and leaving;
        /// any other value opens the backup form directly.
        /// </summary>
        private void GeraBackup(int IdBackup, string Pergunta)
        {
            try
            {
                // Se True backup será feito Local 
                ConfigRetaguarda.backpLocal = false;
                // Bacup local sem perguntas 
                ConfigRetaguarda.backupOrigem = "SAIR";

                if (Pergunta == "S")
                {

                    if (MessageBox.Show("Deseja fazer o BACKUP dos Dados ? \nFaça BACKUP pelo menos 1 vez ao dia\npara evitar a PERDA de dados.", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        // Faz a chamada para o BackupLocal
                        UteisForms.FormPadrao = "FORMS";
                        // Faz chamada para oform generico  FormGenerico 
                        MenuSistema.menuPrincipal("FORMS.FrmBackupLocal", "", "RETAGUARDA");

                    }
                    else
                    {
                        // Answering No unloads the printing libraries before Application.Exit, so
                        // the application leaves without opening the backup form.
                        ACBrConfig.CarregaLibsImpressao.DescarregaLibs();
                        Application.Exit();
                    }

                }
                else
                {
                    // Faz a chamada para o BackupLocal
                    UteisForms.FormPadrao = "FORMS";
                    // Faz chamada para oform generico  FormGenerico 
                    MenuSistema.menuPrincipal("FORMS.FrmBackupLocal", "", "RETAGUARDA");
                }
            }
            catch (Exception Ex)
            {

                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void btAbrir_Click(object sender, EventArgs e)
        {
        }

        private void btVoltar_Click(object sender, EventArgs e)
        {

        }

        #region chamaForm 
        /// <summary>
        /// Dispatches a menu caption. Fixed captions for exit, log-off, the three layouts and
        /// closing all children are handled here. Any other caption is looked up in the menu table
        /// and opened by its module and form name once the user holds permission.
        /// </summary>
        private void chamaForm()
        {
            try
            {
                string nomeFormChamar = "";

                if (nomeFormChamar == "Sair do Sistema")
                {
                    Application.Exit();
                    return;
                }
                if (nomeFormChamar == "Fazer LogOff")
                {
                    FrmLoginAcesso frmL = new FrmLoginAcesso();
                    frmL.ShowDialog();
                    return;
                }
                if (nomeFormChamar == "Cascata")
                {
                    LayoutMdi(MdiLayout.Cascade);
                    return;
                }
                if (nomeFormChamar == "Organizar na Vertical")
                {
                    LayoutMdi(MdiLayout.TileVertical);
                    return;
                }
                if (nomeFormChamar == "Organizar na Horizontal")
                {
                    LayoutMdi(MdiLayout.TileHorizontal);
                    return;
                }
                if (nomeFormChamar == "Fechar Todas")
                {
                    foreach (Form frm in this.MdiChildren)
                    {
                        frm.Close();
                    }

                    return;
                }

                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {

                    MenuDAO mMenu = new MenuDAO(cn);
                    POJOS.Menu p = new POJOS.Menu();

                    p = mMenu.LocalizarRegistro(nomeFormChamar);

                    // The menu row must exist and name a form; otherwise nothing happens and no
                    // message is shown.
                    if ((p != null) && (p.NomeForm != ""))
                    {


                        // Permissoes is called with "C" and "R" plus the form name and the login
                        // id, as in every menu handler below; a refusal shows the access message
                        // and returns.
                        if (!UteisForms.Permissoes("C", p.NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {


                            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        else
                        {
                            // Forms that need constructor arguments go through AbreFormParamterto.
                            // The generic menuPrincipal path uses the row's FormPadrao and the
                            // qualified name "Modulo.NomeForm".
                            if (!AbreFormParamterto(p.NomeForm))
                            {
                                UteisForms.FormPadrao = p.FormPadrao;

                                MenuSistema.menuPrincipal(p.Modulo + "." + p.NomeForm, "", "RETAGUARDA");

                            }
                        }
                    }

                }
                conn.Close();
            }
            catch (Exception Ex)
            {

                MessageBox.Show(Ex.ToString());
            }
        }
        #endregion
        #region AbreFormParamterto : Abre formulario parametrizado  :
        /// <summary>
        /// Only "FrmProdutoRelatorio" has a special case. It is built with the argument "Produto",
        /// made a child of the RETAGUARDA parent form and opened through AbreFormParametrizado.
        /// </summary>
        private bool AbreFormParamterto(string NomeForm)
        {
            bool retorno = false;

            if (NomeForm == "FrmProdutoRelatorio")
            {
                ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("Produto");

                frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");

                MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);


            }
            

            return retorno;

        }
        #endregion
        #region Evento tvMenu_DoubleClick 
        private void tvMenu_DoubleClick(object sender, EventArgs e)
        {
            chamaForm();
        }
        #endregion

        #region txtFuncao_KeyDown 
        private void txtFuncao_KeyDown(object sender, KeyEventArgs e)
        {

            switch (e.KeyCode)
            {


            }

        }
        #endregion

        #region grupoBack 
        private void grupoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The permission key checked is FrmGrupo, while the form opened is
            // ESTOQUE.FrmGrupoSubgrupoCategoria, so access is granted per the FrmGrupo entry.
            if (UteisForms.Permissoes("C", "FrmGrupo", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmGrupoSubgrupoCategoria", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }
        #endregion

        private void nfeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The checks run in order: the NF-e module must be active ("1"), then the system must
            // not be blocked, then the user permission. The first failing check shows its message
            // and stops.
            if (Informativo.modulo_nfe != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Lorbemex Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lorbemex!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (UteisForms.Permissoes("C", "FrmGerenciadorNfe", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfe", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        #region seção 
        private void seçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the other stock handlers: permission key FrmSecao, FormPadrao
            // "ESTOQUE", then the qualified form name.
            if (UteisForms.Permissoes("C", "FrmSecao", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmSecao", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion

        #region unidade 
        private void unidadeDeMedidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The permission key and the opened form share the name FrmUnidade inside the ESTOQUE
            // module.
            if (UteisForms.Permissoes("C", "FrmUnidade", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmUnidade", "", "RETAGUARDA");
            }
            else
            {


                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion

        #region localizaçãoDeProdutoToolStripMenuItem_Click 
        private void localizaçãoDeProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access is checked against FrmProdutoLocalizacao before ESTOQUE.FrmProdutoLocalizacao
            // is opened.
            if (UteisForms.Permissoes("C", "FrmProdutoLocalizacao", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoLocalizacao", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion

        private void grupoDeTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access is checked against FrmGrupoTributacao before ESTOQUE.FrmGrupoTributacao is
            // opened.
            if (UteisForms.Permissoes("C", "FrmGrupoTributacao", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmGrupoTributacao", "", "RETAGUARDA");
            }
            else
            {


                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        private void famíliaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access is checked against FrmFamiliaPreco before ESTOQUE.FrmFamiliaPreco is opened.
            if (UteisForms.Permissoes("C", "FrmFamiliaPreco", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmFamiliaPreco", "", "RETAGUARDA");
            }
            else
            {


                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        #region localDeEstoqueToolStripMenuItem_Click 
        private void localDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access is checked against FrmLocalEstoque before ESTOQUE.FrmLocalEstoque is opened.
            if (UteisForms.Permissoes("C", "FrmLocalEstoque", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmLocalEstoque", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion

        private void promoçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #region tabelaDePreçosToolStripMenuItem_Click 
        private void tabelaDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access is checked against FrmTabelaPreco. FormPadrao is set to "ESTOQUE" right
            // before menuPrincipal because that static is shared with every other opener in this
            // class.
            if (UteisForms.Permissoes("C", "FrmTabelaPreco", ConfigRetaguarda.IdLogin, "R"))
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmTabelaPreco", "", "RETAGUARDA");
            }
            else
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion
    }
}
