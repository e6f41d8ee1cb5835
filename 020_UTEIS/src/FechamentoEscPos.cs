/*
 * Turns a shift close's totals, grid rows and query tables into a printed ESC/POS report for a
 * 48-column receipt printer. MontarDados first copies every input into one DadosFechamento object,
 * reading the grids by cell position and the tables by column name. ImprimeFechamento then picks a
 * printer and appends fixed sections to an EscPosBuilder in order: header, payment forms, cash,
 * totals, optional detail lists, signatures and a cut. It builds the bytes once and hands them to
 * RawPrinter. Which optional sections appear depends on static settings in ConfiguracaoSistema and
 * ConfigFrenteCaixa and on whether each list has rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using POJOS;

namespace UTEIS
{

    /// <summary>
    /// Static, so it keeps no state between calls; each call builds and sends its own report.
    /// </summary>
    public static class FechamentoEscPos
    {
        /// <summary>
        /// Builds and prints the whole report in one call, with no return value. Nothing reaches
        /// the printer until the last line, so an exception while building sends nothing.
        /// Cancelling the printer dialog returns without printing anything.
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
      DataGridView gridCaixa,
      DataGridView gridFormaPagamento,
      DataTable LeitorRecebimento,
      DataTable LeitorSangriaSuprimento,
      decimal TotalCaixa,
      decimal TotalCaixaForma,
      decimal TotalCancelamento,
      decimal TotalDesconto,
      decimal TotalAcrescimeto,
      decimal valorSangria,
      DataTable LeitorCancelamento,
      DataTable LeitorConferenciaTurno,
      DataTable LeitorVendasContas,
      DataTable LeitorVendasGarcom,
      DataTable LeitorVendasGrupo,
      DataTable LeitorVendasProduto)
        {
            // Gathering the data runs before the printer is chosen, so a bad cell or table value
            // throws here, before any dialog is shown.
            var dados = MontarDados(
                terminal, dataMovimento, horaAbertura,
                OperadorId, OperadorNome, TurnoId, TurnoNome,
                dataEncerramento, horaEncerramento,
                gridCaixa, gridFormaPagamento,
                LeitorRecebimento, LeitorSangriaSuprimento,
                TotalCaixa, TotalCaixaForma, TotalCancelamento,
                TotalDesconto, TotalAcrescimeto, valorSangria,
                LeitorCancelamento, LeitorConferenciaTurno,
                LeitorVendasContas, LeitorVendasGarcom,
                LeitorVendasGrupo, LeitorVendasProduto
            );

            // An empty string means no printer is configured; any other value is used as the
            // printer name for RawPrinter without further checks.
            string printerName = portaImpressora;

            // Only the exact empty string opens the dialog; a name made of spaces is passed on as
            // it is.
            if (printerName == "")
            {
                PrintDialog pd = new PrintDialog();
                // If the user cancels, printerName stays empty and the check below ends the
                // method.
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    // Only the chosen printer name is used from the dialog; no other settings are
                    // taken from it.
                    printerName = pd.PrinterSettings.PrinterName;
                }
            }

            // Reached after a cancelled dialog; the report is silently dropped and nothing is sent
            // to the printer.
            if (printerName == "")
                return;

            // Init must come first so the printer starts from its default mode. Every column
            // layout below has widths that add up to 48, for example 18+10+10+10 or 30+18, to
            // match this line width.
            EscPosBuilder b = new EscPosBuilder()
                .Init()
                .SetLineWidth(48);

            // Cabecalho da empresa
            b.AddLine(new EscPosLine(
                UteisEmpresa.NomeEmpresa,
                EscAlign.Center, EscFontSize.DoubleWidth, EscFontStyle.Bold));
            // Address line built as street, " , ", then number, for example "Rua A , 10"; the
            // company fields come from the static UteisEmpresa and are printed as they are.
            b.AddLine(new EscPosLine(
                UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero,
                EscAlign.Center));
            b.AddLine(new EscPosLine(
                UteisEmpresa.Bairro,
                EscAlign.Center));
            b.AddLine(new EscPosLine(
                UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone,
                EscAlign.Center));

            // The dash rule takes its length from b.LineWidth, so it follows any change to
            // SetLineWidth without other edits.
            b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

            // Titulo
            b.AddLine(new EscPosLine(
                "FECHAMENTO DE TURNO",
                EscAlign.Center, EscFontSize.DoubleWidth, EscFontStyle.Bold));

            // Info basica
            b.AddLine(new EscPosLine(
                "Terminal..: " + dados.Terminal,
                EscAlign.Left));
            b.AddLine(new EscPosLine(
                "Data Mov.: " + dados.DataMovimento,
                EscAlign.Left));
            b.AddLine(new EscPosLine(
                "Abertura.: " + dados.HoraAbertura,
                EscAlign.Left));
            b.AddLine(new EscPosLine(
                "Fechamento: " + dados.HoraFechamento,
                EscAlign.Left));
            b.AddLine(new EscPosLine(
                "Turno....: " + dados.TurnoId + " - " + dados.TurnoNome,
                EscAlign.Left));
            b.AddLine(new EscPosLine(
                "Operador.: " + dados.OperadorId + " - " + dados.OperadorNome,
                EscAlign.Left));

            b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

            // Resumo por forma de pagamento
            if (dados.FormasPagamento.Count > 0)
            {
                // The payment-form section appears only when the grid gave at least one row other
                // than the new-row placeholder.
                b.AddLine(new EscPosLine(
                    "RESUMO FORMAS PAGTO",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));

                b.AddEmpty(1);

                // Header row with the same four alignments and widths as the data rows below, so
                // the labels sit over their numbers.
                b.AddColumnsRelative(
                    new List<string> { "Forma", "Vendas", "Receb", "Dev" },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right, EscAlign.Right },
                    new List<int> { 18, 10, 10, 10 },
                    b.LineWidth
                );

                // Running totals are summed from the listed rows, not taken from TotalCaixaForma,
                // so they always match what is printed above them.
                decimal totalV = 0;
                decimal totalR = 0;
                decimal totalD = 0;

                foreach (var fp in dados.FormasPagamento)
                {
                    totalV += fp.Vendas;
                    totalR += fp.Recebimentos;
                    totalD += fp.Devolucoes;

                    // The "###,##0.00" format uses the current culture, so 1234.5 prints as
                    // "1,234.50" or "1.234,50" depending on the machine's culture settings.
                    b.AddColumnsRelative(
                        new List<string>
                        {
                            fp.Forma,
                            fp.Vendas.ToString("###,##0.00"),
                            fp.Recebimentos.ToString("###,##0.00"),
                            fp.Devolucoes.ToString("###,##0.00")
                        },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right, EscAlign.Right },
                        new List<int> { 18, 10, 10, 10 },
                        b.LineWidth
                    );
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                // "Totais:" goes in the 18-wide Forma column, and the three sums line up under
                // Vendas, Receb and Dev.
                b.AddColumnsRelative(
                    new List<string>
                    {
                        "Totais:",
                        totalV.ToString("###,##0.00"),
                        totalR.ToString("###,##0.00"),
                        totalD.ToString("###,##0.00")
                    },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right, EscAlign.Right },
                    new List<int> { 18, 10, 10, 10 },
                    b.LineWidth
                );
            }

            // Resumo caixa
            if (dados.MovimentosCaixa.Count > 0)
            {
                // The cash section is printed only when the cash grid gave at least one data row.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "RESUMO DO CAIXA",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                // Entries are split by sign: zero or positive values add to totalEntradas, and
                // negatives add to totalSaidas, which therefore prints as a negative number.
                decimal totalEntradas = 0;
                decimal totalSaidas = 0;

                foreach (var mc in dados.MovimentosCaixa)
                {
                    // Description in 30 columns and value in 18, the two-column layout used for
                    // most sections below.
                    b.AddColumnsRelative(
                        new List<string> { mc.Descricao, mc.Valor.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );

                    if (mc.Valor >= 0)
                        totalEntradas += mc.Valor;
                    else
                        totalSaidas += mc.Valor;
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                b.AddColumnsRelative(
                    new List<string> { "Total Entradas", totalEntradas.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
                b.AddColumnsRelative(
                    new List<string> { "Total Saidas", totalSaidas.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
                // Total Caixa prints the TotalCaixa argument passed in, not the sum of the rows
                // above. With rows 100 and -30 it still shows the caller's figure, which need not
                // be 70.
                b.AddColumnsRelative(
                    new List<string> { "Total Caixa", dados.TotalCaixa.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
            }

            // Totais gerais
            b.AddEmpty(1);
            b.AddLine(new EscPosLine(
                "TOTAIS GERAIS",
                EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
            b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

            // This section has no Count check, so these three totals are printed on every report,
            // even when they are zero.
            b.AddColumnsRelative(
                new List<string> { "Cancelamentos", dados.TotalCancelamento.ToString("###,##0.00") },
                new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                new List<int> { 30, 18 },
                b.LineWidth
            );
            b.AddColumnsRelative(
                new List<string> { "Descontos", dados.TotalDesconto.ToString("###,##0.00") },
                new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                new List<int> { 30, 18 },
                b.LineWidth
            );
            b.AddColumnsRelative(
                new List<string> { "Acrescimos", dados.TotalAcrescimo.ToString("###,##0.00") },
                new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                new List<int> { 30, 18 },
                b.LineWidth
            );

            // Sangria Final is printed only when the value is strictly positive; zero or negative
            // values leave the line out.
            if (dados.ValorSangriaFinal > 0)
            {
                b.AddColumnsRelative(
                    new List<string> { "Sangria Final", dados.ValorSangriaFinal.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
            }

            // Recebimentos
            if (ConfiguracaoSistema.imprimir_recebimento_fechamento == "S" && dados.Recebimentos.Count > 0)
            {
                // Reached only when the setting is exactly "S" and at least one receipt row
                // exists; any other value, such as "s" or "N", skips the section.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "RECEBIMENTOS",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                foreach (var r in dados.Recebimentos)
                {
                    b.AddColumnsRelative(
                        new List<string> { r.Forma, r.Valor.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );

                    // The observation goes on its own left-aligned line under the amount, and only
                    // when it is not empty. A DBNull column value becomes "" in MontarDados and is
                    // skipped here.
                    if (!string.IsNullOrEmpty(r.Observacao))
                    {
                        b.AddLine(new EscPosLine(r.Observacao, EscAlign.Left));
                    }
                }
            }

            // Sangrias e suprimentos
            if (ConfiguracaoSistema.imprimir_sangria_fechamento == "S" && dados.Sangrias.Count > 0)
            {
                // Same layout as receipts, controlled by its own setting, so either of the two
                // sections can be printed without the other.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "SANGRIAS / SUPRIMENTOS",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                foreach (var s in dados.Sangrias)
                {
                    b.AddColumnsRelative(
                        new List<string> { s.Forma, s.Valor.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );

                    if (!string.IsNullOrEmpty(s.Observacao))
                    {
                        b.AddLine(new EscPosLine(s.Observacao, EscAlign.Left));
                    }
                }
            }

            // Conferencia por forma
            if (dados.ConferenciaValores.Count > 0)
            {
                // This section has no setting and is printed whenever the conference table gave
                // rows; it has no totals line.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "CONFERENCIA VALORES",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                foreach (var cv in dados.ConferenciaValores)
                {
                    b.AddColumnsRelative(
                        new List<string> { cv.Forma, cv.Valor.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );
                }
            }

            // Contas de mesa (restaurante)
            if (ConfiguracaoSistema.restaurante_fechamento_imprimir_contas == "S" &&
                dados.ContasMesa.Count > 0)
            {
                // Printed only when restaurant account printing is set to "S" and account rows
                // exist.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "RELATORIO DE CONTAS",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                // Seven columns of 6, 6, 5, 8, 7, 8 and 8 add up to 48. The text columns are
                // left-aligned and the four money columns right-aligned.
                b.AddColumnsRelative(
                    new List<string> { "Mesa", "Conta", "Garc", "Total", "Tx", "Couv.", "Desc." },
                    new List<EscAlign>
                    {
                        EscAlign.Left, EscAlign.Left, EscAlign.Left,
                        EscAlign.Right, EscAlign.Right, EscAlign.Right, EscAlign.Right
                    },
                    new List<int> { 6, 6, 5, 8, 7, 8, 8 },
                    b.LineWidth
                );

                // Four running sums feed the totals row; note that the print order is Total, Tx,
                // Couv., Desc., which differs from the order these sums are declared in.
                decimal totalConta = 0;
                decimal totalTaxa = 0;
                decimal totalDesconto = 0;
                decimal totalCouvert = 0;

                foreach (var cm in dados.ContasMesa)
                {
                    totalConta += cm.ValorTotal;
                    totalTaxa += cm.ValorTaxa;
                    totalDesconto += cm.ValorDesconto;
                    totalCouvert += cm.ValorCouvert;

                    // The account and waiter ids come from ToString() with no format. A missing
                    // column leaves ContaMesaLinha's initial value, which is printed all the same.
                    b.AddColumnsRelative(
                        new List<string>
                        {
                            cm.Mesa,
                            cm.ContaId.ToString(),
                            cm.GarcomId.ToString(),
                            cm.ValorTotal.ToString("###,##0.00"),
                            cm.ValorTaxa.ToString("###,##0.00"),
                            cm.ValorCouvert.ToString("###,##0.00"),
                            cm.ValorDesconto.ToString("###,##0.00")
                        },
                        new List<EscAlign>
                        {
                            EscAlign.Left, EscAlign.Left, EscAlign.Left,
                            EscAlign.Right, EscAlign.Right, EscAlign.Right, EscAlign.Right
                        },
                        new List<int> { 6, 6, 5, 8, 7, 8, 8 },
                        b.LineWidth
                    );
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                // The two empty strings keep the Conta and Garc columns blank, so each sum stays
                // under its own money column.
                b.AddColumnsRelative(
                    new List<string>
                    {
                        "Totais:", "", "",
                        totalConta.ToString("###,##0.00"),
                        totalTaxa.ToString("###,##0.00"),
                        totalCouvert.ToString("###,##0.00"),
                        totalDesconto.ToString("###,##0.00")
                    },
                    new List<EscAlign>
                    {
                        EscAlign.Left, EscAlign.Left, EscAlign.Left,
                        EscAlign.Right, EscAlign.Right, EscAlign.Right, EscAlign.Right
                    },
                    new List<int> { 6, 6, 5, 8, 7, 8, 8 },
                    b.LineWidth
                );
            }

            // Cancelamentos
            if (ConfiguracaoSistema.imprimir_cancelamento_fechamento == "S" &&
                dados.Cancelamentos.Count > 0)
            {
                // The cancellation list needs its setting to be "S" and at least one row, and its
                // layout then depends on the terminal type.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "CANCELAMENTOS",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                // For terminal type 4 the layout has only product and quantity, with no value
                // column and no total line. Every other type uses the three-column layout in the
                // else branch.
                if (ConfigFrenteCaixa.TipoTerminal == 4)
                {
                    b.AddColumnsRelative(
                        new List<string> { "Mesa/Produto", "Qtd" },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 32, 16 },
                        b.LineWidth
                    );

                    // This running sum is added to in the loop but is not printed in this branch.
                    decimal totalCanc = 0;

                    foreach (var c in dados.Cancelamentos)
                    {
                        totalCanc += c.Valor;
                        // The table name is put in front only when it is not empty; for example
                        // Mesa "5", id 12 and name "Suco" give "5: 12 Suco", or "12 Suco" with no
                        // table.
                        string prod = (c.Mesa != "" ? c.Mesa + ": " : "") +
                                      c.ProdutoId.ToString() + " " + c.NomeProduto;

                        b.AddColumnsRelative(
                            new List<string>
                            {
                                prod,
                                c.Quantidade.ToString("##0.##")
                            },
                            new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                            new List<int> { 32, 16 },
                            b.LineWidth
                        );

                        // A second line per item gives date and time, supervisor and type. When no
                        // date column existed, DateTime.MinValue prints as "01/01 00:00".
                        string info = c.DataHora.ToString("dd/MM HH:mm") + "  " +
                                      c.Supervisor + " " + c.Tipo;

                        b.AddLine(new EscPosLine(info, EscAlign.Left));
                    }

                    b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                }
                else
                {
                    // 26+6+16 = 48. The "##0.##" quantity format drops trailing zeros, so 2.50
                    // prints as "2.5" and 3 as "3".
                    b.AddColumnsRelative(
                        new List<string> { "Produto", "Qtd", "Total" },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right },
                        new List<int> { 26, 6, 16 },
                        b.LineWidth
                    );

                    decimal totalCanc = 0;

                    foreach (var c in dados.Cancelamentos)
                    {
                        totalCanc += c.Valor;
                        string prod = (c.Mesa != "" ? c.Mesa + ": " : "") +
                                      c.ProdutoId.ToString() + " " + c.NomeProduto;

                        b.AddColumnsRelative(
                            new List<string>
                            {
                                prod,
                                c.Quantidade.ToString("##0.##"),
                                c.Valor.ToString("###,##0.00")
                            },
                            new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right },
                            new List<int> { 26, 6, 16 },
                            b.LineWidth
                        );

                        string info = c.DataHora.ToString("dd/MM HH:mm") + "  " +
                                      c.Supervisor + " " + c.Tipo;

                        b.AddLine(new EscPosLine(info, EscAlign.Left));
                    }

                    b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                    // The total uses 32+16 widths, unlike the 26/6/16 rows above, so the total is
                    // aligned at the right edge only.
                    b.AddColumnsRelative(
                        new List<string> { "Total Cancelamentos", totalCanc.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 32, 16 },
                        b.LineWidth
                    );
                }
            }

            // Resumos adicionais
            if (dados.VendasGarcom.Count > 0)
            {
                // Waiter, group and product summaries have no setting and are printed whenever
                // their tables gave rows.
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "VENDAS POR GARCOM",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                decimal totalGarcons = 0;

                foreach (var g in dados.VendasGarcom)
                {
                    totalGarcons += g.ValorTotal;
                    // A missing or empty name falls back to the id, so id 7 with no name prints
                    // "Garcom 7".
                    string nomeG = !string.IsNullOrEmpty(g.NomeGarcom) ? g.NomeGarcom : "Garcom " + g.GarcomId.ToString();

                    b.AddColumnsRelative(
                        new List<string> { nomeG, g.ValorTotal.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                b.AddColumnsRelative(
                    new List<string> { "Total Garcons", totalGarcons.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
            }

            if (dados.VendasGrupo.Count > 0)
            {
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "VENDAS POR GRUPO",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                // The group total is summed from the printed rows only.
                decimal totalGrupos = 0;

                foreach (var g in dados.VendasGrupo)
                {
                    totalGrupos += g.ValorTotal;

                    b.AddColumnsRelative(
                        new List<string> { g.NomeGrupo, g.ValorTotal.ToString("###,##0.00") },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                        new List<int> { 30, 18 },
                        b.LineWidth
                    );
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                b.AddColumnsRelative(
                    new List<string> { "Total Grupos", totalGrupos.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
            }

            if (dados.VendasProduto.Count > 0)
            {
                b.AddEmpty(1);
                b.AddLine(new EscPosLine(
                    "VENDAS POR PRODUTO",
                    EscAlign.Center, EscFontSize.Normal, EscFontStyle.Bold));
                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));

                decimal totalProds = 0;

                foreach (var p in dados.VendasProduto)
                {
                    totalProds += p.ValorTotal;

                    // 28+6+14 = 48. The product id read by MontarDados is not shown here; only
                    // name, quantity and value are printed.
                    b.AddColumnsRelative(
                        new List<string>
                        {
                            p.NomeProduto,
                            p.Quantidade.ToString("##0.##"),
                            p.ValorTotal.ToString("###,##0.00")
                        },
                        new List<EscAlign> { EscAlign.Left, EscAlign.Right, EscAlign.Right },
                        new List<int> { 28, 6, 14 },
                        b.LineWidth
                    );
                }

                b.AddLine(new EscPosLine(new string('-', b.LineWidth), EscAlign.Left));
                // The total line switches back to the 30/18 layout, so its value lines up with the
                // right edge of the value column above.
                b.AddColumnsRelative(
                    new List<string> { "Total Produtos", totalProds.ToString("###,##0.00") },
                    new List<EscAlign> { EscAlign.Left, EscAlign.Right },
                    new List<int> { 30, 18 },
                    b.LineWidth
                );
            }

            // Assinaturas
            b.AddEmpty(2);
            // Two signature blocks, each a fixed 30-character rule centered above its label, with
            // blank lines between them.
            b.AddLine(new EscPosLine(
                "______________________________",
                EscAlign.Center));
            b.AddLine(new EscPosLine(
                "Visto do Caixa",
                EscAlign.Center));
            b.AddEmpty(1);
            b.AddLine(new EscPosLine(
                "______________________________",
                EscAlign.Center));
            b.AddLine(new EscPosLine(
                "Visto do Supervisor",
                EscAlign.Center));

            // The cut is the last command added, after all content; the meaning of false is set
            // inside EscPosBuilder.
            b.Cut(false);

            // Build turns everything queued into one byte array, and that array is sent to the
            // printer in a single RawPrinter call.
            byte[] dataEsc = b.Build();
            RawPrinter.Send(printerName, dataEsc);
        }

        /// <summary>
        /// Converts the loose arguments into a DadosFechamento. A null grid or table leaves its
        /// list empty, and each table column is checked by name before it is read, so tables from
        /// different queries can be used as long as they carry the expected names.
        /// </summary>
        private static DadosFechamento MontarDados(
            string terminal,
            string dataMovimento,
            string horaAbertura,
            string operadorId,
            string operadorNome,
            string turnoId,
            string turnoNome,
            string dataEncerramento,
            string horaEncerramento,
            DataGridView gridCaixa,
            DataGridView gridFormaPagamento,
            DataTable LeitorRecebimento,
            DataTable LeitorSangriaSuprimento,
            decimal TotalCaixa,
            decimal TotalCaixaForma,
            decimal TotalCancelamento,
            decimal TotalDesconto,
            decimal TotalAcrescimeto,
            decimal valorSangria,
            DataTable LeitorCancelamento,
            DataTable LeitorConferenciaTurno,
            DataTable LeitorVendasContas,
            DataTable LeitorVendasGarcom,
            DataTable LeitorVendasGrupo,
            DataTable LeitorVendasProduto
        )
        {
            // The list properties are used with Add right away, so DadosFechamento must create
            // them already allocated.
            var dados = new DadosFechamento();

            dados.Terminal = terminal;
            dados.DataMovimento = dataMovimento;
            dados.HoraAbertura = horaAbertura;
            // HoraFechamento takes the closing time; the closing date is kept separately in
            // DataEncerramento.
            dados.HoraFechamento = horaEncerramento;
            dados.OperadorId = operadorId;
            dados.OperadorNome = operadorNome;
            dados.TurnoId = turnoId;
            dados.TurnoNome = turnoNome;
            dados.DataEncerramento = dataEncerramento;

            // Totals are copied as they are; none are recomputed from the rows.
            dados.TotalCaixa = TotalCaixa;
            dados.TotalCaixaForma = TotalCaixaForma;
            dados.TotalCancelamento = TotalCancelamento;
            dados.TotalDesconto = TotalDesconto;
            dados.TotalAcrescimo = TotalAcrescimeto;
            dados.ValorSangriaFinal = valorSangria;

            // Formas de pagamento
            if (gridFormaPagamento != null)
            {
                // Grid columns are read by position (0 name, 1 sales, 2 receipts, 3 returns), so
                // reordering the grid's columns changes what is printed.
                foreach (DataGridViewRow row in gridFormaPagamento.Rows)
                {
                    // Skips the blank new-row placeholder that an editable DataGridView shows at
                    // the end.
                    if (row.IsNewRow) continue;

                    var item = new ResumoFormaPagamentoLinha();
                    item.Forma = Convert.ToString(row.Cells[0].Value);
                    // The ?? only turns a null cell into 0. A DBNull or text cell goes straight to
                    // Convert.ToDecimal, which throws if it cannot convert the value.
                    item.Vendas = Convert.ToDecimal(row.Cells[1].Value ?? 0);
                    item.Recebimentos = Convert.ToDecimal(row.Cells[2].Value ?? 0);
                    item.Devolucoes = Convert.ToDecimal(row.Cells[3].Value ?? 0);

                    dados.FormasPagamento.Add(item);
                }
            }

            // Movimentos caixa
            if (gridCaixa != null)
            {
                // Cash grid read by position: column 0 is the description and column 1 the signed
                // value that the report splits into entries and withdrawals.
                foreach (DataGridViewRow row in gridCaixa.Rows)
                {
                    if (row.IsNewRow) continue;

                    var item = new ResumoCaixaLinha();
                    item.Descricao = Convert.ToString(row.Cells[0].Value);
                    item.Valor = Convert.ToDecimal(row.Cells[1].Value ?? 0);

                    dados.MovimentosCaixa.Add(item);
                }
            }

            // Recebimentos
            if (LeitorRecebimento != null)
            {
                // Every row is kept, with no filtering by value or type; the report prints them
                // all in table order.
                foreach (DataRow row in LeitorRecebimento.Rows)
                {
                    var item = new RecebimentoLinha();

                    // A missing column gives an empty value ("" or 0) instead of an error, so
                    // partial query results still print.
                    if (LeitorRecebimento.Columns.Contains("nome_forma_pagamento"))
                        item.Forma = Convert.ToString(row["nome_forma_pagamento"]);
                    else
                        item.Forma = "";

                    // Convert.ToDecimal throws on a DBNull value, so the column must be present
                    // and filled in every row.
                    if (LeitorRecebimento.Columns.Contains("valor_movimento"))
                        item.Valor = Convert.ToDecimal(row["valor_movimento"]);
                    else
                        item.Valor = 0;

                    if (LeitorRecebimento.Columns.Contains("observacao"))
                        item.Observacao = Convert.ToString(row["observacao"]);
                    else
                        item.Observacao = "";

                    dados.Recebimentos.Add(item);
                }
            }

            // Sangrias / suprimentos
            if (LeitorSangriaSuprimento != null)
            {
                // Same column names and defaults as receipts, stored in their own list and printed
                // in their own section.
                foreach (DataRow row in LeitorSangriaSuprimento.Rows)
                {
                    var item = new SangriaLinha();

                    if (LeitorSangriaSuprimento.Columns.Contains("nome_forma_pagamento"))
                        item.Forma = Convert.ToString(row["nome_forma_pagamento"]);
                    else
                        item.Forma = "";

                    if (LeitorSangriaSuprimento.Columns.Contains("valor_movimento"))
                        item.Valor = Convert.ToDecimal(row["valor_movimento"]);
                    else
                        item.Valor = 0;

                    if (LeitorSangriaSuprimento.Columns.Contains("observacao"))
                        item.Observacao = Convert.ToString(row["observacao"]);
                    else
                        item.Observacao = "";

                    dados.Sangrias.Add(item);
                }
            }

            // Conferencia de valores
            if (LeitorConferenciaTurno != null)
            {
                foreach (DataRow row in LeitorConferenciaTurno.Rows)
                {
                    var item = new ConferenciaValorLinha();

                    // The conference table uses "valor" for the amount, not "valor_movimento" as
                    // the two tables above do.
                    if (LeitorConferenciaTurno.Columns.Contains("nome_forma_pagamento"))
                        item.Forma = Convert.ToString(row["nome_forma_pagamento"]);
                    else
                        item.Forma = "";

                    if (LeitorConferenciaTurno.Columns.Contains("valor"))
                        item.Valor = Convert.ToDecimal(row["valor"]);
                    else
                        item.Valor = 0;

                    dados.ConferenciaValores.Add(item);
                }
            }

            // Contas de mesa
            if (LeitorVendasContas != null)
            {
                // Each field is set only when its column exists, with no else branch, so a missing
                // column leaves ContaMesaLinha's initial value.
                foreach (DataRow row in LeitorVendasContas.Rows)
                {
                    var item = new ContaMesaLinha();

                    if (LeitorVendasContas.Columns.Contains("nome_mesa"))
                        item.Mesa = Convert.ToString(row["nome_mesa"]);

                    // Convert.ToInt32 expects a whole number; a DBNull value in this column
                    // throws.
                    if (LeitorVendasContas.Columns.Contains("conta_mesa_id"))
                        item.ContaId = Convert.ToInt32(row["conta_mesa_id"]);

                    if (LeitorVendasContas.Columns.Contains("vendedor_id"))
                        item.GarcomId = Convert.ToInt32(row["vendedor_id"]);

                    if (LeitorVendasContas.Columns.Contains("valor_total"))
                        item.ValorTotal = Convert.ToDecimal(row["valor_total"]);

                    if (LeitorVendasContas.Columns.Contains("valor_couvert"))
                        item.ValorCouvert = Convert.ToDecimal(row["valor_couvert"]);

                    if (LeitorVendasContas.Columns.Contains("valor_taxa_servico"))
                        item.ValorTaxa = Convert.ToDecimal(row["valor_taxa_servico"]);

                    if (LeitorVendasContas.Columns.Contains("valor_desconto"))
                        item.ValorDesconto = Convert.ToDecimal(row["valor_desconto"]);

                    dados.ContasMesa.Add(item);
                }
            }

            // Cancelamentos
            if (LeitorCancelamento != null)
            {
                // Cancellation rows accept several alternative column names, tried in a fixed
                // order, as the fields below show.
                foreach (DataRow row in LeitorCancelamento.Rows)
                {
                    var item = new CancelamentoLinha();

                    // Mesa is set to "" when the column is missing, which the printer relies on to
                    // leave out the table prefix.
                    if (LeitorCancelamento.Columns.Contains("nome_mesa"))
                        item.Mesa = Convert.ToString(row["nome_mesa"]);
                    else
                        item.Mesa = "";

                    if (LeitorCancelamento.Columns.Contains("produto_id"))
                        item.ProdutoId = Convert.ToInt32(row["produto_id"]);

                    if (LeitorCancelamento.Columns.Contains("nome_produto"))
                        item.NomeProduto = Convert.ToString(row["nome_produto"]);

                    if (LeitorCancelamento.Columns.Contains("quantidade"))
                        item.Quantidade = Convert.ToDecimal(row["quantidade"]);

                    if (LeitorCancelamento.Columns.Contains("valor"))
                        item.Valor = Convert.ToDecimal(row["valor"]);

                    // "data_cancelamento" wins if both date columns exist; with neither,
                    // DateTime.MinValue is used.
                    if (LeitorCancelamento.Columns.Contains("data_cancelamento"))
                        item.DataHora = Convert.ToDateTime(row["data_cancelamento"]);
                    else if (LeitorCancelamento.Columns.Contains("data_hora_cancelamento"))
                        item.DataHora = Convert.ToDateTime(row["data_hora_cancelamento"]);
                    else
                        item.DataHora = DateTime.MinValue;

                    // The supervisor name comes from "nome_supervisor" first, then "nome_pessoa",
                    // and is otherwise left empty.
                    if (LeitorCancelamento.Columns.Contains("nome_supervisor"))
                        item.Supervisor = Convert.ToString(row["nome_supervisor"]);
                    else if (LeitorCancelamento.Columns.Contains("nome_pessoa"))
                        item.Supervisor = Convert.ToString(row["nome_pessoa"]);
                    else
                        item.Supervisor = "";

                    if (LeitorCancelamento.Columns.Contains("tipo"))
                        item.Tipo = Convert.ToString(row["tipo"]);
                    else
                        item.Tipo = "";

                    dados.Cancelamentos.Add(item);
                }
            }

            // Vendas por garcom
            if (LeitorVendasGarcom != null)
            {
                // Waiter id is set only when "vendedor_id" exists; the printer uses it only when
                // the name is empty.
                foreach (DataRow row in LeitorVendasGarcom.Rows)
                {
                    var item = new GarcomResumoLinha();

                    if (LeitorVendasGarcom.Columns.Contains("vendedor_id"))
                        item.GarcomId = Convert.ToInt32(row["vendedor_id"]);

                    // "nome_vendedor" takes priority over "nome_garcom"; with neither, the empty
                    // name makes the printer fall back to "Garcom" plus the id.
                    if (LeitorVendasGarcom.Columns.Contains("nome_vendedor"))
                        item.NomeGarcom = Convert.ToString(row["nome_vendedor"]);
                    else if (LeitorVendasGarcom.Columns.Contains("nome_garcom"))
                        item.NomeGarcom = Convert.ToString(row["nome_garcom"]);
                    else
                        item.NomeGarcom = "";

                    // The value comes from "valor_total", then "total_venda"; with neither column,
                    // ValorTotal keeps its initial value.
                    if (LeitorVendasGarcom.Columns.Contains("valor_total"))
                        item.ValorTotal = Convert.ToDecimal(row["valor_total"]);
                    else if (LeitorVendasGarcom.Columns.Contains("total_venda"))
                        item.ValorTotal = Convert.ToDecimal(row["total_venda"]);

                    dados.VendasGarcom.Add(item);
                }
            }

            // Vendas por grupo
            if (LeitorVendasGrupo != null)
            {
                foreach (DataRow row in LeitorVendasGrupo.Rows)
                {
                    var item = new GrupoResumoLinha();

                    // The group name comes from "nome_grupo", then "grupo", and is otherwise
                    // empty; the value fallback below follows the same order as for waiters.
                    if (LeitorVendasGrupo.Columns.Contains("nome_grupo"))
                        item.NomeGrupo = Convert.ToString(row["nome_grupo"]);
                    else if (LeitorVendasGrupo.Columns.Contains("grupo"))
                        item.NomeGrupo = Convert.ToString(row["grupo"]);
                    else
                        item.NomeGrupo = "";

                    if (LeitorVendasGrupo.Columns.Contains("valor_total"))
                        item.ValorTotal = Convert.ToDecimal(row["valor_total"]);
                    else if (LeitorVendasGrupo.Columns.Contains("total_venda"))
                        item.ValorTotal = Convert.ToDecimal(row["total_venda"]);

                    dados.VendasGrupo.Add(item);
                }
            }

            // Vendas por produto
            if (LeitorVendasProduto != null)
            {
                foreach (DataRow row in LeitorVendasProduto.Rows)
                {
                    var item = new ProdutoResumoLinha();

                    // Product id is read when present, but only the name, quantity and value are
                    // printed.
                    if (LeitorVendasProduto.Columns.Contains("produto_id"))
                        item.ProdutoId = Convert.ToInt32(row["produto_id"]);

                    if (LeitorVendasProduto.Columns.Contains("nome_produto"))
                        item.NomeProduto = Convert.ToString(row["nome_produto"]);
                    else if (LeitorVendasProduto.Columns.Contains("produto"))
                        item.NomeProduto = Convert.ToString(row["produto"]);
                    else
                        item.NomeProduto = "";

                    if (LeitorVendasProduto.Columns.Contains("quantidade"))
                        item.Quantidade = Convert.ToDecimal(row["quantidade"]);

                    // The same value fallback as for waiters and groups: "valor_total" is tried
                    // before "total_venda".
                    if (LeitorVendasProduto.Columns.Contains("valor_total"))
                        item.ValorTotal = Convert.ToDecimal(row["valor_total"]);
                    else if (LeitorVendasProduto.Columns.Contains("total_venda"))
                        item.ValorTotal = Convert.ToDecimal(row["total_venda"]);

                    dados.VendasProduto.Add(item);
                }
            }

            // The object returned is new on each call; nothing is cached between reports.
            return dados;
        }
    }
}
