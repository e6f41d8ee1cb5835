/*
 * Shows one return (devolução) and can cancel it. The form gets the return id through Tag; Load
 * copies it into ctl_devolucao_id, and that label's TextChanged handler fills the header labels
 * from the database and then loads the item and fatura grids. The header labels also act as stored
 * state: the delete path reads the ids, the total and the credit-destination text back from them,
 * so their text must be exactly as LocalizarRegistro writes it. Deletion checks permission and
 * asks for confirmation. It then removes the return and reverses its credit in one SqlTransaction,
 * and after the commit it cancels the destination sale note.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmDevolucaoDetalhe : Form
    {
        /// <summary>
        /// Used outside the transaction to find and cancel the destination note, and inside it
        /// (with tran) by ApagaNotaDevolucao.
        /// </summary>
        private NfSaidaBll bllNfSaida = new NfSaidaBll();
        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        private DAO.NfSaidaItensDAO rmNfSaidaItensDAO;
        private DAO.NfSaidaDAO rmNfSaidaDAO;
        private DAO.NfEntradaDAO rmNfEntradaDAO;
        /// <summary>
        /// Shared by every deletion helper below. ExcluirDevolucao assigns it before calling any of
        /// them, so the helpers only work when called from there.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction tran;
        private UteisEstoque rmUteisEstoque;
        /// <summary>
        /// The connection lives in fields so the helpers can use the DAOs built on it. It is only
        /// usable inside the using block of ExcluirDevolucao.
        /// </summary>
        private DB.ConexaoSql conexaoSQL_TRAN;
        private System.Data.SqlClient.SqlConnection conn_TRAN;
        /// <summary>
        /// The DAO fields are created per deletion in ExcluirDevolucao on conn_TRAN and stay null
        /// until then.
        /// </summary>
        private DAO.DevolucaoDAO rmDevolucaoDAO;
        private DAO.PreVendaPagamentoDAO rmPreVendaPagamentoDAO;
        private DAO.PreVendaFaturaDAO rmPreVendaFaturaDAO;
        private DAO.NfSaidaNotaGeradaDAO rmNfSaidaNotaGeradaDAO;
        private DAO.ContaPagarReceberDAO rmContaPagarReceberDAO;
        private DAO.Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        private DAO.AuditoriaDAO rmAuditoriaDAO;
        private DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;

        public FrmDevolucaoDetalhe()
        {
            InitializeComponent();
        }

        private void FrmDevolucaoDetalhe_Load(object sender, EventArgs e)
        {
            // If Tag is null the result is an empty string. The label then keeps its designer text
            // and nothing is loaded.
            string teste = Tag?.ToString() ?? "";
            if (teste != "")
            {
                // Setting Text raises TextChanged, and that handler does all the loading.
                // Assigning a value equal to the current text would not raise it.
                ctl_devolucao_id.Text = teste;
            }
        }

        private void ctl_devolucao_id_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text starts loading, and the text must be an integer. Convert.ToInt32
            // throws FormatException otherwise. LocalizarRegistro catches that and shows it, but
            // carregadados does not catch it.
            if (ctl_devolucao_id.Text != "")
            {
                // The header is filled first. ExcluirDevolucao later relies on both the header
                // labels and gridFaturas being loaded.
                LocalizarRegistro();
                carregadados();
            }
        }

        private void carregadados()
        {
            // The parameter named IdNfSaida receives the return id here, and both queries filter
            // on devolucao_id with it.
            CarregaItens2(Convert.ToInt32(ctl_devolucao_id.Text));
            CarregaFaturas(Convert.ToInt32(ctl_devolucao_id.Text));
        }

        private void CarregaFaturas(int IdNfSaida)
        {
            string strSql = "";

            // Only receivables linked to this return through devolucao_fatura are returned.
            // valor_amortizado is the part of the return applied to each one. BaixarFaturas reads
            // these six columns by position 0 to 5, so their order must not change.
            strSql = "SELECT i.conta_pagar_receber_id , I.numero_documento, i.data_emissao, i.data_vencimento, i.valor, d.valor as valor_amortizado " +
                      " FROM conta_pagar_receber I (NOLOCK) " +
                      " INNER JOIN devolucao_fatura D (NOLOCK) on i.conta_pagar_receber_id = D.conta_pagar_receber_id " +
                      " WHERE d.devolucao_id = " + IdNfSaida.ToString();
                 
            // The grid is bound straight to the DataTable, and formataFaturas then styles the
            // columns in select order.
            gridFaturas.DataSource = UteisForms.getDataTable(strSql);
            formataFaturas();
        }

        private void CarregaItens2(int IdNfSaida)
        {
            string strSql = "";

            // The six selected columns line up one to one with the six entries built in
            // formataItens2.
            strSql = "SELECT i.devolucao_itens_id , P.produto_id , P.nome_produto ,  I.quantidade ,  I.preco_venda , I.valor_total " +
                      " FROM devolucao_itens I (NOLOCK) " +
                      " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      " WHERE I.devolucao_id = " + IdNfSaida.ToString();

            gridItensNF.DataSource = UteisForms.getDataTable(strSql);
            formataItens2();
        }

        private void formataFaturas()
        {
            // The entries are positional and match the six columns of CarregaFaturas. Only the Id
            // entry has InvisivelColuna "x", and only Valor and Amortizado use the "N2" format.
            FormataColunaDataGrid formatoColuna = null;
            List<FormataColunaDataGrid> formatoColunas = new List<FormataColunaDataGrid>();

            formatoColunas.Clear();

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Id";
            formatoColuna.TamanhoColuna = "80";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "x";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Num.Doc";
            formatoColuna.TamanhoColuna = "80";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Emissao";
            formatoColuna.TamanhoColuna = "100";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Vencimento";
            formatoColuna.TamanhoColuna = "100";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Valor";
            formatoColuna.TamanhoColuna = "70";
            formatoColuna.FormatoColuna = "N2";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Amortizado";
            formatoColuna.TamanhoColuna = "70";
            formatoColuna.FormatoColuna = "N2";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            UteisForms.formataGrade1(gridFaturas, formatoColunas);
        }

        private void formataItens2()
        {
            // The six entries follow the select order of CarregaItens2. Unlike the faturas grid,
            // none sets a FormatoColuna.
            FormataColunaDataGrid formatoColuna = null;
            List<FormataColunaDataGrid> formatoColunas = new List<FormataColunaDataGrid>();

            formatoColunas.Clear();

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Id";
            formatoColuna.TamanhoColuna = "80";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "x";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Código Produto";
            formatoColuna.TamanhoColuna = "80";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Descrição";
            formatoColuna.TamanhoColuna = "200";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Quantidade";
            formatoColuna.TamanhoColuna = "70";
            formatoColuna.FormatoColuna = ""; 
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Preço";
            formatoColuna.TamanhoColuna = "100";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna);

            formatoColuna = new FormataColunaDataGrid();
            formatoColuna.NomeColuna = "Total";
            formatoColuna.TamanhoColuna = "100";
            formatoColuna.FormatoColuna = "";
            formatoColuna.InvisivelColuna = "";
            formatoColuna.TravarColuna = "x";
            formatoColuna.AlinharColuna = "";
            formatoColunas.Add(formatoColuna); 

            UteisForms.formataGrade1(gridItensNF, formatoColunas);
        }

        /// <summary>
        /// Opens its own short-lived connection, separate from the deletion transaction. If no
        /// record is found, the labels keep their previous text (the designer shows "id", "data"
        /// and "0,00"). Errors are shown in a message box and not rethrown.
        /// </summary>
        public void LocalizarRegistro()
        {           
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    DAO.DevolucaoDAO rmDAO = new DAO.DevolucaoDAO(conn);
                    Devolucao reg = rmDAO.LocalizarRegistro(Convert.ToInt32(ctl_devolucao_id.Text));

                    if (reg != null)
                    {
                        ctl_data_devolucao.Text = reg.data_devolucao.ToString();
                        ctl_nf_saida_id_origem.Text = reg.nf_saida_id_origem.ToString();
                        ctl_nf_saida_id_destino.Text = reg.nf_saida_id_destino.ToString();
                        // For 1234.5 the text is "1.234,50" under pt-BR or "1,234.50" under en-US.
                        // gravaCaixaMovimento and BaixarFaturas parse this label back with
                        // Convert.ToDecimal, which uses the same current culture.
                        ctl_total_devolucoes.Text = reg.valor.ToString("##,##0.00");

                        // Codes 1 to 4 map to fixed texts. ExcluirDevolucao compares against the
                        // texts for codes 1, 2 and 3. For code 4 it writes no specific reversal.
                        // Any other code leaves the label's previous text in place.
                        if (reg.destino_credito == 1)
                        {
                            ctl_credito_destino.Text = "AMORTIZAR FATURAS";
                        }
                        else if (reg.destino_credito == 2)
                        {
                            ctl_credito_destino.Text = "VALE CREDITO";
                        }
                        else if (reg.destino_credito == 3)
                        {
                            ctl_credito_destino.Text = "DEVOLVER DINHEIRO";
                        }
                        else if (reg.destino_credito == 4)
                        {
                            ctl_credito_destino.Text = "DEVOLVER FORMA DE PAGAMENTO";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("erro : " + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK,MessageBoxIcon.Information);
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string pdf = "D";
            // Opens the print form modally for the current return id, with the string "D" as the
            // second argument.
            FrmImpressaoDevolucao frmDev = new FrmImpressaoDevolucao(Convert.ToInt32(ctl_devolucao_id.Text), pdf);
            frmDev.ShowDialog();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Closes and releases the form. The designer also gives this button DialogResult
            // Cancel.
            Dispose();
        }

        private void btnEstornar_Click(object sender, EventArgs e)
        {
            int idLogin;
            // Starts as the back-office login. Outside RETAGUARDA it can be replaced by whoever
            // logs in through FrmLogin.
            idLogin = ConfigRetaguarda.IdLogin;
            if (ConfigFrenteCaixa.Modulo == "RETAGUARDA")
            {
                // In RETAGUARDA a single check on the "D" permission for this form decides. If it
                // is denied, a message is shown and nothing is deleted.
                if (!UTEIS.UteisForms.Permissoes("D", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
            }
            else if(!UTEIS.UteisForms.VerificarPermissao(idLogin, "Pré-Venda - Cancelar Venda", ConfigFrenteCaixa.Modulo))
            {
                // Other modules without the "Pré-Venda - Cancelar Venda" permission ask for a
                // login. An empty txtIdLogin ends the action, and the second check fails silently.
                FORMSPADRAO.FrmLogin logon = new FORMSPADRAO.FrmLogin();
                logon.ShowDialog();
                if (logon.txtIdLogin.Text == "")
                {
                    return;
                }

                idLogin = Convert.ToInt32(logon.txtIdLogin.Text);
                if(!UTEIS.UteisForms.VerificarPermissao(idLogin, "Pré-Venda - Cancelar Venda", ConfigFrenteCaixa.Modulo)) {
                    return;
                }
            }

            // Deletion only starts after the user answers Yes.
            if (MessageBox.Show("Confirma o Cancelamento da Devolução  ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ExcluirDevolucao();
            }
        }

        /// <summary>
        /// All DAOs share conn_TRAN, and every write before Commit passes tran. The order is:
        /// delete the return header, then its items and fatura links, then mark the origin note
        /// with "N", then reverse the credit by type, then ApagaNotaDevolucao, then commit. The
        /// destination note is cancelled only after the commit, so a failure there leaves the
        /// deletion in place.
        /// </summary>
        private void ExcluirDevolucao()
        {
            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmDevolucaoDAO = new DAO.DevolucaoDAO(conn_TRAN);
                    rmAuditoriaDAO = new DAO.AuditoriaDAO(conn_TRAN);
                    rmNfSaidaNotaGeradaDAO = new DAO.NfSaidaNotaGeradaDAO(conn_TRAN);
                    rmNfSaidaDAO = new DAO.NfSaidaDAO(conn_TRAN);
                    rmNfEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(conn_TRAN);
                    rmPreVendaPagamentoDAO = new DAO.PreVendaPagamentoDAO(conn_TRAN);
                    rmNfSaidaPagamentoDAO = new DAO.NfSaidaPagamentoDAO(conn_TRAN);
                    rmPreVendaFaturaDAO = new DAO.PreVendaFaturaDAO(conn_TRAN);
                    rmContaPagarReceberDAO = new DAO.ContaPagarReceberDAO(conn_TRAN);
                    rmNfSaidaNotaGeradaDAO = new DAO.NfSaidaNotaGeradaDAO(conn_TRAN);
                    rmPessoa_ValeCreditoDAO = new DAO.Pessoa_ValeCreditoDAO(conn_TRAN);
                    rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(conn_TRAN);
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    // The transaction begins after the DAOs are built. It uses ReadUncommitted
                    // isolation.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                    // ExcluirNotaDevolucao returns true or throws. A throw jumps to the catch
                    // blocks below, and leaving the using block disposes the connection without a
                    // Commit.
                    if (ExcluirNotaDevolucao())
                    {
                        ExcluirNotaDevolucaoItens();
                        ExcluirNotaDevolucaoFaturas();                     
                        // Passes "N" for the origin sale note, whose id is read back from the
                        // header label.
                        rmNfSaidaDAO.AtualizarNotaDevolvida(Convert.ToInt32(ctl_nf_saida_id_origem.Text), "N", tran);
                    }
                    else
                    {
                        tran.Rollback();
                    }

                    // The reversal is chosen by the label text written in LocalizarRegistro, not
                    // by the stored code.
                    if (ctl_credito_destino.Text == "AMORTIZAR FATURAS")
                    {
                        // Uses the rows already loaded into gridFaturas by CarregaFaturas.
                        BaixarFaturas(gridFaturas);
                    }

                    if (ctl_credito_destino.Text == "VALE CREDITO")
                    {
                        // The credit voucher is looked up by the destination note id, not the
                        // origin one.
                        estornaValeCredito(Convert.ToInt32(ctl_nf_saida_id_destino.Text));
                    }

                    // A cash entry is written only while a cash shift is open (IdCaixaTurnos > 0).
                    // Otherwise nothing is recorded in the cash register.
                    if (ctl_credito_destino.Text == "DEVOLVER DINHEIRO" && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        gravaCaixaMovimento();
                    }                
                    
                    //Nota de Devolução
                    bllNfSaida.ApagaNotaDevolucao(Convert.ToInt32(ctl_nf_saida_id_origem.Text), rmNfEntradaDAO, tran);
                    
                    //Nota de Saida Destino
                    tran.Commit();

                    // Runs after the commit and without tran. A null result or a failed
                    // cancelarNota shows a message asking for manual removal and returns with the
                    // form still open.
                    NfSaida regNfSaida = LocalizarRegistroNfSaida();
                    if (regNfSaida != null)
                    {
                        // Copies the back-office login into IdLoginPreVendaTemp before the cancel
                        // call.
                        ConfigFrenteCaixa.IdLoginPreVendaTemp = ConfigRetaguarda.IdLogin;
                        if (!bllNfSaida.cancelarNota(Convert.ToInt32(ctl_nf_saida_id_destino.Text), ConfigRetaguarda.IdLogin, regNfSaida, this.Name, true, 3, "", "", "", "", ConfigFrenteCaixa.Modulo))
                        {
                            MessageBox.Show("Não foi possível excluir a Nota de Destino ! \nFavor excluir manualmente para retornar o Estoque !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível excluir a Nota de Destino ! \nFavor excluir manualmente para retornar o Estoque !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The form is disposed only when every step, including the destination cancel,
                    // succeeded.
                    MessageBox.Show("Devolução excluida com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Dispose();
                }
            }
            catch (System.Data.SqlClient.SqlException SQLex)
            {
                // Database errors get the same message box as other errors. Either way the
                // connection is disposed without a Commit.
                MessageBox.Show(SQLex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void estornaValeCredito(int nf_saida_id)
        {
            try
            {        
                // Deletes the vouchers tied to nf_saida_id inside tran. The catch rethrows
                // unchanged, so a failure reaches ExcluirDevolucao before Commit.
                rmPessoa_ValeCreditoDAO.ExcluirRegistro_nf_saida(nf_saida_id, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void gravaCaixaMovimento()
        {
            // Exceptions here are shown and not rethrown, so ExcluirDevolucao goes on and commits
            // without the cash entry.
            try
            {
                CaixaMovimento reg = new CaixaMovimento();
                int tipoCaixaMovimento = 0;

                // Parses the header total with the current culture, for example "150,00" under
                // pt-BR gives 150.00.
                decimal total_recebido = Convert.ToDecimal(ctl_total_devolucoes.Text);
                                  
                // The fixed type 10 is labelled in its own comment as a receipt reversal.
                tipoCaixaMovimento = 10;//ESTORNO RECEBIMENTO
                                    
                reg = new CaixaMovimento();

                reg.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
                reg.IdOperador = ConfigFrenteCaixa.IdOperador;
                // The supervisor id is set to the operator id.
                reg.IdSupervisor = ConfigFrenteCaixa.IdOperador;
                reg.IdFormaPagamento = 1; //dinheiro
                reg.Valor = total_recebido;
                reg.Observacao = "Estorno de DEVOLUÇÃO Nº : "+ctl_devolucao_id.Text.ToString();
                reg.Tipo = tipoCaixaMovimento;
                reg.sincronizado = "S";
                reg.numero_nota = 0;
                reg.serie = "";
                reg.modelo = "";

                // Written inside tran, so the entry is committed or discarded together with the
                // rest of the deletion.
                rmCaixaMovimentoDAO.InserirRegistro(reg, tran);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Passes the destination id label text as the lookup key. On error it logs under
        /// "FrmNfSaidaDetalhes"/"LocalizarRegistro", shows the message and returns null, which
        /// ExcluirDevolucao treats as a failed cancel.
        /// </summary>
        private NfSaida LocalizarRegistroNfSaida()
        {
            NfSaida regNfSaida = null;
            try
            {
                string Chave = ctl_nf_saida_id_destino.Text;
                regNfSaida = bllNfSaida.LocalizarRegistro(Chave);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "LocalizarRegistro", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return regNfSaida;
        }

        /// <summary>
        /// For each loaded row, the net value is the fatura value minus the amount applied. For
        /// example, valor 300 with amortizado 100 gives -100 after the sign flip, and 300 + (-100)
        /// = 200. That net value is sent as both valor and valor_documento. A null cell throws at
        /// ToString, and the exception reaches ExcluirDevolucao before Commit.
        /// </summary>
        private void BaixarFaturas(DataGridView dgw)
        {
            decimal totalDocumento = Convert.ToDecimal(ctl_total_devolucoes.Text); 
            
            // An empty grid skips the loop, so no receivable is touched.
            if (dgw.RowCount > 0)
            {
                for (int line = 0; line <= dgw.Rows.Count - 1; line++)
                {
                    int idContaReceber = Convert.ToInt32(dgw.Rows[line].Cells[0].Value.ToString());
                    string numero_documento = dgw.Rows[line].Cells[1].Value.ToString();
                    string data_emissao = dgw.Rows[line].Cells[2].Value.ToString();
                    string data_vencimento = dgw.Rows[line].Cells[3].Value.ToString();

                    decimal fat_valor = Convert.ToDecimal(dgw.Rows[line].Cells[4].Value.ToString());
                    decimal valor_amortizado = Convert.ToDecimal(dgw.Rows[line].Cells[5].Value.ToString());
                    valor_amortizado = valor_amortizado * -1;
                    decimal valorliquido = fat_valor + valor_amortizado;
                  
                    ContaPagarReceber referecebreCP = new ContaPagarReceber();
                    referecebreCP.conta_pagar_receber_id = idContaReceber;
                    referecebreCP.valor = valorliquido;
                    referecebreCP.valor_documento = valorliquido;
                    referecebreCP.observacao = "";
                    referecebreCP.usuario_baixa_id = ConfigRetaguarda.IdLogin;
                    // The reversal records the back-office login and terminal but leaves the
                    // settlement timestamp null.
                    referecebreCP.data_hora_baixa = null;
                    referecebreCP.terminal_id = ConfigFrenteCaixa.IdTerminal;

                    rmContaPagarReceberDAO.EstornarFaturasDevolucao(referecebreCP, tran);
                }
            }
        }

        /// <summary>
        /// Returns true after the delete. Any exception propagates to ExcluirDevolucao, so the
        /// caller never actually receives false.
        /// </summary>
        private bool ExcluirNotaDevolucao()
        {
            bool retorno = true;
            try
            {
                rmDevolucaoDAO.ExcluirRegistro(Convert.ToInt32(ctl_devolucao_id.Text), tran);
                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Removes the return's fatura links within tran. It runs after the items and before the
        /// origin note is updated, and exceptions propagate.
        /// </summary>
        private bool ExcluirNotaDevolucaoFaturas()
        {
            bool retorno = true;
            try
            {
                rmDevolucaoDAO.ExcluirRegistroFaturas(Convert.ToInt32(ctl_devolucao_id.Text), tran);
                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Removes the return's item rows within tran. Exceptions propagate to ExcluirDevolucao,
        /// which then never commits.
        /// </summary>
        private bool ExcluirNotaDevolucaoItens()
        {
            bool retorno = true;
            try
            {
                rmDevolucaoDAO.ExcluirRegistroItens(Convert.ToInt32(ctl_devolucao_id.Text), tran);
                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }
    }
}
