/*
 * Runs the payment-closing window's customer lookups, keyboard navigation and receipt printing.
 * Typing a customer code loads that customer's store credit and loyalty balances into labels. The
 * debit receipt and the store-credit receipt share one pattern: a print routine attaches a
 * PrintPage handler and calls Print. The handler increments the form-level PaginaAtual and draws
 * the whole receipt only when it reaches 1, so PaginaAtual must be zero before each job. The
 * cheque-issuer search opens a generic search dialog over a SQL query, and LocalizarPreVenda
 * checks the database for an invoice tied to a pre-sale.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Refreshes the customer panel whenever the code box changes, so every keystroke that
        /// leaves a non-empty, non-zero code triggers the customer, store-credit and loyalty
        /// lookups again.
        /// </summary>
        private void txtCodCliente_TextChanged(object sender, EventArgs e)
        {
            // Empty text and "0" are skipped, which keeps Convert.ToInt32 away from the blank box.
            // Any other non-numeric text makes Convert.ToInt32 throw a FormatException out of this
            // handler.
            if (txtCodCliente.Text != "" && txtCodCliente.Text != "0")
            {
                //CARREGA DADOS DO CLIENTE
                dadosCliente(Convert.ToInt32(txtCodCliente.Text));
                //BUSCA O LIMITE DE CREDITO DO CLIENTE NA TABELA VALE CREDITO
                decimal eSaldoCreditoTemp = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(txtCodCliente.Text));
                // The "##,##0.00" pattern always shows two decimals and groups thousands using the
                // current culture's separators, so 1234.5 becomes "1,234.50" or "1.234,50"
                // depending on the machine.
                ctl_saldo_vale_credito.Text = eSaldoCreditoTemp.ToString("##,##0.00");
                //BUSCA OS TOTAIS DE PONTOS QUE O CLIENTE CONTÉM NO CARTAO FIDELIDADE
                decimal _SaldoCartaoTemporario = 0.00M;
                // The loyalty balance is the point count times the configured value per point. For
                // example, 120 points at 0.05 per point gives 6.00.
                int PontosCartao = UteisForms.VerificaPontosCartaoFidelidade(Convert.ToInt32(txtCodCliente.Text));
                _SaldoCartaoTemporario = Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * PontosCartao;
                ctl_saldo_cartao_fidelidade.Text = _SaldoCartaoTemporario.ToString("##,##0.00");
                // The raw point count goes into its own label next to the money value computed
                // above.
                ctl_cartao_fidelidade_pontos.Text = PontosCartao.ToString();
            }
        }
        /// <summary>
        /// Prints the fixed text "Teste" through a throwaway PrintDocument on the system's default
        /// printer, with no printer name set.
        /// </summary>
        private void testeimpressao()
        {


            string ConteudoImprimir = "Teste";

            PrintDocument printDocument = new PrintDocument();

            // The lambda draws the text inside a rectangle the size of the default page's
            // printable area, so longer text would wrap within the page instead of running off it.
            printDocument.PrintPage += new PrintPageEventHandler((sender1, e1) => e1.Graphics.DrawString(ConteudoImprimir, new Font("Times New Roman", 12), new SolidBrush(Color.Black), new RectangleF(0, 0, printDocument.DefaultPageSettings.PrintableArea.Width, printDocument.DefaultPageSettings.PrintableArea.Height)));

            try
            {
                // Print runs synchronously and raises PrintPage from inside this call, so the
                // message box appears only after the page has been sent.
                printDocument.Print();
                MessageBox.Show("Após impressão 02");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ApagaPromocaoComboTemp    " + ex.Message);
                // The failure is logged first and then rethrown wrapped, with the original as the
                // inner exception, so the caller still sees it.
                throw new Exception("Exception Occured While Printing", ex);
            }
        }
        private void txtFormaPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Pressing Enter in the NSU box runs the same handler as button1, passing null sender and
        /// event args, so button1_Click must not read either one.
        /// </summary>
        private void txtNsu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                button1_Click(null, null);
            }
        }
        /// <summary>
        /// Change is recalculated on every edit of the amount paid, so the change display follows
        /// each keystroke.
        /// </summary>
        private void txtValorPago_TextChanged(object sender, EventArgs e)
        {
            CalculaTROCO();
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void label70_Click(object sender, EventArgs e)
        {
        }
        private void label62_Click(object sender, EventArgs e)
        {
        }
        private void txtContaBancaria_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void label61_Click(object sender, EventArgs e)
        {
        }
        private void btnDanfe_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any non-empty bank code, including a partial one typed mid-entry, is passed to
        /// buscaBanco right away.
        /// </summary>
        private void txtCodBanco_TextChanged(object sender, EventArgs e)
        {
            if (txtCodBanco.Text != "")
            {
                buscaBanco(txtCodBanco.Text);
            }
        }
        private void txtValorPago_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void txtBanco_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows the combo's selected index as a number, which is -1 when nothing is selected.
        /// </summary>
        private void txtBanco_Click(object sender, EventArgs e)
        {
            MessageBox.Show(txtBanco.SelectedIndex.ToString());
        }
        //PROCEDURE PARA IMPRIMIR COMPROVANTE DE RECEBIMENTO DE CONTAS A RECEBER
        private void ImprimeRecebimento()
        {
            // Any exception raised while setting up or printing ends up in the catch below as a
            // message box and is not rethrown, so the caller carries on as if printing finished.
            try
            {
                // The copy count is 2 only when the second-copy setting is exactly "S". Any other
                // value, including lowercase or empty, gives a single copy.
                int _TotalImpressao = 1;
                if (POJOS.ConfiguracaoSistema.imprimir_comprovante_debito_segunda_via == "S")
                {
                    _TotalImpressao = 2;
                }
                else
                {
                    _TotalImpressao = 1;
                }

                // With the chooser setting on, the operator is asked first. The default button is
                // No, so pressing Enter skips the chooser and prints to the configured printer.
                if (POJOS.ConfiguracaoSistema.escolher_impressora_comprovante_debito == "S")
                {
                    //PERGUNTA SE DESEJA ESCOLHER UMA IMPRESSORA


                    if (MessageBox.Show("Deseja escolher uma impressora para Imprimir o Comprovante de Débito ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {

                        // The dialog is limited to picking a printer: page ranges, selection,
                        // print-to-file, help and network browsing are all turned off.
                        PrintDialog pdRelatorios = new PrintDialog();
                        pdRelatorios.AllowCurrentPage = false;
                        pdRelatorios.AllowPrintToFile = false;
                        pdRelatorios.AllowSelection = false;
                        pdRelatorios.AllowSomePages = false;
                        pdRelatorios.PrintToFile = false;
                        pdRelatorios.ShowHelp = false;
                        pdRelatorios.ShowNetwork = false;

                        // Cancelling the printer dialog leaves the method before any copy is
                        // printed.
                        if (pdRelatorios.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            return;

                        // Each copy gets a new PrintDocument aimed at the chosen printer's name.
                        for (int aux = 0; aux < _TotalImpressao; aux++)
                        {
                            // The paging fields are reset before each copy because
                            // pdRelatorios_PrintPage draws the receipt only when PaginaAtual
                            // becomes 1. Without the reset, the second copy would come out blank.
                            UltimoItem = 0;
                            PaginaAtual = 0;
                            NovaImpressao = 0;

                            oPrintDocument = new PrintDocument();
                            oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_PrintPage);
                            oPrintDocument.PrinterSettings.PrinterName = pdRelatorios.PrinterSettings.PrinterName;
                            oPrintDocument.Print();
                            oPrintDocument.Dispose();
                        }
                    }
                    else
                    {
                        // When the operator declines to choose, the copies go to the register's
                        // configured default printer through the oPrintDocument field.
                        for (int aux = 0; aux < _TotalImpressao; aux++)
                        {
                            UltimoItem = 0;
                            PaginaAtual = 0;
                            NovaImpressao = 0;
                            oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                            oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_PrintPage);
                            oPrintDocument.Print();
                            oPrintDocument.Dispose();
                        }
                    }
                }
                else
                {
                    // With the chooser setting off, each copy is built the same way as above but
                    // always goes to the configured default printer.
                    for (int aux = 0; aux < _TotalImpressao; aux++)
                    {
                        UltimoItem = 0;
                        PaginaAtual = 0;
                        NovaImpressao = 0;

                        oPrintDocument = new PrintDocument();
                        oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_PrintPage);
                        oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                        oPrintDocument.Print();
                        oPrintDocument.Dispose();
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions thrown from Print, including those raised while drawing the page, are
                // shown to the operator here and then swallowed.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Draws the debit receipt (header, operator, sale identifiers, credit values, installment
        /// list and signature block) on the first page of a job. On later pages it draws nothing
        /// and only decides whether to ask for another page.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float lineHeight = 0;
            float yPos = 0;
            int PaginacaoImpressao = 0;
            float _LeftMargin = 5;

            Pen blackPen = new Pen(Color.Black, 1);
            System.Drawing.Font PrintFont = null;
            System.Drawing.Font PrintFontTitulo = null;
            System.Drawing.Font PrintFontItem = null;
            PrintFont = new Font("Consolas", 9, FontStyle.Bold);
            Font PrintFontCabecalho = new Font("Consolas", 13, FontStyle.Bold);
            PrintFontTitulo = new Font("Consolas", 12, FontStyle.Bold);
            Font PrintFontRegras = new Font("Consolas", 8);
            PrintFontItem = new Font("Consolas", 9);


            // StrRight uses Far on both axes, so a string drawn at a point has its bottom-right
            // corner there. The amounts below rely on this to line up with their labels.
            System.Drawing.StringFormat StrRight = new System.Drawing.StringFormat();
            StrRight.Alignment = StringAlignment.Far;
            StrRight.LineAlignment = StringAlignment.Far;
            System.Drawing.StringFormat StrCenter = new System.Drawing.StringFormat();
            StrCenter.Alignment = StringAlignment.Center;
            StrCenter.LineAlignment = StringAlignment.Center;
            // The customer line combines the stored customer id with the name label text, for
            // example "15-MARIA".
            string _cliente = this.IdCliente.ToString() + "-" + this.lblNome.Text;
            string _NumeroNota = this.NumeroNota.ToString() + "    SÉRIE: " + POJOS.ConfigFrenteCaixa.SerieNfce;
            string _DataHorario = UteisForms.DataServidor().ToString();
            string _ValorTotal = this.lblTotalPagar.Text;

            string _Operador = "Operador:" + POJOS.ConfigFrenteCaixa.NomeOperador + "    TURNO: " + POJOS.ConfigFrenteCaixa.Turno;

            PaginacaoImpressao = 0;
            // PaginaAtual is a form field and is not reset here. The print routine must zero it
            // before Print, or this test never matches 1 and nothing is drawn.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                // Lines start 15 units from the top and advance 15 units each, or 20 after a
                // title. PaginacaoImpressao counts the lines drawn for the page-fit check at the
                // end.
                yPos = 15;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, PrintFontTitulo, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Bairro, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                // The operator and shift line is indented 100 units, while the other lines start
                // at 9 (margin 5 plus 4).
                e.Graphics.DrawString(_Operador, PrintFontItem, Brushes.Black, _LeftMargin + 100, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                // The title uses the larger bold font, so the next line moves 20 units instead of
                // 15.
                e.Graphics.DrawString("COMPROVANTE DE DÉBITO", PrintFontTitulo, Brushes.Black, _LeftMargin + 14, yPos, new StringFormat());
                yPos = yPos + 20;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Nome: " + _cliente, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("Data/Hora...: " + UteisForms.DataServidor().ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Pré-Venda...: " + this.IdPreVenda.ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Id Nota.....: " + this.IdNfsaida.ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Nº Nota.....: " + _NumeroNota, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Valor Nota .: " + _ValorTotal, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Lim.Credito ..: ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                // yPos has already moved down by 15. Because StrRight anchors the text's
                // bottom-right corner at this point, the amount ends right-aligned at x 209 on the
                // same line as the label above.
                e.Graphics.DrawString(Convert.ToDecimal(this.Limite).ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 204, yPos, StrRight);

                e.Graphics.DrawString("Valor Debito .: ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString(Convert.ToDecimal(this.ValorDebito).ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 204, yPos, StrRight);
                //mostra o saldo do cliente na crediario
                if (POJOS.ConfiguracaoSistema.imprimir_saldo_comprovante_debito == "S")
                {
                    // Printed only when the balance setting is "S". Used balance adds this debit
                    // to SaldoUsado, and remaining balance subtracts it from SaldoDisponivel. For
                    // example, used 200 and available 800 with a 50 debit prints 250.00 and
                    // 750.00.
                    e.Graphics.DrawString("Saldo Usado ..: ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    PaginacaoImpressao++;
                    e.Graphics.DrawString(Convert.ToDecimal(this.SaldoUsado + Convert.ToDecimal(this.ValorDebito)).ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 204, yPos, StrRight);

                    e.Graphics.DrawString("Saldo Restante: ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    PaginacaoImpressao++;
                    // This amount uses the same bottom-right anchoring, so it sits on the "Saldo
                    // Restante" line. Then yPos moves on again, so the block takes one extra line
                    // step.
                    e.Graphics.DrawString(Convert.ToDecimal(this.SaldoDisponivel - Convert.ToDecimal(this.ValorDebito)).ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 204, yPos, StrRight);
                    yPos = yPos + 15;
                    PaginacaoImpressao++;
                }

                e.Graphics.DrawString(new string('-', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("*****  F A T U R A S       *****", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("PARC  VENCIMENTO          VALOR", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                int _TotalParcelas = 0;
                // One line per row in gridFatura, numbered from 1. An empty grid prints only the
                // headings and a quantity of 0.
                for (int x = 0; x <= gridFatura.Rows.Count - 1; x++)
                {
                    _TotalParcelas++;
                    // Column 10 is read as the due date and column 14 as the amount, both
                    // converted from their string form. A null cell makes ToString throw and stops
                    // the page.
                    DateTime _dt_vencimento = Convert.ToDateTime(this.gridFatura.Rows[x].Cells[10].Value.ToString());
                    decimal _valor = Convert.ToDecimal(this.gridFatura.Rows[x].Cells[14].Value.ToString());

                    // The installment number is padded to 3 characters. PadRight(5) only changes a
                    // date string shorter than five characters.
                    e.Graphics.DrawString(_TotalParcelas.ToString().PadRight(3, ' ') + "   " + _dt_vencimento.ToShortDateString().PadRight(5, ' ') + "            " + _valor.ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    PaginacaoImpressao++;
                }

                e.Graphics.DrawString("Qte. Parcelas: " + _TotalParcelas.ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                // The 50-unit jump leaves blank space above the signature line.
                yPos = yPos + 50;
                PaginacaoImpressao++;

                e.Graphics.DrawString("___________________________________ ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString(_cliente, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("Ass.:", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("-----------------------------------------", PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

            }
            else
            {
                // Pages after the first draw nothing and count a single line, so the fit check
                // below only asks for another page when fewer than three lines fit.
                PaginacaoImpressao++;
            }

            // Despite its name, lineHeight holds how many item-font lines fit in the margin
            // height. For example, a 900-unit margin with a 14-unit font height gives 64.29, which
            // Convert.ToInt32 rounds to 64.
            lineHeight = Convert.ToInt32(e.MarginBounds.Height / PrintFontItem.GetHeight(e.Graphics));
            // Another page is requested when the counted lines plus two exceed that capacity. For
            // example, 35 lines with 30 fitting asks for a second page, and that page draws
            // nothing.
            if (PaginacaoImpressao + 2 > lineHeight)
            {
                e.HasMorePages = true;
            }


        }

        /// <summary>
        /// Prints the store-credit receipt once on the register's default printer through the
        /// oPrintDocument field. Because the handler draws only when PaginaAtual becomes 1, the
        /// field must be zero before this is called.
        /// </summary>
        private void ImprimeValeCredito()
        {
            try
            {
                // The handler is added to the field's PrintPage event on each call.
                oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_ValeCredito);
                oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Draws the store-credit receipt. It has the same header, identifiers and signature block
        /// as the debit receipt, plus the store-credit amount used and the balance left, with the
        /// same single-page drawing rule and page-fit check.
        /// </summary>
        private void pdRelatorios_ValeCredito(object sender, PrintPageEventArgs e)
        {
            float lineHeight = 0;
            float yPos = 0;
            int PaginacaoImpressao = 0;
            float _LeftMargin = 5;

            Pen blackPen = new Pen(Color.Black, 1);
            System.Drawing.Font PrintFont = null;
            System.Drawing.Font PrintFontTitulo = null;
            System.Drawing.Font PrintFontItem = null;
            PrintFont = new Font("Consolas", 9, FontStyle.Bold);
            Font PrintFontCabecalho = new Font("Consolas", 13, FontStyle.Bold);
            PrintFontTitulo = new Font("Consolas", 12, FontStyle.Bold);
            Font PrintFontRegras = new Font("Consolas", 8);
            PrintFontItem = new Font("Consolas", 9);


            System.Drawing.StringFormat StrRight = new System.Drawing.StringFormat();
            StrRight.Alignment = StringAlignment.Far;
            StrRight.LineAlignment = StringAlignment.Far;
            System.Drawing.StringFormat StrCenter = new System.Drawing.StringFormat();
            StrCenter.Alignment = StringAlignment.Center;
            StrCenter.LineAlignment = StringAlignment.Center;
            string _cliente = this.IdCliente.ToString() + "-" + this.lblNome.Text;
            string _NumeroNota = this.NumeroNota.ToString() + "    SÉRIE: " + POJOS.ConfigFrenteCaixa.SerieNfce;
            string _DataHorario = UteisForms.DataServidor().ToString();
            string _ValorTotal = this.lblTotalPagar.Text;

            string _Operador = "Operador:" + POJOS.ConfigFrenteCaixa.NomeOperador + "    TURNO: " + POJOS.ConfigFrenteCaixa.Turno;

            PaginacaoImpressao = 0;
            // The same page counter as the debit receipt. The receipt is drawn only when this
            // increment brings it to 1.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPos = 15;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, PrintFontTitulo, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Bairro, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(_Operador, PrintFontItem, Brushes.Black, _LeftMargin + 100, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                // Two titles in a row, each followed by a 20-unit step.
                e.Graphics.DrawString("COMPROVANTE DE DÉBITO", PrintFontTitulo, Brushes.Black, _LeftMargin + 14, yPos, new StringFormat());
                yPos = yPos + 20;
                PaginacaoImpressao++;

                //imprime vale credito
                e.Graphics.DrawString("** VALE CRÉDITO ** ", PrintFontTitulo, Brushes.Black, _LeftMargin + 14, yPos, new StringFormat());
                yPos = yPos + 20;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('=', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Nome: " + _cliente, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("Data/Hora...: " + UteisForms.DataServidor().ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Pré-Venda...: " + this.IdPreVenda.ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Id Nota.....: " + this.IdNfsaida.ToString(), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Nº Nota.....: " + _NumeroNota, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString("Valor Nota .: " + _ValorTotal, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                // The amount is parsed back from the store-credit text box with the current
                // culture. Empty or non-numeric text throws here, and ImprimeValeCredito's catch
                // reports it.
                e.Graphics.DrawString("Valor Debito: " + Convert.ToDecimal(this.ctl_valor_vale_credito.Text).ToString("###,##0.00"), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                decimal _SaldoTemp = 0;
                // The balance printed is the customer's store-credit balance label minus the
                // amount used now. For example, 150.00 minus 40.00 prints 110.00. Both labels are
                // parsed with the current culture, which accepts the group separators the
                // "##,##0.00" format put there.
                _SaldoTemp = Convert.ToDecimal(ctl_saldo_vale_credito.Text) - Convert.ToDecimal(ctl_valor_vale_credito.Text);
                e.Graphics.DrawString("Saldo Vale Credito:" + _SaldoTemp.ToString("N2"), PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

                e.Graphics.DrawString(new string('-', 47), PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                // The separator is followed by a 50-unit gap to leave space above the signature
                // line.
                yPos = yPos + 50;
                PaginacaoImpressao++;

                e.Graphics.DrawString("___________________________________ ", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString(_cliente, PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("Ass.:", PrintFont, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;
                e.Graphics.DrawString("-----------------------------------------", PrintFontItem, Brushes.Black, _LeftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                PaginacaoImpressao++;

            }
            else
            {

                PaginacaoImpressao++;
            }

            // Same page-fit rule as the debit receipt: the lines that fit are rounded to an
            // integer, and another page is requested only when the count plus two exceeds them.
            lineHeight = Convert.ToInt32(e.MarginBounds.Height / PrintFontItem.GetHeight(e.Graphics));
            if (PaginacaoImpressao + 2 > lineHeight)
            {
                e.HasMorePages = true;
            }


        }
        /// <summary>
        /// Enter is turned into a Tab keystroke, so the operator can move through the cheque fields
        /// with Enter in tab order.
        /// </summary>
        private void txtCodEmitente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }

        }
        private void txtEmitente_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the issuer search.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaEmitente();
            }
            // Enter opens the search only while no issuer code has been filled in. Otherwise Enter
            // does nothing in this box.
            if (e.KeyCode == Keys.Return && txtCodEmitente.Text == "")
            {
                carregaPesquisaEmitente();
            }
        }
        /// <summary>
        /// Same Enter-to-Tab behaviour as the issuer code box.
        /// </summary>
        private void txtCodBanco_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void txtAgencia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void txtContaEmitente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Builds and opens the search dialog used to pick a cheque issuer, seeded with whatever is
        /// typed in the issuer box.
        /// </summary>
        private void carregaPesquisaEmitente()
        {
            // Maps each search caption the dialog shows to the SQL column it filters on, such as
            // "Nome" to P.nome_pessoa.
            Hashtable _ht = new Hashtable();
            _ht.Add("Código", "P.pessoa_id");
            _ht.Add("Cód. Ant.", "P.codigo_migracao");
            _ht.Add("Nome", "P.nome_pessoa");
            _ht.Add("Razão Social", "P.razao_social");
            _ht.Add("CPF|CNPJ", "PD.cpfcnpj");

            // Adds one descriptor per visible column to the al_colunasPesquisa field with width
            // and caption, in grid order. The other format options are left empty.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Ant.";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string _comandoSql = "";
            // Lists people joined to their document record and keeps only those flagged
            // tipo_emitente = 'S'. The NOLOCK hint reads the pessoa table without waiting on its
            // locks.
            _comandoSql = "SELECT P.pessoa_id  , P.codigo_migracao , P.nome_pessoa , P.razao_social , PD.cpfcnpj" +
                " FROM pessoa P (NOLOCK) " +
                "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_emitente = 'S' " +
            " ";
            // The dialog gets this form's name, the caption-to-column map, the typed text, the
            // column list and the query. The control name "txtCodEmitente" and type "TextBox" are
            // among its arguments.
            FrmPesquisaPadrao ofrmp = new FrmPesquisaPadrao("FrmFechamentoCupom", "detalhe", _ht, txtEmitente.Text,
                "Código", "pessoa", "Dados", "tabFormaPagamento", "FormaPagamento", "tabChequeProrio", "", "groupBox1", "txtCodEmitente", "TextBox", this.al_colunasPesquisa, _comandoSql, "Razão Social", "P.nome_pessoa", 0, "R", "");
            // ShowDialog blocks until the search window closes, so the focus change below happens
            // afterwards.
            ofrmp.ShowDialog();
            // Focus goes back to the issuer code box after the search closes.
            this.txtCodEmitente.Focus();
        }
        private void txtVencimentoCheque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void txtValorCheque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void txtDepartamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void txtNumeroCheque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void timerTEF_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Asks the database whether the pre-sale already has an invoice. Returns false when a
        /// record with a positive nf_saida_id is found, true when none is found or its id is 0, and
        /// false after showing the error if the lookup throws.
        /// </summary>
        private bool LocalizarPreVenda(int _idPV)
        {
            try
            {
                int _id = _idPV;
                int _id_localizar = 0;

                // The connection is opened for this lookup only and closed by the using block,
                // even when the DAO throws.
                using (SqlConnection _database_connection = new ConexaoSql().Open())
                {
                    NfSaida _nf_saida_pojo = new NfSaidaDAO(_database_connection).LocalizarPreVenda(_id);
                    if (_nf_saida_pojo != null)
                    {
                        _id_localizar = _nf_saida_pojo.nf_saida_id;
                        //se configurado para não importar vendedor
                        if (POJOS.ConfiguracaoSistema.importar_pre_venda_fechada == "N")
                        {
                            POJOS.ConfigFrenteCaixa.IdVendedor = _nf_saida_pojo.vendedor_id;
                        }

                    }
                    else
                    {
                        _id_localizar = 0;
                    }
                }
                // A positive id means a record was found, which is reported as false.
                if (_id_localizar > 0)
                {
                    //encontrou
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failure is shown to the operator and reported as false, the same result as a
                // found record.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

        }
        /// <summary>
        /// Prints the delivery-copy note once per unit in ctl_copia_entrega. A value of 0 prints
        /// nothing, and fractional values round up through the less-than comparison.
        /// </summary>
        private void ImprimeNota()
        {
            try
            {
                for (int aux = 0; aux < ctl_copia_entrega.Value; aux++)
                {
                    // Paging fields are reset and a new document is built for each copy so every
                    // copy starts from the first page.
                    UltimoItem = 0;
                    PaginaAtual = 0;
                    NovaImpressao = 0;
                    oPrintDocument2 = new PrintDocument();
                    oPrintDocument2.PrintPage += new PrintPageEventHandler(this.pdRelatorios_nota);
                    oPrintDocument2.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                    oPrintDocument2.Print();
                    oPrintDocument2.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Print failures are written to the message log and shown. They are not rethrown,
                // so the remaining copies in the loop are skipped.
                UteisForms.ArquivoLog(ArquivoMensagem, "ImprimeCancelamento    " + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Prints the note once through the oPrintDocument3 field on the default printer, attaching
        /// pdRelatorios_nota on each call and disposing the document afterwards.
        /// </summary>
        private void ImprimeNota2()
        {
            try
            {
                this.oPrintDocument3.PrintPage += new PrintPageEventHandler(this.pdRelatorios_nota);
                oPrintDocument3.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument3.Print();
                oPrintDocument3.Dispose();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ImprimeCancelamento    " + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

    }
}
