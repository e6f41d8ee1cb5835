/*
 * Drives the checkout form's life cycle: on load it creates working folders, finishes a note left
 * pending by an earlier run, deletes stale log and temporary files, reads system settings and the
 * open cash session, and starts the background worker. It also lays out the screen for two fixed
 * resolutions and switches the emission mode between TpEmis "1" and "9", which drives the two
 * status pictures. It owner-draws the receipt list (bobina) and parses the '*' and '$' shortcuts
 * typed after a number in txtCodigo. On closing it audits the exit, asks for confirmation when an
 * imported quote is still open, and unloads the print libraries. Most state lives in static
 * ConfigFrenteCaixa and ConfiguracaoSistema fields, so the order of calls in FrmCaixa_Load
 * matters.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ACBrConfig;
using BLL;
using DAO;
using DB;
using ESTOQUE;
using FORMSPADRAO;
using POJOS;
using UTEIS;

using FrmMensagemProduto = FORMS.FrmMensagemProduto;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        #region Eventos Forms


        /// <summary>
        /// Releases bal unless it is already closed, writes an exit audit entry, and checks for
        /// open imported sales before the print libraries are unloaded. Terminals with TipoTerminal
        /// 4 stop right after releasing bal, so they skip the audit, the prompts and the unloading.
        /// </summary>
        private void FrmCaixa_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // If bal is null or its disposal fails, the exception is only logged and closing
                // goes on.
                if (!bal.IsClosed)
                {
                    bal.Dispose();
                    bal = null;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1,
                    "[" + nameof(FrmCaixa) + "]" + " - " + "FrmCaixa_FormClosing() -- catch -" + ex.Message);
            }

            if (ConfigFrenteCaixa.TipoTerminal == 4)
                return;

            auditoria(ConfigFrenteCaixa.IdOperador, "Sistema",
                "Usuário saiu no sistema - Estação:" + Environment.MachineName);

            // Both known ImportaVendatxt values leave the close allowed; "S" only adds an
            // informational message.
            if (ImportaVendatxt == "S")
            {
                MessageBox.Show("Venda importada , necessário fechar o cupom ou cancelar", "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = false;
            }
            else if (ImportaVendatxt == "N")
            {
                e.Cancel = false;
            }

            // GeraPrevendaOrcamento is reset to "N" in dadosIniciais, so this prompt appears only
            // after a quote or pre-sale was imported during this session.
            if (FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento == "S")
            {
                var dialog = MessageBox.Show(
                    "Venda importada , deseja realmente sair sem fechar o cupom? ",
                    "Diamante Retaguarda",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (dialog == DialogResult.Yes)
                {
                    // Confirming the exit deletes strPathFile, the same file that
                    // verificaUltimaNotaEmitida looks for on the next start.
                    if (File.Exists(strPathFile))
                    {
                        File.Delete(strPathFile);
                    }
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }

            CarregaLibsImpressao.DescarregaLibs();
            FecharProcessos();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Refresh repaints the message label on every tick, even when the scheduled load is
            // off.
            lblMensagens.Text = lblMensagens.Text;
            lblMensagens.Refresh();

            if (ConfiguracaoSistema.carga_completa_programada == "S")
            {
                // TimeOfDay.ToString() starts with "hh:mm:ss", so the check matches only on ticks
                // that fall inside that one second. The timer is disabled before the load starts,
                // so later ticks cannot start it again while it runs.
                if (DateTime.Now.TimeOfDay.ToString().Substring(0, 8) == ("22:00:00"))
                {
                    timer1.Enabled = false;
                    CargaCompletaProgramada();
                }
            }
        }


        /// <summary>
        /// apagar arquivos na inicialização do programa
        /// </summary>
        private void apagar_arquivos()
        {
            // Each file is deleted only if it exists, so a first start with none of them does
            // nothing.
            try
            {
                if (File.Exists(ArquivoVisorTeclado))
                {
                    File.Delete(ArquivoVisorTeclado);
                }

                var strArqMsg = Application.StartupPath + "\\LogCaixa.txt";
                if (File.Exists(strArqMsg))
                {
                    File.Delete(strArqMsg);
                }

                // LogInicial is deleted here, after FrmCaixa_Load has already called
                // verificaUltimaNotaEmitida and before dadosIniciais writes its own entries to
                // LogInicial.
                if (File.Exists(LogInicial))
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1, "FrmLoad : antes apagar arquivo");
                    File.Delete(LogInicial);
                    UteisForms.ArquivoLog(ArquivoMensagem1, "FrmLoad : depois apagar arquivo");
                }

                if (File.Exists(ArquivoXML))
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1, "FrmLoad : antes apagar arquivo");
                    File.Delete(ArquivoXML);
                    UteisForms.ArquivoLog(ArquivoMensagem1, "FrmLoad : depois apagar arquivo");
                }

                var arquivoLogBanco = Application.StartupPath + "\\logException.txt";
                if (File.Exists(arquivoLogBanco))
                {
                    UteisForms.ArquivoLog(arquivoLogBanco, "FrmLoad : antes apagar arquivo");
                    File.Delete(arquivoLogBanco);
                    UteisForms.ArquivoLog(arquivoLogBanco, "FrmLoad : depois apagar arquivo");
                }
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[" + nameof(FrmCaixa) + "]" + " - " + "apagaArquivos() -- catch -" + erro.Message);
                // The error is logged and thrown again. FrmCaixa_Load has no handler, so the
                // exception leaves the load event and the steps after apagar_arquivos do not run.
                throw erro;
            }
        }
        #endregion

        #region DadosIniciais

        /// <summary>
        /// The load order matters. The folders must exist before anything writes to them. A
        /// leftover note is finished before stale files are removed. dadosIniciais reads the
        /// settings that the TipoTerminal, ModeloNota and carga_completa_programada checks below
        /// depend on. The background worker starts last.
        /// </summary>
        private void FrmCaixa_Load(object sender, EventArgs e)
        {
            ConfigFrenteCaixa.IdVendedor = 0;
            lblCodVendedor.Text = "";

            UteisPreVendaOrcamento.Tipo = ConfigFrenteCaixa.Modulo;

            UteisForms.CriarPasta(PastaLogTef);
            UteisForms.CriarPasta(PastaLogDia);
            UteisForms.CriarPasta(Pastapdf);
            UteisForms.CriarPasta(PastaTempXml);
            UteisForms.CriarPasta(PastaBalanco);
            UteisForms.CriarPasta(VendaTemp);
            UteisForms.CriarPasta(PastaBackup);
            UteisForms.CriarPasta(PastaLocalDB);

            UteisForms.CriarPasta(Pastacarga_produto);

            UteisForms.CriarPasta(PastavendasTxt);
            UteisForms.CriarPasta(Pastatxt);
            UteisForms.CriarPasta(Pastavenda_temp);
            UteisForms.CriarPasta(PastaArquivarVenda);
            lblVersao.Text = ConfigFrenteCaixa.Versao;
            lblDataHoraUltimaAtualizacao.Text = ConfigFrenteCaixa.VersaoDataUltimaAlteracao;

            // Runs before VerificaEstadoConexao and before apagar_arquivos removes ArquivoXML and
            // the logs.
            verificaUltimaNotaEmitida();

            VerificaEstadoConexao();

            apagar_arquivos();
            CarregaLogoEmpresa();
            dadosIniciais(); //dados iniciais do programa

            if (ConfigFrenteCaixa.TipoTerminal == 1)
            {
                // Only terminals with TipoTerminal 1 pass the saved TpEmis to the print library at
                // start; the other types keep whatever mode the library loads by default.
                CarregaLibsImpressao.AlterarModoEnviarNFe(ConfigFrenteCaixa.TpEmis);
            }            

            ConfiguracaoSistema.StatusServicoSefaz = "";
            UteisForms.ArquivoLog(LogInicial, "Load: antes  NotasNaoEmitidas()");

            if (ConfiguracaoSistema.carga_completa_programada == "S")
            {
                // Enables the tick that starts the daily full load at 22:00:00.
                timer1.Enabled = true;
            }
            
            if (ConfigFrenteCaixa.ModeloNota == "65")
            {
                // For model "65" the number of notes that were not transmitted is counted. A count
                // above zero shows a modal warning before the status pictures are set.
                var notasnaoemitidas = NotasNaoEmitidas();

                if(notasnaoemitidas > 0)
                {
                    FrmMensagemProduto tel = new FrmMensagemProduto("ATENÇÃO!\n Existem " + notasnaoemitidas + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO.", "");
                    tel.ShowDialog();
                }

                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois  NotasNaoEmitidas()");
                SetaCorTipoEmissao();
            }
            else
            {
                // For other models neither emission-mode picture is shown.
                pic_normal.Visible = false;
                pic_contingencia.Visible = false;
            }

            UteisForms.ArquivoLog(LogInicial, "LogInicial : antes backgroundWorker1.RunWorkerAsync()");
            // RunWorkerAsync throws if the worker is already busy; it is safe here because Load
            // runs once per form.
            backgroundWorker1.RunWorkerAsync();
            UteisForms.ArquivoLog(LogInicial, "LogInicial : depois backgroundWorker1.RunWorkerAsync()");
        }

        /// <summary>
        /// Recovers a note whose processing stopped in an earlier run. It acts only when both
        /// strPathFile and strErroNota exist. It reads the note number from the first line of
        /// ArquivoNumeroNF, which is a different file from strPathFile.
        /// </summary>
        private void verificaUltimaNotaEmitida()
        {
            var numeronota = 0;

            if (File.Exists(strPathFile) && File.Exists(strErroNota))
            {
                var processarNota = false;

                try
                {
                    using (StreamReader sr = new StreamReader(ArquivoNumeroNF, System.Text.Encoding.Default))
                    {
                        var line = sr.ReadLine();
                        // A first line that is not numeric leaves numeronota at 0, and
                        // VerificaFechamentoNota is still called with 0. For example, a file whose
                        // first line is "1234" passes 1234.
                        if (UteisForms.IsNumeric(line))
                        {
                            numeronota = Convert.ToInt32(line);
                        }
                        if (VerificaFechamentoNota(numeronota, 0))
                        {
                            processarNota = FinalizaNota();
                        }
                    };


                    // The log shows FrmFechamentoCupom.NumeroNotaGerada, not the number read from
                    // the file.
                    if (processarNota)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem1,
                            "verificaArquivoNotaErro : Nota Processada " + FrmFechamentoCupom.NumeroNotaGerada.ToString());
                    }
                    else
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem1,
                            "verificaArquivoNotaErro : Nota não Processada " +
                            FrmFechamentoCupom.NumeroNotaGerada.ToString());
                    }

                    // strErroNota is deleted whether or not the note was processed. If an
                    // exception occurs first, the file stays and the recovery is tried again on
                    // the next start.
                    File.Delete(strErroNota);

                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1,
                        "[" + nameof(FrmCaixa) + "]" + " - " + "verificaArquivoNotaErro() -- catch -" + erro.Message);
                    MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns the count of notes that were not transmitted for UteisEmpresa.IdEmpresa. Only
        /// Tipo_ConexaoBanco 1 queries the database. Any other connection type, or a failed query,
        /// returns 0, and a failure also shows the error.
        /// </summary>
        private int NotasNaoEmitidas()
        {
            int notasnaotransmitidas = 0; 
            try
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    notasnaotransmitidas = NfSaidaDAO.RetornaNotasNaoEmitidas(UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                notasnaotransmitidas = 0;
                UteisForms.ArquivoLog(ArquivoMensagem1, "[" + nameof(FrmCaixa) + "]" + " - " + "NotasNaoEmitidas() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
            return notasnaotransmitidas;
        }

        /// <summary>
        /// Resets the sale screen, loads system settings and the open cash session, writes the
        /// entry audit, and prepares TEF when Tef is "S". Any exception is logged and shown but not
        /// thrown again, so FrmCaixa_Load goes on with the settings it managed to read.
        /// </summary>
        private void dadosIniciais()
        {
            try
            {
                UteisForms.ArquivoLog(LogInicial, "dadosIniciais() : Inicio");
                bobina.Items.Clear();


                //limpar vendas anteriores e todos os campos
                ConfigFrenteCaixa.GerouNota = "";
                // The operator label stays empty until the last step, so it remains blank if any
                // earlier step throws.
                lblOperador.Text = "";
                UteisForms.ArquivoLog(LogInicial, "dadosIniciais() : antes limpaLabelsMovimento");
                limpaLabelsMovimento();

                UteisForms.ArquivoLog(LogInicial, "estacao : " + lblEstacao.Text);

                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes ConfiguracoesSistema");
                UteisForms.ConfiguracoesSistema();
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois ConfiguracoesSistema");

                // TipoEmpresa "0" or "1" sets CRT "3", and "2" sets CRT "1". Any other value
                // leaves the CRT from before unchanged.
                if (ConfiguracaoSistema.TipoEmpresa == "0" ||
                    ConfiguracaoSistema.TipoEmpresa == "1")
                {
                    ConfigFrenteCaixa.CRT = "3";
                }
                if (ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    ConfigFrenteCaixa.CRT = "1";
                }



                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes carregaDados");
                carregaDados();
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois ConfiguracoesSistema");

                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes buscaAberturaCaixa");
                // buscaAberturaCaixa sets IdCaixaAberturaFechamento. A value of 0 means no open
                // session, and the shift is looked up only when it is non-zero.
                buscaAberturaCaixa();
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois buscaAberturaCaixa");

                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
                {
                    lblMensagens.Text = "Movimento Fechado";
                }
                else
                {
                    buscaIdTurno();
                    lblMensagens.Text = "CAIXA LIVRE";
                }
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois CAIXA LIVRE");




                // GerouNota is cleared at the start of this method and set to "N" only after the
                // session lookup succeeds.
                ConfigFrenteCaixa.GerouNota = "N";
                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes ativar_balanca_F2");

                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois ativar_balanca_F2");


                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes auditoria");

                auditoria(ConfigFrenteCaixa.IdOperador, "Sistema",
                    "Usuário entrou no sistema. Estação:" + Environment.MachineName);

                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois auditoria");


                #region Tef

                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes ConfigFrenteCaixa.Tef");
                // CliSitefAPI must be created before configuraTef and verificaTransacaoTef, which
                // run after it.
                if (ConfigFrenteCaixa.Tef == "S")
                {


                    clisitef = new CliSitefAPI();
                    UteisForms.ArquivoLog(LogInicial, "LogInicial : antes configuraTef.Tef");
                    configuraTef();
                    UteisForms.ArquivoLog(LogInicial, "LogInicial : depois configuraTef.Tef");

                    UteisForms.ArquivoLog(LogInicial, "LogInicial : antes verificaTransacaoTef");
                    verificaTransacaoTef();
                    UteisForms.ArquivoLog(LogInicial, "LogInicial : depois verificaTransacaoTef");

                }
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois ConfigFrenteCaixa.Tef");


                #endregion

                #region Configuração Nfce

                // Resetting this flag keeps FrmCaixa_FormClosing from asking about an imported
                // sale that belongs to an earlier session.
                FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento = "N";
                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes configuraTela");
                configuraTela();
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois configuraTela");

                UteisForms.ArquivoLog(LogInicial, "LogInicial : antes configuraNfce");
                if (ConfigFrenteCaixa.ModeloNota == "65")
                {
                    // The flag is only raised here, for model "65"; other models leave it as it
                    // was.
                    carregaconfiguracaocertificado = true;
                }
                UteisForms.ArquivoLog(LogInicial, "LogInicial : depois configuraNfce");

                #endregion

                lblOperador.Text = ConfigFrenteCaixa.NomeOperador;
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[" + nameof(FrmCaixa) + "]" + " - " + "dadosIniciais() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Places the controls at fixed coordinates for the Resolucao values "1024;768" and
        /// "1366;768". Any other value keeps the designer layout. The 1366 layout also resizes
        /// imageProduto, while the 1024 layout only moves it and gives txtCodigo the form's back
        /// color.
        /// </summary>
        private void configuraTela()
        {
           

            if (ConfigFrenteCaixa.Resolucao == "1024;768")
            {
                lblDescricaoProduto.Location = new Point(46, 112);
                lblDescricaoProduto.Size = new Size(925, 76);

                txtCodigo.Location = new Point(507, 276);
                txtQuantidade.Location = new Point(553, 373);
                txtQuantidade_ultimo.Location = new Point(553, 373);
                txtUnitario.Location = new Point(553, 470);
                txtUnitario_ultimo.Location = new Point(553, 470);
                txtTotalItem.Location = new Point(553, 572);
                lblTotalGeral.Location = new Point(41, 661);
                imageProduto.Location = new Point(715, 259);

                lblCliente.Location = new Point(38, 575);

                lblTerminal.Location = new Point(941, 46);
                lblOperador.Location = new Point(751, 46);

                lblMensagens.Location = new Point(527, 657);
                lblMensagens.Size = new Size(472, 47);

                lblTurno.Location = new Point(941, 74);
                lblMovimento.Location = new Point(751, 78);


                bobina.Location = new Point(41, 238);
                bobina.Size = new Size(416, 336);

                txtCodigo.BackColor = BackColor;
                Refresh();
            }
            else if (ConfigFrenteCaixa.Resolucao == "1366;768")
            {
                lblDescricaoProduto.Location = new Point(46, 112);
                lblDescricaoProduto.Size = new Size(1255,76);

                txtCodigo.Location = new Point(730, 272);
                txtQuantidade.Location = new Point(773, 371);
                txtQuantidade_ultimo.Location = new Point(773, 371);
                txtUnitario.Location = new Point(773, 471);
                txtUnitario_ultimo.Location = new Point(773, 471);
                txtTotalItem.Location = new Point(773, 575);
                lblTotalGeral.Location = new Point(41, 661);

                lblMensagens.Location = new Point(527, 657);

                imageProduto.Size = new Size(406, 353);
                imageProduto.Location = new Point(944, 254);
                lblCliente.Location = new Point(51, 579);

                lblTerminal.Location = new Point(1264, 44);
                lblOperador.Location = new Point(1074, 44);
                lblMovimento.Location = new Point(1074, 76);
                lblTurno.Location = new Point(1264, 72);
                lblMensagens.Size = new Size(763, 47);


                bobina.Location = new Point(54, 238);
                bobina.Size = new Size(528, 336);

                Refresh();
            }

            // Image.FromFile keeps the file open while the image is in use, so the background file
            // cannot be replaced while the form shows it.
            if (File.Exists(CaminhoImagemFundo))
            {
                Image img = Image.FromFile(CaminhoImagemFundo);
                BackgroundImage = img;
            }
        }

        /// <summary>
        /// Returns true when no shift is open (IdCaixaTurnos 0) or when the open shift belongs to
        /// the logged-in operator. It returns false after a message when the shift belongs to
        /// someone else.
        /// </summary>
        private bool verificaOperadorCaixa()
        {
            if (ConfigFrenteCaixa.IdCaixaTurnos != 0)
            {
                if (ConfigFrenteCaixa.IdOperadorTurno != ConfigFrenteCaixa.IdOperador)
                {
                    MessageBox.Show("Existe um turno aberto para outro operador! \nOperador : " + ConfigFrenteCaixa.NomeOperadorTurno, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// TipoTerminal 5 runs the SAT status query and shows nothing. Other terminals show the NFe
        /// status text in a message box and two labels. On error the message goes into
        /// ConfiguracaoSistema.StatusServicoSefaz and labelStatusServico turns red.
        /// </summary>
        private void verficaStatusServico()
        {
            try
            {
                var msg = "";

                if (ConfigFrenteCaixa.TipoTerminal == 5)
                {
                    new TransmissaoACBr().ConsultaStatusServicoSAT();
                }
                else
                {
                    msg = new TransmissaoACBr().ConsultaStatusServicoNFe();
                    MessageBox.Show(msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    lblMensagens.Text = msg;
                    labelStatusServico.Text = msg;
                }
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1,
                    "[" + nameof(FrmCaixa) + "]" + " - " + "verficaStatusServico() -- catch -" + erro.Message);
                ConfiguracaoSistema.StatusServicoSefaz = erro.Message;
                MessageBox.Show(erro.Message);
                labelStatusServico.Text = erro.Message;
                labelStatusServico.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Owner-draws each receipt line. Later rules override earlier ones, so a cancelled item
        /// shows red even if an earlier marker set another color. The last line is set to white
        /// again at the end, so it is always white even when it is a marker line. An out-of-range
        /// e.Index throws inside the try and is only logged.
        /// </summary>
        private void bobina_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Brush brush = Brushes.Black;

                if (e.Index == bobina.Items.Count - 1)
                {
                    brush = Brushes.White;
                }
                else
                {
                    brush = Brushes.Black;
                }


                if (Bobina.Items[e.Index].ToString() == "            ****PRODUTO EM PROMOÇÃO****           ")
                    brush = Brushes.Red;

                // Each count given to Mid equals the length of its marker: "ITEM COM DESCONTO" has
                // 17 characters, "ITEM COM ACRESCIMO" has 18 and "ITEM CANCELADO" has 14.
                if (UteisForms.Mid(Bobina.Items[e.Index].ToString(), 17) == "ITEM COM DESCONTO")
                    brush = Brushes.Red;

                if (UteisForms.Mid(Bobina.Items[e.Index].ToString(), 18) == "ITEM COM ACRESCIMO")
                    brush = Brushes.Blue;

                if (UteisForms.Mid(Bobina.Items[e.Index].ToString(), 14) == "ITEM CANCELADO")
                    brush = Brushes.Red;

                if (e.Index == bobina.Items.Count - 1)
                {
                    brush = Brushes.White;
                }

                e.DrawBackground();
                e.Graphics.DrawString(Bobina.Items[e.Index].ToString(), e.Font, brush, e.Bounds.Left, e.Bounds.Top);
                e.DrawFocusRectangle();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1,
                    "[" + nameof(FrmCaixa) + "]" + " - " + "bobina_DrawItem() -- catch -" + erro.Message);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Opens the TEF transaction window modally with the arguments 0 and 1.
            FrmTEFTransacao transacaoTef = new FrmTEFTransacao(0, 1);
            transacaoTef.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Checks the "Contigência" permission of the logged-in user. A null result is reported as
        /// no permission. Permitir "N" asks another user to log in and checks that user's access
        /// instead. Any other value switches the mode at once.
        /// </summary>
        private void trocaModoEmissao()
        {
            rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Contigência", 1, ConfigFrenteCaixa.Modulo);

            if (rmPemissao != null)
            {
                if (rmPemissao.Permitir == "N")
                {
                    FrmLogin cadastroLogin = new FrmLogin();
                    cadastroLogin.ShowDialog();
                    // Closing the login with no id cancels quietly. If the second permission
                    // lookup returns null, the method also returns without a message.
                    if (cadastroLogin.txtIdLogin.Text == "")
                        return;

                    var idusuario = Convert.ToInt32(cadastroLogin.txtIdLogin.Text);

                    rmPemissao = LoginDAO.verificaAcesso(idusuario, "Contigência", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        if (rmPemissao.Permitir == "S")
                        {
                            mudarModoEmissao();
                            return;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    return;
                }
                mudarModoEmissao();
            }
            else
            {
                MessageBox.Show("Usuário sem Permissão !\nTrocar Modo de Emissão (Contingência/Normal)", "Atenção!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Toggles TpEmis and reloads the print library. With TpEmis "1" the result is "9". With
        /// "9" the result is "1", unless SerieNfce is 300 or more, which keeps "9". SerieNfce must
        /// parse as Int32 because there is no catch here.
        /// </summary>
        private void mudarModoEmissao()
        {
            // TipoTerminal 5 first forces "1", so the else branch below sets "9", and then
            // SetaCorTipoEmissao forces "1" again. The library therefore always gets "1" for these
            // terminals.
            if (ConfigFrenteCaixa.TipoTerminal == 5)
            {
                ConfigFrenteCaixa.TpEmis = "1";
            }

            if (ConfigFrenteCaixa.TpEmis == "9")
            {
                if (Convert.ToInt32(ConfigFrenteCaixa.SerieNfce) >= 300)
                {
                    ConfigFrenteCaixa.TpEmis = "9";
                    SetaCorTipoEmissao();
                }
                else
                {
                    ConfigFrenteCaixa.TpEmis = "1";
                    SetaCorTipoEmissao();
                }
            }
            else
            {
                ConfigFrenteCaixa.TpEmis = "9";
                SetaCorTipoEmissao();
            }
            // The mode must be passed to the library before LoadConfigLibs reloads its
            // configuration.
            CarregaLibsImpressao.AlterarModoEnviarNFe(ConfigFrenteCaixa.TpEmis);
            CarregaLibsImpressao.LoadConfigLibs();

        }

        /// <summary>
        /// Runs only for Tipo_ConexaoBanco 2. If the connection test passes, SetarConexao is set to
        /// "1" while FrmAtualizaTabelas runs modally. SetarConexao is set back to "2" afterwards,
        /// even when the test failed.
        /// </summary>
        private void CargaCompletaProgramada()
        {
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                var TestaConexao = UteisNFCe.TestarConexao();
                if (TestaConexao)
                {
                    ConexaoSql.SetarConexao = "1";
                    FrmAtualizaTabelas tela = new FrmAtualizaTabelas(0);
                    tela.ShowDialog();
                }
            }

            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                ConexaoSql.SetarConexao = "2";
            }
        }

        /// <summary>
        /// Shows pic_contingencia for TpEmis "9" and pic_normal otherwise. It can also change
        /// TpEmis: TipoTerminal 5 forces "1", and a non-"9" mode with SerieNfce of 300 or more
        /// becomes "9". For example, with SerieNfce "300" and TpEmis "1" the result is "9" and the
        /// contingency picture. A SerieNfce that does not parse is only logged, and pic_normal
        /// stays visible.
        /// </summary>
        private void SetaCorTipoEmissao()
        {
            try
            {
                if (ConfigFrenteCaixa.TipoTerminal == 5)
                {
                    ConfigFrenteCaixa.TpEmis = "1";
                }

                if (ConfigFrenteCaixa.TpEmis == "9")
                {
                    pic_contingencia.Visible = true;
                    pic_normal.Visible = false;
                }
                else
                {
                    pic_contingencia.Visible = false;
                    pic_normal.Visible = true;

                    if (Convert.ToInt32(ConfigFrenteCaixa.SerieNfce) >= 300)
                    {
                        ConfigFrenteCaixa.TpEmis = "9";
                        pic_contingencia.Visible = true;
                        pic_normal.Visible = false;
                    }
                }
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1,
                    "[" + nameof(FrmCaixa) + "]" + " - " + "SetaCorTipoEmissao() -- catch -" + erro.Message);
            }
        }

        /// <summary>
        /// A .png logo is used before a .jpg with the same base path. With neither file,
        /// imageProduto keeps its current image.
        /// </summary>
        private void CarregaLogoEmpresa()
        {
            try
            {
                if (File.Exists(CaminhoLogo + ".png"))
                {
                    new FileInfo(CaminhoLogo + ".png");
                    imageProduto.Image = Image.FromFile(CaminhoLogo + ".png");
                }
                else if (File.Exists(CaminhoLogo + ".jpg"))
                {
                    new FileInfo(CaminhoLogo + ".jpg");
                    imageProduto.Image = Image.FromFile(CaminhoLogo + ".jpg");
                }
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1,
                    "[" + nameof(FrmCaixa) + "]" + " - " + "carregLogoEmpresa() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #endregion DadosIniciais


        #region EventosDeTeclado
        //Evento PRESSIONA UMA TECLA

        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 42 is '*'. Typing a number and then '*' makes that number the item
            // quantity. For example, "3" then '*' sets quantity 3, clears txtCodigo and
            // recalculates the item total.
            if (e.KeyChar == (char)42)
            {
                lblDescricaoProduto.Text = "";

                if (ConfiguracaoSistema.DigitarQuantidadeVendaNFCe == "N")
                {
                    MessageBox.Show("Sistema não permite alterar a quantidade do PRODUTO.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCodigo.Text = "";
                    txtQuantidade.Text = "1";
                    return;
                }

                // Marking the key handled keeps the '*' out of txtCodigo.
                e.Handled = true;
                try
                {
                    // The text is parsed by Convert.ToDecimal under the current culture. Text that
                    // does not parse falls into the catch, which resets the quantity to "1".
                    var Quantidade = Convert.ToDecimal(txtCodigo.Text);

                    // Zero or negative values reset the quantity to "1", but editar_quantidade is
                    // left as it was; only the catch sets it to false.
                    if (Quantidade <= 0)
                    {
                        MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lblMensagens.Text = "Quantidade invalida.";
                        txtCodigo.Text = "";
                        txtQuantidade.Text = "1";
                        txtQuantidade_ultimo.Text = "1";
                    }
                    else
                    {
                        txtQuantidade.Text = Quantidade.ToString();
                        txtQuantidade_ultimo.Text = Quantidade.ToString();
                        txtCodigo.Text = "";
                        editar_quantidade = true;
                    }

                    // The item total is recalculated on both paths, so after a rejected value it
                    // uses the reset quantity of 1.
                    CalculaTotalItem();
                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1,
                        "[" + nameof(FrmCaixa) + "]" + " - " + "txtCodigo_KeyPress() -- catch -" + erro.Message);
                    MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblMensagens.Text = "Quantidade invalida.";
                    txtCodigo.Text = "";
                    txtQuantidade.Text = "1";
                    txtQuantidade_ultimo.Text = "1";
                    editar_quantidade = false;
                }
            }


            // Character 36 is '$'. A number followed by '$' becomes the unit price, but only if
            // the system setting allows it and permissaoAlterarPrecoVenda agrees.
            if (e.KeyChar == (char)36)
            {
                lblDescricaoProduto.Text = "";
                // _alterouPreco is cleared first, so it stays false for every rejected, zero or
                // unparsable entry and becomes true only when a valid price is accepted.
                _alterouPreco = false;

                if (ConfiguracaoSistema.alterar_preco_venda_nfce == "N")
                {
                    MessageBox.Show("Sistema não permite alterar a Preço de Venda do PRODUTO.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCodigo.Text = "";
                    txtUnitario.Text = "0";
                    return;
                }

                if (!permissaoAlterarPrecoVenda())
                {
                    txtCodigo.Text = "";
                    txtUnitario.Text = "0";
                    return;
                }

                e.Handled = true;
                try
                {
                    var Quantidade = Convert.ToDecimal(txtCodigo.Text);

                    // A price of zero or less, or one that does not parse, sets both unit fields
                    // to "0" before the total is recalculated.
                    if (Quantidade <= 0)
                    {
                        MessageBox.Show("Preço invalido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lblMensagens.Text = "Preço invalido.";
                        txtCodigo.Text = "";
                        txtUnitario.Text = "0";
                        txtUnitario_ultimo.Text = "0";
                    }
                    else
                    {
                        txtUnitario.Text = Quantidade.ToString();
                        txtUnitario_ultimo.Text = Quantidade.ToString();
                        txtCodigo.Text = "";
                        _alterouPreco = true;
                    }

                    CalculaTotalItem();
                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1,
                        "[" + nameof(FrmCaixa) + "]" + " - " + "txtCodigo_KeyPress() -- catch -" + erro.Message);
                    MessageBox.Show("Preço invalido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblMensagens.Text = "Preço invalido.";
                    txtCodigo.Text = "";
                    txtUnitario.Text = "0";
                    txtUnitario_ultimo.Text = "0";
                    
                }
            }
        }

        private void imageProduto_Click(object sender, EventArgs e)
        {
         
        }
        #endregion

       
    }
}
