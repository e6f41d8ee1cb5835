/*
 * Handles the entry-invoice detail form's actions: price remarking, TXT export, TXT import of
 * notes and stock balances, printing and header editing, along with lookup helpers for products,
 * groups and tax codes. Remarking and both imports open a connection and transaction and keep them
 * in the shared conn_TRAN and tran fields. Most lookups here read through those fields, so they
 * work only while that transaction is open. An import runs ValidacoesNota, then SalvarRegistro for
 * the header, then SalvarRegistroItem, which reads the chosen file, resolves each code with
 * RetornaIdProduto and passes each line to GeraItens. The shared tErro counter then decides
 * whether the whole import is committed or rolled back, and problems are written to
 * LogErroImportacaoNotaBalanco.
 */
using BLL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UTEIS;
using ESTOQUE;
using System.Net.Mail;
using DB;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region eventos
        /// <summary>
        /// Price remarking is gated twice: first the permission check on "remarcacao_preco", then a
        /// Yes/No confirmation. After RemarcacaoPreco returns, the item grid is reloaded so it
        /// shows the new costs and prices. The reload is skipped when txtCodigo is empty, because
        /// Convert.ToInt32 would throw on empty text.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "remarcacao_preco", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                if (MessageBox.Show("Deseja realmente remarcar os preços? ", "Diamante Retaguarda",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    RemarcacaoPreco();
                    if (txtCodigo.Text != "")
                    {
                        carregaNfEntradaItens(Convert.ToInt32(txtCodigo.Text));
                    }
                }
            }

        }

        /// <summary>
        /// Runs the cost update and the sale-price adjustment as one ReadCommitted transaction. The
        /// connection and transaction are stored in the shared conn_TRAN and tran fields rather
        /// than in locals, so other members that read those fields work inside the same
        /// transaction.
        /// </summary>
        private void RemarcacaoPreco()
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    bool ok;
                    // When the "do not update cost" box is ticked, the cost step is skipped and
                    // only acertaCustoPrecoVenda runs. A false result from either step rolls back
                    // everything done so far and returns without any message from this method.
                    if (!ctl_nao_atualiza_preco_custo.Checked)
                    {
                        ok = false;
                        ok = atualizaCusto();
                        if (!ok)
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    ok = false;

                    ok = acertaCustoPrecoVenda();
                    if (!ok)
                    {
                        tran.Rollback();
                        return;
                    }

                    // The audit entry is written after Commit through the static InsereRegistro
                    // and not through tran, so it is recorded only for a remark that was
                    // committed.
                    tran.Commit();
                    DAO.AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Remarcação de Preços",
                                  "Remarcou os preços da Nota de Entrada :" + txtNumNota.Text + " série : " + txtSerie.Text,
                                  this.Name, "0", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Preços remarcadados com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // An exception from either step ends here with an error dialog, and neither the
                // commit nor the audit entry is reached.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Despite the menu item's name, this handler exports the current note to TXT. A note must
        /// already be loaded, meaning txtCodigo is not empty, before exportarTxt is offered.
        /// </summary>
        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Necessário ter uma nota para exportação!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Confirma a Exportação da NFe (TXT)? ", "Diamante Retaguarda",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                exportarTxt();
            }
        }

        /// <summary>
        /// Imports an NFe from a TXT file. Return notes, marked by a ctl_nf_saida_id other than
        /// "0", are rejected. The error log is deleted first so that the log opened at the end
        /// lists only this run's problems. tErro is reset because the commit decision depends on
        /// it.
        /// </summary>
        private void tsmCadastrarProduto_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Confirma a Importação da NFe (TXT)? ", "Diamante Retaguarda",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tErro = 0;
                if (File.Exists(LogErroImportacaoNotaBalanco))
                {
                    File.Delete(LogErroImportacaoNotaBalanco);
                }
                try
                {
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        // The DAOs are rebuilt on the new connection before the transaction
                        // starts. The transaction is kept in the shared tran field so that
                        // SalvarRegistro and the item code can pass it to their DAO calls.
                        rmEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);
                        rmDAOItems = new DAO.NfEntradaItensDAO(conn_TRAN);
                        rmAuditoriaDAO = new DAO.AuditoriaDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                        // The header is saved first, and SalvarRegistroItem runs only when that
                        // save succeeds. If the user cancels the file dialog, no items are added;
                        // tErro is still zero, so the header alone is committed.
                        if (ValidacoesNota())
                        {
                            if (SalvarRegistro())
                            {
                                SalvarRegistroItem("NOTA");
                            }
                            this.Cursor = Cursors.Default;
                            // Any counted error discards the header and items together. On
                            // success, the saved note id from IdNota is put into txtCodigo before
                            // AtualizaValoresNfEntrada is called.
                            if (tErro > 0)
                            {
                                tran.Rollback();
                                MessageBox.Show("Total de erros na importação " + tErro.ToString(), "A T E N Ç Ã O ");
                                UteisForms.AbreArquivoLog(LogErroImportacaoNotaBalanco);
                            }
                            else
                            {
                                this.Cursor = Cursors.Default;
                                tran.Commit();
                                MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtCodigo.Text = IdNota.ToString();
                                AtualizaValoresNfEntrada();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions rethrown by SalvarRegistro land here. The wait cursor set by
                    // SalvarRegistroItem is reset on this path as well as on the normal paths.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// Printing needs a saved note. The id in txtCodigo is passed to FrmImprimirNfEntrada,
        /// which is shown modally.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Necessário existir uma nota para Impressão!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var tFrm = new FrmImprimirNfEntrada(Convert.ToInt32(txtCodigo.Text));
            tFrm.ShowDialog();
        }

        /// <summary>
        /// Once a positive installment count is entered, the payment-condition field is locked, and
        /// this handler never enables it again. Non-numeric text makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        private void txtQtdeParcelas_Leave(object sender, EventArgs e)
        {
            if (txtQtdeParcelas.Text != "" && Convert.ToInt32(txtQtdeParcelas.Text) > 0)
            {
                txtCondicaoPagamento.Enabled = false;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// After any cell edit in the invoice grid, the value at column index 13 of the current row
        /// is copied into column index 14, whichever column was the one edited.
        /// </summary>
        private void gridFatura_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            gridFatura.CurrentRow.Cells[14].Value = gridFatura.CurrentRow.Cells[13].Value;
        }
        /// <summary>
        /// Opens the shared header editor with type "E" and the current header values. Afterwards
        /// txtCodigo is cleared and then set back to the same code. Each of those changes raises
        /// the text box's TextChanged event, so any handler attached to it runs again for the same
        /// note. If the code was already empty, neither assignment changes the text.
        /// </summary>
        private void atualizarCabeçalhoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FORMSPADRAO.FrmAlteraCabecalhoNotaFiscal frm = new FORMSPADRAO.FrmAlteraCabecalhoNotaFiscal("E", txtCodigo.Text,
                                                      txtNaturezaOperacao.Text, txtModelo.Text, txtEmissao.Text, txtEntrada.Text,
                                                      txtCodFornecedor.Text, txtSerie.Text, txtSubSerie.Text, txtNumNota.Text,
                                                      0, 0, 0, "0");
            frm.ShowDialog();
            string retorno = "";
            retorno = this.txtCodigo.Text;
            this.txtCodigo.Clear();
            this.txtCodigo.Text = retorno;

        }


        #region importacao de arquivos balanco

        /// <summary>
        /// Follows the same flow as the NFe TXT import, but the items are read in the balance
        /// layout ("BALANCO"). Header saving, error counting, commit or rollback, and log handling
        /// are identical.
        /// </summary>
        private void importarTxtBalançoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Confirma a Importação Balanço (TXT)? ", "Diamante Retaguarda",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tErro = 0;
                if (File.Exists(LogErroImportacaoNotaBalanco))
                {
                    File.Delete(LogErroImportacaoNotaBalanco);
                }
                try
                {
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);
                        rmDAOItems = new DAO.NfEntradaItensDAO(conn_TRAN);
                        rmAuditoriaDAO = new DAO.AuditoriaDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                        if (ValidacoesNota())
                        {
                            if (SalvarRegistro())
                            {
                                SalvarRegistroItem("BALANCO");
                            }
                            this.Cursor = Cursors.Default;
                            if (tErro > 0)
                            {
                                tran.Rollback();
                                MessageBox.Show("Total de erros na importação " + tErro.ToString(), "A T E N Ç Ã O ");
                                UteisForms.AbreArquivoLog(LogErroImportacaoNotaBalanco);
                            }
                            else
                            {
                                this.Cursor = Cursors.Default;
                                tran.Commit();
                                MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtCodigo.Text = IdNota.ToString();
                                AtualizaValoresNfEntrada();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the import file chosen by the user and turns each line into an invoice item
        /// through GeraItens. Cancelling the dialog returns before the wait cursor is set.
        /// Otherwise the cursor stays busy until the caller resets it.
        /// </summary>
        private void SalvarRegistroItem(string TipoArquivo)
        {
            string location;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                location = openFileDialog1.FileName;

            }
            else
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            if (File.Exists(location))
            {

                try
                {
                    using (StreamReader file = new StreamReader(location, System.Text.Encoding.Default))
                    {
                        string line;
                        string[] TextoColuna;
                        string codbarras = "";
                        // These values carry over from line to line. Each branch assigns only its
                        // own columns, so ipi and Icmsss stay 0 in the balance layout and icd
                        // stays 0 in the NFe layout.
                        decimal Qtde = 0; decimal ValorCusto; decimal TotalItem = 0;
                        decimal ipi = 0; decimal Icmsss = 0; decimal icd = 0;
                        int nItem = 0;
                        // Sequencia counts only the items actually created, so the numbers stay
                        // consecutive when lines are skipped. For example, if the second of three
                        // lines has an unknown code, the created items are numbered 1 and 2.
                        int Sequencia = 1;

                        while ((line = file.ReadLine()) != null)
                        {
                            TextoColuna = line.Split(';');

                            // The balance layout is code;quantity;cost;icd and the NFe layout is
                            // code;quantity;ipi;ICMS-ST;cost. Both are split on ';', and numbers
                            // are parsed with the current culture. For example, quantity 2 and
                            // cost 3.50 give a TotalItem of 7.00. A short line or a non-numeric
                            // field throws, which stops reading the rest of the file.
                            if (TipoArquivo == "BALANCO")
                            {
                                codbarras = TextoColuna[0].ToString();
                                Qtde = Convert.ToDecimal(TextoColuna[1].ToString());
                                ValorCusto = Convert.ToDecimal(TextoColuna[2].ToString());
                                icd = Convert.ToDecimal(TextoColuna[3].ToString());
                                TotalItem = Qtde * ValorCusto;
                            }
                            else
                            {
                                codbarras = TextoColuna[0].ToString();
                                Qtde = Convert.ToDecimal(TextoColuna[1].ToString());
                                ipi = Convert.ToDecimal(TextoColuna[2].ToString());
                                Icmsss = Convert.ToDecimal(TextoColuna[3].ToString());
                                ValorCusto = Convert.ToDecimal(TextoColuna[4].ToString());
                                TotalItem = Qtde * ValorCusto;
                            }
                            // A line whose code matches no product is logged and skipped, and this
                            // method does not increment tErro for it.
                            nItem = RetornaIdProduto(codbarras);
                            if (nItem > 0)
                            {
                                GeraItens(nItem, TotalItem, Qtde, ValorCusto, icd, Sequencia, ipi, Icmsss);
                                Sequencia++;
                            }
                            else
                            {
                                UTEIS.UteisForms.ArquivoLog(LogErroImportacaoNotaBalanco, "produto não encontrado -EAN: " + codbarras);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read or parse failure is shown in a message box, and tErro is not changed
                    // here, so the caller's commit decision still rests only on the errors already
                    // counted. Items created before the failing line remain in the transaction.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Returns the product id for a code, or 0 when no product matches or the lookup fails. The
        /// code is parsed as a number and reformatted to 14 digits with leading zeros: "123"
        /// becomes "00000000000123" and a 13-digit code gains one leading zero. Surrounding spaces
        /// and any existing leading zeros are therefore normalized away. A non-numeric code throws,
        /// shows a message and returns 0.
        /// </summary>
        private int RetornaIdProduto(string EAN)
        {
            int Id = 0;
            try
            {
                string aux = Convert.ToDouble(EAN).ToString("00000000000000");
                POJOS.Produto tpro = null;
                // The search is on ean_principal for the current company, through bllProduto, and
                // is not passed tran.
                tpro = bllProduto.LocalizarRegistro(aux, "ean_principal", UteisEmpresa.IdEmpresa, false);
                if (tpro != null)
                {
                    Id = tpro.produto_id;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Id;
        }
        /// <summary>
        /// Builds nfEntrada from the header controls and saves it inside tran. Checkboxes map to
        /// "S"/"N". The typed adjustment values and the difference are set to zero, and the note is
        /// marked as imported ("S") with status "A" and no linked exit note. An empty txtCodigo
        /// inserts a new header; otherwise RefazerPagamentos runs and the existing row is updated.
        /// IdNota then holds nfEntrada.nf_entrada_id for the caller.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool resultado = false;
            try
            {
                rmEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);
                rmAuditoriaDAO = new DAO.AuditoriaDAO(conn_TRAN);
                try
                {
                    nfEntrada.tipo_emitente = "1";
                    nfEntrada.nao_atualiza_preco_custo = "N";


                    // These conversions throw on blank or malformed fields, such as an empty
                    // supplier code or note number, and the inner catch counts that as a header
                    // error.
                    nfEntrada.fornecedor_id = Convert.ToInt32(txtCodFornecedor.Text);
                    nfEntrada.valor_icms_st_digitado = txtValorSTDigitado.Value;
                    nfEntrada.natureza_operacao_id = Convert.ToInt32(txtNaturezaOperacao.Text);
                    nfEntrada.modelo = txtModelo.Text;
                    nfEntrada.serie = txtSerie.Text;
                    nfEntrada.subserie = txtSubSerie.Text;
                    nfEntrada.numero_nota = Convert.ToInt32(txtNumNota.Text);
                    nfEntrada.data_entrada = Convert.ToDateTime(txtEntrada.Text);
                    nfEntrada.data_emissao = Convert.ToDateTime(txtEmissao.Text);
                    nfEntrada.observacao = txtInfoNf.Text;
                    nfEntrada.chavenfe = txtChaveNfe.Text;
                    nfEntrada.base_icms = txtBaseIcms.Value;
                    nfEntrada.base_icms_st = txtBaseIcmsSt.Value;
                    nfEntrada.base_cofins = txtBaseCofins.Value;
                    nfEntrada.base_pis = txtBasePis.Value;
                    nfEntrada.valor_despesa_financeira = txtDespesaFinanceira.Value;
                    nfEntrada.valor_inss = txtInss.Value;
                    nfEntrada.valor_icms = txtIcms.Value;
                    nfEntrada.valor_icms_st = txtIcmsSt.Value;
                    nfEntrada.valor_cofins = txtCofins.Value;
                    nfEntrada.valor_pis = txtPis.Value;
                    nfEntrada.valor_bonificacao = txtBonificacao.Value;
                    nfEntrada.valor_iss = txtIss.Value;
                    nfEntrada.valor_frete = txtFrete.Value;
                    nfEntrada.valor_despesas = txtDespesas.Value;
                    nfEntrada.valor_ipi = txtIpi.Value;
                    nfEntrada.valor_seguro = txtSeguro.Value;
                    nfEntrada.valor_desconto = txtDescontos.Value;
                    nfEntrada.valor_desconto_digitado = 0;
                    nfEntrada.valor_seguro_digitado = 0;
                    nfEntrada.valor_frete_digitado = 0;
                    nfEntrada.valor_despesas_digitado = 0;
                    nfEntrada.valor_produtos = txtTotalProduto.Value;
                    nfEntrada.valor_nf = txtTotalNota.Value;
                    nfEntrada.valor_diferenca = 0;
                    nfEntrada.valor_icms_desonerado = txtValorICMSDesonerado.Value;
                    string descontarIcmsDesonerado = "N";
                    if (ctl_descontar_icms_desonerado.Checked)
                    {
                        descontarIcmsDesonerado = "S";
                    }
                    nfEntrada.descontar_icms_desonerado = descontarIcmsDesonerado;
                    string PautaFiscal; if (txtPautaFiscal.Checked) { PautaFiscal = "S"; }
                    else { PautaFiscal = "N"; }
                    string ipi_naobc; if (txtIpiNaoBc.Checked) { ipi_naobc = "S"; }
                    else { ipi_naobc = "N"; }
                    string frete_bc; if (txtFreteNaoBc.Checked) { frete_bc = "S"; }
                    else { frete_bc = "N"; }
                    string despesa_bc; if (txtDespesasNaoBC.Checked) { despesa_bc = "S"; }
                    else { despesa_bc = "N"; }
                    string frete_naoincluso_nf; if (txtFreteNaoNf.Checked) { frete_naoincluso_nf = "S"; }
                    else { frete_naoincluso_nf = "N"; }
                    string substituicao_nao_incluso; if (txtSubNaoNf.Checked) { substituicao_nao_incluso = "S"; }
                    else { substituicao_nao_incluso = "N"; }
                    string despesa_naoincluso_nf; if (txtDespesasNaoNf.Checked) { despesa_naoincluso_nf = "S"; }
                    else { despesa_naoincluso_nf = "N"; }
                    string seguro_naoincluso_nf; if (txtSeguroNaoNf.Checked) { seguro_naoincluso_nf = "S"; }
                    else { seguro_naoincluso_nf = "N"; }
                    string desconto_nao_incluso; if (txtDescontoNaoIncluso.Checked) { desconto_nao_incluso = "S"; }
                    else { desconto_nao_incluso = "N"; }
                    nfEntrada.substituicao_tributacao_nao_incluso_nf = substituicao_nao_incluso;
                    nfEntrada.frete_naoincluso_nf = frete_naoincluso_nf;
                    nfEntrada.despesa_naoincluso_nf = despesa_naoincluso_nf;
                    nfEntrada.seguro_naoincluso_nf = seguro_naoincluso_nf;
                    nfEntrada.ipi_naoincluso_baseicms = ipi_naobc;
                    nfEntrada.frete_naoincluso_baseicms = frete_bc;
                    nfEntrada.despesa_naoincluso_baseicms = despesa_bc;
                    nfEntrada.PautaFiscal = PautaFiscal;
                    nfEntrada.desconto_naoincluso_nf = desconto_nao_incluso;
                    nfEntrada.nf_importada = "S";
                    nfEntrada.status_nf_entrada = "A";
                    nfEntrada.nf_saida_id = 0;

                    // The audit row is written with tran before the insert or update, so a
                    // rollback of tran at the end of the import discards it together with the
                    // note.
                    rmAuditoriaDAO.InsereRegistroTransacao(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada",
                                                           "Inseriu a Nota de Entrada :" + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie,
                                                           "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
                    if (txtCodigo.Text == "")
                    {
                        nfEntrada.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                        nfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                        rmEntradaDAO.InserirRegistro(nfEntrada, tran);

                    }
                    else
                    {
                        RefazerPagamentos();
                        nfEntrada.nf_entrada_id = Convert.ToInt32(txtCodigo.Text);
                        nfEntrada.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        nfEntrada.data_ultima_alteracao = UteisForms.DataServidor();
                        rmEntradaDAO.AtualizarRegistro(nfEntrada, tran);

                    }
                    IdNota = nfEntrada.nf_entrada_id;

                    resultado = true;
                }
                catch (Exception ex)
                {
                    // A header failure is logged, counted in tErro and rethrown. The outer catch
                    // rethrows it again, so the calling handler shows the message and
                    // SalvarRegistroItem is never reached.
                    UTEIS.UteisForms.ArquivoLog(LogErroImportacaoNotaBalanco, "Erro no cabeçalho da Nota");
                    tErro++;
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }
        #endregion

        /// <summary>
        /// Loads the product with the given id into the rmProduto field using conn_TRAN and tran,
        /// so it must run while that connection and transaction are open. Errors are logged under
        /// the "FrmFechamentoCupom" label and rethrown to the caller.
        /// </summary>
        private void LocalizaDadosProduto(int IdProduto)
        {
            try
            {
                DAO.ProdutoDAO prodDAO = new DAO.ProdutoDAO(conn_TRAN);
                rmProduto = new POJOS.Produto();
                rmProduto = prodDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", tran, UteisEmpresa.IdEmpresa, false);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "localizaDadosProduto ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the group's default margin, read inside tran, or 0 when the group is missing or
        /// the read fails. A failure also shows a message box, and the return value alone does not
        /// distinguish a zero margin from an error.
        /// </summary>
        decimal CarregaMargensGrupo(int grupo_id)
        {
            decimal margem = 0;
            try
            {
                DAO.GrupoDAO rmGrupoDAO = new DAO.GrupoDAO(conn_TRAN);
                POJOS.Grupo rmGrupo = null;
                rmGrupo = rmGrupoDAO.LocalizarRegistro(grupo_id, tran);
                if (rmGrupo != null)
                {
                    margem = rmGrupo.margem_padrao;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return margem;
        }

        /// <summary>
        /// Sets CstPisCofins and the PIS and COFINS credit rates from the PIS/COFINS type, read
        /// inside tran. When the type is not found or the read fails, the three fields keep the
        /// values an earlier call left in them, so callers working item by item may reuse the
        /// previous item's values.
        /// </summary>
        private void LocalizaCst(int IdTipoPisCofins)
        {
            try
            {
                DAO.TipoPisCofinsDAO tipoDAO = new DAO.TipoPisCofinsDAO(conn_TRAN);
                POJOS.TipoPisCofins rmtipo = null;
                rmtipo = tipoDAO.LocalizarCst(IdTipoPisCofins, tran);
                if (rmtipo != null)
                {
                    this.CstPisCofins = rmtipo.NomeCstEntrada;
                    AliquotaCofins = rmtipo.aliq_cofins_credito;
                    AliquotaPis = rmtipo.aliq_pis_credito;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other lookups, this one opens its own connection outside tran to read the ECF
        /// rate. It sets CFOP from the rate's sale CFOP and CstIcms from its CST code. A missing
        /// rate leaves both fields unchanged, and errors are logged and rethrown.
        /// </summary>
        private void Localiza_Cfop_Cst_icms(int IdAliquotaEcf)
        {
            try
            {
                ConexaoSql tConexaoBDLocal = new ConexaoSql();
                using (SqlConnection tConexao = tConexaoBDLocal.Open())
                {
                    DAO.AliquotaEcfDAO tecfDAO = new DAO.AliquotaEcfDAO(tConexao);
                    POJOS.AliquotaEcf rmEcf = new POJOS.AliquotaEcf();
                    rmEcf = tecfDAO.LocalizarRegistro(IdAliquotaEcf);
                    if (rmEcf != null)
                    {
                        CFOP = rmEcf.cfop_venda;
                        CstIcms = rmEcf.cod_cst;
                    }
                }
                tConexaoBDLocal.Close();


            }
            catch (Exception ex)
            {

                UTEIS.UteisForms.ArquivoLogErros("FrmFechamentoCupom", "localizaCfop ", ex.Message);
                throw ex;
            }
        }
    }
}
