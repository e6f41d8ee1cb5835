/*
 * Prints a shift-closing report for a receipt-width printer. ImprimeFechamento copies its
 * arguments into static fields, creates a PrintDocument, attaches pdRelatorios_PrintPage, and
 * prints either to a named printer or to one picked in a PrintDialog; the handler then draws
 * everything from those fields. The handler prints a company header, shift data, payment-method
 * and cash summaries with a derived net total, signature lines, and optional receipts, withdrawals
 * and extra sections. The longer overload sets _secoes for the duration of one print and clears it
 * afterwards. All state is static and shared, so each call overwrites the previous one, and two
 * prints must not overlap.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace UTEIS
{
    /// <summary>
    /// Static fields hold one report's data between the public entry point and the PrintPage
    /// handler. They stay set after printing until the next call replaces them.
    /// </summary>
    public static class ImprimeFechamentoTurno
    {
        /// <summary>
        /// Replaced on every call, so the PrintPage handler is attached to a fresh document each
        /// time and handlers never pile up on one instance.
        /// </summary>
        static PrintDocument oPrintDocument = null;
        static int paginaAtual = 1;
        static string _portaImpressora = "";
        static string _terminal = "";
        static string _dataMovimento = "";
        static string _horaAbertura = "";
        static decimal _TotalCaixa = 0m;
        static decimal _TotalCaixaForma = 0m;
        static decimal _TotalCancelamento = 0m;
        static decimal _TotalDesconto = 0m;
        static decimal _TotalAcrescimo = 0m;
        static decimal _valorSangria = 0;

        static string _OperadorId = "";
        static string _OperadorNome = "";
        static string _TurnoId = "";
        static string _TurnoNome = "";
        static string _dataEncerramento = "";
        static string _horaEncerramento = "";

        static DataGridView _gridCaixa = null;
        static DataGridView _gridFormaPagamento = null;
        static DataTable _LeitorRecebimento = null;
        static DataTable _LeitorSangriaSuprimento = null;

        /// <summary>
        /// Stores every argument in the matching static field, including references to the two
        /// grids and two tables, which are read later while the page is drawn. An empty
        /// portaImpressora shows a print dialog; any other value is used as the printer name.
        /// </summary>
        public static void ImprimeFechamento(
            string portaImpressora,
            string terminal,
            string dataMovimento,
            string horaAbertura,
            string OperadorId,
            string OperadorNome,
            string TurnoId,
            string TurnoNome,
            string dataEncerramento,
            string horaEncerramento,
            System.Windows.Forms.DataGridView gridCaixa,
            System.Windows.Forms.DataGridView gridFormaPagamento,
            System.Data.DataTable LeitorRecebimento,
            System.Data.DataTable LeitorSangriaSuprimento,
            decimal TotalCaixa,
            decimal TotalCaixaForma,
            decimal TotalCancelamento,
            decimal TotalDesconto,
            decimal TotalAcrescimeto,
            decimal valorSangria
        )
        {
            try
            {
                oPrintDocument = new PrintDocument();

                _portaImpressora = portaImpressora;
                _terminal = terminal;
                _dataMovimento = dataMovimento;
                _horaAbertura = horaAbertura;
                _OperadorId = OperadorId;
                _OperadorNome = OperadorNome;
                _TurnoId = TurnoId;
                _TurnoNome = TurnoNome;
                _horaEncerramento = horaEncerramento;
                _dataEncerramento = dataEncerramento;

                _gridCaixa = gridCaixa;
                _gridFormaPagamento = gridFormaPagamento;
                _LeitorRecebimento = LeitorRecebimento;
                _LeitorSangriaSuprimento = LeitorSangriaSuprimento;

                _TotalCaixa = TotalCaixa;
                _TotalCaixaForma = TotalCaixaForma;
                _TotalCancelamento = TotalCancelamento;

                _TotalDesconto = TotalDesconto;
                _TotalAcrescimo = TotalAcrescimeto;
                _valorSangria = valorSangria;

                // With a dialog, the handler is attached and Print runs only when the user
                // confirms. Cancel prints nothing and raises no error. Because the dialog is bound
                // to oPrintDocument, the printer chosen there is written into the document's
                // settings.
                if (_portaImpressora == "")
                {
                    PrintDialog dlgSettings = new PrintDialog();
                    dlgSettings.Document = oPrintDocument;

                    if (dlgSettings.ShowDialog() == DialogResult.OK)
                    {
                        oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                        oPrintDocument.Print();
                    }
                }
                else
                {
                    // No dialog here: the printer name is set directly and printing starts at
                    // once.
                    oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                    oPrintDocument.PrinterSettings.PrinterName = _portaImpressora;
                    oPrintDocument.Print();

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// _secoes and _titulosSecoes are parallel by index: the table at position t prints under
        /// the title at position t. Empty by default, so the shorter overload prints no extra
        /// sections.
        /// </summary>
        static DataTable[] _secoes = new DataTable[0];
        static readonly string[] _titulosSecoes = { "CANCELAMENTOS", "CONFERENCIA", "VENDAS CONTAS", "VENDAS GARCOM", "VENDAS GRUPO", "VENDAS PRODUTO" };

        /// <summary>
        /// The same report followed by the shift's cancellations, count and sales by account, waiter, group and
        /// product, one line per row (the self-checkout's shift closing).
        /// </summary>
        public static void ImprimeFechamento(string portaImpressora, string terminal, string dataMovimento, string horaAbertura,
            string OperadorId, string OperadorNome, string TurnoId, string TurnoNome, string dataEncerramento, string horaEncerramento,
            DataGridView gridCaixa, DataGridView gridFormaPagamento, DataTable LeitorRecebimento, DataTable LeitorSangriaSuprimento,
            decimal TotalCaixa, decimal TotalCaixaForma, decimal TotalCancelamento, decimal TotalDesconto, decimal TotalAcrescimeto, decimal valorSangria,
            DataTable LeitorCancelamento, DataTable LeitorConferenciaTurno, DataTable LeitorVendasContas, DataTable LeitorVendasGarcom,
            DataTable LeitorVendasGrupo, DataTable LeitorVendasProduto)
        {
            // Array order must match _titulosSecoes. The finally block restores the empty array
            // even when printing throws, so a later 20-argument call does not reprint these
            // tables.
            _secoes = new[] { LeitorCancelamento, LeitorConferenciaTurno, LeitorVendasContas, LeitorVendasGarcom, LeitorVendasGrupo, LeitorVendasProduto };
            try
            {
                ImprimeFechamento(portaImpressora, terminal, dataMovimento, horaAbertura, OperadorId, OperadorNome, TurnoId, TurnoNome, dataEncerramento,
                    horaEncerramento, gridCaixa, gridFormaPagamento, LeitorRecebimento, LeitorSangriaSuprimento, TotalCaixa, TotalCaixaForma,
                    TotalCancelamento, TotalDesconto, TotalAcrescimeto, valorSangria);
            }
            finally { _secoes = new DataTable[0]; }
        }

        /// <summary>
        /// Draws the whole report top to bottom on one page. tamanho_linha_yPosition is the running
        /// vertical position. Most lines advance it by 15, title gaps by 10 or 20, and signature
        /// gaps by 40. Left text starts at x = 9 (5 + 4). Consolas is monospaced, so padding with
        /// spaces lines up columns.
        /// </summary>
        static void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float TotalLinhas = 0;
            float tamanho_linha_yPosition = 0;
            int cont_linhas = 0;
            float linha_margem_esq = 5;

            int Right = e.MarginBounds.Right;
            int Bottom = e.MarginBounds.Bottom;

            Pen p = new Pen(Color.Black, 1);
           
            Font fonte_titulo = null;
            Font fonte_titulo2 = null;
            Font fonte_grande = null;
            Font fonte10 = null;
            Font fonte = null;

            fonte_titulo = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            fonte_titulo2 = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);
            fonte_grande = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);
            fonte10 = new System.Drawing.Font("Consolas", 8);
            fonte = new System.Drawing.Font("Consolas", 9);

            // Far/Far alignment makes the drawing point the bottom-right corner of the text.
            // Amounts are drawn after y has already moved down 15, so they sit on the same printed
            // row as the label drawn just before the move.
            StringFormat SFormatDireita = new StringFormat();
            SFormatDireita.Alignment = StringAlignment.Far;
            SFormatDireita.LineAlignment = StringAlignment.Far;

            // Centre/Centre places the text's middle on the point. Titles at x = 130 are therefore
            // centred on the receipt width.
            StringFormat SFormatCenter = new StringFormat();
            SFormatCenter.Alignment = StringAlignment.Center;
            SFormatCenter.LineAlignment = StringAlignment.Center;

            cont_linhas = 0;
            tamanho_linha_yPosition = 20;

            // Header fields come from static UteisEmpresa properties, each on its own 15-unit row.
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonte_grande, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(UteisEmpresa.Bairro, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());

            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            // 47 characters of the 9-point monospaced font form the full-width separator used
            // throughout the report.
            e.Graphics.DrawString(new string('=', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 20;

            e.Graphics.DrawString("FECHAMENTO DE TURNO", fonte_titulo2, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);
            tamanho_linha_yPosition = tamanho_linha_yPosition + 10;

            e.Graphics.DrawString("TERMINAL..... : " + _terminal, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("DATA MOV..... : " + _dataMovimento, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("HORA ABERTURA.: " + _horaAbertura, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("HORA ENC......: " + _horaEncerramento, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            // This printed date is read from UteisForms.DataServidor(), not from
            // _dataEncerramento. It uses the first ten characters of that value's
            // culture-dependent ToString().
            e.Graphics.DrawString("DATA ENC......: " + UteisForms.DataServidor().ToString().Substring(0, 10), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            e.Graphics.DrawString("TURNO... .... : " + _TurnoId + " - " + _TurnoNome, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            e.Graphics.DrawString("OPERADOR..... : " + _OperadorId + " - " + _OperadorNome, fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            e.Graphics.DrawString(new string('=', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 20;

            e.Graphics.DrawString("RESUMO DE FORMAS PAGTO", fonte_titulo2, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            decimal TotalLiquido = 0m;
            decimal vTotalRecebido = 0;
            decimal vvalorRecebido = 0;
            decimal vvalorOutros = 0;

            decimal vTotalSaidas = 0;
            decimal vTotalEntradas = 0;
            decimal vTotalCancelamentos = 0;

            // Each payment row uses these cells: 0 is the name, 1 sales, 2 receipts, 3 other
            // amounts. Convert.ToDecimal turns a null cell value into 0. Only cells 1 and 2 are
            // printed, while cell 3 counts toward the net total. With no rows, only the TOTAL
            // block below is drawn.
            if (_gridFormaPagamento.RowCount > 0)
            {
                e.Graphics.DrawString("FORMA PAGTO", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                e.Graphics.DrawString("VENDAS", fonte_titulo, Brushes.Black, linha_margem_esq + 210, tamanho_linha_yPosition, SFormatDireita);
                e.Graphics.DrawString("RECBTOS", fonte_titulo, Brushes.Black, linha_margem_esq + 280, tamanho_linha_yPosition, SFormatDireita);
                for (int i = 0; i <= _gridFormaPagamento.Rows.Count - 1; i++)
                {
                    decimal vvalorVenda = System.Convert.ToDecimal(_gridFormaPagamento.Rows[i].Cells[1].Value);
                    vvalorRecebido = System.Convert.ToDecimal(_gridFormaPagamento.Rows[i].Cells[2].Value);
                    vvalorOutros = System.Convert.ToDecimal(_gridFormaPagamento.Rows[i].Cells[3].Value);

                    // A row counts toward TotalLiquido only if its name is longer than 5
                    // characters and starts with "DINHE" or "CHEQU". For a row "DINHEIRO" with
                    // 100, 20 and 5, TotalLiquido grows by 125. A row "CARTAO" adds nothing.
                    if (_gridFormaPagamento.Rows[i].Cells[0].Value.ToString().Length > 5)
                    {
                        if (_gridFormaPagamento.Rows[i].Cells[0].Value.ToString().Substring(0, 5) == "DINHE"
                            || _gridFormaPagamento.Rows[i].Cells[0].Value.ToString().Substring(0, 5) == "CHEQU")
                        {
                            TotalLiquido += vvalorVenda + vvalorRecebido + vvalorOutros;
                        }
                    }
                    e.Graphics.DrawString(_gridFormaPagamento.Rows[i].Cells[0].Value.ToString(), fonte10, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

                    e.Graphics.DrawString(vvalorVenda.ToString("######,##0.00"), fonte10, Brushes.Black, linha_margem_esq + 210, tamanho_linha_yPosition, SFormatDireita);
                    e.Graphics.DrawString(vvalorRecebido.ToString("######,##0.00"), fonte10, Brushes.Black, linha_margem_esq + 280, tamanho_linha_yPosition, SFormatDireita);
                    // The receipts total is summed from the grid rows. The sales total printed
                    // below is the _TotalCaixaForma value passed in, not a sum of cell 1.
                    vTotalRecebido += vvalorRecebido;
                }               
            }
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("TOTAL :", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            e.Graphics.DrawString("_________", fonte, Brushes.Black, linha_margem_esq + 210, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("_________", fonte, Brushes.Black, linha_margem_esq + 280, tamanho_linha_yPosition, SFormatDireita);
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(vTotalRecebido.ToString("###,##0.00"), fonte_titulo, Brushes.Black, linha_margem_esq + 280, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString(_TotalCaixaForma.ToString("###,##0.00"), fonte_titulo, Brushes.Black, linha_margem_esq + 210, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString(new string('=', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 20;

            e.Graphics.DrawString("RESUMO DO CAIXA", fonte_titulo2, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);
            tamanho_linha_yPosition = tamanho_linha_yPosition + 10;

            vTotalSaidas = 0;
            vTotalEntradas = 0;

            // Cash rows use cell 0 for the description and cell 1 for a signed value. A positive
            // value counts as an inflow. Zero or negative counts as an outflow, so vTotalSaidas is
            // a negative sum.
            if (_gridCaixa.RowCount > 0)
            {
                for (int i = 0; i <= _gridCaixa.Rows.Count - 1; i++)
                {
                    decimal vvalor = System.Convert.ToDecimal(_gridCaixa.Rows[i].Cells[1].Value);
                    e.Graphics.DrawString(_gridCaixa.Rows[i].Cells[0].Value.ToString().PadRight(30, ' '), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    e.Graphics.DrawString(vvalor.ToString("######,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);

                    if (vvalor > 0)
                    {
                        vTotalEntradas += vvalor;
                        // A positive row adds to the net total unless its description starts with
                        // "VENDA" or "RECEB". Sales and receipts are already counted through the
                        // payment grid. The length check allows the 5-character Substring.
                        if (_gridCaixa.Rows[i].Cells[0].Value.ToString().Length > 4
                            && _gridCaixa.Rows[i].Cells[0].Value.ToString().Substring(0, 5) != "VENDA"
                            && _gridCaixa.Rows[i].Cells[0].Value.ToString().Substring(0, 5) != "RECEB")
                        {
                            TotalLiquido += vvalor;
                        }
                    }
                    else
                    {
                        if (_gridCaixa.Rows[i].Cells[0].Value.ToString().Length > 4
                            && _gridCaixa.Rows[i].Cells[0].Value.ToString().Substring(0, 5) == "DEVOL")
                        {
                            TotalLiquido += vvalor * -1;
                        }
                        vTotalSaidas += vvalor;
                        if (_gridCaixa.Rows[i].Cells[0].Value.ToString().Length > 13
                            && _gridCaixa.Rows[i].Cells[0].Value.ToString().Substring(0, 14) == "CANCELAMENTONF")
                        {
                            TotalLiquido += vvalor * -1;
                        }
                    }
                }
            }

            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("_____________", fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("TOTAL ENTRADAS:", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(vTotalEntradas.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("TOTAL SAIDAS  :", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(vTotalSaidas.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("TOTAL CAIXA   :", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            // TOTAL CAIXA prints the _TotalCaixa value passed in, not entries plus outflows
            // computed above.
            e.Graphics.DrawString(_TotalCaixa.ToString("###,##0.00"), fonte_titulo, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);

            // Worked example: cash and check rows 125, an "AJUSTE" inflow of 100, a "VENDA" inflow
            // of 500 (skipped), an outflow of -80, and a DEVOL of -30. That gives 125 + 100 + 30 -
            // 110 = 145.
            TotalLiquido += vTotalSaidas;
            e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString("TOTAL LIQUIDO :", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(TotalLiquido.ToString("###,##0.00"), fonte_titulo, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("T.LIQ = DINHEIRO+CHEQUE+ENTRADAS-SAIDAS", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(new string('=', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

            e.Graphics.DrawString("CANCELAMENTOS ÍTEM :", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            vTotalCancelamentos = _TotalCancelamento;
            e.Graphics.DrawString(vTotalCancelamentos.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("DESCONTO :", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(_TotalDesconto.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            e.Graphics.DrawString("ACRÉSCIMOS :", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
            e.Graphics.DrawString(_TotalAcrescimo.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);

            // The final withdrawal line appears only for a positive amount. Zero or negative
            // prints nothing.
            if (_valorSangria > 0)
            {
                e.Graphics.DrawString("SANGRIA FINAL:", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 15;

                e.Graphics.DrawString(_valorSangria.ToString("###,##0.00"), fonte, Brushes.Black, linha_margem_esq + 250, tamanho_linha_yPosition, SFormatDireita);
            }
            tamanho_linha_yPosition = tamanho_linha_yPosition + 40;

            e.Graphics.DrawString("________________________________________", fonte, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);

            tamanho_linha_yPosition = tamanho_linha_yPosition + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", fonte, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);

            tamanho_linha_yPosition = tamanho_linha_yPosition + 40;
            e.Graphics.DrawString("________________________________________", fonte, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);

            tamanho_linha_yPosition = tamanho_linha_yPosition + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", fonte, Brushes.Black, linha_margem_esq + 125, tamanho_linha_yPosition, SFormatCenter);

            int avanca;
            avanca = 0;

            // Each iteration only moves y down 20 units. Drawing a single space leaves no mark, so
            // ConfigFrenteCaixa.AvancaLinhas sets the blank gap after the signature lines.
            for (avanca = 0; avanca < POJOS.ConfigFrenteCaixa.AvancaLinhas; avanca++)
            {
                tamanho_linha_yPosition = tamanho_linha_yPosition + 20;
                e.Graphics.DrawString(" ", fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
            }

            // The flag must be exactly "S". When it is set but the table is null, only the closing
            // dashed line and a 40-unit gap are printed.
            if (POJOS.ConfiguracaoSistema.imprimir_recebimento_fechamento == "S")
            {
                if (_LeitorRecebimento != null)
                {
                    e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    cont_linhas++;

                    e.Graphics.DrawString("*****  RECEBIMENTOS        *****", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    cont_linhas++;

                    // Each row needs columns nome_forma_pagamento, valor_movimento and observacao.
                    // The value is turned into text and parsed back with the current culture, so a
                    // DBNull value (empty text) throws FormatException. The name is padded to 11
                    // characters to align amounts, and longer names are not shortened.
                    for (int i = 0; _LeitorRecebimento.Rows.Count > i; i++)
                    {
                        string nsf = _LeitorRecebimento.Rows[i]["nome_forma_pagamento"].ToString();
                        decimal vvalorRecebidoLeitor = System.Convert.ToDecimal(_LeitorRecebimento.Rows[i]["valor_movimento"].ToString());
                        string nobservacao = _LeitorRecebimento.Rows[i]["observacao"].ToString();
                        e.Graphics.DrawString(
                            nsf.PadRight(11, ' ') + ' ' +
                            vvalorRecebidoLeitor.ToString("###,##0.00") + ' ' +
                            nobservacao.ToString(), fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                        tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                        cont_linhas++;
                    }
                }

                e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 40;
                cont_linhas++;
            }
            // Same layout as the receipts block, driven by its own flag. The name and amount here
            // are separated by two spaces instead of one.
            if (POJOS.ConfiguracaoSistema.imprimir_sangria_fechamento == "S")
            {

                if (_LeitorSangriaSuprimento != null)
                {
                    e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    cont_linhas++;

                    e.Graphics.DrawString("*****  S  A N G R I A S   *****", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    cont_linhas++;

                    for (int i = 0; _LeitorSangriaSuprimento.Rows.Count > i; i++)
                    {
                        string nsf = _LeitorSangriaSuprimento.Rows[i]["nome_forma_pagamento"].ToString();
                        decimal vvalorRecebidoLeitor = System.Convert.ToDecimal(_LeitorSangriaSuprimento.Rows[i]["valor_movimento"].ToString());
                        string nobservacao = _LeitorSangriaSuprimento.Rows[i]["observacao"].ToString();
                        e.Graphics.DrawString(
                            nsf.PadRight(11, ' ') + "  " +
                            vvalorRecebidoLeitor.ToString("###,##0.00") + ' ' +
                            nobservacao.ToString(), fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                        tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                        cont_linhas++;

                    }
                }

                e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 40;
                cont_linhas++;
            }

            // Null or empty tables are skipped entirely, with no title. Each row prints as its
            // column values joined by single spaces, in column order, with no padding or number
            // formatting. y keeps growing with no check against the page bottom.
            for (int t = 0; t < _secoes.Length; t++)
            {
                if (_secoes[t] == null || _secoes[t].Rows.Count == 0) continue;
                e.Graphics.DrawString("*****  " + _titulosSecoes[t] + "  *****", fonte_titulo, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                foreach (DataRow linha in _secoes[t].Rows)
                {
                    e.Graphics.DrawString(string.Join(" ", linha.ItemArray), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                    tamanho_linha_yPosition = tamanho_linha_yPosition + 15;
                    cont_linhas++;
                }
                e.Graphics.DrawString(new string('-', 47), fonte, Brushes.Black, linha_margem_esq + 4, tamanho_linha_yPosition, new StringFormat());
                tamanho_linha_yPosition = tamanho_linha_yPosition + 20;
            }

            // TotalLinhas estimates how many 9-point lines fit in the margin height, minus 9.
            // cont_linhas counts the drawn rows plus the font height rounded to an integer.
            TotalLinhas = System.Convert.ToInt32(e.MarginBounds.Height / fonte.GetHeight(e.Graphics) - 9);
            cont_linhas = cont_linhas + System.Convert.ToInt32((fonte.GetHeight(e.Graphics)));
            cont_linhas++;

            paginaAtual++;
            // Both branches set HasMorePages to false, so the handler runs once per Print call and
            // the whole report goes on one page, whatever the comparison gives.
            if (cont_linhas > TotalLinhas)
            {
                e.HasMorePages = false;

            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}
