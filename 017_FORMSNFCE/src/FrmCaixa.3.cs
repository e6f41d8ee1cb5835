/*
 * Cash-register sale operations for the NFC-e front counter: exporting or archiving the current
 * sale file, cancelling a sale, closing it through the payment dialog and confirming the fiscal
 * note it produced. Most actions open a modal form and then refresh this form's labels and shared
 * settings in POJOS.ConfigFrenteCaixa. Several actions need the server, so they switch
 * DB.ConexaoSql.SetarConexao to "1" while their dialog is open and put back "2" afterwards when
 * the terminal's Tipo_ConexaoBanco is 2. After a sale closes, FinalizaNota resets the sale state,
 * and VerificaFechamentoNota checks the database when closing fails.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using System.Diagnostics;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        /// <summary>
        /// Copies the sale file at strPathFile into the NFC-e folder as venda.txt, where the NFC-e
        /// side picks up the pre-sale.
        /// </summary>
        private void ExportaPreVenda()
        {
            try
            {
                if (System.IO.File.Exists(POJOS.ConfigFrenteCaixa.CaminhoNFCe + "\\venda.txt"))
                {
                    MessageBox.Show("Existem uma Venda em andamento no NFCe !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Both an empty path and "." count as not configured.
                if (POJOS.ConfigFrenteCaixa.CaminhoNFCe == "" || POJOS.ConfigFrenteCaixa.CaminhoNFCe == ".")
                {
                    MessageBox.Show("Caminho da NFce não configurado !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (System.IO.File.Exists(strPathFile))
                {
                    // File.Copy without the overwrite flag throws if the target exists, so an
                    // existing target is deleted first.
                    string strDestinoArquivo =POJOS.ConfigFrenteCaixa.CaminhoNFCe + "\\venda.txt";
                    if (System.IO.File.Exists(strDestinoArquivo))
                    {
                        System.IO.File.Delete(strDestinoArquivo);
                        System.IO.File.Copy(strPathFile, strDestinoArquivo);
                    }
                    else
                    {
                        System.IO.File.Copy(strPathFile, strDestinoArquivo);
                    }


                    // Clearing the on-screen sale is left to the operator, so an exported pre-sale
                    // can also stay on screen.
                    if (MessageBox.Show("Pre-Venda Exportado com Sucesso  ! \nDeseja LIMPAR os dados da venda?", "Pergunta do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        LimpaDadosVenda();
                    }
                }
                else
                {
                    MessageBox.Show("Caminho da NFce não configurado !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (System.IO.IOException err)
            {
                MessageBox.Show(err.Message , "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Saves a copy of the current sale file into PastaArquivarVenda and then resets the form
        /// for a new sale.
        /// </summary>
        private void ArquivarVenda()
        {
            string vnome = "";
            // When the setting is "S" the operator must type a file name; an empty answer, which
            // is also what the InputBox returns on Cancel, aborts the archive.
            if (POJOS.ConfiguracaoSistema.informar_nome_arquiva_venda == "S")
            {
                string myMsg = "Informe o nome do arquivo:";
                string caption = "Arquivar Venda";
                vnome = Interaction.InputBox(myMsg, caption, "", 150, 150);
                if (vnome != "")
                {
                    // Only leading spaces are removed; trailing spaces stay in the file name.
                    vnome = vnome.TrimStart();
                }
                else
                {
                    MessageBox.Show("informe o nome do arquivo ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }


            string strDestinoArquivo = "";

            if (vnome != "")
            {
                strDestinoArquivo = PastaArquivarVenda + "\\" + vnome + ".txt";
            }
            else
            {
                // Without a typed name the file is named from the server date and time: a date
                // text of the form dd/MM/yyyy loses its slashes (ten characters to eight digits)
                // and a time text hh:mm:ss loses its colons (six digits), giving
                // venda-<date>_<time>.txt.
                strDestinoArquivo = PastaArquivarVenda + "\\venda-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";
            }


            // If there is no current sale file, nothing is archived and no message is shown.
            if (System.IO.File.Exists(strPathFile))
            {
                // The delete first lets a typed name replace an earlier archive with the same
                // name, since File.Copy would throw on an existing target.
                if (System.IO.File.Exists(strDestinoArquivo))
                {
                    System.IO.File.Delete(strDestinoArquivo);
                    System.IO.File.Copy(strPathFile, strDestinoArquivo);
                }
                else
                {
                    System.IO.File.Copy(strPathFile, strDestinoArquivo);
                }

                MessageBox.Show("Venda Arquivada com Sucesso  !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The audit text is built from the labels before LimpaDadosVenda runs, so it
                // records the operator, shift and total of the archived sale.
                string msgAuditoria = "Turno:" + lblTurno.Text + " -  Operador:" + lblOperador.Text + " -  Venda - VALOR:" + lblTotalGeral.Text;
                auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Arquivar Venda", msgAuditoria);
                LimpaDadosVenda();
                lblCliente.Text = "Cliente : Venda Balcão";
                ItensCancelados.Clear();
                IdPreVenda = 0;
                LimpaCpf();
                limpaDados();
            }
        }

        /// <summary>
        /// Reports whether the server is reachable, then lets the operator change the connection
        /// type if the local database mode is enabled.
        /// </summary>
        private void MudarOFFLineOnLine()
        {
            if (UTEIS.UteisNFCe.TestarConexao())
            {
                MessageBox.Show("A Conexão com o Servidor está Ok", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("Não foi possível estabelecer uma conexão com o Servidor. ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            // With LocalDB disabled the terminal is forced back to connection type 1 and the
            // connection dialog is never shown.
            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "N")
            {
                MessageBox.Show("Sistema não está habilitado o Modo LocalDB\nPara trabalhar no MODO OFF-Line", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                DB.ConexaoSql.SetarConexao = "1";
                return;
            }
            FrmConfigConexao config = new FrmConfigConexao();
            config.ShowDialog();
            // The choice saved by FrmConfigConexao is applied through VerificaEstadoConexao before
            // shift and opening data are reloaded, so those lookups use the new connection.
            VerificaEstadoConexao();
            limpaLabelsMovimento();
            buscaAberturaCaixa();
            buscaIdTurno();
            lblOperador.Text = POJOS.ConfigFrenteCaixa.NomeOperador;
        }

        /// <summary>
        /// Maps Tipo_ConexaoBanco to the active connection and the status icons: 1 selects
        /// connection "1" and shows pic_on; any other value selects "2" and shows pic_off.
        /// </summary>
        private void VerificaEstadoConexao()
        {
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                pic_on.Visible = true;
                pic_off.Visible = false;
                POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                DB.ConexaoSql.SetarConexao = "1";
                // The emission-type colour is refreshed only on the type 1 path.
                SetaCorTipoEmissao();
            }
            else
            {
                DB.ConexaoSql.SetarConexao = "2";
                pic_on.Visible = false;
                pic_off.Visible = true;
            }
        }

        /// <summary>
        /// Writes ArquivoConfigXML as a Config element holding tipo_conexao and empresa_id
        /// children.
        /// </summary>
        private void criarArquivoConfig()
        {
            try
            {
                XmlTextWriter writer = new XmlTextWriter(ArquivoConfigXML, null);
                writer.WriteStartDocument();
                writer.WriteStartElement("Config");
                writer.WriteElementString("tipo_conexao", POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco.ToString());

                // A company id of 0 is written as 1, so the file never stores 0.
                if (UTEIS.UteisEmpresa.IdEmpresa == 0)
                {
                    writer.WriteElementString("empresa_id", "1");
                }
                else
                {
                    writer.WriteElementString("empresa_id", UTEIS.UteisEmpresa.IdEmpresa.ToString());
                }

                writer.WriteEndElement();
                writer.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Opens the employee voucher form, which always works against the server connection.
        /// </summary>
        private void ValeFuncionario()
        {
            if (!UTEIS.UteisNFCe.TestarConexao())
            {
                MessageBox.Show("Não foi possivel se conectar com o Servidor. ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The connection is forced to "1" for the dialog, and after it closes it is put back
            // to "2" only for terminals configured with type 2.
            DB.ConexaoSql.SetarConexao = "1";
            FrmValeFuncionario frm = new FrmValeFuncionario();
            frm.ShowDialog();

            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                DB.ConexaoSql.SetarConexao = "2";
            }
        }

        /// <summary>
        /// Reads a weight from the scale into the quantity fields, with the last unit price reset
        /// to "0".
        /// </summary>
        private void LepesoF2()
        {
            try
            {
                Ativar();
                decimal Peso = bal.LePeso(1000);
                // The weight is formatted with the invariant culture and its dot is swapped for a
                // comma, so 1.250 becomes "1,250".
                txtQuantidade.Text = Peso.ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                txtQuantidade_ultimo.Text = Peso.ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                txtUnitario_ultimo.Text = "0";
                Desativar();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa - LePesoF2: Exception Ex 1" + ex.Message);
                // A failed read leaves "-1" in both quantity fields as a marker for the caller.
                txtQuantidade.Text = "-1";
                txtQuantidade_ultimo.Text = "-1";
                try
                {
                    // The scale is still deactivated after a failure; if that also fails, the
                    // error is logged and rethrown.
                    Desativar();
                }
                catch (Exception ex2)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa - LePesoF2 Exception Ex 2: " + ex2.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same scale read as LepesoF2 but fills the stock-check quantity field; errors are shown
        /// and logged, and Desativar is skipped when the read fails.
        /// </summary>
        private void LepesoF2Conferencia()
        {
            try
            {
                Ativar();
                decimal Peso = bal.LePeso(1000);
                txtQuantidadeConferencia.Text = Peso.ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                Desativar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa - LePesoF2Conferenica: " + ex.Message);
            }
        }

        /// <summary>
        /// Cancels the open sale after confirmation, using IdSupervisor as the authorising user for
        /// the cancel record and the audit entry.
        /// </summary>
        private void CancelaCupom(int IdSupervisor)
        {
            if (MessageBox.Show("Deseja realmente cancelar a venda?", "Pergunta do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The print paging counters and a new PrintDocument are set up before
                // ImprimeCancelamento so the cancellation receipt starts from its first page.
                PaginaAtual = 0;
                NovaImpressao = 0;
                UltimoItem = 0;
                TotalCancelamentos = 0;
                oPrintDocument = new System.Drawing.Printing.PrintDocument();
                CaixaCancelaNfceAbertaCupom(IdSupervisor);
                ImprimeCancelamento();
                ExcluirProdutoGrade(0);

                // The audit text reads lblTotalGeral before LimpaDadosVenda runs, so it carries
                // the total of the cancelled sale.
                string msgAuditoria = "Turno:" + lblTurno.Text + " -  Operador:" + lblOperador.Text + " -  Cancela Venda - VALOR:" + lblTotalGeral.Text;
                auditoria(IdSupervisor, "Cancelamento Venda em Aberto", msgAuditoria);
                LimpaDadosVenda();
                lblCliente.Text = "Cliente : Venda Balcão";
                ItensCancelados.Clear();
                MessageBox.Show("Venda Cancelada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                IdPreVenda = 0;
                LimpaCpf();
                limpaDados();

                // A MercaFacil transaction is cancelled only when one was started for this sale,
                // meaning a non-empty transaction id.
                if (POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != ""
                    && POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != null)
                {
                    TransacaoMercaFacilCancela();
                }
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "Cancelamento Venda ");

            }
        }

        /// <summary>
        /// Clears the customer document and name held in the shared configuration so the next sale
        /// starts without them.
        /// </summary>
        private void LimpaCpf()
        {
            POJOS.ConfigFrenteCaixa.CpfCnpj = "";
            POJOS.ConfigFrenteCaixa.Cliente = "";
        }

        /// <summary>
        /// Opens the receivables form on the server connection; same connection switch and restore
        /// as ValeFuncionario.
        /// </summary>
        private void Recebimento()
        {
            if (!UTEIS.UteisNFCe.TestarConexao())
            {
                MessageBox.Show("Não foi possivel se conectar com o Servidor. ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            DB.ConexaoSql.SetarConexao = "1";
            FrmRecebimento frm = new FrmRecebimento();
            frm.ShowDialog();

            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                DB.ConexaoSql.SetarConexao = "2";
            }
        }

        /// <summary>
        /// Imports a quote or pre-sale chosen in FrmImportarOrcamentoPreVenda into the current
        /// sale.
        /// </summary>
        private void importaOrcamentoPrevenda()
        {
            try
            {
                txtCodCliente.Text = "";

                // Pre-sale id and salesperson are zeroed before the dialog, so they stay 0 if the
                // operator imports nothing.
                IdPreVenda = 0;
                POJOS.ConfigFrenteCaixa.IdVendedor = 0;
                FrmImportarOrcamentoPreVenda frm = new FrmImportarOrcamentoPreVenda();
                frm.ShowDialog();

                // The import form reports its result through static fields; an empty
                // IdPreVendaOrcamento means nothing was chosen.
                if (FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento != "")
                {
                    carregaDados();
                    txtCodCliente.Text = FrmImportarOrcamentoPreVenda.CodigoCliente;
                    // The ids arrive as text and are converted here; a non-numeric value throws
                    // and is rethrown below.
                    IdPreVenda = Convert.ToInt32(FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento);
                    POJOS.ConfigFrenteCaixa.IdVendedor = Convert.ToInt32(FrmImportarOrcamentoPreVenda.IdVendedor);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when the import throws, putting connection "2" back for terminals
                // configured with type 2.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Imports a sale from a text file; FrmImportarVendaTxt sends status messages back through
        /// SetarMensagem while it runs.
        /// </summary>
        private void importaVendaTxt()
        {
            FrmImportarVendaTxt frm = new FrmImportarVendaTxt();

            frm.SetarMensagem += new FrmCaixa.DelegateMensagem(this.SetarMensagem);
            frm.ShowDialog();
            // The sale is reloaded and the customer code copied after the dialog closes whether or
            // not an import happened.
            carregaDados();
            txtCodCliente.Text = FrmImportarVendaTxt.CodigoCliente;
        }

        /// <summary>
        /// Checks the logged-in user's right to cancel sales and, when it is denied, asks for
        /// another login with that right.
        /// </summary>
        private void cancelaVenda()
        {
            rmPemissao = DAO.LoginDAO.verificaAcesso(POJOS.ConfigFrenteCaixa.IdLogin, "Cancelamento de Venda", 1, POJOS.ConfigFrenteCaixa.Modulo);
            // When the permission lookup returns null, nothing happens and no message is shown.
            if (rmPemissao != null)
            {
                if (rmPemissao.Permitir == "N")
                {
                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                    frm.ShowDialog();
                    // An empty login id means the login dialog was closed without a valid user, so
                    // the cancel is dropped silently.
                    if (frm.txtIdLogin.Text != "")
                    {
                        int _loginId = Convert.ToInt32(frm.txtIdLogin.Text);
                        rmPemissao = DAO.LoginDAO.verificaAcesso(_loginId, "Cancelamento de Venda", 1, POJOS.ConfigFrenteCaixa.Modulo);
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "S")
                            {
                                chamaCancelaVenda();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
                else
                {
                    chamaCancelaVenda();
                }
            }
        }

        /// <summary>
        /// Opens the NFC-e cancellation form; the permission checks in cancelaVenda come first.
        /// </summary>
        private void chamaCancelaVenda()
        {
            FrmCancelamentoNfec frm = new FrmCancelamentoNfec();
            frm.ShowDialog();

        }

        /// <summary>
        /// Opens the operations menu and afterwards reloads the shift and operator data, since the
        /// menu can change them.
        /// </summary>
        public void AcionaMenuOperacoes()
        {
            // Throws if lblTotalGeral does not hold a number in the current culture.
            POJOS.ConfigFrenteCaixa.valor_venda_atual = Convert.ToDecimal(lblTotalGeral.Text);
            // Cleared before the dialog so that only the operations menu can set the duplicate
            // flag to "S" for this call.
            POJOS.ConfigFrenteCaixa.duplicar_nfce = "";
            // The timer stays off while the menu is open and is turned back on only when scheduled
            // full loads are enabled.
            timer1.Enabled = false;
            FrmOperacoes frm = new FrmOperacoes();
            frm.SetarMensagem += new FrmCaixa.DelegateMensagem(this.SetarMensagem);
            frm.ShowDialog();

            if (POJOS.ConfiguracaoSistema.carga_completa_programada == "S")
            {
                timer1.Enabled = true;
            }

            limpaLabelsMovimento();
            buscaAberturaCaixa();
            buscaIdTurno();
            lblOperador.Text = POJOS.ConfigFrenteCaixa.NomeOperador;
            LimpaCpf();

            // When the menu asked to duplicate an NFC-e, the sale is reloaded and the initial
            // screen data are set again.
            if (POJOS.ConfigFrenteCaixa.duplicar_nfce == "S")
            {
                LimpaDadosRecarregarVenda();
                dadosIniciais();
            }    
        }

        /// <summary>
        /// Blanks the operator, movement and shift labels and shows the terminal id, ready to be
        /// refilled from the database.
        /// </summary>
        private void limpaLabelsMovimento()
        {
             lblOperador.Text = "";
            lblMovimento.Text = "";
            lblTerminal.Text = POJOS.ConfigFrenteCaixa.IdTerminal.ToString();
            lblTurno.Text = "";
        }

        /// <summary>
        /// Opens the quick product search after the same permission check and supervisor-login
        /// fallback used in cancelaVenda.
        /// </summary>
        private void pesquisaRapidaProduto()
        {
            int _loginId = 0;
            rmPemissao = DAO.LoginDAO.verificaAcesso(POJOS.ConfigFrenteCaixa.IdLogin, "Consultar Preço", 1, POJOS.ConfigFrenteCaixa.Modulo);
            if (rmPemissao != null)
            {
                if (rmPemissao.Permitir == "N")
                {
                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                    frm.ShowDialog();
                    if (frm.txtIdLogin.Text != "")
                    {
                        _loginId = Convert.ToInt32(frm.txtIdLogin.Text);
                        int _idPessoa = Convert.ToInt32(frm.txtIdPessoa.Text);
                        rmPemissao = DAO.LoginDAO.verificaAcesso(_loginId, "Consultar Preço", 1, POJOS.ConfigFrenteCaixa.Modulo);
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "S")
                            {
                                FrmPesquisaRapidaProduto frm2 = new FrmPesquisaRapidaProduto();
                                frm2.ShowDialog();
                                // A product chosen in the search is written to the code box
                                // prefixed with "#".
                                if (CodigoProduto != null)
                                {
                                    txtCodigo.Text = "#" + CodigoProduto;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                lblMensagens.Text = "Usuário sem acesso a: " + rmPemissao.NomeForm;
                            }
                        }
                    }
                }
                else
                {
                    FrmPesquisaRapidaProduto frm = new FrmPesquisaRapidaProduto();
                    frm.ShowDialog();
                    if (CodigoProduto != null)
                    {
                        txtCodigo.Text = "#" + CodigoProduto;
                    }
                }
            }
            else
            {
                MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                lblMensagens.Text = "Usuário sem acesso !";
            }


        }

        /// <summary>
        /// Closes the current sale through the payment dialog and, when a fiscal note was
        /// generated, resets the form for the next sale.
        /// </summary>
        private void FechaVenda()
        {
            try
            {
                decimal Vtotal = Convert.ToDecimal(lblTotalGeral.Text);

                // A MercaFacil transaction is opened only when the integration token is set and
                // this sale has none yet, so calling FechaVenda again reuses the same transaction.
                if (POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" &&
                            POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                {
                    if (POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv == null
                        || POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv == "")
                    {
                        TransacaoMercaFacil();
                    }
                }

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FechaVenda : inicio");

                // Above the ValorVendaSemCpf limit a customer document is required, except on
                // terminal type 2; with a limit of 200.00 a total of 250.00 opens the CPF prompt,
                // and leaving it empty aborts the close.
                if (Vtotal > POJOS.ConfiguracaoSistema.ValorVendaSemCpf && POJOS.ConfigFrenteCaixa.TipoTerminal != 2)
                {
                    if ((POJOS.ConfigFrenteCaixa.CpfCnpj == "" || POJOS.ConfigFrenteCaixa.CpfCnpj == null) )
                    {
                        MessageBox.Show("Necessário colocar o CPF para compras acima de : R$ " + POJOS.ConfiguracaoSistema.ValorVendaSemCpf.ToString("###,##0.00"), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        chamaCpfCnpj();
                        if (POJOS.ConfigFrenteCaixa.CpfCnpj == "" ||  POJOS.ConfigFrenteCaixa.CpfCnpj == null)
                        {
                            return;
                        }
                    }
                }

                ArrayList promocaoScan = null;

                // ScanTech promotions are collected only when both login and password are set;
                // otherwise null is passed to the payment dialog.
                if (POJOS.ConfiguracaoSistema.scantech_login != "" && POJOS.ConfiguracaoSistema.scantech_senha != "")
                {
                    promocaoScan = VarreListaPromocacaoScanTech();
                }

                // An empty customer code is passed as 0.
                int _cliente = 0;
                if (txtCodCliente.Text != "")
                {
                    _cliente = Convert.ToInt32(txtCodCliente.Text);
                }

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FechaVenda : IdCliente");

                timer1.Enabled = false;
                GravaVisorTecladoMensagem("Selecione a Forma de Pagamento");
                lblMensagens.Text = "Venda em pagamento";
                // The TEF cancelled flag is reset before payment so a flag from a previous sale
                // cannot affect this one.
                UTEIS.UteisTef.TransacaoTefCancelado = "N";

                FrmFechamentoCupom frm = new FrmFechamentoCupom(_cliente, IdPreVenda, "NFCE", promocaoScan, _promocao);
                frm.SetarMensagem += new FrmCaixa.DelegateMensagem(this.SetarMensagem);
                frm.ShowDialog();

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FechaVenda : FechaVenda.ShowDialog() - APOS ");
                if (POJOS.ConfiguracaoSistema.carga_completa_programada == "S")
                {
                    timer1.Enabled = true;
                }

                // GerouNota is "S" only when the payment flow produced a note; otherwise the sale
                // stays on screen.
                if (POJOS.ConfigFrenteCaixa.GerouNota == "S")
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FechaVenda : ConfigFrenteCaixa.GerouNota == S");
                    FinalizaNota();

                    // The error-note file is removed once the note is finalised, so no note number
                    // stays recorded for reprocessing.
                    if (File.Exists(strErroNota))
                    {
                        File.Delete(strErroNota);
                    }

                    FrmFechamentoCupom.NumeroNotaGerada = 0;
                    lblCliente.Text = "Cliente : Venda Balcão";

                    IdPreVenda = 0;
                    POJOS.ConfigFrenteCaixa.IdVendedor = 0;
                    lblCodVendedor.Text = "";
                    if (POJOS.ConfiguracaoSistema.tela_caixa_livre == "S")
                    {
                        FrmTelaCaixaLivre _telaCaixaLivre = new FrmTelaCaixaLivre();
                        _telaCaixaLivre.ShowDialog();
                    }

                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - FechaVenda() -- catch -" + ex.Message);

                bool vNotaGerada = false;
                vNotaGerada = VerificaFechamentoNota(FrmFechamentoCupom.NumeroNotaGerada, 1);
                // The loop repeats until FinalizaNota succeeds or the operator refuses to
                // reprocess; a successful retry leaves by break with vNotaGerada still false.
                while (vNotaGerada == false)
                {

                    if (MessageBox.Show("Ocorreu um Erro durante o Fechamento da Nota , \n Deseja reprocessá-la?", "Pergunta do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (FinalizaNota())
                        {
                            break;
                        }
                        vNotaGerada = false;
                    }
                    else
                    {
                        // Refusing records the pending note number in strErroNota, backs up the
                        // local database when LocalDB is on, and ends the application.
                        UTEIS.UteisForms.ArquivoLog(strErroNota, FrmFechamentoCupom.NumeroNotaGerada.ToString());


                        if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S")
                        {
                            BackupLocalDB();
                        }
                        Process.GetCurrentProcess().Close();
                        Environment.Exit(0);
                    }
                }

                if (vNotaGerada == true)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda(): " + ex.Message);
                }

                // The original error is shown after the loop in every case that does not exit the
                // program.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Finishes a generated note: optional sale log, reset of the shared sale flags, and
        /// clearing of the sale; returns false instead of throwing when a step fails.
        /// </summary>
        private bool FinalizaNota()
        {
            bool retorno = false;
            try
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ConfigFrenteCaixa.GerouNota : ENTROU");
                if (POJOS.ConfiguracaoSistema.GeraLogVenda == "S")
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa : antes log venda");
                    gerarArquivoLogVenda();
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa : depois log venda");
                }

                // GerouNota goes back to "N" so a later check in FechaVenda does not finalise the
                // same note twice.
                POJOS.ConfigFrenteCaixa.GerouNota = "N";
                FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento = "N";
                lblMensagens.Text = "CAIXA LIVRE";
                ItensCancelados.Clear();

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda(): ANTES");
                LimpaDadosVenda();
                retorno = true;

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda(): APOS");
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - FinalizaNota() -- catch -" + ex.Message);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Same reset as FinalizaNota without the sale log, and it also zeroes NumeroNotaGerada and
        /// the customer label.
        /// </summary>
        private bool FinalizaNotaTransmitidaAnteriormente()
        {
            bool retorno = false;
            try
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ConfigFrenteCaixa.GerouNota : ENTROU");
                FrmFechamentoCupom.NumeroNotaGerada = 0;
                lblCliente.Text = "Cliente : Venda Balcão";
                POJOS.ConfigFrenteCaixa.GerouNota = "N";
                FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento = "N";
                lblMensagens.Text = "CAIXA LIVRE";
                ItensCancelados.Clear();
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda(): ANTES");
                LimpaDadosVenda();
                retorno = true;
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda(): APOS");
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - FinalizaNotaTransmitidaAnteriormente() -- catch -" + ex.Message);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// 1 - Não + Joga Exception, 2-Sim + Joga Exception
        /// </summary>
        private bool VerificaFechamentoNota(int _NumeroNota, int Tipo)
        {
            bool retorno = false;
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    DAO.NfSaidaDAO nota = new DAO.NfSaidaDAO(cn);
                    POJOS.NfSaida rmNota = new POJOS.NfSaida();

                    // A null result means no note with that id, and the method returns false.
                    rmNota = nota.LocalizarRegistro(_NumeroNota);
                    if (rmNota != null)
                    {
                        // Nota Fiscal Localizada , ok
                        retorno = true;
                    }
                }

            }
            catch (Exception ex)
            {
                if (Tipo == 1)
                {
                    retorno = false;
                }
                else
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - VerificaFechamentoNota() -- catch -" + ex.Message);
                    throw ex;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Shows the next note number for this company, series and model, padded to ten digits, so
        /// 1234 shows as "0000001234"; errors are logged and rethrown.
        /// </summary>
        private void RetornaProximoNumeroNota()
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    int nota = new DAO.NfSaidaDAO(cn).retornaNumeroNota(UTEIS.UteisEmpresa.IdEmpresa, POJOS.ConfigFrenteCaixa.SerieNfce, "", POJOS.ConfigFrenteCaixa.ModeloNota, null);
                    MessageBox.Show("Próximo Número de Nota : " + nota.ToString().PadLeft(10, '0'), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - RetornaProximoNumeroNota() -- catch -" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Confirms the last note number read from the text file exists in the database with the
        /// same value as the screen total.
        /// </summary>
        private bool VerificaFechamentoNota_Valor()
        {
            bool retorno = false;
            try
            {
                // The number comes from verificaUltimoNumeroNF_txt and is looked up as text
                // together with model, series and company.
                int cod_ultima_NF = verificaUltimoNumeroNF_txt();
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    DAO.NfSaidaDAO nota = new DAO.NfSaidaDAO(cn);
                    POJOS.NfSaida rmNota = new POJOS.NfSaida();
                    rmNota = nota.LocalizarNota(POJOS.ConfigFrenteCaixa.ModeloNota, POJOS.ConfigFrenteCaixa.SerieNfce, "", cod_ultima_NF.ToString(), UTEIS.UteisEmpresa.IdEmpresa);
                    if (rmNota != null)
                    {
                        // The label is parsed with the current culture and must match valor_nf
                        // exactly, so "150,00" matches a stored 150.00.
                        decimal vtotal = Convert.ToDecimal(lblTotalGeral.Text.ToString());
                        if (rmNota.valor_nf == vtotal)
                        {
                            // Nota Fiscal Localizada , ok
                            retorno = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any error is only logged, and the result stays false.
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - VerificaFechamentoNota_Valor() -- catch -" + ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Loads the note with the given id into the rmNotaFiscal field; on error the field keeps
        /// its previous value and the message is shown.
        /// </summary>
        private void DadosNotaFiscal(int IdNotaFiscal)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection cn = conexao.Open())
                {
                    DAO.NfSaidaDAO nota = new DAO.NfSaidaDAO(cn);
                    rmNotaFiscal = nota.LocalizarRegistro(IdNotaFiscal);
                }

                // Close is called on the helper after the using block has already disposed the
                // connection it opened.
                conexao.Close();

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - DadosNotaFiscal() -- catch -" + ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
    }
}
