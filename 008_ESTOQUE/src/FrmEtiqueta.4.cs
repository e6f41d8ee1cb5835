/*
 * Builds label print jobs from the rows of gridEtiquetas, choosing a layout by the exact text
 * selected in ctl_modelo_etiqueta. GerarTXT_ppla assembles one block of printer command lines per
 * row, made of a fixed header shared by every layout followed by name, price and code fields, then
 * passes it to ArquivoGondola together with ArquivoTXT and calls ImprimeArquivo.
 * GerarEtiquetaTermica instead assembles tag-marked text and sends it to
 * ImpressaoPOSPRINTER.ImpressaoTexto once per requested copy. Both methods read and parse the same
 * ten grid columns before looking at the layout, so one row with an unparsable cell ends the whole
 * run with an exception.
 */
using ACBrConfig;
using BLL;
using System;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {
        /// <summary>
        /// Walks every grid row and, for the layout whose name equals ctl_modelo_etiqueta.Text,
        /// builds a complete command block for that row and sends it out right away, so each row
        /// becomes its own write-and-print cycle rather than one combined job. Mode names that
        /// match none of the comparisons below produce no output and raise no error.
        /// </summary>
        private void GerarTXT_ppla()
        {

            int Nconta = 0;
            // Shared across rows, but every layout branch clears it before appending, so no text
            // carries over from the previous row.
            string texto = "";

            foreach (DataGridViewRow row in gridEtiquetas.Rows)
            {
                Nconta++;

                // These column names must exist in gridEtiquetas; the cell indexer throws for an
                // unknown name.
                var Produto_id = row.Cells["produto_id"].Value;
                var ean = row.Cells["ean_principal"].Value;
                var Nome = row.Cells["nome_produto"].Value;
                var Preco = row.Cells["PrecoVenda"].Value;
                var reference = row.Cells["referencia"].Value;
                var Quantidade = row.Cells["quantidade"].Value;
                var PrecoNormal = row.Cells["PrecoNormal"].Value;
                var PrecoAtacado = row.Cells["PrecoAtacado"].Value;
                var QuantidadeDesconto = row.Cells["QuantidadeDesconto"].Value;
                var DescontoEmbalagem = row.Cells["DescontoEmbalagem"].Value;

                // A cell whose Value is null makes ToString throw here, before any layout is
                // chosen.
                String idP = Produto_id.ToString();
                String eanP = ean.ToString();
                String referenceP = reference.ToString();
                String NomeP = Nome.ToString();
                String PrecoP = Preco.ToString();
                // All four decimals are parsed on every row, even for layouts that never print
                // them, so a blank or non-numeric PrecoNormal, QuantidadeDesconto,
                // DescontoEmbalagem or PrecoAtacado stops printing for every layout.
                // Convert.ToDecimal(string) follows the current culture, so under pt-BR "1,5"
                // reads as 1.5.
                decimal PrecoNormalP = Convert.ToDecimal(PrecoNormal.ToString());
                decimal QuantidadeDescontoP = Convert.ToDecimal(QuantidadeDesconto.ToString());
                decimal DescontoEmbalagemP = Convert.ToDecimal(DescontoEmbalagem.ToString());
                decimal PrecoAtacadoP = Convert.ToDecimal(PrecoAtacado.ToString());
                // Convert.ToInt32 accepts only whole-number text; a quantity such as "2,5" or an
                // empty cell throws FormatException.
                int QuantidadeP = Convert.ToInt32(Quantidade.ToString());

                // The layout checks are separate ifs compared by exact, case-sensitive text,
                // including the spelling written here. Renaming an entry in the combo box without
                // changing the matching literal silently disables that layout.
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm")
                {
                    texto = "";
                    // This ten-line header block is repeated verbatim at the start of every layout
                    // in this method, so a change to it has to be made in each branch to keep the
                    // layouts consistent.
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    // Each field line is a fixed 15-character prefix followed directly by the text
                    // to print, with no separator between them.
                    texto = texto + "141100000800031" + NomeP + Environment.NewLine;
                    // When the box is checked, the price line is left out entirely and only the
                    // name and quantity lines follow the header.
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        // PrecoVenda is re-parsed as decimal and formatted with two decimals and
                        // grouping, using the current culture's separators: 1234.5 becomes
                        // "1,234.50" with invariant separators or "1.234,50" under pt-BR.
                        texto = texto + "142300700200100 R$: " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // The row's quantity goes after "Q" as a whole number, so copies are requested
                    // inside the command block rather than by repeating the block.
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    // The closing "E" gets no trailing newline, so the block ends on that
                    // character.
                    texto = texto + "E";

                    // ArquivoGondola runs before ImprimeArquivo, and every matching row repeats
                    // this pair.
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }



                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm c/ Barras")
                {
                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "141100000900031" + NomeP + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        texto = texto + "142300700300130 R$: " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // The EAN is converted through double, which drops any leading zeros ("0789"
                    // gives "789") and throws FormatException for non-numeric text. The next line
                    // prints the unconverted string.
                    texto = texto + "1e1105000300031" + Convert.ToDouble(eanP).ToString() + Environment.NewLine;
                    texto = texto + "191200100100025" + eanP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";

                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }


                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Atacado/Varejo")
                {
                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "141100000800031" + NomeP + Environment.NewLine;
                    // Both prices are printed with their captions regardless of
                    // ctl_nao_imprimir_preco, unlike the two layouts above.
                    texto = texto + "191100400500053Atacado =>" + Environment.NewLine;
                    // "###,##0.00" gives the same output as "##,##0.00" used elsewhere, since both
                    // take the grouping size from the current culture.
                    texto = texto + "192200500400160R$ " + PrecoAtacadoP.ToString("###,##0.00") + Environment.NewLine;
                    texto = texto + "191100400150065 Varejo =>" + Environment.NewLine;
                    texto = texto + "192200500050160R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Preço Embalagem")
                {
                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    // Package price is the normal price less DescontoEmbalagem percent:
                    // PrecoNormal 10.00 with DescontoEmbalagem 5 gives 10.00 - 10.00 * 5 / 100 =
                    // 9.50.
                    decimal pv = (PrecoNormalP - (PrecoNormalP * DescontoEmbalagemP / 100));
                    texto = texto + "141100000800031" + NomeP + Environment.NewLine;
                    // The threshold quantity is formatted with no decimals, so 12 prints as "A
                    // partir de 12 Un." and a fractional value is rounded.
                    texto = texto + "191100400500031A partir de " + QuantidadeDescontoP.ToString("####0") + " Un." + Environment.NewLine;
                    texto = texto + "192200500400160R$ " + pv.ToString("###,##0.00") + Environment.NewLine;
                    texto = texto + "191100400150040Preco Normal " + Environment.NewLine;
                    // The second price on this layout is PrecoVenda, shown as the normal price
                    // beside the discounted pv above.
                    texto = texto + "192200500050160R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Promoção")
                {
                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "141100000800031" + NomeP + Environment.NewLine;
                    texto = texto + "191100400500031Pr. Promocional" + Environment.NewLine;
                    // This layout prints PrecoVenda as the promotional price and PrecoNormal as
                    // the regular one, with no check of ctl_nao_imprimir_preco.
                    texto = texto + "192200500400160R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    texto = texto + "191100400150040Pr. Normal " + Environment.NewLine;
                    // PrecoNormalP is already a decimal, so this Convert.ToDecimal call returns it
                    // unchanged before formatting.
                    texto = texto + "192200500050160R$ " + Convert.ToDecimal(PrecoNormalP).ToString("##,##0.00") + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }


                if (ctl_modelo_etiqueta.Text == "2 Colunas (50x30mm) - EAN13")
                {
                    texto = "";
                    String Nome1 = "";
                    String Nome2 = "";

                    // Splits the name into two lines of at most 26 characters. A 30-character name
                    // gives Nome1 = characters 0 to 25 and ff = 4, so Nome2 = characters 26 to 29.
                    // A name of 26 characters or fewer goes whole into Nome1 and Nome2 stays
                    // empty, which still prints as empty text lines.
                    if (NomeP.Length > 26)
                    {
                        Nome1 = NomeP.Substring(0, 26);
                        int ff = NomeP.Length - 26;
                        // Anything past 52 characters is dropped: a 60-character name has ff = 34,
                        // so Nome2 takes characters 26 to 51 and the last 8 are not printed.
                        if (ff > 26)
                        {
                            Nome2 = NomeP.Substring(26, 26);
                        }
                        else
                        {
                            if (ff > 0)
                                Nome2 = NomeP.Substring(26, ff);
                        }
                    }
                    else
                    {
                        Nome1 = NomeP;
                    }

                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;

                    texto = texto + "z" + Environment.NewLine;
                    // Each field is written twice with prefixes that differ only in their last
                    // digits, one copy per column of the two-column layout. Both columns of a row
                    // always carry the same product.
                    texto = texto + "191100200950015" + Nome1 + Environment.NewLine;
                    texto = texto + "191100200950235" + Nome1 + Environment.NewLine;
                    texto = texto + "191100200850015" + Nome2 + Environment.NewLine;
                    texto = texto + "191100200850235" + Nome2 + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        // The price appears once per column and both lines are skipped together
                        // when ctl_nao_imprimir_preco is checked.
                        texto = texto + "192200300550040R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "192200300550259R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // The barcode data for both columns goes through the same double conversion as
                    // in the barred gondola layout, while the lines after each barcode line print
                    // the raw EAN text.
                    texto = texto + "1e1203000250015" + Convert.ToDouble(eanP).ToString() + Environment.NewLine;
                    texto = texto + "191200200050015" + eanP + Environment.NewLine;
                    texto = texto + "1e1203000250235" + Convert.ToDouble(eanP).ToString() + Environment.NewLine;
                    texto = texto + "191200200050235" + eanP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }









                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Referência")
                {
                    texto = "";
                    String Nome1 = "";
                    String Nome2 = "";

                    // Same two-line split as the two-column layout but at 21 characters: a
                    // 30-character name gives Nome1 = characters 0 to 20 and Nome2 = characters 21
                    // to 29, and anything past 42 characters is dropped.
                    if (NomeP.Length > 21)
                    {
                        Nome1 = NomeP.Substring(0, 21);
                        int ff = NomeP.Length - 21;
                        if (ff > 21)
                        {
                            Nome2 = NomeP.Substring(21, 21);
                        }
                        else
                        {
                            if (ff > 0)
                                Nome2 = NomeP.Substring(21, ff);
                        }
                    }
                    else
                    {
                        Nome1 = NomeP;
                    }

                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;

                    texto = texto + "z" + Environment.NewLine;
                    // Three copies of every field follow, one per column of the three-column
                    // layout, and the other three-column branches below repeat this structure.
                    texto = texto + "191100100700020" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700165" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700300" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100600020" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600165" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600300" + Nome2 + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        texto = texto + "191100300480060R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480200R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480345R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // This variant fills the barcode and the text under it with the referencia
                    // column instead of the EAN. referenceP is already a string, so ToString adds
                    // nothing.
                    texto = texto + "1e1103000180025" + referenceP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180170" + referenceP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180300" + referenceP.ToString() + Environment.NewLine;
                    texto = texto + "191100100060025" + referenceP + Environment.NewLine;
                    texto = texto + "191100100060170" + referenceP + Environment.NewLine;
                    texto = texto + "191100100060300" + referenceP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";
                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();


                }


                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN8")
                {
                    texto = "";
                    String Nome1 = "";
                    String Nome2 = "";

                    if (NomeP.Length > 21)
                    {
                        Nome1 = NomeP.Substring(0, 21);
                        int ff = NomeP.Length - 21;
                        if (ff > 21)
                        {
                            Nome2 = NomeP.Substring(21, 21);
                        }
                        else
                        {
                            if (ff > 0)
                                Nome2 = NomeP.Substring(21, ff);
                        }
                    }
                    else
                    {
                        Nome1 = NomeP;
                    }

                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;

                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "191100100700020" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700165" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700300" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100600020" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600165" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600300" + Nome2 + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        texto = texto + "191100300480060R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480200R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480345R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // Unlike the EAN13 gondola and two-column layouts, the EAN goes into the
                    // barcode lines as its raw string, so leading zeros are kept.
                    texto = texto + "1e1103000180025" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180170" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180300" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "191100100060025" + eanP + Environment.NewLine;
                    texto = texto + "191100100060170" + eanP + Environment.NewLine;
                    texto = texto + "191100100060300" + eanP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";

                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }



                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
                {
                    texto = "";
                    String Nome1 = "";
                    String Nome2 = "";

                    if (NomeP.Length > 21)
                    {
                        Nome1 = NomeP.Substring(0, 21);
                        int ff = NomeP.Length - 21;
                        if (ff > 21)
                        {
                            Nome2 = NomeP.Substring(21, 21);
                        }
                        else
                        {
                            if (ff > 0)
                                Nome2 = NomeP.Substring(21, ff);
                        }
                    }
                    else
                    {
                        Nome1 = NomeP;
                    }

                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;
                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "191100100700020" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700165" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700300" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100600020" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600165" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600300" + Nome2 + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        texto = texto + "191100300480060R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480200R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480345R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // This variant puts produto_id in the barcode and the text under it, taken as
                    // the cell's ToString text.
                    texto = texto + "1e1103000180025" + idP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180170" + idP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180300" + idP.ToString() + Environment.NewLine;
                    texto = texto + "191100100060025" + idP + Environment.NewLine;
                    texto = texto + "191100100060170" + idP + Environment.NewLine;
                    texto = texto + "191100100060300" + idP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";

                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }



                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN13")
                {
                    texto = "";
                    String Nome1 = "";
                    String Nome2 = "";

                    if (NomeP.Length > 21)
                    {
                        Nome1 = NomeP.Substring(0, 21);
                        int ff = NomeP.Length - 21;
                        if (ff > 21)
                        {
                            Nome2 = NomeP.Substring(21, 21);
                        }
                        else
                        {
                            if (ff > 0)
                                Nome2 = NomeP.Substring(21, ff);
                        }
                    }
                    else
                    {
                        Nome1 = NomeP;
                    }

                    texto = "";
                    texto = texto + "O0220" + Environment.NewLine;
                    texto = texto + "e" + Environment.NewLine;
                    texto = texto + "c0000" + Environment.NewLine;
                    texto = texto + "\u0002f330" + Environment.NewLine;
                    texto = texto + "\u0002L" + Environment.NewLine;
                    texto = texto + "H13" + Environment.NewLine;
                    texto = texto + "D11" + Environment.NewLine;
                    texto = texto + "SE" + Environment.NewLine;
                    texto = texto + "PD" + Environment.NewLine;

                    texto = texto + "z" + Environment.NewLine;
                    texto = texto + "191100100700020" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700165" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100700300" + Nome1 + Environment.NewLine;
                    texto = texto + "191100100600020" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600165" + Nome2 + Environment.NewLine;
                    texto = texto + "191100100600300" + Nome2 + Environment.NewLine;
                    if (!this.ctl_nao_imprimir_preco.Checked)
                    {
                        texto = texto + "191100300480060R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480200R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                        texto = texto + "191100300480345R$ " + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + Environment.NewLine;
                    }
                    // Same layout as the EAN8 branch except for the prefix of the three lines
                    // under the barcodes.
                    texto = texto + "1e1103000180025" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180170" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "1e1103000180300" + eanP.ToString() + Environment.NewLine;
                    texto = texto + "191100200060025" + eanP + Environment.NewLine;
                    texto = texto + "191100200060170" + eanP + Environment.NewLine;
                    texto = texto + "191100200060300" + eanP + Environment.NewLine;
                    texto = texto + "Q" + QuantidadeP.ToString() + Environment.NewLine;
                    texto = texto + "E";

                    ArquivoGondola(ArquivoTXT, texto);
                    ImprimeArquivo();
                }
            }
        }


        /// <summary>
        /// Prints each grid row on a printer driven through ImpressaoPOSPRINTER, building
        /// tag-marked text instead of the command blocks used above. It reads and parses the same
        /// ten cells, so a bad value in any of them throws here too, even though only the name,
        /// EAN, price and quantity are used.
        /// </summary>
        private void GerarEtiquetaTermica()
        {
            // Counted for every row, whether or not a layout matches.
            int Nconta = 0;
            string texto = "";

            foreach (DataGridViewRow row in gridEtiquetas.Rows)
            {
                Nconta++;

                var Produto_id = row.Cells["produto_id"].Value;
                var ean = row.Cells["ean_principal"].Value;
                var Nome = row.Cells["nome_produto"].Value;
                var Preco = row.Cells["PrecoVenda"].Value;
                var reference = row.Cells["referencia"].Value;
                var Quantidade = row.Cells["quantidade"].Value;
                var PrecoNormal = row.Cells["PrecoNormal"].Value;
                var PrecoAtacado = row.Cells["PrecoAtacado"].Value;
                var QuantidadeDesconto = row.Cells["QuantidadeDesconto"].Value;
                var DescontoEmbalagem = row.Cells["DescontoEmbalagem"].Value;

                String idP = Produto_id.ToString();
                String eanP = ean.ToString();
                String referenceP = reference.ToString();
                String NomeP = Nome.ToString();
                String PrecoP = Preco.ToString();
                decimal PrecoNormalP = Convert.ToDecimal(PrecoNormal.ToString());
                decimal QuantidadeDescontoP = Convert.ToDecimal(QuantidadeDesconto.ToString());
                decimal DescontoEmbalagemP = Convert.ToDecimal(DescontoEmbalagem.ToString());
                decimal PrecoAtacadoP = Convert.ToDecimal(PrecoAtacado.ToString());
                int QuantidadeP = Convert.ToInt32(Quantidade.ToString());

                // These mode names differ from the ones GerarTXT_ppla compares against. A mode
                // text that matches neither branch here produces no output for the row.
                if (ctl_modelo_etiqueta.Text == "GÔNDOLA S/ BARRAS")
                {

                    texto = "";
                    // The block is plain text with tags, passed as is to ImpressaoTexto; each
                    // piece ends with a newline so the name, EAN and price land on separate lines.
                    texto = texto + "</zera>" + Environment.NewLine;
                    texto = texto + "<n><e>" + NomeP + "</e></n>" + Environment.NewLine;
                    texto = texto + "</ae></fn>" + eanP + Environment.NewLine;
                    // The price is always printed in this method; ctl_nao_imprimir_preco is not
                    // consulted.
                    texto = texto + "</ad><e><a><n>R$:" + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + "</n></a>" + Environment.NewLine;
                    texto = texto + "</corte_total>" + Environment.NewLine;
                    // One printer object per row is reused for all of that row's copies.
                    ImpressaoPOSPRINTER imp = new ImpressaoPOSPRINTER();
                    // Copies are made by resending the same text QuantidadeP times, so a quantity
                    // of zero or less prints nothing for the row.
                    for (int i = 0; i < QuantidadeP; i++)
                    {
                        imp.ImpressaoTexto(texto);
                    }
                }



                if (ctl_modelo_etiqueta.Text == "GÔNDOLA C/ BARRAS")
                {

                    texto = "";
                    texto = texto + "</zera>" + Environment.NewLine;
                    texto = texto + "<n><e>" + NomeP + "</e></n>" + Environment.NewLine;
                    texto = texto + "</ae></fn>" + eanP + Environment.NewLine;
                    // Takes the 13 characters that start at the second character of the EAN text.
                    // No newline is appended here, so the price segment that follows is joined
                    // directly to this one.
                    texto = texto + "</ae><a><Code39>" + eanP.Substring(1,13) + "</Code39>";
                    texto = texto + "</ad><e><a><n>R$:" + Convert.ToDecimal(PrecoP).ToString("##,##0.00") + "</e></a></n>" + Environment.NewLine;
                    texto = texto + "</corte_total>" + Environment.NewLine;
                    for (int i = 0; i < QuantidadeP; i++)
                    {
                        // Unlike the branch above, a new ImpressaoPOSPRINTER is created for every
                        // copy.
                        new ImpressaoPOSPRINTER().ImpressaoTexto(texto);
                    }
                }

            }
        }
    }
}
