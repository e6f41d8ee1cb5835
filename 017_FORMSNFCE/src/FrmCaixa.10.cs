/*
 * Supports the checkout form with permission and open-shift checks, local text files, helper
 * processes, and the saving of a pre-sale. Several methods use plain text files: they read the
 * first line of the note-number file, turn the current-sale file (strPathFile) into a stock-count
 * export, and append lines to the keyboard display file. GerarPreVenda drives the pre-sale path.
 * It opens a transaction on conn_TRAN, then SalvarPreVendaCabecalho parses strPathFile into
 * ListaFechaVenda1, drops cancelled items into ListaFechaVenda2, and inserts the header and items.
 * After the commit, AtualizaCabecalho recomputes the header totals from the item rows. These steps
 * share the form fields tran, IdPreVenda, ListaFechaVenda1 and ListaFechaVenda2, so they must run
 * in this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using UTEIS;
using POJOS;
using DAO;
using DB;


namespace FORMSNFCE
{
    public partial class FrmCaixa
    {
        /// <summary>
        /// Decides whether a price change may go ahead. A null permission record for the logged
        /// user shows a message and returns false. A Permitir of "N" opens the login dialog so
        /// another user can authorise, and the result is then that user's Permitir == "S". Any
        /// other Permitir value for the current user returns true straight away. For example, a
        /// cashier with "N" whose supervisor logs in with "S" gets true, while an empty login id
        /// returns false.
        /// </summary>
        private bool permissaoAlterarPrecoVenda()
        {
            bool retornar = false;

            // The result is kept in the rmPemissao field, so after this call that field holds the
            // last record checked: the cashier's, or the authorising user's.
            rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Alterar Preço Venda", 1, ConfigFrenteCaixa.Modulo);

            if (rmPemissao != null)
            {
                if (rmPemissao.Permitir == "N")//usuario sem permissão
                {
                    FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                    frmLogin.ShowDialog();

                    // An empty id means the login dialog closed without a user, so the change is
                    // refused without a second lookup.
                    if (frmLogin.txtIdLogin.Text == "")
                    { return false; }

                    // Convert.ToInt32 throws on text that is not a whole number, and this method
                    // does not catch it.
                    Int32 idLoginnew = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                    rmPemissao = LoginDAO.verificaAcesso(idLoginnew, "Alterar Preço Venda", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        if (rmPemissao.Permitir == "S")
                        { return true; }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    // Reached when the authorising user has no record or has a value other than
                    // "S".
                    return false;
                }
                return true;
            }
            else
            {
                MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                lblMensagens.Text = "Usuário sem acesso !";
                return retornar;
            }
        }

        /// <summary>
        /// A shift is treated as open only when both the opening/closing id and the shift id are
        /// non-zero. Either one being zero shows the same message and returns false.
        /// </summary>
        private bool verficaMovimentoAberto() {
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {

                MessageBox.Show("Não existe movimento Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
            {
                MessageBox.Show("Não existe movimento Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        #region labelStatusServico_Click

        private void labelStatusServico_Click(object sender, EventArgs e)
        {
        }

        #endregion labelStatusServico_Click

        /// <summary>
        /// Returns the number on the first line of ArquivoNumeroNF, or 0 when the file is missing
        /// or that line is not numeric. Only the first line is read, so a file holding "1532"
        /// followed by other lines yields 1532.
        /// </summary>
        private int verificaUltimoNumeroNF_txt()
        {
            int retorno = 0;
            if (File.Exists(ArquivoNumeroNF))
            {
                try
                {
                    string linha;
                    using (StreamReader sr = new StreamReader(ArquivoNumeroNF, Encoding.Default))
                    {
                        linha = sr.ReadLine();
                        if (UteisForms.IsNumeric(linha))
                        {
                            retorno = Convert.ToInt32(linha);
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Returns true when the sale must not be sent again. The check runs only after a note has
        /// been generated in this session (GerouNota == "S"), using the number kept by
        /// FrmFechamentoCupom. Without that flag, retorno stays false and the caller goes on to
        /// transmit.
        /// </summary>
        private bool VerificaNota()
        {
            bool retorno = false;

            try
            {
                if (POJOS.ConfigFrenteCaixa.GerouNota == "S")//caso a nota tenha sido gerada uma vez verifica apenas para economizar tempo
                {                   
                    retorno = VerificaFechamentoNota(FrmFechamentoCupom.NumeroNotaGerada, 0); 
                }

                if (retorno) //caso a nota já tenha sido transmitida, e neste caso apenas finaliza sem trasmitir novamente
                {                      
                    // Answering Yes resets retorno to false, so the caller transmits a new note.
                    // Answering No finalises the earlier transmitted note instead.
                    if (MessageBox.Show("Uma Nota com o mesmo VALOR\njá foi trasmitida anteriormente.\nDeseja Transmitir esta Nota ?", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        retorno = false;
                    }
                    else
                    {
                        FinalizaNotaTransmitidaAnteriormente();
                        retorno = true;
                        // The error file is removed once the earlier note is finalised, because
                        // that sale is now closed.
                        if (File.Exists(strErroNota))
                        {
                            File.Delete(strErroNota);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, then rethrown to the caller.
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - FechaVenda() -- catch -" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Ends every running process named CARGARAPIDA. Processes named GravaXML are ended too,
        /// except when TipoTerminal is 2, so that terminal type keeps its GravaXML running.
        /// </summary>
        private void FecharProcessos()
        {
            try
            {
                foreach (System.Diagnostics.Process clsProcess in System.Diagnostics.Process.GetProcessesByName("CARGARAPIDA"))
                {
                    clsProcess.Kill();
                }

                if (POJOS.ConfigFrenteCaixa.TipoTerminal != 2) //!= ServidorPdv
                {
                    foreach (System.Diagnostics.Process clsProcess in System.Diagnostics.Process.GetProcessesByName("GravaXML"))
                    {
                        clsProcess.Kill();
                    }
                }

                // Close releases the resources held by this Process object for the current
                // process.
                System.Diagnostics.Process.GetCurrentProcess().Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void lbl_tipoconexao_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends one "EAN;Quantidade" line to nome_arq and creates the file first if it does not
        /// exist. For example, EAN 7890000000001 with quantity 2,000 writes "7890000000001;2,000".
        /// Errors are logged and shown but not rethrown, so a caller looping over lines goes on to
        /// the next one.
        /// </summary>
        private void GravaArquivoBalanco(String nome_arq, String EAN, String Quantidade)
        {
            try
            {
                if (!File.Exists(nome_arq))
                {
                    using (FileStream fs = File.Create(nome_arq))
                    {
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            writer.WriteLine(EAN.ToString() + ";" + Quantidade.ToString());

                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(nome_arq))
                    {
                        sw.WriteLine(EAN.ToString() + ";" + Quantidade.ToString());
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - GravaArquivoBalanco() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Feeds the keyboard display file when teclado_smak is anything other than "N". Each call
        /// adds two lines: the description, then "quantity X price = total". For example, 2, 3,50
        /// and 7,00 write "2 X 3,50 = 7,00". The file is created on the first call and appended to
        /// after that.
        /// </summary>
        private void GravaVisorTeclado(String Descricao, String Quantidade, String PrecoVenda, Decimal Desconto, Decimal Acrescimo, String Total)
        {
            try
            {
                if (ConfiguracaoSistema.teclado_smak == "N")
                {
                    return;
                }


                if (!File.Exists(ArquivoVisorTeclado))
                {
                    using (FileStream fs = File.Create(ArquivoVisorTeclado))
                    {
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            writer.WriteLine(Descricao.ToString());
                            writer.WriteLine(Quantidade.ToString() + " X " + PrecoVenda.ToString() + " = " + Total.ToString());

                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(ArquivoVisorTeclado))
                    {
                        sw.WriteLine(Descricao.ToString());
                        sw.WriteLine(Quantidade.ToString() + " X " + PrecoVenda.ToString() + " = " + Total.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - GravaVisorTeclado() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same switch and file as GravaVisorTeclado, but writes a single free-text line, such as a
        /// status message, instead of an item.
        /// </summary>
        private void GravaVisorTecladoMensagem(String Descricao)
        {
            try
            {
                if (ConfiguracaoSistema.teclado_smak == "N")
                {
                    return;
                }

                if (!File.Exists(ArquivoVisorTeclado))
                {
                    using (FileStream fs = File.Create(ArquivoVisorTeclado))
                    {
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            writer.WriteLine(Descricao.ToString());


                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(ArquivoVisorTeclado))
                    {
                        sw.WriteLine(Descricao.ToString());

                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - GravaVisorTecladoMensagem() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts the quick-load helper only when no process named "CargaRapida" is running. The
        /// loop returns on its first element, so any running instance makes the method exit without
        /// launching another.
        /// </summary>
        private void VerificaCargaRapido() {
            try
            {
                String strPathFile01 = System.Windows.Forms.Application.StartupPath + "\\CARGARAPIDA.exe";

                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("CargaRapida");
                
                for (int i = 0; i < ps.Length; i++)
                {
                    System.Diagnostics.Process tmpPs = ps[i];

                    return;
                } 
                carregaCargaRapido();
            }
            catch(Exception ex){
                throw ex;
            }
        }

        /// <summary>
        /// Starts the helper only when CARGARAPIDA.exe is present in the application's startup
        /// folder. The first argument to Process.Start is the name to run, and the second is passed
        /// to it as its argument string.
        /// </summary>
        private void carregaCargaRapido(){
            try
            {
                String strPathFile01 = System.Windows.Forms.Application.StartupPath + "\\CARGARAPIDA.exe";
                if (File.Exists(strPathFile01))
                {
                    System.Diagnostics.Process.Start("CargaRapida", strPathFile01);
                }

            }
            catch(Exception ex){
                throw ex;
            }
        }

        #region "BALANCO"
        /// <summary>
        /// Builds a stock-count export from the current-sale file strPathFile. Each line's EAN and
        /// quantity go into a server-side file, which is then copied to caminho_balanco. If
        /// strPathFile does not exist, nothing is written and no message is shown.
        /// </summary>
        private void gerarArquivoBalanco()
        {
            // The file name takes the first 10 characters of the server date's default text with
            // "/" removed, and the first 8 of the server time with ":" removed. A time of 14:05:09
            // becomes 140509, for example.
            String strFileNameServer = ArquivoBalanco + "-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";
            String strFileNameExport = ConfiguracaoSistema.caminho_balanco + "\\bala-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";

            if (File.Exists(strPathFile))
            {
                try
                {
                    string linha;
                    using (StreamReader sr = new StreamReader(strPathFile, Encoding.Default))
                    {
                        while ((linha = sr.ReadLine()) != null)
                        {
                            // Each line must have at least 11 ';'-separated fields. A shorter line
                            // throws, and the catch below stops the whole export.
                            string[] strVetor = linha.Split(';');

                            string cod_produto = UteisForms.removeCaracteresEspeciais(strVetor[0].ToString().Trim());
                            string NomeProduto = strVetor[1].ToString();
                            string Quantidade = strVetor[2].ToString();
                            string Unitario = strVetor[3].ToString();
                            string Desconto = strVetor[4].ToString();
                            string Acrescimo = strVetor[5].ToString();
                            string TotalItem = strVetor[6].ToString();
                            string EAN = strVetor[7].ToString();
                            string Unidade = strVetor[8].ToString();
                            string AliquotaICMS = strVetor[9].ToString();
                            string PrecoVendaPadrao = strVetor[10].ToString();

                            // Only field 7 (EAN) and field 2 (quantity) go to the export. Every
                            // line is appended to the same server file name computed above.
                            GravaArquivoBalanco(strFileNameServer, EAN, Quantidade);

                        }
                    }

                    MessageBox.Show("Encerrado contagem de mercadorias.\nO arquivo txt foi gerado em :" + strFileNameServer, "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // File.Copy without overwrite throws when the export file already exists. The
                    // first message has already been shown by then, and the error goes to the
                    // catch below.
                    File.Copy(strFileNameServer, strFileNameExport);

                    MessageBox.Show("Arquivo Enviado para o Servidor \n" + strFileNameExport, "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                     
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - gerarArquivoBalanco() -- catch -" + ex.Message);
                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        #endregion "BALANCO"

        /// <summary>
        /// Returns false and warns the user when UteisFORMSNFCE.verificarDesconto rejects the
        /// percentage against the maximum. Otherwise it returns true.
        /// </summary>
        private bool VerificarDescontoConcedido(decimal _PercentualDesconto, decimal DescontoMaximo)
        {
            if (!UteisFORMSNFCE.verificarDesconto(_PercentualDesconto, DescontoMaximo))
            {
                MessageBox.Show("Desconto não Permitido !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs LeRetorno on the worker thread. Any exception is swallowed and marks the work as
        /// cancelled, so RunWorkerCompleted sees Cancelled as true and Error as null.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                UteisForms.LeRetorno();
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }

        #region "SalvarProdutoGrade"
        /// <summary>
        /// Inserts one grade row per entry in listaProdutosGrade, each tied to this terminal and to
        /// the given sale item id. A null list returns false without touching the database. An
        /// empty list returns true with nothing inserted. Errors are rethrown.
        /// </summary>
        private bool SalvarProdutoGrade(int idNfsaidaItens, List<GradeMovimento> listaProdutosGrade)
        {
            bool retorno = false;

            if (listaProdutosGrade == null) { return false; }

            try
            {                
                // Opens a new connection in the form's conn field. The using block disposes it
                // when the loop finishes, and the inserts are handed the shared tran field.
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    GradeNFCeDAO GradeNFCeDAO = new GradeNFCeDAO(conn);
                    GradeNFCe gradeNFCe = null;

                    foreach (GradeMovimento item in listaProdutosGrade)
                    {
                        gradeNFCe = new GradeNFCe();
                        gradeNFCe.terminal_id = ConfigFrenteCaixa.IdTerminal;
                        gradeNFCe.item = idNfsaidaItens;
                        gradeNFCe.quantidade = item.quantidade;
                        gradeNFCe.produto_grade_id = item.produto_grade_id;

                        GradeNFCeDAO.InserirRegistro(gradeNFCe, tran);
                    }
                }

                retorno = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        #endregion "SalvarProdutoGrade"

        /// <summary>
        /// Writes a SQL Server backup of the "diamante" database into PastaBackup, using the
        /// connection string named "b". Failures are only logged, and the cursor is put back to
        /// Default on both paths.
        /// </summary>
        private void BackupLocalDB()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["b"].ConnectionString;
                DateTime dtbData_atual = UTEIS.UteisForms.DataServidor();
                TimeSpan dtbHora_atual = UTEIS.UteisForms.HoraServidor();

                // Picks characters 0–1, 3–4 and 6–9 of the date's default text, and 0–1, 3–4 and
                // 6–7 of the time's. With dd/MM/yyyy and hh:mm:ss layouts this gives digits only,
                // for example 140509 for the time.
                string strData_atual = dtbData_atual.ToString().Substring(0, 2) + dtbData_atual.ToString().Substring(3, 2) + dtbData_atual.ToString().Substring(6, 4);
                string strHora_atual = dtbHora_atual.ToString().Substring(0, 2) + dtbHora_atual.ToString().Substring(3, 2) + dtbHora_atual.ToString().Substring(6, 2);

                String Arquivo = PastaBackup + "\\diamante_" + strData_atual + "_" + strHora_atual + ".bak";

                UTEIS.SQLServerBackup.BackupDataBase(connectionString, "diamante", Arquivo);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - BackupLocalDB() -- catch -" + ex.Message);
            }

        }

        #region "ExcluirProdutoGrade"
        /// <summary>
        /// A positive idItem deletes the grade rows of that single item for this terminal. Zero or
        /// a negative value deletes every grade row of the terminal. No transaction is passed, and
        /// errors are rethrown.
        /// </summary>
        private bool ExcluirProdutoGrade(int idItem)
        {
            bool retorno = false;

            try
            {
                using (SqlConnection SqlConn = new ConexaoSql().Open())
                {
                    GradeNFCeDAO GradeNFCeDAO = new GradeNFCeDAO(SqlConn);

                    if (idItem > 0)
                    {
                        GradeNFCeDAO.ExcluirRegistro(ConfigFrenteCaixa.IdTerminal, idItem, null);
                    }
                    else {
                        GradeNFCeDAO.ExcluirRegistro_todos(ConfigFrenteCaixa.IdTerminal, null);
                    }
                }

                retorno = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        #endregion "ExcluirProdutoGrade"

        #region "GerarPreVenda"
        /// <summary>
        /// Turns the current sale into a pre-sale. It asks for a name when configured, requires a
        /// seller when configured, saves the header and items in one transaction, recomputes the
        /// totals, reports the new id and clears the sale.
        /// </summary>
        private void GerarPreVenda()
        {
            try
            {
                String nomepv = "";


                if (POJOS.ConfiguracaoSistema.informar_nome_arquiva_venda == "S")
                {
                    String Prompt = "Informe o nome/cod.rápido:";
                    String Titulo = "Arquivar Venda";

                    // InputBox returns an empty string when the user cancels, so cancelling ends
                    // in the same message as leaving the field blank.
                    nomepv = Microsoft.VisualBasic.Interaction.InputBox(Prompt, Titulo, "", 150, 150);

                    if (nomepv != "")
                    {
                        nomepv = nomepv.TrimStart();
                    }
                    else
                    {

                        MessageBox.Show("Informe o nome / cod.rápido ", "Aviso", MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                        return;
                    }
                }

                //emissão de Pré-venda

                if (txtCodCliente.Text == "")
                {
                    // "0" stands for no client. SalvarPreVendaCabecalho turns it into the
                    // "DIVERSOS" label, and it is converted to the pessoa_id.
                    txtCodCliente.Text = "0";
                }


                // This check runs after the client code may already have been set to "0", so the
                // textbox can keep that value even when the method returns here.
                if (ConfiguracaoSistema.informar_vendedor == "S" && ConfigFrenteCaixa.IdVendedor == 0)
                {
                    MessageBox.Show("Informe o Vendedor ! \n<CTRL>+I", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmPreVendaDAO = new DAO.PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new DAO.PreVendaItemDAO(conn_TRAN);
                    rmOrcamentoDAO = new DAO.OrcamentoDAO(conn_TRAN);

                    // The DAOs created above and the tran field all belong to conn_TRAN, and
                    // SalvarPreVendaCabecalho and SalvaPreVendaItem insert through them.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    SalvarPreVendaCabecalho(nomepv);

                    // SalvarPreVendaCabecalho and SalvaPreVendaItem show their own errors and do
                    // not rethrow, so Commit runs even after a failure inside them.
                    tran.Commit();


                    // Runs after the commit, so the header totals are rebuilt from the item rows
                    // just saved.
                    AtualizaCabecalho(IdPreVenda);

                    MessageBox.Show("Pré-Venda : " + IdPreVenda + "  gerada com sucesso!", "Atenção",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    LimpaDadosVenda();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reloads the sale lines from strPathFile into ListaFechaVenda1, then filters out
        /// cancelled items into ListaFechaVenda2. It inserts the header within tran and then its
        /// items. Both lists are recreated first, so lines from an earlier call never carry over.
        /// </summary>
        private void SalvarPreVendaCabecalho(String nomepv)
        {
            try
            {
                ListaFechaVenda1 = new ArrayList();
                ListaFechaVenda2 = new ArrayList();

                CarregaDadosGerarPreVenda();
                removeItensCancelados_geraPV();

                Int32 IdTipoVenda = 1;
                String CodIbge = UTEIS.UteisEmpresa.CodIbge;
                if (txtCodCliente.Text == "0")
                {
                    txtCodCliente.Text = "0";
                    lblCliente.Text = "DIVERSOS";
                }



                PreVenda rmPreVenda = new PreVenda();
                rmPreVenda.empresa_id = UteisEmpresa.IdEmpresa;
                rmPreVenda.pessoa_id = Convert.ToInt32(txtCodCliente.Text);
                rmPreVenda.vendedor_id = POJOS.ConfigFrenteCaixa.IdVendedor;
                rmPreVenda.entrega_cep = "";
                rmPreVenda.entrega_logradouro = "";
                rmPreVenda.entrega_numero = "";
                rmPreVenda.entrega_complemento = "";
                rmPreVenda.entrega_referencia = "";
                rmPreVenda.entrega_bairro = "";
                rmPreVenda.entrega_codibge = CodIbge;
                rmPreVenda.data_emissao = UteisForms.DataServidor();
                rmPreVenda.observacao = "";
                // Subtotal and total both start as the on-screen grand total, with zero discounts
                // and additions. AtualizaCabecalho later replaces all four from the items.
                rmPreVenda.subtotal = Convert.ToDecimal(lblTotalGeral.Text);
                rmPreVenda.acrescimos = 0;
                rmPreVenda.descontos = 0;
                rmPreVenda.total_pre_venda = Convert.ToDecimal(lblTotalGeral.Text);
                rmPreVenda.peso = 0;
                rmPreVenda.tipo_venda_id = IdTipoVenda;
                rmPreVenda.usuario_cadastro_id = POJOS.ConfigFrenteCaixa.IdLogin;
                rmPreVenda.romaneio_id = 0;
                rmPreVenda.rota_id = 0;
                rmPreVenda.status_pre_venda = "F";
                rmPreVenda.venda = "V";
                rmPreVenda.codigo_pre_venda = nomepv;
                rmPreVenda.nome_cliente = lblCliente.Text;
                rmPreVenda.venda_externa = "N";
                rmPreVenda.tipo_documento_fiscal_id = 0;
                rmPreVenda.tipo_pre_venda = "P";
                rmPreVenda.operacao_presencial = "9";
                rmPreVenda.entrega_email = "";
                rmPreVenda.entrega_telefone = "";
                rmPreVenda.entrega_domicilio = "";
                rmPreVendaDAO.InserirRegistro(rmPreVenda, tran);

                // The id assigned during InserirRegistro is read back from the object.
                // SalvaPreVendaItem uses it to link each item.
                IdPreVenda = rmPreVenda.pre_venda_id;

                SalvaPreVendaItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Inserts one pre-sale item per entry of ListaFechaVenda2 within tran. The list price
        /// (PrecoVendaPadrao) goes into preco_venda and the charged price (PrecoVenda) into
        /// preco_vendido. The cost is looked up per product for this company.
        /// </summary>
        private void SalvaPreVendaItem()
        {
            try
            {
                foreach (NfSaidaItemNFCe aux_codBarra in ListaFechaVenda2)
                {
                    var rmPreVendaItem = new PreVendaItem();
                    rmPreVendaItem.produto_id = aux_codBarra.IdProduto;
                    rmPreVendaItem.pre_venda_id = IdPreVenda;
                    rmPreVendaItem.preco_custo = UTEIS.UteisForms.RetornaCustoLiquido(aux_codBarra.IdProduto, UteisEmpresa.IdEmpresa);
                    rmPreVendaItem.preco_venda = aux_codBarra.PrecoVendaPadrao;
                    rmPreVendaItem.preco_vendido = aux_codBarra.PrecoVenda;
                    rmPreVendaItem.quantidade = aux_codBarra.Quantidade;
                    rmPreVendaItem.percentual_desconto = 0;
                    rmPreVendaItem.percentual_acrescimo = 0;
                    rmPreVendaItem.acrescimos = aux_codBarra.ValorAcrescimo;
                    rmPreVendaItem.descontos = aux_codBarra.ValorDesconto;
                    rmPreVendaItem.total_item = aux_codBarra.ValorTotal;
                    rmPreVendaItem.observacao = "";
                    rmPreVendaItem.data_validade = null;
                    rmPreVendaItem.entrega = 1;
                    rmPreVendaItem.reservar_estoque = "N";

                    rmPreVendaItemDAO.InserirRegistro(rmPreVendaItem, tran);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the pessoa_id found by CPF/CNPJ, or 0 when no person matches. Errors are
        /// rethrown unchanged.
        /// </summary>
        private Int32 LocalizaCliente(String cpfcnpj)
        {
            try
            {
                Pessoa rmPessoa = pessoaBll.LocalizarRegistrocpf(cpfcnpj);
                if (rmPessoa != null)
                {
                    return rmPessoa.pessoa_id;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Registers a delivery client through pessoaBll and, when one is returned, puts its id in
        /// txtCodCliente and its CPF/CNPJ in lblCliente. The state and IBGE code passed on come
        /// from UteisEmpresa, not from the uf and codibge arguments. The return value is 0 in every
        /// path, so callers read the new id from txtCodCliente.
        /// </summary>
        private int InsereCliente(String Nome, String RazaoSocial, string Logradouro, string numero, String bairro, String complemento,
                                           string referencia, string cep, string cidade, string uf, String telfone,
                                           String cpfcnpj, string codibge)
        {
            Int32 retorno = 0;


            try
            {

                Pessoa rmPessoa = pessoaBll.InsereClienteEntrega(Nome, RazaoSocial, Logradouro, numero, bairro, complemento, referencia, cep,
                    cidade, UteisEmpresa.Estado, telfone, cpfcnpj, UteisEmpresa.CodIbge
                    );

                if (rmPessoa != null)
                {
                    txtCodCliente.Text = rmPessoa.pessoa_id.ToString();
                    lblCliente.Text = rmPessoa.DocumentoPessoa.cpfCnpj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Parses each ';'-separated line of strPathFile into an NfSaidaItemNFCe in
        /// ListaFechaVenda1. Fields 0–12 are required. A line such as
        /// "1;250;2;3,50;0;0;7,00;EAN;NAME;UN;x;18;y" gives item 1, product 250, quantity 2, unit
        /// price 3,50 and total 7,00. Any parse error is logged and shown, and the remaining lines
        /// are skipped.
        /// </summary>
        private void CarregaDadosGerarPreVenda()
        {
            if (File.Exists(strPathFile))
            {
                try
                {
                    string linha;
                    using (StreamReader sr = new StreamReader(strPathFile, Encoding.Default))
                    {
                        decimal TotalPago = 0;
                        decimal TotalVenda = 0;
                        decimal TotalAcrescimoo = 0;
                        decimal TotalDesconto = 0;

                        while ((linha = sr.ReadLine()) != null)
                        {
                            string[] strVetor = linha.Split(';');

                            string Item = strVetor[0].ToString();
                            string IdProduto = strVetor[1].ToString();
                            string Quantidade = strVetor[2].ToString();
                            string Unitario = strVetor[3].ToString();
                            string Desconto = strVetor[4].ToString();
                            string Acrescimo = strVetor[5].ToString();
                            string TotalItem = strVetor[6].ToString();
                            string EAN = strVetor[7].ToString();
                            string NomeProduto = strVetor[8].ToString();
                            string Unidade = strVetor[9].ToString();
                            string Coluna10 = strVetor[10].ToString();
                            string AliquotaICMS = strVetor[11].ToString();
                            string Coluna12 = strVetor[12].ToString();
                            string PrecoVendaOriginal = "0,00";
                            // Field 13 holds the list price. When it is missing, indexing throws
                            // and the unit price is used instead. When it is present but empty, it
                            // becomes "0,00".
                            try
                            {
                                PrecoVendaOriginal = strVetor[13].ToString();
                                if (PrecoVendaOriginal == "")
                                {
                                    PrecoVendaOriginal = "0,00";
                                }
                            }
                            catch (Exception ex)
                            {
                                PrecoVendaOriginal = Unitario;
                            }
                            AdicionaArray_GerarPV(Convert.ToInt32(Item), Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade),
                                                 Convert.ToDecimal(Unitario),
                                                 Convert.ToDecimal(Desconto),
                                                 Convert.ToDecimal(Acrescimo),
                                                 Convert.ToDecimal(TotalItem),
                                                 EAN,
                                                 NomeProduto,
                                                 Unidade, AliquotaICMS, Convert.ToDecimal(PrecoVendaOriginal));

                            TotalVenda = TotalVenda + Convert.ToDecimal(Desconto);
                            TotalAcrescimoo = TotalAcrescimoo + Convert.ToDecimal(Acrescimo);
                            TotalPago = TotalPago + Convert.ToDecimal(TotalItem);
                            TotalDesconto = TotalPago;


                        }
                        TotalPago = Convert.ToDecimal(TotalPago) - Convert.ToDecimal(TotalAcrescimoo) + Convert.ToDecimal(TotalVenda);
                        TotalVenda = Convert.ToDecimal(TotalVenda);
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CarregaDadosGerarPreVenda() -- catch -" + ex.Message);
                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Copies ListaFechaVenda1 without cancelled items into ListaFechaVenda2 as new objects. A
        /// line with a negative total marks a cancellation. Every line with the same Item number is
        /// dropped, including that negative line. For example, item 3 sold for 7,00 and a later
        /// item 3 line of -7,00 both disappear, while other items pass through.
        /// </summary>
        private void removeItensCancelados_geraPV()
        {
            try
            {
                ArrayList NovaLista = new ArrayList();

                int Removidos = 0;

                foreach (NfSaidaItemNFCe aux_codBarra in ListaFechaVenda1)
                {
                    NovaLista.Add(aux_codBarra);
                }

                foreach (NfSaidaItemNFCe aux_codBarra in ListaFechaVenda1)
                {
                    if (aux_codBarra.ValorTotal < decimal.Zero)
                    {
                        var indice = 0;

                        foreach (NfSaidaItemNFCe aux_codBarra1 in ListaFechaVenda1)
                        {
                            if (aux_codBarra1.Item == aux_codBarra.Item)
                            {
                                NovaLista.Remove(aux_codBarra1);
                                Removidos++;
                            }
                            indice++;
                        }
                    }
                }


                foreach (NfSaidaItemNFCe aux_codBarra in NovaLista)
                {
                    NfSaidaItemNFCe rmItem = new NfSaidaItemNFCe();

                    rmItem.Item = aux_codBarra.Item;
                    rmItem.IdProduto = aux_codBarra.IdProduto;
                    rmItem.Quantidade = aux_codBarra.Quantidade;
                    rmItem.PrecoVenda = aux_codBarra.PrecoVenda;
                    rmItem.ValorDesconto = aux_codBarra.ValorDesconto;
                    rmItem.ValorAcrescimo = aux_codBarra.ValorAcrescimo;
                    rmItem.ValorTotal = aux_codBarra.ValorTotal;
                    rmItem.EAN = aux_codBarra.EAN;
                    rmItem.NomeProduto = aux_codBarra.NomeProduto;
                    rmItem.Unidade = aux_codBarra.Unidade;
                    rmItem.PrecoVendaPadrao = aux_codBarra.PrecoVendaPadrao;

                    ListaFechaVenda2.Add(rmItem);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - removeItensCancelados_geraPV() -- catch -" + ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Wraps one parsed sale line into an NfSaidaItemNFCe and appends it to ListaFechaVenda1.
        /// The order of the appended items follows the file.
        /// </summary>
        private void AdicionaArray_GerarPV(Int32 Item, Int32 IdProduto, Decimal Quantidade, Decimal PrecoVenda,
        Decimal ValorDesconto, Decimal ValorAcrescimo, Decimal TotalItem, String Ean, String NomeProduto, String Unidade,
        string AliquotaICMS, decimal PrecoVendaPadrao)
        {
            NfSaidaItemNFCe rmItem = new NfSaidaItemNFCe();

            rmItem.Item = Item;
            rmItem.IdProduto = IdProduto;

            rmItem.Quantidade = Quantidade;
            rmItem.PrecoVenda = PrecoVenda;
            rmItem.ValorDesconto = ValorDesconto;
            rmItem.ValorAcrescimo = ValorAcrescimo;
            rmItem.ValorTotal = TotalItem;
            rmItem.EAN = Ean;
            rmItem.NomeProduto = NomeProduto;
            rmItem.Unidade = Unidade;
            rmItem.AliquotaICMS = AliquotaICMS;
            rmItem.PrecoVendaPadrao = PrecoVendaPadrao;

            ListaFechaVenda1.Add(rmItem);
        }

        /// <summary>
        /// Recomputes the header of pre-sale IdPreVenda from its items, rounding each price,
        /// discount and addition to 2 places. For example, quantity 2 at 3,505 becomes 2 × 3,51 =
        /// 7,02 subtotal. With a discount of 0,50 and no addition, total_pre_venda is 6,52. A
        /// pre-sale with no items gets zeros through ISNULL.
        /// </summary>
        private void AtualizaCabecalho(Int32 IdPreVenda)
        {
            UteisDB.ExecutaComandoSQl(" Update pre_venda set subtotal = (SELECT ISNULL(SUM(quantidade * ROUND(preco_vendido,2)) ,0) FROM pre_venda_item " +
                                "                                WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ,           " +
                                "    acrescimos = (SELECT ISNULL(SUM(ROUND(acrescimos,2)),0)  FROM pre_venda_item " +
                                "                                WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  , " +
                                "     descontos = (SELECT ISNULL(SUM(ROUND(descontos,2)),0)  FROM pre_venda_item " +
                                "                                WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,	 " +
                                "    total_pre_venda = (SELECT(ISNULL(SUM(((quantidade * ROUND(preco_vendido,2)) - ROUND(descontos,2)) + ROUND(acrescimos,2)), 0))  " +
                                "                                FROM pre_venda_item " +
                                "                                WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)   " +
                                "  WHERE pre_venda.pre_venda_id = " + IdPreVenda.ToString());
        }

        #endregion "GerarPreVenda"

        /// <summary>
        /// Shows 0,00 unless both quantity and unit text are numeric. Otherwise it shows their
        /// product rounded to 2 places and formatted with group separators. Under a comma-decimal
        /// culture, 3 × 411,50 is shown as 1.234,50.
        /// </summary>
        private void CalculaTotalItem()
        {
            txtTotalItem.Text = "0,00";
            if (UteisForms.IsNumeric(txtQuantidade_ultimo.Text) && UteisForms.IsNumeric(txtUnitario_ultimo.Text))
            {
                txtTotalItem.Text = UteisForms.ArredonaDecimal(Convert.ToDecimal(txtQuantidade_ultimo.Text) * Convert.ToDecimal(txtUnitario_ultimo.Text), 2).ToString("###,##0.00");
            }
        }

        /// <summary>
        /// Cancelled is true when DoWork caught an exception from LeRetorno, so this branch only
        /// runs after a normal finish.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    _ = e.Error;
                }
            }
        }

        /// <summary>
        /// Changing either the unit price or the quantity refreshes the item total, so both fields
        /// stay in step with txtTotalItem.
        /// </summary>
        private void txtUnitario_ultimo_TextChanged(object sender, EventArgs e)
        {
            CalculaTotalItem();
        }

        private void txtQuantidade_ultimo_TextChanged(object sender, EventArgs e)
        {
            CalculaTotalItem();
        }
        /// <summary>
        /// Opens the volume dialog modally. The calculated value is copied into both quantity
        /// fields only when it is greater than zero, so closing the dialog without a result leaves
        /// the quantity as it was.
        /// </summary>
        private void CalcularCubagem()
        {
            FORMSPADRAO.FrmCubagem frmCubagem = new FORMSPADRAO.FrmCubagem("");
            frmCubagem.ShowDialog();
            if (frmCubagem.ctl_quantidade_calculada.Value > 0)
            {
                txtQuantidade.Text = frmCubagem.ctl_quantidade_calculada.Text;
                txtQuantidade_ultimo.Text = frmCubagem.ctl_quantidade_calculada.Text;
            }
        }
        /// <summary>
        /// Removes cancelled items from BobinaDetalhe and returns the ScanTech promotion lookup for
        /// the remaining lines. The promotion flag is reset to "N" before the lookup, so only this
        /// consultation can set it again.
        /// </summary>
        private System.Collections.ArrayList VarreListaPromocacaoScanTech()
        {
            ArrayList linhasDetalhe = removeItensCancelados(BobinaDetalhe);

            POJOS.ConfigFrenteCaixa.promocao_scantech = "N";
            UteisScanTech utiScanTech = new UteisScanTech();

            return utiScanTech.ConsultaPromocaoScanTech(linhasDetalhe);
        }
    }
}
