/*
 * Finishes a sale started from this order form and handles the form's item, address and product
 * events. After a sale, one helper prints the two TEF receipts, another records a TEF status, and
 * others link the order to the generated note, move stock for each note item and write a text log
 * of the sale. The shared field Impressao carries each receipt's text from imprimeComprovanteTEF
 * to the PrintPage handler. FrmFechamentoCupom.NumeroNotaGerada identifies the note for every
 * post-sale step, and the stock and order updates run inside the caller's transaction tran. The
 * event handlers lock a closed order against edits, load or delete grid items, reset the form, and
 * fill the delivery address from a CEP lookup.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using DB;
using DAO;
using POJOS;
using BLL;
using FORMSPADRAO.Correios;
using FORMSPADRAO;
using FORMSNFCE;
using MaskedNumber;
using UTEIS;
using RELATORIOS.DataSetRelatoriosTableAdapters;
using FORMS.Clientes;


namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FrmCadPadraoDetalhes
    {

        #region Metodos

            /// <summary>
            /// Prints the customer receipt and then the store receipt on the default printer. Each
            /// print waits for the operator to confirm a message box first, so the second copy is
            /// held until the first has been taken. Each receipt gets its own PrintDocument, and
            /// both share printDocument_PrintPage, which draws whatever Impressao holds at the
            /// moment the job runs.
            /// </summary>
            private void imprimeComprovanteTEF(string ComprovanteCliente , string ComprovanteEstabelecimento)
            {
                MessageBox.Show("Pressione <Enter> para imprimir o comprovante TEF - Cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Entrou");

                using (System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument())
                {
                    // Impressao has to be set before Print(), because the PrintPage handler reads
                    // it during printing; if this order were swapped, the previous receipt's text
                    // would be printed again.
                    Impressao = ComprovanteCliente;
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : " + Impressao);

                    printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
                    printDocument.Print();
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : Imprimiu");
                }

                MessageBox.Show("Pressione <Enter> para imprimir o comprovante TEF - Estabelecimento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                using (System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument())
                {
                    Impressao = ComprovanteEstabelecimento;
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : " + Impressao);

                    printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
                    printDocument.Print();
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : Imprimiu");
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Saiu");

            }

            /// <summary>
            /// Draws the whole of Impressao in 9-point black Times New Roman inside a rectangle
            /// that starts at the page origin and matches the printable area. The text wraps at the
            /// rectangle's width. HasMorePages is never set, so each job is a single page, and text
            /// taller than the printable area is cut off.
            /// </summary>
            private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {
                // If the sender is not a PrintDocument, nothing is drawn and the page prints
                // blank.
                System.Drawing.Printing.PrintDocument printDocument = sender as System.Drawing.Printing.PrintDocument;

                if (printDocument != null)
                {
                    using (System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 9))
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                    {
                        e.Graphics.DrawString(Impressao, printFont, brush, new System.Drawing.RectangleF(
                            0, 0,
                            printDocument.DefaultPageSettings.PrintableArea.Width,
                            printDocument.DefaultPageSettings.PrintableArea.Height));
                    }
                }
            }

            /// <summary>
            /// Records a new status for one TEF transaction, identified by its id and terminal. It
            /// opens its own connection rather than using tran, so the update does not depend on
            /// the sale transaction being committed. Errors are only shown in a message box and are
            /// not rethrown, so the caller carries on either way.
            /// </summary>
            private void atualizaStatus(string Status, int IdTransacaoTef , int IdTerminal)
            {
                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        TransacaoTefDAO GCdao = new TransacaoTefDAO(conn);
                        TransacaoTef GC = new TransacaoTef();
                        GC.StatusTransacao = Status;
                        GC.IdTerminal = IdTerminal;
                        GC.IdTransacaoTef = IdTransacaoTef;
                        GCdao.AtualizarStatus(GC);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            /// <summary>
            /// Links the order in ctl_orcamento_id to the generated note inside tran.
            /// Convert.ToInt32 throws if the field is empty or not numeric, and every exception
            /// goes back to the caller, which can then roll back the transaction.
            /// </summary>
            private void AtualizaOrcamento()
            {
              try
              {
                 rmOrcamentoDAO.AtualizarOrcamento(Convert.ToInt32(ctl_orcamento_id.Text) , FrmFechamentoCupom.NumeroNotaGerada , tran);
              }
              catch(Exception ex){ throw ex; }
            }

            /// <summary>
            /// Reads every item of the generated note and calls atualizaEstoque for each one whose
            /// consolida_estoque is "N"; any other value skips the item. Operacao is passed through
            /// unchanged as the stock movement operation. The items are read on a separate
            /// connection, while the movements themselves go through tran.
            /// </summary>
            private void acertaEstoque(int Operacao){
            
                try
                {

                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        NfSaidaItensDAO NfitensDao = new NfSaidaItensDAO(conn);
                        foreach (POJOS.NfSaidaItens row in NfitensDao.TodosRegistros(FrmFechamentoCupom.NumeroNotaGerada, null))
                        {
                             // Only items marked "N" are moved here; items with any other value
                             // are left alone by this loop.
                             if (row.consolida_estoque == "N")
                             {
                                 int IdOpeacaoEstorno = 0;
                                 int IdProduto = row.produto_id;
                                 int IdLocalEstoque = row.local_estoque_id;
                                 decimal Qtd = row.quantidade;
                                 decimal preco = row.preco_venda;
                                 // This local is named Quantidade but holds quantidade_anterior,
                                 // and it is passed as QuantidadeAnterior. The sold amount travels
                                 // in Qtd.
                                 decimal Quantidade = row.quantidade_anterior;
                                 string Cfop = row.cfop;
                                 string historico = "" ;
                                 int idNfItems = row.nf_saida_itens_id;
                                 decimal PrecoCusto = row.valor_custo;
                                 // For example, terminal 3 and note id 1500 give the history
                                 // "Terminal : 3 - NFCE : 1500".
                                 historico = "Terminal : " + ConfigFrenteCaixa.IdTerminal.ToString() + " - NFCE : " + FrmFechamentoCupom.NumeroNotaGerada.ToString();

                                 // When the item carries a previous quantity, the reversal code 10
                                 // is sent so that the amount is taken out of the earlier
                                 // location, as the inline comment says. Otherwise the reversal
                                 // code stays 0.
                                 if (Quantidade > 0)
                                 {
                                     IdOpeacaoEstorno = 10; // retiro do local anterior
                                 }
                                 atualizaEstoque(IdProduto, IdLocalEstoque, Qtd, preco, historico, idNfItems, Quantidade, Operacao, IdOpeacaoEstorno, Cfop, PrecoCusto);
                             }
                        }
                    }
                }
                catch(Exception erro) { throw erro; }
    
            
            }

            /// <summary>
            /// Builds a new MovimentaEstoque in the field rmMovimentaEstoque, replacing the one
            /// from the previous call, and applies it through rmUteisEstoque inside tran. The
            /// movement is dated with the server's clock and stamped with the current operator.
            /// Errors are shown here and not rethrown, so a failed item does not stop acertaEstoque
            /// from moving on to the next item.
            /// </summary>
            private void atualizaEstoque(int IdProduto, int IdLocalEstoque , decimal Quantidade, decimal PrecoVenda , string Historico , int IdNfItens 
                                        ,decimal QuantidadeAnterior , int Operacao , int IdOperacaoEstorno, string Cfop , decimal PrecoCusto)
            {
                try
                {
                    rmMovimentaEstoque = new MovimentaEstoque();
                    rmMovimentaEstoque.IdEmpresa                 = UteisEmpresa.IdEmpresa;
                    rmMovimentaEstoque.IdLocalEstoque            = IdLocalEstoque;
                    rmMovimentaEstoque.IdProduto                 = IdProduto;
                    rmMovimentaEstoque.IdOperacaoMovimentaEstoque= Operacao;
                    rmMovimentaEstoque.Quantidade                = Quantidade;
                    rmMovimentaEstoque.PrecoCusto                = PrecoCusto;
                    rmMovimentaEstoque.Historico                 = Historico;
                    rmMovimentaEstoque.IdUsuarioCadastro         = ConfigFrenteCaixa.IdOperador;
                    rmMovimentaEstoque.IdNfItens                 = IdNfItens;
                    rmMovimentaEstoque.QuantidadeAnterior        = QuantidadeAnterior;
                    rmMovimentaEstoque.IdOperacaoEstorno         = IdOperacaoEstorno;
                    rmMovimentaEstoque.CFOP                      = Cfop;
                    rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();
                    rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque , tran);

                    // Only the operation with code 6 gets a user-facing confirmation, with the
                    // text saying that the item was deleted.
                    if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                    {
                        MessageBox.Show("Item Excluído com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception err) 
                {
                  MessageBox.Show(" Erro :: " + err.Message);
                }

            }

            /// <summary>
            /// Loads a note by id into the field rmNotaFiscal, using a short-lived connection. If
            /// the load fails, a message is shown and rmNotaFiscal keeps whatever it held before.
            /// </summary>
            private void DadosNotaFiscal(int IdNotaFiscal)
            {
                try
                {
                    ConexaoSql Ret_c = new ConexaoSql();
                    using (SqlConnection Ret_conn = Ret_c.Open())
                    {
                        NfSaidaDAO NFDao = new NfSaidaDAO(Ret_conn);
                        rmNotaFiscal = NFDao.LocalizarRegistro(IdNotaFiscal);
                    }
                    Ret_c.Close();
                }
                catch (Exception err)
                {
                    MessageBox.Show(" Erro :: " + err.Message);
                }

            }

            /// <summary>
            /// Writes a semicolon-separated text log of the generated note to strPathFileLogVendas
            /// plus the note number plus ".txt". Because the path is built by plain concatenation,
            /// the folder setting must end with a separator. File.Create replaces any existing file
            /// of the same name. The file holds a header line, then one line per item, then
            /// PAGAMENTO lines and then RECEBER lines. Numbers and dates are written with
            /// ToString(), so the decimal separator and date format follow the machine's current
            /// culture.
            /// </summary>
            private void gerarArquivoLogVenda()
            {

                // rmNotaFiscal is read right after this call and outside the try block. It must
                // hold the note just loaded, because its numero_nota names the file.
                DadosNotaFiscal(FrmFechamentoCupom.NumeroNotaGerada);
                string NomeArq = rmNotaFiscal.numero_nota.ToString();
                string Dir = strPathFileLogVendas + NomeArq + ".txt";
                string dataValidade = "";
                try
                {

                    using (FileStream fs = File.Create(Dir))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {

                            // The header line has 23 fields, each followed by ";", so the line
                            // ends with a separator. It is identified only by being the first
                            // line.
                            sw.WriteLine
                                (
                                    rmNotaFiscal.numero_nota.ToString() + ";" +
                                    ConfigFrenteCaixa.CpfCnpj + ";" +
                                    rmNotaFiscal.modelo + ";" +
                                    rmNotaFiscal.serie + ";" +
                                    rmNotaFiscal.subserie + ";" +
                                    rmNotaFiscal.data_emissao.ToString() + ";" +
                                    rmNotaFiscal.valor_produtos.ToString() + ";" +
                                    rmNotaFiscal.valor_nf.ToString() + ";" +
                                    rmNotaFiscal.chavenfe + ";" +
                                    rmNotaFiscal.valor_frete.ToString() + ";" +
                                    rmNotaFiscal.valor_ipi.ToString() + ";" +
                                    rmNotaFiscal.valor_despesas.ToString() + ";" +
                                    rmNotaFiscal.valor_seguro.ToString() + ";" +
                                    rmNotaFiscal.valor_desconto.ToString() + ";" +
                                    rmNotaFiscal.valor_icms.ToString() + ";" +
                                    rmNotaFiscal.valor_icms_st.ToString() + ";" +
                                    rmNotaFiscal.valor_iss.ToString() + ";" +
                                    rmNotaFiscal.valor_pis.ToString() + ";" +
                                    rmNotaFiscal.valor_cofins.ToString() + ";" +
                                    rmNotaFiscal.base_icms.ToString() + ";" +
                                    rmNotaFiscal.base_icms_st.ToString() + ";" +
                                    rmNotaFiscal.base_pis.ToString() + ";" +
                                    rmNotaFiscal.base_cofins.ToString() + ";"
                                );


                            //ITENS 
                            try
                            {
                                // Any failure while writing items, payments or receivables is
                                // shown in full in a message box. The file then keeps the lines
                                // already written, and the outer flow continues.
                                ConexaoSql PDVItens_c = new ConexaoSql();
                                using (SqlConnection PDVItens_conn = PDVItens_c.Open())
                                {
                                    NfSaidaItensDAO itensDao = new NfSaidaItensDAO(PDVItens_conn);
                                    // Items are filtered by nf_saida_id, which is the note's id,
                                    // while the file name uses numero_nota from the header record.
                                    foreach (POJOS.NfSaidaItens VendaItens in itensDao.TodosRegistros(" WHERE nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                    {
                                        // A date whose text is blank is written as the literal
                                        // null, so each item line keeps the same field count.
                                        if (VendaItens.data_validade.ToString().Trim() != "")
                                            dataValidade = VendaItens.data_validade.ToString();
                                        else
                                            dataValidade = "null";

                                        // Each item line has 41 fields and starts with the EAN.
                                        // Unlike the later lines, it has no tag, so readers tell
                                        // item lines apart from the header by position.
                                        sw.WriteLine
                                        (
                                            VendaItens.EAN + ";" +
                                            VendaItens.unidademedida_id.ToString() + ";" +
                                            VendaItens.quantidade.ToString() + ";" +
                                            VendaItens.preco_venda.ToString() + ";" +
                                            VendaItens.valor_frete.ToString() + ";" +
                                            VendaItens.valor_ipi.ToString() + ";" +
                                            VendaItens.valor_despesas.ToString() + ";" +
                                            VendaItens.valor_seguro.ToString() + ";" +
                                            VendaItens.valor_desconto.ToString() + ";" +
                                            VendaItens.valor_icms.ToString() + ";" +
                                            VendaItens.valor_iss.ToString() + ";" +
                                            VendaItens.valor_pis.ToString() + ";" +
                                            VendaItens.valor_cofins.ToString() + ";" +
                                            VendaItens.valor_icms_st.ToString() + ";" +
                                            VendaItens.valor_simples_nacional.ToString() + ";" +
                                            VendaItens.percentual_frete.ToString() + ";" +
                                            VendaItens.percentual_ipi.ToString() + ";" +
                                            VendaItens.percentual_despesas.ToString() + ";" +
                                            VendaItens.percentual_seguro.ToString() + ";" +
                                            VendaItens.percentual_desconto.ToString() + ";" +
                                            VendaItens.percentual_mva.ToString() + ";" +
                                            VendaItens.aliquota_icms_debito.ToString() + ";" +
                                            VendaItens.aliquota_icms_st_credito.ToString() + ";" +
                                            VendaItens.aliquota_icms_st_debito.ToString() + ";" +
                                            VendaItens.aliquota_iss.ToString() + ";" +
                                            VendaItens.aliquota_pis.ToString() + ";" +
                                            VendaItens.aliquota_cofins.ToString() + ";" +
                                            VendaItens.aliquota_simples_nacional.ToString() + ";" +
                                            VendaItens.base_calc_icms.ToString() + ";" +
                                            VendaItens.base_calc_icms_st.ToString() + ";" +
                                            VendaItens.base_pis.ToString() + ";" +
                                            VendaItens.base_cofins.ToString() + ";" +
                                            VendaItens.cfop + ";" +
                                            VendaItens.cst + ";" +
                                            VendaItens.tipo_pis_cofins_id.ToString() + ";" +
                                            VendaItens.reducao_base_caulculo.ToString() + ";" +
                                            VendaItens.local_estoque_id.ToString() + ";" +
                                            dataValidade + ";" +
                                            VendaItens.consolida_estoque + ";" + // se nao manter assim manda errado para o Diamante Financeiro , nao corfere com a venda total
                                            VendaItens.quantidade_anterior.ToString() + ";" +
                                            VendaItens.valor_total.ToString() + ";"


                                       );
                                    }
                                }
                                PDVItens_c.Close();


                                //-- Pagamentos da venda

                                ConexaoSql PDVPagamentos_c = new ConexaoSql();
                                using (SqlConnection PDVPagamentos_conn = PDVPagamentos_c.Open())
                                {
                                    CaixaFormaPagamentosDAO FormaPagamentoDao = new CaixaFormaPagamentosDAO(PDVPagamentos_conn);
                                    foreach (CaixaFormaPagamentos row in FormaPagamentoDao.TodosRegistros(" WHERE nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                    {
                                        // Payment lines have the form PAGAMENTO;form id;amount;
                                        // with one line for each payment recorded against the
                                        // note.
                                        sw.WriteLine("PAGAMENTO;" + row.IdFormaPagamento.ToString() + ";" + row.Valor.ToString() + ";"); // Forma de Pagamento
                                    }
                                }
                                PDVPagamentos_c.Close();

                                //-- Caixa Receber

                                ConexaoSql PDVCaixaReceber_c = new ConexaoSql();
                                using (SqlConnection PDVCaixaReceber_conn = PDVCaixaReceber_c.Open())
                                {
                                    ContaPagarReceberDAO ContaPagarReceberDao = new ContaPagarReceberDAO(PDVCaixaReceber_conn);
                                    // The filter is qualified with the alias CP, unlike the item
                                    // and payment filters, which use a bare column name.
                                    foreach (POJOS.ContaPagarReceber row in ((ContaPagarReceberDAO)ContaPagarReceberDao).TodosRegistros(" WHERE CP.nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString(), null))
                                    {
                                        // Receivable lines have the form RECEBER;person
                                        // id;amount;issue date;due date; with one line for each
                                        // installment linked to the note.
                                        sw.WriteLine("RECEBER;" + row.pessoa_id.ToString() + ";" + row.valor.ToString() + ";" + row.data_emissao.ToString() + ";" + row.data_vencimento.ToString() + ";");
                                    }
                                }
                                PDVCaixaReceber_c.Close();

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }


                            sw.Close();
                            sw.Dispose();
                        }

                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message);
                }

            }
            
            /// <summary>
            /// Opens the standard search dialog over orders joined to their customer. HCampos maps
            /// each search label to the SQL column to filter on. Eight column formats are appended
            /// to al_colunasPesquisa, and their order matches the eight columns in the SELECT, so a
            /// column added to the query needs a matching entry at the same position.
            /// </summary>
            private void carregaPesquisaOrcamento()
            {
                Hashtable HCampos = new Hashtable();
                HCampos.Add("Código", "O.orcamento_id");
                HCampos.Add("Emissão", "O.data_emissao");
                HCampos.Add("Cliente", "P.NOME_PESSOA");
                HCampos.Add("Status", "o.status_orcamento");

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Id. Orçamento";
                formataColunaDataGridPesquisa.TamanhoColuna = "90";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "X";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Emissão";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Cliente";
                formataColunaDataGridPesquisa.TamanhoColuna = "200";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Desconto";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Total";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Status";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


                string consulta = @"  SELECT  O.orcamento_id , O.data_emissao , P.NOME_PESSOA , O.subtotal  , O.acrescimos , O.descontos , O.total_orcamento , o.status_orcamento  FROM orcamento O        INNER JOIN pessoa P ON (P.pessoa_id = O.pessoa_id) ";
                FrmPesquisaPadrao FrmPP = new FrmPesquisaPadrao("FrmOrcamentoDetalhe", "detalhe", HCampos, ctl_orcamento_id.Text, "Id. Orçamento", "orcamento", "Dados",
                                                                "tabDadosOrcamento", "", "", "ctl_orcamento_id", "TextBox", al_colunasPesquisa, consulta, "Id. Orçamento", "O.orcamento_id", 0, "R", true);
                FrmPP.ShowDialog();

                // The dialog returns the chosen code through the static
                // ConfiguracaoSistema.CodigoSelecionado. Only a numeric value is copied into
                // ctl_pessoa_id; otherwise the field is left unchanged.
                if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
                {
                    ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_pessoa_id.Focus();
            }


        #endregion


        /// <summary>
        /// Switching between discount and surcharge recalculates the totals at once.
        /// </summary>
        private void txtDesconto_Click(object sender, EventArgs e)
        {
           calculaTotal();
        }

        private void txtAcrescimo_Click(object sender, EventArgs e)
        {
            calculaTotal();
        }

        /// <summary>
        /// Loads the double-clicked grid item into the editing fields, unless the order is closed
        /// ("Fechada"). Before loading, it saves the row's previous quantity (cell 5) and its
        /// reserve flag (cell 14) in fields, so a later save can compare them with the edited
        /// values. Cell 0 holds the item id.
        /// </summary>
        private void gridOrcamentoItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Orçamento Finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (gridOrcamentoItem.RowCount > 0)
            {
                QuantidadeAnterior = 0;
                ReservarEstoqueAnterior = "N";
                QuantidadeAnterior = Convert.ToDecimal(gridOrcamentoItem.CurrentRow.Cells[5].Value.ToString() );
                ReservarEstoqueAnterior = gridOrcamentoItem.CurrentRow.Cells[14].Value.ToString();
                carregaItens(Convert.ToInt32(gridOrcamentoItem.CurrentRow.Cells[0].Value.ToString()));
                ctl_ean.Focus();
            }
        }

        /// <summary>
        /// Fills the editing fields from the item with the given id. ctl_orcamento_item_id is
        /// cleared first and set only when the item is found. So after a failed load it stays
        /// empty, while the other fields keep their old values.
        /// </summary>
        private void carregaItens(int IdOrcamentoItens)
        {

            POJOS.OrcamentoItem orcamentoItem = bll.CarregaItens(IdOrcamentoItens);
            ctl_orcamento_item_id.Text = "";

            if (orcamentoItem != null)
            {
                ctl_ean.Text = orcamentoItem.Ean.ToString();
                ctl_produto_id.Text = orcamentoItem.produto_id.ToString();
                ctl_quantidade.Text = orcamentoItem.quantidade.ToString();
                ctl_preco_custo.Text = orcamentoItem.preco_custo.ToString();
                ctl_preco_venda.Text = orcamentoItem.preco_venda.ToString();
                ctl_preco_vendido.Text = orcamentoItem.preco_vendido.ToString();
                ctl_total_item.Text = orcamentoItem.total_item.ToString();
                txtDescAcres.Text = "0";
                txtPerDescAcre.Text = "0";

                if (orcamentoItem.acrescimos > 0)
                {
                    txtAcrescimo.Checked = true;
                    txtDescAcres.Text = orcamentoItem.acrescimos.ToString();
                    txtPerDescAcre.Text = orcamentoItem.percentual_acrescimo.ToString();
                }

                // The discount is applied after the surcharge, so when both are above zero the
                // discount values win. For example, a surcharge of 5 and a discount of 2 leave
                // txtDescAcres at 2 and the discount option checked.
                if (orcamentoItem.descontos > 0)
                {
                    txtDesconto.Checked = true;
                    txtDescAcres.Text = orcamentoItem.descontos.ToString();
                    txtPerDescAcre.Text = orcamentoItem.percentual_desconto.ToString();
                }

                ctl_observacao.Text = orcamentoItem.observacao;
                ctl_orcamento_item_id.Text = IdOrcamentoItens.ToString();
                // The reserve box is only ever checked here, never unchecked, so an item without
                // reservation relies on the box having been cleared beforehand.
                if (orcamentoItem.reservar_estoque == "S")
                {
                    ctl_reservar_estoque.Checked = true;
                }

            }
            
        }

        /// <summary>
        /// This menu handler deletes the selected item through ExcluirItem.
        /// </summary>
        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        /// <summary>
        /// Deletes the selected item after checking that the order is open and the grid is not
        /// empty, and after the user confirms. If the logged-in cashier lacks the "Orçamento -
        /// Excluir Item" permission, another user must log in. An empty login cancels, and that
        /// user's permission is checked again. The user whose id ends up in funcUsu is the one
        /// recorded for the deletion. After a successful delete, the items, the record and the
        /// header are reloaded.
        /// </summary>
        private void ExcluirItem() 
        {
            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Orçamento Finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (gridOrcamentoItem.RowCount == 0)
            {
                return;
            }

            int IdOrcamentoItens = Convert.ToInt32(gridOrcamentoItem.CurrentRow.Cells[0].Value.ToString());
            string NomeProduto = gridOrcamentoItem.CurrentRow.Cells[3].Value.ToString();
            if (MessageBox.Show("Deseja realmente excluir o produto : " + NomeProduto + " ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    //buscando funcionario e senha para excluir itens do orçamento
                    int funcLogin = ConfigRetaguarda.IdLogin;
                    int funcUsu = ConfigRetaguarda.IdUsuario;

                    if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Orçamento - Excluir Item", "PDV"))
                    {

                        FrmLogin Login = new FrmLogin();
                        Login.ShowDialog();

                        // An empty login id means the login window was closed without signing in,
                        // so the deletion is dropped.
                        if (Login.txtIdLogin.Text == "") return;

                        funcLogin = Convert.ToInt32(Login.txtIdLogin.Text);
                        funcUsu = Convert.ToInt32(Login.txtIdPessoa.Text);

                        if (!UteisForms.VerificarPermissao(funcLogin, "Orçamento - Excluir Item", "PDV"))
                        {
                            return;
                        }

                    }
                    

                    OrcamentoItem rmOrcamentoItem = new OrcamentoItem();
                    rmOrcamentoItem.orcamento_item_id = IdOrcamentoItens;
                    if (bll.ExcluirItem(rmOrcamentoItem,this.Name, funcUsu))
                    {
                        IdOrcamento = Convert.ToInt32(ctl_orcamento_id.Text);
                        carregaOrcamentoItens(IdOrcamento);
                        AtualizaRegistro("A", null, null);
                        AtualizaCabecalho(IdOrcamento);
                        // Clearing the field and then setting the same id changes its text twice,
                        // so any TextChanged handling on the field runs again.
                        ctl_orcamento_id.Clear();
                        ctl_orcamento_id.Text = IdOrcamento.ToString();
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

        }

        /// <summary>
        /// Saves the observation text for the current order; nothing is saved when no order id is
        /// loaded.
        /// </summary>
        public void AtualizarObservacao()
        {
            if (!string.IsNullOrEmpty(ctl_orcamento_id.Text))
            {
                bll.AtualizarObservacao(ctl_orcamento_id.Text, txtObservacao.Text);
            }
        }

        /// <summary>
        /// Starts a new order. The current observation is saved first. If the loaded order has an
        /// id other than "0" and no items, the user is offered deletion of that empty header.
        /// Answering No still resets the form, but a failed deletion keeps the current order on
        /// screen. The reset clears the text boxes, stamps the server date, reopens the order as
        /// "Aberto" and picks the default stock location and sale type.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            AtualizarObservacao();
            bool EntraNoNovo = true;


            if (ctl_orcamento_id.Text != "" && ctl_orcamento_id.Text != "0" && gridOrcamentoItem.RowCount == 0)
                {
                    if (MessageBox.Show("Nota sem itens , Confirma a Exclusão do cabeçalho da nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        POJOS.Orcamento rmPedido = new Orcamento();
                        rmPedido.orcamento_id= Convert.ToInt32(ctl_orcamento_id.Text); 
                        if (bll.ExcluirRegistroCabecalhoSemItens(rmPedido, this.Name))
                        {
                            EntraNoNovo = true;
                        }
                        else
                        {
                            EntraNoNovo = false;
                        }
                    }

                }

            if (EntraNoNovo)
            {
                UteisForms.limparTextBoxes(this);
                ctl_data_emissao.Text = UteisForms.DataServidor().ToString();
                ctl_tipo_venda_id.Enabled = true;
                txtDesconto.Checked = true;
                ctl_vendedor_id.Focus();
                lblSituacaoOrcamento.Text = "Aberto";
                gridOrcamentoItem.DataSource = null;
                ctl_quantidade.Text = "1";
                // SelectedIndex 0 needs the sale type list to hold at least one entry.
                ctl_tipo_venda_id.SelectedIndex = 0;
                txtDesconto.Checked = true;

                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                // With the fixed-customer setting "S", the customer field starts at 0, and the
                // fixed-seller setting does the same for the seller.
                if (ConfiguracaoSistema.fixar_cliente == "S")
                {
                    ctl_pessoa_id.Text = "0";
                }

                if (ConfiguracaoSistema.fixar_vendedor == "S")
                {
                    ctl_vendedor_id.Text = "0";
                }
                ctl_vendedor_id.Enabled = true;
                txtVendedor.Enabled = true;
            }
        }

        private void buscaCep_Click(object sender, EventArgs e)
        {
            ConsultaCep();
        }

        /// <summary>
        /// Looks up ctl_entrega_cep through the CEP web service client, using the endpoint
        /// configured as "AtendeClientePort". Found address parts have their special characters
        /// removed and are copied into the delivery fields. The city is then loaded by exact name
        /// so that its code can be copied into ctl_entrega_codibge. A fault reply clears the CEP
        /// and asks for a new one, an unreachable endpoint is reported as a connection problem, and
        /// other exceptions are not caught here.
        /// </summary>
        private void ConsultaCep() 
        {
            string Texto = "";

            try
            {
                AtendeClienteClient Atendcliente = new AtendeClienteClient("AtendeClientePort");
                enderecoERP endereco = (enderecoERP)Atendcliente.consultaCEP(ctl_entrega_cep.Text);

                if (endereco != null)
                {

                    ctl_entrega_logradouro.Text = UteisForms.removeCaracteresEspeciais(endereco.end);

                    // The complement is copied only when the service returns one; otherwise the
                    // field keeps its previous text.
                    if (endereco.complemento != null)
                    {
                        ctl_entrega_complemento.Text = UteisForms.removeCaracteresEspeciais(endereco.complemento);
                    }

                    ctl_entrega_bairro.Text = UteisForms.removeCaracteresEspeciais(endereco.bairro);
                    txtEstado.Text = endereco.uf;
                    Texto = UteisForms.removeCaracteresEspeciais(endereco.cidade).ToUpper();
                    CarregaCidade(Texto, 1);
                    // This relies on CarregaCidade with Tipo 1 leaving the matched city selected,
                    // so that SelectedValue holds its code.
                    ctl_entrega_codibge.Text = txtCidade.SelectedValue.ToString();
                }
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show("CEP NÃO ENCONTRADO OU INVALIDO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_entrega_cep.Clear();
                ctl_entrega_cep.Focus();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ctl_entrega_cep.Clear();
            }

                
        }

        /// <summary>
        /// Binds txtCidade to cities read with a SQL query. Tipo 0 lists every city whose ESTADO
        /// equals Texto, ordered by name, and leaves nothing selected. Tipo 1 matches the city name
        /// exactly, and the first match is selected after binding. Any other Tipo leaves the
        /// command empty.
        /// </summary>
        private void CarregaCidade(string Texto, int Tipo)
        {

            string briefCommand = "";
            // The text is uppercased and each single quote is doubled before it is placed in the
            // SQL literal. For example, D'OESTE becomes D''OESTE.
            string TextoSeguro = Texto.ToUpper().Replace("'", "''");
          
            if (Tipo == 0) 
            {
                briefCommand = "SELECT cod_cidade , nome_cidade FROM cidade WHERE ESTADO = '" + TextoSeguro + "'  order by nome_cidade ";
            }
            
            if (Tipo == 1) 
            {
                briefCommand = "SELECT cod_cidade , nome_cidade FROM cidade WHERE nome_cidade = '" + TextoSeguro + "' ";
            }
        
            
            try
            {

                // DataSource is set before ValueMember and DisplayMember, and SelectedValue
                // returns cod_cidade once they are in place.
                txtCidade.DropDownStyle = ComboBoxStyle.DropDownList;
                txtCidade.DataSource = UteisForms.getDataTable(briefCommand);
                txtCidade.ValueMember = "cod_cidade";
                txtCidade.DisplayMember = "nome_cidade";

                if (Tipo == 0)
                {
                    txtCidade.SelectedIndex = -1;
                }
                txtCidade.Update();

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Leaving the state field reloads the city list for that state, with no city selected.
        /// </summary>
        private void txtEstado_Leave(object sender, EventArgs e)
        {
            if (txtEstado.Text != "")
            {
                CarregaCidade(txtEstado.Text, 0);
            }
        }

        /// <summary>
        /// Leaving the city field copies the selected city's code into the delivery code field.
        /// </summary>
        private void txtCidade_Leave(object sender, EventArgs e)
        {
            if (txtCidade.Text != "")
            {
                ctl_entrega_codibge.Text = txtCidade.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// A numeric entry longer than 6 characters is treated as a barcode and searched with mode
        /// "E". Because this runs on every change, typing a 13-digit code starts a search at each
        /// length from 7 through 13. Shorter or non-numeric text starts no search here.
        /// </summary>
        private void txtProduto_TextChanged(object sender, EventArgs e)
        {
          string Texto = txtProduto.Text;

            if (UteisForms.IsNumeric(Texto))
            {
                if (Texto.Length > 6)
                {
                    BuscaProduto("E");
                }
            }
        }


        private void localEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the product's stock for the configured output stock location in gridLocalEstoque,
        /// and formats the grid only when rows come back. Errors are shown in a message box, and
        /// the grid keeps whatever the failed call left in it.
        /// </summary>
        private void carregaProdutoEstoque(int IdProduto)
        {
            try
            {
                gridLocalEstoque.DataSource = bll.CarregaProdutoEstoque(IdProduto, ConfiguracaoSistema.IdLocalEstoqueSaida);
                          
                if (gridLocalEstoque.RowCount > 0)
                {
                    formataProdutoEstoque();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }

        }



    }
}
