/*
 * Handles the checkout side of the sale form: pre-sale discounts, the delivery CPF/CNPJ field,
 * payment checks, stock and expiry records, TEF receipt printing, and the MercaFacil loyalty
 * transaction. Database writes in AtualizaDescontoPreVenda, BaixaEstoque and
 * SalvarProdutoValidadeSaida go through the form's shared DAO fields and the open transaction
 * `tran`; only atualizaStatus and the pre-sale item read open their own connections.
 * TransacaoMercaFacil pre-applies the sale, runs the message dialog with the customer, applies the
 * result and saves the transaction id to a log file. LerLogMercaFacil later cancels every id in
 * that file and deletes it. Cashback found by TransacaoMercaFacil is stored in fields that
 * LancarCashBackMercaFacil later turns into a payment row.
 */
#region USING NAMESPACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using ACBrLib.Core.NFe;
using ACBrLib.Core.Sat;
using ACBrLib.Core.BAL;
using POJOS;
using DAO;
using BLL;
using DB;
using UTEIS;
using MaskedNumber;
using System.Drawing.Printing;
using System.Text;
using SolveVio;
using System.Xml.Serialization;
using ESTOQUE;
using static POJOS.ConfigFrenteCaixa;
#endregion

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {

        /// <summary>
        /// Splits the total discount shown in lblDesconto across all items of pre-sale IdPreVenda
        /// by the given percentage, and writes each item's discount and total. The last item
        /// absorbs the rounding difference, so the stored shares add up to the label. It returns
        /// true whenever it does not throw.
        /// </summary>
        private bool AtualizaDescontoPreVenda(decimal Percentual)
        {
            bool Retorno = true;
            try
            {
                // valor_desconto_parcial is the discount share for the current item;
                // valor_desconto_total is the remainder still left to reach lblDesconto after the
                // items processed so far.
                decimal valor_desconto_parcial = 0;
                decimal valor_desconto_item = 0;
                decimal totalParcial = 0;
                decimal valor_desconto_total = 0;
                // This connection is used only to count and read the items. The writes go through
                // atualizaDescontoPreVenda and atualizaTotalItem, which use the form's
                // rmPreVendaItemDAO field and `tran`.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(conn);
                    int seq_item = 0;

                    // The count is taken before the loop so the loop can tell when it reaches the
                    // last item and push the leftover rounding onto it.
                    int Total_registros = rmPreVendaItemDAO.TotalRegistros(this.IdPreVenda);

                    foreach (PreVendaItem item in rmPreVendaItemDAO.TodosRegistros(this.IdPreVenda))
                    {
                        seq_item++;

                        //calcula o valor(R$) do item
                        valor_desconto_item = item.quantidade * item.preco_vendido;


                        //calcula o desconto parcial do item
                        valor_desconto_parcial = UteisForms.ArredonaDecimal(UteisForms.calculaValor(Percentual, valor_desconto_item), 2);
                        // Running sum of the rounded shares, used to measure how far the rounding
                        // has drifted from the label total.
                        totalParcial += valor_desconto_parcial;


                        //Referencia o total
                        valor_desconto_total = Convert.ToDecimal(lblDesconto.Text) - totalParcial;

                        //ajusta as diferenças em ultimo item da nota
                        if (Total_registros == seq_item)
                        {
                            // Example: lblDesconto 10.00 and three items each rounding to 3.33.
                            // After the third item totalParcial is 9.99 and valor_desconto_total
                            // is 0.01, so the last item is stored with 3.34.
                            valor_desconto_parcial = valor_desconto_parcial + valor_desconto_total;
                        }

                        // A fresh item object carries only the discount fields and the key, so the
                        // two DAO calls below update just those fields on the existing row. The
                        // surcharge percentage is reset to zero.
                        PreVendaItem rmPreVendaItem = new PreVendaItem();
                        rmPreVendaItem.descontos = valor_desconto_parcial;
                        rmPreVendaItem.percentual_desconto = Percentual;
                        rmPreVendaItem.pre_venda_item_id = item.pre_venda_item_id;
                        rmPreVendaItem.percentual_acrescimo = 0;

                        // The discount is written before the item total is recalculated; both
                        // writes run inside the form's `tran`.
                        atualizaDescontoPreVenda(rmPreVendaItem);
                        atualizaTotalItem(rmPreVendaItem);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Retorno;
        }

        /// <summary>
        /// Writes the item's discount fields through the shared DAO inside `tran`. Any error goes
        /// back to the caller.
        /// </summary>
        private void atualizaDescontoPreVenda(PreVendaItem model)
        {
            try
            {
                rmPreVendaItemDAO.AtualizarDesconto(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recalculates the stored item total through the shared DAO inside `tran`, after
        /// atualizaDescontoPreVenda has saved the discount.
        /// </summary>
        private void atualizaTotalItem(PreVendaItem model)
        {
            try
            {
                rmPreVendaItemDAO.AtualizarTotalItem(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Blocks every keystroke in the delivery document field except digits, comma and
        /// backspace.
        /// </summary>
        private void ctl_entrega_cpf_cnpj_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ACEITA SOMENTE NUMERO E VIRGULA
            if ((!char.IsDigit(e.KeyChar)) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// On leaving the field, strips special characters and then checks the length. Eleven
        /// characters are checked as a CPF and fourteen as a CNPJ; any other non-empty length is
        /// rejected. On any failure it shows an error and puts focus back on the field.
        /// </summary>
        private void ctl_entrega_cpf_cnpj_Leave(object sender, EventArgs e)
        {
            ctl_entrega_cpf_cnpj.Text = UteisForms.removeCaracteresEspeciais(ctl_entrega_cpf_cnpj.Text);
            string valor = ctl_entrega_cpf_cnpj.Text;
            // The background is reset before validation; none of the branches below change it
            // again.
            ctl_entrega_cpf_cnpj.BackColor = Color.White;

            // An empty field is accepted without any check.
            if (ctl_entrega_cpf_cnpj.Text != "")
            {
                if (valor.Length == 11)
                {
                    if (!UteisForms.validaCpf(ctl_entrega_cpf_cnpj.Text))
                    {
                        MessageBox.Show("CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_entrega_cpf_cnpj.Focus();
                        return;
                    }
                }
                else if (valor.Length == 14)
                {
                    if (!UteisForms.validaCnpj(ctl_entrega_cpf_cnpj.Text))
                    {
                        MessageBox.Show("CNPJ inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_entrega_cpf_cnpj.Focus();
                        return;
                    }
                }
                else
                {
                    // Covers every length other than 11 or 14, for example a 12-character entry.
                    MessageBox.Show("CNPJ|CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_entrega_cpf_cnpj.Focus();
                }
            }
        }

        /// <summary>
        /// Adds a line of text to the keypad display file ArquivoVisorTeclado, creating the file if
        /// it is absent. It does nothing when teclado_smak is "N". Errors are logged and shown but
        /// not rethrown, so a display failure does not stop the sale.
        /// </summary>
        private void GravaVisorTecladoMensagem(string Descricao)
        {
            try
            {
                if (POJOS.ConfiguracaoSistema.teclado_smak == "N")
                {
                    return;
                }
                if (!System.IO.File.Exists(ArquivoVisorTeclado))
                {
                    using (FileStream fs = File.Create(ArquivoVisorTeclado))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(Descricao.ToString());
                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = System.IO.File.AppendText(ArquivoVisorTeclado))
                    {
                        sw.WriteLine(Descricao.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Arquivo", ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Cancels every MercaFacil transaction id listed in ArquivoLogMercaFacil and then deletes
        /// the file. Each line's first ';'-separated field is taken as the id.
        /// </summary>
        private void LerLogMercaFacil()
        {
            try
            {
                if (System.IO.File.Exists(ArquivoLogMercaFacil))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(ArquivoLogMercaFacil, System.Text.Encoding.Default))
                    {
                        string textoLido;
                        while ((textoLido = sr.ReadLine()) != null)
                        {
                            string TransacaoId = UteisForms.removeCaracteresEspeciais(textoLido.Split(';')[0].ToString().Trim());
                            // The "log" origin keeps TransacaoMercaFacilConfirmar from clearing
                            // the current TransacaoId_MercaFacilPdv. That method catches its own
                            // errors, so one failed cancel does not stop the remaining lines or
                            // the delete.
                            TransacaoMercaFacilConfirmar(1, TransacaoId, "log");

                        }
                    }
                    // The delete runs only after every line has been read. If reading throws, the
                    // file stays in place and is processed again on the next call.
                    ApagaLogMercaFacil();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "LerLogMercaFacil  " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the MercaFacil id log if it exists. The log entry is written first, even when
        /// there is no file.
        /// </summary>
        private void ApagaLogMercaFacil()
        {
            UteisForms.ArquivoLog(ArquivoMensagem, "ApagaLogMercaFacil: ");
            try
            {
                if (System.IO.File.Exists(ArquivoLogMercaFacil))
                {
                    System.IO.File.Delete(ArquivoLogMercaFacil);

                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Writes the current TransacaoId_MercaFacilPdv as a new line in the same log file that
        /// LerLogMercaFacil reads and cancels from. It creates the file when absent and appends
        /// otherwise. Errors are logged and shown, not rethrown.
        /// </summary>
        private void SalvarTransacaoIdLista()
        {
            try
            {
                if (!System.IO.File.Exists(ArquivoLogMercaFacil))
                {
                    using (System.IO.FileStream fs = System.IO.File.Create(ArquivoLogMercaFacil))
                    {
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                        {
                            sw.WriteLine(ConfigFrenteCaixa.TransacaoId_MercaFacilPdv.ToString());
                        }
                    }
                }
                else
                {
                    using (System.IO.StreamWriter sw = System.IO.File.AppendText(ArquivoLogMercaFacil))
                    {
                        sw.WriteLine(ConfigFrenteCaixa.TransacaoId_MercaFacilPdv.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Arquivo", ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Updates the status of TEF transaction IdTransacaoTef on terminal IdTerminal through its
        /// own connection, outside `tran`. Errors are logged and shown, not rethrown.
        /// </summary>
        private void atualizaStatus(string StatusTransacao, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TransacaoTefDAO rmTransacaoTefDAO = new TransacaoTefDAO(conn);
                    TransacaoTef model = new TransacaoTef();
                    model.StatusTransacao = StatusTransacao;
                    model.IdTransacaoTef = IdTransacaoTef;
                    model.IdTerminal = IdTerminal;
                    rmTransacaoTefDAO.AtualizarStatus(model);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaStatus ", ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Both paths move to the payment data tab and focus the paid-value box. For forms of
        /// payment other than CARTEIRA, CONVENIO or BOLETO, it first shows an error and returns.
        /// </summary>
        private void btnConfirmarFatura_Click(object sender, EventArgs e)
        {
            if (txtFormaPagamento.Text != "CARTEIRA" && txtFormaPagamento.Text != "CONVENIO" && txtFormaPagamento.Text != "BOLETO")
            {
                MessageBox.Show("Válido somente para as Formas de Pagto \nCARTEIRA, CONVENIO ou BOLETO", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormaPagamento.SelectedTab = tabDadosFormaPagamento;
                txtValorPago.Focus();
                return;
            }
            FormaPagamento.SelectedTab = tabDadosFormaPagamento;
            txtValorPago.Focus();
        }

        /// <summary>
        /// Posts the stock exit for sale IdNfsaida of the given document model inside `tran`, using
        /// the current terminal, operator and company. The returned flag is only logged. Exceptions
        /// are logged and rethrown so the caller can roll back.
        /// </summary>
        private void BaixaEstoque(string modelo)
        {
            try
            {
                //baixa estoque
                UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes estoque");
                bool resultado = UteisProdutos.BaixaEstoqueNFSaida(IdNfsaida, modelo, POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), rmUteisEstoque, tran, POJOS.ConfigFrenteCaixa.IdOperador, UteisEmpresa.IdEmpresa);
                UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : baixou estoque = " + resultado.ToString());
            }
            catch (Exception vErro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "BaixaEstoque(): " + vErro.Message);
                throw vErro;
            }
        }

        /// <summary>
        /// Returns an item holding the quantity and expiry date of the product's oldest expiry
        /// record in the given stock location. It returns null when there is no record, or when the
        /// lookup fails after an error message has been shown.
        /// </summary>
        private NfSaidaItens LocalizarEstoqueValidade(int _idProduto, int idLocalEstoque)
        {
            POJOS.NfSaidaItens pojoNfSaidaItens = null;
            try
            {
                POJOS.ProdutoValidade model = produtoBll.RetornaProdutoValidadeMaisAntigo(_idProduto.ToString(), idLocalEstoque);
                if (model != null)
                {
                    pojoNfSaidaItens = new NfSaidaItens();
                    pojoNfSaidaItens.quantidade = model.quantidade_saida;
                    pojoNfSaidaItens.data_validade = Convert.ToDateTime(UteisForms.formataData(model.data_validade.ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return pojoNfSaidaItens;
        }

        /// <summary>
        /// Checks the payment grid against the detail grids. A row with destino "2" must equal the
        /// sum of gridFatura exactly. A row with destino "4" must not be smaller than the sum of
        /// gridCheque's second column. It returns false with a message on the first mismatch and
        /// true otherwise.
        /// </summary>
        private bool ComparaValoresFaturas()
        {
            foreach (DataGridViewRow row in gridSaidaPagamento.Rows)
            {
                Object destino = row.Cells["destino"].Value;
                Object valor = row.Cells["valor"].Value;

                //receber faturas
                if (destino.ToString() == "2")
                {
                    decimal valor_fatura;
                    valor_fatura = 0;
                    foreach (DataGridViewRow row2 in gridFatura.Rows)
                    {
                        Object valor2 = row2.Cells["valor"].Value;
                        // Sums every invoice row by its "valor" cell. The total is rebuilt for
                        // each payment row with destino "2".
                        valor_fatura = valor_fatura + Convert.ToDecimal(valor2.ToString());
                    }

                    //atencao valor superior a diferença não é permitido
                    if (Convert.ToDecimal(valor.ToString()) != valor_fatura)
                    {
                        MessageBox.Show("Total das Faturas está diferente do Valor informado na Forma de Pagamento." + "\n" + "Forma Pagamento:" + Convert.ToDecimal(valor.ToString()).ToString("N2") + "\n" + "Total Faturas: " + valor_fatura.ToString("N2"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                //cheques
                if (destino.ToString() == "4")
                {
                    decimal valor_cheque;
                    valor_cheque = 0;
                    for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
                    {
                        // Cheque values are read by column index 1 rather than by name.
                        valor_cheque = valor_cheque + Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value.ToString());
                    }

                    //atencao valor superior a diferença não é permitido
                    if (Convert.ToDecimal(valor.ToString()) < valor_cheque)
                    {
                        MessageBox.Show("Total das Cheques está diferente do Valor informado na Forma de Pagamento." + "\n" + "Forma Pagamento:" + Convert.ToDecimal(valor.ToString()).ToString("N2") + "\n" + "Total Cheques: " + valor_cheque.ToString("N2"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts an expiry exit record for one sale item inside `tran`. The entry-side fields are
        /// zero, lote is empty and consolidado is "N". When DataValidade is not a date, nothing is
        /// written and true is returned. Errors are rethrown.
        /// </summary>
        private bool SalvarProdutoValidadeSaida(int idItem, string DataValidade, int produtoID, int idNota, decimal quantidade, int idLocalEstoque)
        {
            bool ret = true;
            try
            {
                if (UteisForms.IsDate(DataValidade))
                {
                    ProdutoValidade rmProdutoValidade = new ProdutoValidade();
                    rmProdutoValidade.item_id = idItem;
                    rmProdutoValidade.produto_id = produtoID;
                    rmProdutoValidade.nf_entrada_id = 0;
                    rmProdutoValidade.nf_saida_id = idNota;
                    rmProdutoValidade.quantidade_entrada = 0;
                    rmProdutoValidade.quantidade_saida = quantidade;
                    rmProdutoValidade.data_validade = Convert.ToDateTime(DataValidade);
                    rmProdutoValidade.lote = "";
                    rmProdutoValidade.consolidado = "N";
                    rmProdutoValidade.local_estoque_id = idLocalEstoque;
                    rmProdutoValidade.empresa_id = UteisEmpresa.IdEmpresa;

                    rmProdutoValidadeDAO.InserirRegistro(rmProdutoValidade, tran);
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        #region imprimeComprovanteTEF

        /// <summary>
        /// Prints the customer TEF receipt and, when imprime_via_estabelecimento_tef is "S", the
        /// store receipt too. Each receipt gets the same footer with terminal, shift and operator.
        /// Each copy is a separate PrintDocument sent to the default receipt printer.
        /// </summary>
        private void imprimeComprovanteTEF(string ComprovanteCliente, string ComprovanteEstabelecimento)
        {
            try
            {
                string Complemento = "";
                // The footer is built once and added to both copies.
                Complemento = Complemento + "TERMINAL:" + POJOS.ConfigFrenteCaixa.IdTerminal.ToString() + "\nTURNO... .... : " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString() + "\nOPERADOR..... : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString();

                UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Entrou");
                using (PrintDocument pd = new PrintDocument())
                {
                    // pdComprovanteTEF draws whatever ComprovanteImpressaoTEF holds when Print
                    // runs, so this field must be set before each Print call.
                    ComprovanteImpressaoTEF = ComprovanteCliente + Complemento;
                    UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Cliente : " + ComprovanteImpressaoTEF);
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : " + ComprovanteImpressaoTEF);
                    pd.PrintPage += new PrintPageEventHandler(pdComprovanteTEF);
                    pd.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;

                    // PrintDocument.Print runs the page events synchronously, so the field can be
                    // overwritten for the second copy once this call returns.
                    pd.Print();

                    UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Cliente : Imprimiu");
                    UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : Imprimiu");
                }

                if (POJOS.ConfiguracaoSistema.imprime_via_estabelecimento_tef == "S")
                {
                    using (PrintDocument pd = new PrintDocument())
                    {
                        ComprovanteImpressaoTEF = ComprovanteEstabelecimento + Complemento;
                        UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Estabelecimento : " + ComprovanteImpressaoTEF);
                        pd.PrintPage += new PrintPageEventHandler(pdComprovanteTEF);
                        pd.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;

                        pd.Print();

                        UteisForms.ArquivoLog(LogTef, "Comprovante TEF - Estabelecimento : Imprimiu");
                        UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : Imprimiu");
                    }
                }
                UteisForms.ArquivoLog(LogTef, "imprimeComprovanteTEF : Saiu");
                UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Saiu");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Erro Ex.:" + ex);
                // Errors are logged and rethrown, so a printer failure reaches the caller.
                throw;
            }
        }
        /// <summary>
        /// PrintPage handler that draws the whole of ComprovanteImpressaoTEF in 9 pt Times New
        /// Roman inside the printable area of a single page. HasMorePages is never set, so text
        /// that does not fit that rectangle is not printed.
        /// </summary>
        private void pdComprovanteTEF(object sender, PrintPageEventArgs e)
        {
            try
            {
                PrintDocument p = sender as PrintDocument;

                if (p != null)
                {
                    using (System.Drawing.Font pFont = new System.Drawing.Font("Times New Roman", 9))
                    {
                        using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(Color.Black))
                        {
                            e.Graphics.DrawString(ComprovanteImpressaoTEF, pFont, sb,
                                new RectangleF(0, 0, p.DefaultPageSettings.PrintableArea.Width,
                                p.DefaultPageSettings.PrintableArea.Height));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "pdComprovanteTEF : Erro Ex.:" + ex);
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Clears the sale text files: it deletes ArquivoPreVendaTXT, copies strPathFile to
        /// strPathFileCopia as a backup, and then deletes strPathFile.
        /// </summary>
        private void ApagaTxTVenda()
        {
            UteisForms.ArquivoLog(ArquivoMensagem, "ApagaTxTVenda : antes LimpaDadosVenda");
            try
            {
                //caso exista o arquivo Presenta apaga  
                if (System.IO.File.Exists(ArquivoPreVendaTXT))
                {
                    System.IO.File.Delete(ArquivoPreVendaTXT);
                }

                if (System.IO.File.Exists(strPathFile))
                {
                    if (System.IO.File.Exists(strPathFileCopia))
                    {
                        // File.Copy without the overwrite flag throws if the target exists, so the
                        // old copy is deleted first.
                        System.IO.File.Delete(strPathFileCopia);
                        System.IO.File.Copy(strPathFile, strPathFileCopia);
                    }
                    else
                    {
                        //caso não exista o arquivo copia da pasta \txt , cria . 
                        System.IO.File.Copy(strPathFile, strPathFileCopia);
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "ApagaTxTVenda : antes apagar arquivo");
                    // The original is deleted only after the copy has succeeded, so a failed copy
                    // leaves the original in place.
                    System.IO.File.Delete(strPathFile);
                    UteisForms.ArquivoLog(ArquivoMensagem, "ApagaTxTVenda : depois apagar arquivo");
                }

            }
            catch (Exception)
            {
                throw;
            }
        }


        #region MercaFacil
        /// <summary>
        /// Runs the MercaFacil club flow for the sale in ArrayFechaVenda. It pre-applies the items,
        /// answers the club's prompts with the operator, then applies the transaction. The results
        /// are stored as item discounts, cashback fields, print lines and a saved transaction id.
        /// Errors are only logged, so the sale continues without club discounts.
        /// </summary>
        private void TransacaoMercaFacil()
        {
            try
            {
                SolveVioClient solveVio_client = new SolveVioClient(POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, POJOS.ConfiguracaoSistema.url_mercafacil_pdv);
                // The version label text is stripped of its "Versão :" prefix before it is sent as
                // the PDV version.
                solveVio_client.api.SetPdvVersion(ConfigFrenteCaixa.Versao.Replace("Versão :", ""));

                List<ItemPreApply> itens_transacao_PreApply = new List<ItemPreApply>();

                foreach (NfSaidaItemNFCe item in ArrayFechaVenda)
                {
                    ItemPreApply itemTransacaoPreApply = new ItemPreApply();
                    //Identificação
                    itemTransacaoPreApply.Ean = item.EAN;

                    if (item.Unidade.ToUpper().Contains("KG"))
                    {
                        itemTransacaoPreApply.Quantity = UteisForms.ArredonaDecimal(item.Quantidade, 3);
                    }
                    else
                    {
                        itemTransacaoPreApply.Quantity = item.Quantidade;
                    }
                    itemTransacaoPreApply.Quantity = item.Quantidade;
                    // The product id is sent as the SKU and the packing quantity is fixed at 1.
                    itemTransacaoPreApply.Sku = item.IdProduto.ToString();
                    itemTransacaoPreApply.TotalValue = item.ValorTotal;
                    itemTransacaoPreApply.PackingQuantity = 1;
                    itens_transacao_PreApply.Add(itemTransacaoPreApply);
                }

                // Pre-apply uses the transaction id already in TransacaoId_MercaFacilPdv; the same
                // id is later applied and written to the log.
                var resultado = solveVio_client.transactions.PreApply(POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv, itens_transacao_PreApply, "pdv");

                bool exibe = resultado.ShouldDisplayMessage;
                string message = resultado.Message.Text;

                if (exibe)
                {
                    message = resultado.Message.Text;
                    SetarMensagem(message);
                }

                // The first response's tag is what gets sent back as the answer to each prompt.
                // EndMessageFlow on the second response, when there is one, is what lets an empty
                // answer end the dialog.
                string resposta = resultado.Message.Responses[0].Tag;
                bool inputMessage = resultado.Message.Input;
                bool finalMessage_negativo = resultado.Message.Responses[0].EndMessageFlow;
                bool finalMessage_positivo = false;

                if (resultado.Message.Responses.Count > 1)
                {
                    finalMessage_positivo = resultado.Message.Responses[1].EndMessageFlow;
                }


                string inputField = resultado.Message.InputFieldIdentifier;

                int entradaCpf = 0;
                // The dialog loop continues while the club asks to show a message that expects
                // input. Each non-empty answer is sent and the prompt state is replaced from the
                // reply. An empty answer ends the loop only when finalMessage_positivo is set;
                // otherwise the prompt is shown again.
                while (exibe == true && inputMessage != false)
                {
                    string valorRetorno = "";
                    // For a document prompt, the stored CpfCnpj is sent without opening the dialog
                    // when entradaCpf is positive.
                    if (inputField.Contains("document_no") && entradaCpf > 0)
                    {
                        valorRetorno = POJOS.ConfigFrenteCaixa.CpfCnpj;
                    }
                    else
                    {
                        FrmClubeDescontos _frm = new FrmClubeDescontos(message, 0);
                        _frm.ShowDialog();

                        if (_frm.ctl_coleta.Text != "")
                        {
                            valorRetorno = _frm.ctl_coleta.Text.TrimStart(new Char[] { });
                            POJOS.ConfigFrenteCaixa.ClinteId_MercaFacilPdv = true;
                            // A document answer is also kept as the sale's CPF/CNPJ and shown in
                            // lblCpf.
                            if (inputField.Contains("document_no"))
                            {
                                POJOS.ConfigFrenteCaixa.CpfCnpj = valorRetorno;
                                lblCpf.Text = valorRetorno;

                            }

                        }
                    }
                    if (valorRetorno != "")
                    {
                        var resultado2 = solveVio_client.transactions.Message(resultado.TransactionId, resposta, valorRetorno);
                        exibe = resultado2.ShouldDisplayMessage;
                        if (exibe)
                        {
                            message = resultado2.Message.Text;
                            SetarMensagem(message);
                        }
                        message = resultado2.Message.Text;
                        resposta = resultado2.Message.Responses[0].Tag;

                        finalMessage_negativo = resultado2.Message.Responses[0].EndMessageFlow;
                        if (resultado2.Message.Responses.Count > 1)
                        {
                            finalMessage_positivo = resultado2.Message.Responses[1].EndMessageFlow;
                        }

                        inputField = resultado2.Message.InputFieldIdentifier;
                        inputMessage = resultado2.Message.Input;
                    }
                    else
                    {
                        if (finalMessage_positivo)
                        {
                            inputMessage = false;
                            SetarMensagem("");
                        }
                        else
                        {
                            inputMessage = true;
                        }
                    }
                }
                SetarMensagem("");
                // Apply is called even when the prompt loop ended without any answer.
                var resultado_apply = solveVio_client.transactions.Apply(POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv);

                if (resultado_apply.Loyalty)
                {
                    loyalty = true;
                }

                int seq = 0;
                List<POJOS.NfSaidaItemNFCe> lista_itens = new List<NfSaidaItemNFCe>();
                ListaDescontosMercaFacil = new List<NfSaidaItemNFCe>();

                // desconto_cliente_MF is the club's absolute discount on the whole sale. It is
                // spread over the items below in proportion to the subtotal.
                decimal desconto_cliente_MF = 0;
                if (resultado_apply.Absolute != null && resultado_apply.Absolute.DiscountValue > 0)
                {
                    desconto_cliente_MF = resultado_apply.Absolute.DiscountValue;
                }

                decimal cashback_MF = 0;
                // Cashback needs a payment form named CASHBACK. Without one, the form closes and
                // returns here, so no discounts are applied and the id is not saved to the log.
                if (resultado_apply.PaymentDiscount != null && resultado_apply.PaymentDiscount.DiscountValue > 0)
                {
                    cashback_MF = resultado_apply.PaymentDiscount.DiscountValue;
                    int idFormaPagCashBack = RetornaIdFormaPagamento("CASHBACK");
                    if (idFormaPagCashBack == 0)
                    {
                        MessageBox.Show("Favor Cadastrar a Forma de Pagamento CASHBACK! ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    // These fields are read later by LancarCashBackMercaFacil to create the
                    // cashback payment row.
                    idFormaCashBack = idFormaPagCashBack;
                    valor_cashback = cashback_MF;
                }

                decimal desconto = desconto_cliente_MF;

                decimal percentual = 0;
                decimal total_desconto_item = 0;
                // The sale-wide discount becomes a percentage of lblSubTotal, so each item's share
                // below follows its value before discount.
                percentual = UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), desconto);

                // The club's print lines are kept as Generico items (value, type) for
                // ImprimirQrCode to print.
                listaImpressaoMercaFacil = new ArrayList();

                if (resultado_apply.PrinterLines.Count > 0)
                {
                    foreach (PrinterLines items in resultado_apply.PrinterLines)
                    {
                        POJOS.Generico pojoGenerico = new POJOS.Generico();
                        pojoGenerico.nome_generico = items.Value;
                        pojoGenerico.codigo_generico = items.Type;
                        listaImpressaoMercaFacil.Add(pojoGenerico);
                    }
                }

                foreach (ItemApply item in resultado_apply.Items)
                {
                    seq++;
                    NfSaidaItemNFCe itemDesconto = new NfSaidaItemNFCe();
                    itemDesconto.Item = seq;
                    itemDesconto.EAN = item.Ean;
                    // Each item starts with its own club discount; its share of the sale-wide
                    // discount is added on top.
                    itemDesconto.ValorDesconto = item.DiscountValue;
                    ListaDescontosMercaFacil.Add(itemDesconto);

                    if (desconto > 0)
                    {
                        //último item ajusta as diferenças de descontos por causas de arredondamentos
                        if (seq == resultado_apply.Items.Count)
                        {
                            // With a single item, that item takes the whole sale-wide discount.
                            if (seq == 1)
                            {
                                itemDesconto.ValorDesconto = itemDesconto.ValorDesconto + desconto;
                            }
                            else //divide desconto
                            {
                                // The last item takes whatever is left after the rounded shares.
                                // Example: desconto 10.00 and two earlier items given 3.33 each
                                // (6.66), so the last one gets 3.34 plus its own discount.
                                itemDesconto.ValorDesconto = itemDesconto.ValorDesconto + (desconto - total_desconto_item);
                            }
                        }
                        else //divide desconto
                        {
                            decimal DescontoItens = UteisForms.ArredonaDecimal(UteisForms.calculaValor(item.TotalValueWithoutDiscount, percentual), 2);
                            itemDesconto.ValorDesconto = itemDesconto.ValorDesconto + DescontoItens;
                            total_desconto_item = total_desconto_item + DescontoItens;
                        }
                    }

                    lista_itens.Add(itemDesconto);
                }
                // Applies the combined item discounts to the sale; the saved id lets
                // LerLogMercaFacil cancel the transaction later.
                AplicarDescontoClubeVendas(1, lista_itens);

                SalvarTransacaoIdLista();
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "TransacaoMercaFacil - Erro = " + Ex.Message);
            }
        }

        /// <summary>
        /// Adds the cashback found by TransacaoMercaFacil as a CASHBACK payment row, so it must run
        /// after that method has set idFormaCashBack and valor_cashback. The grid is rebound, the
        /// received total recalculated and the text sent to the keypad display. The form is
        /// cleared, the remaining balance recalculated and copied into txtValorPago.
        /// </summary>
        private void LancarCashBackMercaFacil()
        {
            rmNfSaidaPagamento = new NfSaidaPagamento
            {
                saida_pagamentos_id = 0,
                nf_saida_id = 0,
                forma_pagamento_id = idFormaCashBack,
                FormaPagamento = "CASHBACK",
                Troco = 0,
                valor = valor_cashback,
                Destino = "0",
                Cartao = "N",

            };

            listaSaidaPagamento.Add(rmNfSaidaPagamento);
            // The grid is rebound to the same list each time a row is added, followed by its
            // column formatting.
            gridSaidaPagamento.DataSource = listaSaidaPagamento;
            formataNfSaidaPagamento();

            lblTotalRecebido.Text = TotalSaidaPagamento().ToString();

            //imprime via teclado
            GravaVisorTecladoMensagem(txtFormaPagamento.Text + " : " + valor_cashback.ToString("###,##0.00"));
            limpaDados();
            CalculaRestante();
            txtValorPago.Text = lblSaldoRestante.Text;
        }

        #endregion

        /// <summary>
        /// Builds a tagged text document for the ACBr POS printer from Generico lines: "text" lines
        /// are printed as they are and "qrcode" lines as a QR code. Lines of any other type are
        /// skipped. Errors are only logged, so a print failure does not interrupt the sale.
        /// </summary>
        private void ImprimirQrCode(ArrayList listaImpressao)
        {
            try
            {
                string linha = "";
                string qrcode_tipo = "2";
                string qrcode_largura = "4";
                string qrcode_error = "0";
                linha = linha + @"</zera>";
                linha = linha + @"</linha_dupla>";
                // The QR settings are written once at the top and hold for every QR code in the
                // list.
                linha = linha + "<qrcode_tipo>" + qrcode_tipo + "</qrcode_tipo>" + Environment.NewLine;
                linha = linha + "<qrcode_largura>" + qrcode_largura + "</qrcode_largura>" + Environment.NewLine;
                linha = linha + "<qrcode_error>" + qrcode_error + "</qrcode_error>" + Environment.NewLine;

                foreach (Generico ite in listaImpressao)
                {

                    if (ite.codigo_generico == "text")
                    {
                        linha += ite.nome_generico + Environment.NewLine;
                    }

                    if (ite.codigo_generico == "qrcode")
                    {
                        linha += "</ce>" + Environment.NewLine;
                        linha += "<qrcode> " + ite.nome_generico + "</qrcode>" + Environment.NewLine;
                    }
                }
                linha += @"</linha_dupla>";
                // The cut command closes the document after the last line.
                linha = linha + "</corte_total>" + Environment.NewLine;

                string tmpXML = linha;
                ACBrConfig.ImpressaoPOSPRINTER _impressaoPOSPRINTER = new ACBrConfig.ImpressaoPOSPRINTER();
                string resultado = _impressaoPOSPRINTER.ImpressaoTexto(tmpXML);
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ImprimirQrCode - Erroo : " + erro.Message);
            }




        }

        /// <summary>
        /// Cancels (opcao 1) or confirms (any other value) a MercaFacil transaction. On confirm it
        /// also sends sale IdNfsaida's coupons to the club and marks it synchronized when the send
        /// succeeds. An empty origem also clears the current transaction id; other origins such as
        /// "log" leave it. Errors are only logged.
        /// </summary>
        private void TransacaoMercaFacilConfirmar(int opcao, string TransacaoId, string origem)
        {
            try
            {
                MFBll = new MercaFacilBLL();
                SolveVioClient solveVio_client = new SolveVioClient(POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, POJOS.ConfiguracaoSistema.url_mercafacil_pdv);

                if (opcao == 1)
                {
                    solveVio_client.transactions.Cancel(TransacaoId, "cancelada");
                    if (origem == "")
                    {
                        POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
                    }
                }
                else
                {
                    solveVio_client.transactions.Confirm(TransacaoId, "confirmada");
                    if (origem == "")
                    {
                        POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
                    }

                    // Coupons are sent only on confirm, and only the sale IdNfsaida is selected.
                    var result_envio_nota = solveVio_client.dadosErp.EnviarCupons(MFBll.ListaVendasPDV(UteisEmpresa.IdEmpresa, "", "", true, IdNfsaida));

                    if (result_envio_nota.Success)
                    {
                        // The sale is marked synchronized only when the send reports success;
                        // otherwise it stays unmarked.
                        MFBll.AtualizarSincronizacaoClubeDesconto(IdNfsaida, 1);
                    }
                }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "TransacaoMercaFacilConfirmar - Erro = " + Ex.Message);
            }
        }
    }
}
