/*
 * Records and resets the checkout's sale data and drives the dialogs run during a sale. It writes
 * a semicolon-separated file for a finished sale and confirms or undoes pending card transactions,
 * printing their receipts. It resets the form and static sale state for the next customer, and
 * runs the discount, customer search, discount card and item cancellation dialogs. Several methods
 * share static fields of other forms, above all FrmFechamentoCupom.NumeroNotaGerada, which the
 * sale file reads and both reset methods set back to 0. Receipt printing passes text through the
 * Impressao field to a shared page handler. Most failures are caught, written to a log file and
 * shown in a message box instead of being rethrown.
 */
using ACBrLib.Core;
using ACBrLib.Sat;
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmCaixa : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one text file per sale. It holds a header line for the note, then one line per
        /// item, one "PAGAMENTO" line per payment and one "RECEBER" line per receivable, all fields
        /// joined with ';'. Every query filters on FrmFechamentoCupom.NumeroNotaGerada, so this
        /// must run before LimpaDadosVenda or LimpaDadosRecarregarVenda set that number back to 0.
        /// </summary>
        private void gerarArquivoLogVenda()
        {
            DadosNotaFiscal(FrmFechamentoCupom.NumeroNotaGerada);

            try
            {
                // The header fields come from rmNotaFiscal. When it is null the method returns
                // without creating a file or showing any message.
                if (rmNotaFiscal != null)
                {
                    String data_validade;
                    string id = rmNotaFiscal.numero_nota.ToString();

                    // The file name is the path prefix, the note number, a dot and the terminal id
                    // left-padded with zeros to three characters. For example, note 1520 on
                    // terminal 7 gives "1520.007". File.Create replaces an existing file, so
                    // writing the same note again on the same terminal overwrites the earlier
                    // file.
                    using (FileStream fs = File.Create(strPathFileLogVendas + id + "." + ConfigFrenteCaixa.IdTerminal.ToString().PadLeft(3, '0')))
                    using (StreamWriter swriter = new StreamWriter(fs))
                    {
                        // The header has 24 positional fields with no trailing ';', and the
                        // customer document comes from ConfigFrenteCaixa rather than from the
                        // note. Numbers and dates go through ToString with the current culture, so
                        // decimal separators and date layout follow the machine's regional
                        // settings.
                        swriter.WriteLine(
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
                      rmNotaFiscal.base_cofins.ToString() + ";" +
                      rmNotaFiscal.codigo_migracao
                      );
                        // This inner try keeps a database failure in the item, payment or
                        // receivable queries local. The error is logged, while the header and any
                        // lines already written stay in the file.
                        try
                        {
                            /*
                             NOTA FISCAL ITENS
                             */

                            ConexaoSql conexao = new ConexaoSql();
                            // Each of the three sections opens its own connection, reads its rows
                            // and writes its lines before the next section starts. The file order
                            // is therefore header, items, payments, receivables.
                            using (SqlConnection oConnection = conexao.Open())
                            {
                                NfSaidaItensDAO nfSaidaItens = new NfSaidaItensDAO(oConnection);

                                // Items are selected by nf_saida_id equal to the note number, the
                                // same key used for payments and receivables below.
                                List<NfSaidaItens> rmNfSaidaItens = new List<NfSaidaItens>(nfSaidaItens.TodosRegistros(" WHERE NS.nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()));

                                foreach (NfSaidaItens rmd in rmNfSaidaItens)
                                {
                                    // An empty expiry date is written as the literal text null.
                                    // For example, an item with no validity date produces
                                    // "...;null;..." in the 38th column of its line.
                                    if (rmd.data_validade.ToString().Trim() != "")
                                    {
                                        data_validade = rmd.data_validade.ToString();
                                    }
                                    else
                                    {
                                        data_validade = "null";
                                    }

                                    // Each item line has 41 positional fields and ends with a
                                    // trailing ';'. Unlike payment and receivable lines it has no
                                    // leading tag, so it is recognised only by not starting with
                                    // PAGAMENTO or RECEBER and not being the first line.
                                    swriter.WriteLine(
                                   rmd.EAN + ";" +
                                   rmd.unidademedida_id.ToString() + ";" +
                                   rmd.quantidade.ToString() + ";" +
                                   rmd.preco_venda.ToString() + ";" +
                                   rmd.valor_frete.ToString() + ";" +
                                   rmd.valor_ipi.ToString() + ";" +
                                   rmd.valor_despesas.ToString() + ";" +
                                   rmd.valor_seguro.ToString() + ";" +
                                   rmd.valor_desconto.ToString() + ";" +
                                   rmd.valor_icms.ToString() + ";" +
                                   rmd.valor_iss.ToString() + ";" +
                                   rmd.valor_pis.ToString() + ";" +
                                   rmd.valor_cofins.ToString() + ";" +
                                   rmd.valor_icms_st.ToString() + ";" +
                                   rmd.valor_simples_nacional.ToString() + ";" +
                                   rmd.percentual_frete.ToString() + ";" +
                                   rmd.percentual_ipi.ToString() + ";" +
                                   rmd.percentual_despesas.ToString() + ";" +
                                   rmd.percentual_seguro.ToString() + ";" +
                                   rmd.percentual_desconto.ToString() + ";" +
                                   rmd.percentual_mva.ToString() + ";" +
                                   rmd.aliquota_icms_debito.ToString() + ";" +
                                   rmd.aliquota_icms_st_credito.ToString() + ";" +
                                   rmd.aliquota_icms_st_debito.ToString() + ";" +
                                   rmd.aliquota_iss.ToString() + ";" +
                                   rmd.aliquota_pis.ToString() + ";" +
                                   rmd.aliquota_cofins.ToString() + ";" +
                                   rmd.aliquota_simples_nacional.ToString() + ";" +
                                   rmd.base_calc_icms.ToString() + ";" +
                                   rmd.base_calc_icms_st.ToString() + ";" +
                                   rmd.base_pis.ToString() + ";" +
                                   rmd.base_cofins.ToString() + ";" +
                                   rmd.cfop + ";" +
                                   rmd.cst + ";" +
                                   rmd.tipo_pis_cofins_id.ToString() + ";" +
                                   rmd.reducao_base_caulculo.ToString() + ";" +
                                   rmd.local_estoque_id.ToString() + ";" +
                                   data_validade + ";" +
                                   rmd.consolida_estoque + ";" +
                                   rmd.quantidade_anterior.ToString() + ";" +
                                   rmd.valor_total.ToString() + ";"
                                   );
                                }

                                conexao.Close();
                            }

                            /*
                              FORMA PAGAMENTO
                             */

                            ConexaoSql conexao2 = new ConexaoSql();
                            using (SqlConnection oConnection = conexao2.Open())
                            {
                                CaixaFormaPagamentosDAO caixaFormaPagamento = new CaixaFormaPagamentosDAO(oConnection);

                                // A sale paid in two ways, for example cash and card, produces two
                                // lines of the form "PAGAMENTO;id;valor;".
                                List<CaixaFormaPagamentos> rmCaixaFormaPagamentos = new List<CaixaFormaPagamentos>(caixaFormaPagamento.TodosRegistros(
                                     " WHERE nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()
                                    ));

                                foreach (CaixaFormaPagamentos rmd in rmCaixaFormaPagamentos)
                                {
                                    swriter.WriteLine(
                                      "PAGAMENTO" + ";" +
                                     rmd.IdFormaPagamento.ToString() + ";" +
                                     rmd.Valor.ToString() + ";"
                                     );
                                }

                                conexao2.Close();
                            }

                            ConexaoSql conexao3 = new ConexaoSql();
                            using (SqlConnection oConnection = conexao3.Open())
                            {
                                // Receivables are read with a second argument of null and written
                                // as "RECEBER;codigo_migracao;valor;emissao;vencimento;", with
                                // dates in current-culture format.
                                foreach (ContaPagarReceber rm in new ContaPagarReceberDAO(oConnection).TodosRegistros(" WHERE CP.nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString(), null))
                                {
                                    swriter.WriteLine(
                                         "RECEBER" + ";" +
                                         rm.codigo_migracao.ToString() + ";" +
                                         rm.valor.ToString() + ";" +
                                         rm.data_emissao.ToString() + ";" +
                                        rm.data_vencimento.ToString() + ";"
                                    );
                                }

                                conexao3.Close();
                            }
                        }
                        catch (Exception e)
                        {
                            // The "_1" tag separates failures in the detail queries from failures
                            // in file creation or the header, which the outer catch logs as "_2".
                            UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - gerarArquivoLogVenda_-_1() -- catch -" + e.Message);
                        }

                        swriter.Close();
                        swriter.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // Only this outer failure is also shown to the operator. A failure in the detail
                // queries is logged silently and the method still finishes.
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - gerarArquivoLogVenda_-_2() -- catch -" + e.Message);
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Closes every pending card transaction for this terminal through clisitef, which
        /// InstanciaCliSitef must have created first. A Comfirma of 0 marks each one "C" and prints
        /// nothing. Any other value marks it "F" and prints the customer and establishment receipts
        /// stored with the transaction.
        /// </summary>
        private void FinalizaTef(int Comfirma)
        {
            // These nullable values are overwritten on every pass of the loop and only hold the
            // current transaction's time and date.
            TimeSpan? hora = null;
            DateTime? data = null;

            UteisForms uteis = new UteisForms();

            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    UteisForms.ArquivoLog(LogTef, "Finaliza TEF : Entrou");

                    /*   variável para receber os dados das TEFs pendentes*/
                    foreach (TransacaoTef rm in new TransacaoTefDAO(conn).TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        // The coupon number, date and time stored with the transaction are
                        // reformatted into the string forms the TEF call takes.
                        int NumeroCupomFiscal = rm.NumCupom;
                        hora = rm.HoraTransacao;
                        data = rm.DataTransacao;

                        // The coupon number is formatted by UteisForms.getCodigo with a length
                        // argument of 6.
                        string _cupomFiscal = UteisForms.getCodigo(NumeroCupomFiscal, 6);
                        string _dataFiscal = UteisForms.formataDataTef(data.ToString());
                        string _horario = UteisForms.formataHoraTef(hora.ToString());

                        // A "\0" is appended before encoding, so each buffer reaches the API as a
                        // null-terminated C string. ASCII encoding replaces any non-ASCII
                        // character with '?'.
                        byte[] cupomFiscal = System.Text.Encoding.ASCII.GetBytes(_cupomFiscal + "\0");
                        byte[] dataFiscal = System.Text.Encoding.ASCII.GetBytes(_dataFiscal + "\0");
                        byte[] horario = System.Text.Encoding.ASCII.GetBytes(_horario + "\0");

                        UteisForms.ArquivoLog(LogTef, "Antes - FinalizaTransacao:   Comfirma " + Comfirma + " _cupomFiscal  " + cupomFiscal + " _dataFiscal " + dataFiscal + "  _horario ");
                        UteisForms.ArquivoLog(LogTef, "Antes - FinalizaTransacao:   rm.IdTransacaoTef : " + rm.IdTransacaoTef.ToString() + " ConfigFrenteCaixa.IdTerminal : " + ConfigFrenteCaixa.IdTerminal.ToString());
                        // The database status is updated only after this call returns. If it
                        // throws, the catch below stops the loop, so this transaction and any
                        // later ones keep their pending status.
                        clisitef.FinalizaTransacao(Comfirma, cupomFiscal, dataFiscal, horario);

                        // Example: FinalizaTef(0) with two pending transactions marks both "C" and
                        // prints nothing. FinalizaTef(1) marks both "F" and prints four receipts,
                        // two per transaction.
                        if (Comfirma == 0)
                        {
                            atualizaStatus("C", rm.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "Finaliza TEF : Atualiza Estatus C");
                        }
                        else
                        {
                            atualizaStatus("F", rm.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "Finaliza TEF : Atualiza Estatus F");

                            // Printing can leave another window in front, so the checkout form is
                            // raised and activated again after each pair of receipts.
                            imprimeComprovanteTEF(rm.ComprovanteCliente, rm.ComprovanteEstabelecimento);
                            this.BringToFront();
                            this.Activate();
                        }
                    }
                }
                banco.Close();
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLog(LogTef, "Finaliza TEF : Exception: " + e.Message);
                // Unlike the other handlers in this form, this one shows e.ToString(), so the
                // operator sees the stack trace as well as the message.
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Calling this again replaces the instance that FinalizaTef uses.
        /// </summary>
        public void InstanciaCliSitef()
        {
            clisitef = new CliSitefAPI();
        }

        /// <summary>
        /// Prints two separate jobs on the configured default printer, the customer receipt first
        /// and then the establishment receipt, each followed by the same terminal, shift and
        /// operator footer. PrintDocument.Print runs the page handler before it returns, so
        /// Impressao can safely be overwritten for the second job.
        /// </summary>
        private void imprimeComprovanteTEF(String ComprovanteCliente, String ComprovanteEstabelecimento)
        {
            // The footer starts with "TERMINAL:" and no leading line break, so it begins on its
            // own line only when the receipt text already ends with a newline.
            string comprovanteCupom = "TERMINAL:"
                + lblTerminal.Text
                + "\nTURNO... .... : "
                + lblTurno.Text
                + "\nOPERADOR..... : "
                + ConfigFrenteCaixa.IdOperador.ToString()
                + " - "
                + ConfigFrenteCaixa.NomeOperador.ToString();

            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Entrou");

            using (PrintDocument pd = new PrintDocument())
            {
                // printDocument_PrintPage reads Impressao, so it must be set before Print is
                // called.
                Impressao = (ComprovanteCliente + comprovanteCupom);
                UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Cliente : " + Impressao);

                // The handler is attached to a fresh PrintDocument each time, so each job raises
                // it exactly once per page.
                pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                pd.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                pd.Print();
                UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Cliente : Imprimiu");
            }

            using (PrintDocument pd = new PrintDocument())
            {
                Impressao = (ComprovanteEstabelecimento + comprovanteCupom);
                UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Estabelecimento : " + Impressao);

                pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                pd.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                pd.Print();
                UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Estabelecimento : Imprimiu");
            }
            UteisForms.ArquivoLog(LogTef, "imprimeComprovanteTEF : Saiu");
        }

        /// <summary>
        /// Page handler shared by both receipt jobs. It draws the whole of Impressao in 9-point
        /// Times New Roman, wrapped inside a rectangle the size of the printable area at the page
        /// origin. HasMorePages is never set, so each job is one page and text that runs past the
        /// bottom edge is not printed.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = sender as PrintDocument;

            // If the sender is not a PrintDocument, nothing is drawn and the page comes out blank.
            if (pd != null)
            {
                using (Font font = new Font("Times New Roman", 9))
                using (SolidBrush brush = new SolidBrush(Color.Black))
                {
                    e.Graphics.DrawString(Impressao, font, brush, new RectangleF(0, 0, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                }
            }
        }

        /// <summary>
        /// Clears the screen and static sale state between sales much as LimpaDadosVenda does. It
        /// leaves editar_quantidade, TipoPreco, _promocao, IdPreVenda, IdVendedor and the
        /// MercaFacil transaction id unchanged, and touches no sale files.
        /// </summary>
        private void LimpaDadosRecarregarVenda()
        {
            UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosRecarregarVenda() :  inicio");
            UteisForms.limparTextBoxes(this);
            txtQuantidade.Text = "1";
            lblDescricaoProduto.Text = "";
            // The total is reset using a comma as decimal separator, matching the text the form
            // displays.
            lblTotalGeral.Text = "0,00";
            ItemCupom = 0;
            CodigoCartaoDesconto = "";
            this.BobinaDetalhe.Clear();
            ImportaVendatxt = "N";
            this.txtCodCliente.Clear();
            this.txtCodCliente.Text = "";
            // Customer document and name live in static ConfigFrenteCaixa fields, so they must be
            // cleared here or the next sale would carry the previous customer.
            POJOS.ConfigFrenteCaixa.CpfCnpj = "";
            POJOS.ConfigFrenteCaixa.Cliente = "";
            POJOS.ConfigFrenteCaixa.GerouNota = "N";
            FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento = "N";
            lblMensagens.Text = "CAIXA LIVRE";
            FrmImportarOrcamentoPreVenda.PreVendaOrcamento = "";
            FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento = "";
            // Once this is 0, gerarArquivoLogVenda can no longer find the finished sale, so it has
            // to run before this reset.
            FrmFechamentoCupom.NumeroNotaGerada = 0;
            UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosRecarregarVenda() : depois LimpaDadosVenda");
        }

        /// <summary>
        /// Full reset after a sale. It clears the form, the static state shared with the closing
        /// and pre-sale forms, the pre-sale id and salesperson, then deletes the pre-sale file and
        /// moves the working sale file to its copy.
        /// </summary>
        private void LimpaDadosVenda()
        {
            ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
            UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda() :  - inicio");
            UteisForms.limparTextBoxes(this);
            editar_quantidade = false;
            txtQuantidade.Text = "1";
            lblDescricaoProduto.Text = "";
            lblTotalGeral.Text = "0,00";
            ItemCupom = 0;
            CodigoCartaoDesconto = "";

            // Restores price type "1" and the non-promotion flag, undoing the "S" that
            // CartaoDesconto sets.
            TipoPreco = "1";
            _promocao = "N";

            this.BobinaDetalhe.Clear();
            ImportaVendatxt = "N";
            this.txtCodCliente.Clear();
            this.txtCodCliente.Text = "";
            POJOS.ConfigFrenteCaixa.GerouNota = "N";
            FrmImportarOrcamentoPreVenda.GeraPrevendaOrcamento = "N";
            lblMensagens.Text = "CAIXA LIVRE";
            FrmImportarOrcamentoPreVenda.PreVendaOrcamento = "";
            FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento = "";
            FrmFechamentoCupom.NumeroNotaGerada = 0;
            POJOS.ConfigFrenteCaixa.CpfCnpj = "";
            POJOS.ConfigFrenteCaixa.Cliente = "";
            UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda() :  - depois LimpaDadosVenda");

            //ZERA ID PRE VENDA 
            IdPreVenda = 0;
            //ZERA ID VENDEDOR 
            ConfigFrenteCaixa.IdVendedor = 0;
            //VERIFICA E EXCLUI ARQUIVO SE TIVER
            if (File.Exists(ArquivoPreVendaTXT))
            {
                File.Delete(ArquivoPreVendaTXT);
            }

            // The working sale file is copied to strPathFileCopia and then deleted, so the copy
            // always holds the last sale cleared. The old copy is deleted first because File.Copy
            // without the overwrite flag throws when the target already exists.
            if (File.Exists(strPathFile))
            {
                if (File.Exists(strPathFileCopia))
                {
                    File.Delete(strPathFileCopia);
                    File.Copy(strPathFile, strPathFileCopia);
                }
                else
                {
                    File.Copy(strPathFile, strPathFileCopia);
                }
                UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda() : antes apagar arquivo");
                System.IO.File.Delete(strPathFile);
                UteisForms.ArquivoLog(ArquivoMensagem1, "LimpaDadosVenda() : depois apagar arquivo");
            }
        }

        /// <summary>
        /// Opens the discount or surcharge dialog and, on OK, stores the entered number in one of
        /// four fields. Discount and surcharge each go to ValorX or PercentualX depending on the
        /// value or percentage choice. Only the field for the chosen mode is written; the other
        /// keeps its earlier value. A discount is then checked against the configured maximum using
        /// PercentualDesconto truncated to two decimals.
        /// </summary>
        private void DescontoOuAcrescimo()
        {
            try
            {
                FrmDescontoAcrescimo desconto = new FrmDescontoAcrescimo();
                desconto.Text = "Desconto ou Acrescimo";

                if (desconto.ShowDialog() == DialogResult.OK)
                {
                    // The flag is set before validation and cleared again on rejection or error,
                    // so it stays true only when the dialog's input was accepted.
                    AcionouDescontoAcrescimoItem = true;
                    if (desconto.txtDesconto.Checked)
                    {
                        if (desconto.txtValor.Checked)
                        {
                            ValorDesconto = desconto.txtPercentualValor.Value;
                        }
                        else if (desconto.txtPercentual.Checked)
                        {
                            PercentualDesconto = desconto.txtPercentualValor.Value;
                        }

                        // The configured limit is a text such as "10%". The sign is stripped and
                        // the rest is converted with the current culture, giving 10. A non-numeric
                        // value throws and is handled by the catch below.
                        decimal desconto_maximo_perm = Convert.ToDecimal(POJOS.ConfiguracaoSistema.desconto_maximo_pre_venda_orcamento.Replace("%", ""));

                        // On rejection both discount fields are zeroed and the method returns, so
                        // any surcharge chosen in the same dialog is not applied.
                        if (!UteisFORMSNFCE.verificarDesconto(UteisForms.TruncateDecimal(PercentualDesconto, 2), desconto_maximo_perm))
                        {
                            MessageBox.Show("Desconto não Permitido !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            PercentualDesconto = 0;
                            ValorDesconto = 0;      
                            AcionouDescontoAcrescimoItem = false;                         
                            return;
                        }
                    }

                    // The surcharge is checked independently of the discount block above and has
                    // no upper limit here.
                    if (desconto.txtAcrescimo.Checked)
                    {
                        if (desconto.txtValor.Checked)
                        {
                            ValorAcrescimo = desconto.txtPercentualValor.Value;
                        }
                        else if (desconto.txtPercentual.Checked)
                        {
                            PercentualAcrescimo = desconto.txtPercentualValor.Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The flag is cleared, but any discount or surcharge field already written before
                // the exception keeps its value.
                AcionouDescontoAcrescimoItem = false;
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - DescontoOuAcrescimo() -- catch -" + e.Message);
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Opens the generic search form over active customers and puts the chosen customer's code
        /// into txtCodCliente. The search form returns its result through the static
        /// ConfiguracaoSistema.CodigoSelecionado, which is cleared before the dialog opens.
        /// </summary>
        private void carregaCliente()
        {
            // The field is emptied first, so closing the search without a choice leaves no
            // customer selected.
            txtCodCliente.Text = "";
            // Maps each label shown in the search form to the SQL column it filters on. The labels
            // must match the column names set in the grid formats below.
            Hashtable hs_campos = new Hashtable();
            hs_campos.Add("Código", "P.pessoa_id");
            hs_campos.Add("Nome", "P.nome_pessoa");
            hs_campos.Add("Razão Social", "P.razao_social");
            hs_campos.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            // Column widths in grid order are 90, 200, 200 and 120. Only the "Código" column has
            // an AlinharColuna value.
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            // Inner joins to documents and addresses drop customers without either. A customer
            // with several documents or addresses appears once per combination. Only rows flagged
            // as customers, not inactive and with a non-empty IBGE code are listed.
            String SQLPesquisa = @"SELECT P.pessoa_id " +
                                    " , P.nome_pessoa" +
                                    " , P.razao_social" +
                                    " , PD.cpfcnpj" +
                                    " FROM pessoa P (NOLOCK) " +
                                    "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  " +
                                    "  INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                                    "  WHERE P.tipo_cliente = 'S' AND P.inativo = 'N' " +
                                    "AND PE.codibge <> '' ";

            POJOS.ConfiguracaoSistema.CodigoSelecionado = "";
            FORMSPADRAO.FrmPesquisaPadrao frm_pesquisa = new FORMSPADRAO.FrmPesquisaPadrao(
                "FrmCaixa", "detalhe", hs_campos, "A"
                /*tela pesquisa - tela destino - houstable campos - ordem desca ou acend*/
                , "Código", "pessoa"
                /*codigo pesquisa - nome tabela */
                , "", "", "", ""
                /*sql where  / inner join esquerdo fk/ direito fk */
                ,
                "txtCodCliente",
                /* campo de retorno */
                "TextBox",
                /*tipo do primeiro campo da pesquisa*/
                this.al_colunasPesquisa,
                /* colunas da datagrid*/
                SQLPesquisa, "Razão Social" /*nome segundo campo de pesquisa*/
                , "P.nome_pessoa" /*campo sql segundo campo de pesquisa*/,
                0
                /*qtdMaxPesquisas*/
                , "R", true
                );

            txtCodigo.Focus();
            frm_pesquisa.ShowDialog();

            // Only a non-empty result replaces the text, so cancelling keeps the empty value set
            // at the top.
            if (POJOS.ConfiguracaoSistema.CodigoSelecionado != "")
            {
                txtCodCliente.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }
        }

        /// <summary>
        /// Reads a discount card holder from its dialog, puts that person's id into txtCodCliente
        /// and switches the sale to promotion pricing.
        /// </summary>
        private void CartaoDesconto()
        {
            FrmCartaoDesconto frmCartaoDesconto = new FrmCartaoDesconto();

            if (frmCartaoDesconto.ShowDialog() == DialogResult.OK)
            {
                CodigoCartaoDesconto = frmCartaoDesconto.pessoa_id_cartao_desconto.ToString();
                // An id of 0 means no card holder and becomes an empty code. _promocao is still
                // set to "S" in that case, so a card read with id 0 leaves an empty customer but
                // promotional pricing.
                if (CodigoCartaoDesconto == "0")
                {
                    CodigoCartaoDesconto = "";
                }

                txtCodCliente.Text = CodigoCartaoDesconto;
                _promocao = "S";
            }
        }

        /// <summary>
        /// Cancels one item of the open sale after the operator enters its number and confirms. It
        /// records the item as cancelled, prints a cancellation line, recalculates totals, updates
        /// the sale file, writes an audit entry under the supervisor id passed in and removes the
        /// item from the grid. The steps after confirmation read rmNfSaidaItem, so they depend on
        /// it holding the chosen item once PesquisaItemArray returns true.
        /// </summary>
        public void CancelaItem(int IdSupervisor)
        {
            try
            {
                FrmCancelaItem formEntrada = new FrmCancelaItem();

                GravaVisorTecladoMensagem("Informe o item a ser cancelado:");

                formEntrada.lblEntrada.Text = "Informe o item a ser cancelado:";


                if (formEntrada.ShowDialog() == DialogResult.OK)
                {
                    // A blank or non-numeric entry makes Convert.ToInt32 throw. The catch below
                    // logs it and shows the message, and nothing is cancelled.
                    int item = Convert.ToInt32(FrmCancelaItem.TxtEntrada.Text);

                    if (item > 0)
                    {

                        // The already-cancelled check comes before the existence check, so a
                        // cancelled item is reported as such rather than as missing.
                        if (PesquisaItemCancelado(item) == false)
                        {
                            MessageBox.Show("Item: " + item.ToString() + " já cancelado", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (PesquisaItemArray(item) == true)
                        {

                            DialogResult opcao = MessageBox.Show("Deseja realmente cancelar o item?", "Pergunta do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (opcao == DialogResult.Yes)
                            {
                                // The item number is kept as a string in ItensCancelados, which
                                // PesquisaItemCancelado consults on the next attempt.
                                ItensCancelados.Add(item.ToString());

                                /*trincando o nome produto*/
                                string nm_produto = rmNfSaidaItem.NomeProduto.Length < 27 ? rmNfSaidaItem.NomeProduto : rmNfSaidaItem.NomeProduto.Substring(0, 27);

                                // The product name is cut to at most 27 characters for the printed
                                // line and the audit text. For example, a 30-character name keeps
                                // its first 27 characters.
                                ImprimeCancelamentoItemBobina(item, nm_produto, rmNfSaidaItem.EAN);
                                this.BringToFront();
                                this.Activate();

                                // Totals are recalculated from the cancelled item's ValorTotal
                                // before the sale file and audit entry are written.
                                CalculosItem(rmNfSaidaItem.ValorTotal);

                                CalculaTotais(rmNfSaidaItem.ValorTotal);

                                // Scrolls the on-screen receipt to its last line, the cancellation
                                // just printed.
                                Bobina.SelectedIndex = Bobina.Items.Count - 1;

                                // The cancelled item is written to the working sale file with -1
                                // as Arquivo's last argument.
                                Arquivo(strPathFile, rmNfSaidaItem, -1);
                                String auditoria_dados = "Turno:" + lblTurno.Text + " -  Operador:" + lblOperador.Text + " -  Item : " + item.ToString() + "  - " + nm_produto;
                                auditoria(IdSupervisor, "Cancelamento de Item", auditoria_dados);

                                lblMensagens.Text = "Venda em andamento";

                                // The supervisor id is passed on so the open NFC-e cancellation is
                                // recorded under the same person as the audit entry.
                                CaixaCancelaNfceAberta(IdSupervisor);

                                ExcluirProdutoGrade(item);

                                limpaDados();

                                UteisForms.ArquivoLog(ArquivoMensagem1, "Cancelamento Item: " + item.ToString());
                            }
                        }
                        else
                        {
                            MessageBox.Show("O item solicitado não existe na venda atual.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lblMensagens.Text = "O item solicitado não existe na venda atual.";
                        }
                    }
                    else
                    {
                        MessageBox.Show("Informe um numero de item valido.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lblMensagens.Text = "Informe um numero de item valido.";
                    }
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CancelaItem() -- catch -" + e.Message);
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Prints one job through the form-level oPrintDocument with pdRelatorios_PrintPage as page
        /// handler, on the configured default printer, and disposes it afterwards. A printing
        /// failure is logged and shown, not rethrown.
        /// </summary>
        private void ImprimeCancelamento()
        {
            try
            {

                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();

            }
            catch (Exception e)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - ImprimeCancelamento() -- catch -" + e.Message);
                MessageBox.Show(e.Message);
            }
        }
    }
}
