/*
 * Builds label printer command text for every row of the label grid and prints each row as soon as
 * its text is built. GerarTXT_pplb reads the product fields of a row and converts the numeric
 * ones. It then compares the model text chosen in ctl_modelo_etiqueta against a series of exact
 * strings, and the matching block assembles the commands for that layout. Each block ends by
 * passing the text to ArquivoGondola with ArquivoTXT and then calling ImprimeArquivo, so writing
 * and printing happen once per row, in grid order. Across layouts, ctl_nao_imprimir_preco
 * suppresses some or all price fields, and ctl_impressora_gondola decides in many layouts whether
 * a ZB line is written.
 */
using System.Linq;
using System.Data.SqlClient;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using POJOS;
using DAO;
using UTEIS;
using MaskedNumber;
using GTINServices;

namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {
        #region PPLB
        /// <summary>
        /// Walks gridEtiquetas row by row, building one command string in _codigo for each row and
        /// printing it before moving on. The model checks are separate ifs rather than an else
        /// chain, but every compared string is distinct, so at most one block runs per row. If the
        /// model text matches none of them, the cell conversions still run but nothing is printed
        /// for that row. An exception on any row stops the loop: earlier rows have already been
        /// printed and later ones are not.
        /// </summary>
        private void GerarTXT_pplb()
        {
            var _cont = 0;
            // Declared outside the loop, but every matching block resets it to empty before
            // appending, so commands from the previous row never carry into the next label.
            string _codigo = "";
            foreach (DataGridViewRow dr in gridEtiquetas.Rows)
            {

                _cont++;
                // Cells are looked up by column name, so these column names must exist in the
                // grid. ToString is then called on each Value, so each of these cells must hold a
                // non-null value for the row to be processed.
                var produto_id = dr.Cells["produto_id"].Value;
                var ean13 = dr.Cells["ean_principal"].Value;
                var nomeprod = dr.Cells["nome_produto"].Value;
                var PrecoVenda = dr.Cells["PrecoVenda"].Value;
                var referencia = dr.Cells["referencia"].Value;
                var qtde = dr.Cells["quantidade"].Value;
                var preco_normal = dr.Cells["PrecoNormal"].Value;
                var preco_atacado = dr.Cells["PrecoAtacado"].Value;
                var qtde_desc = dr.Cells["QuantidadeDesconto"].Value;
                var desc_emb = dr.Cells["DescontoEmbalagem"].Value;

                // These text fields stay as strings. _preco_venda in particular is parsed again
                // with Convert.ToDecimal at each place a template prints it.
                string _codigo_produto = produto_id.ToString();
                string _codigo_barras = ean13.ToString();
                string _referencia = referencia.ToString();
                string _nome_produto = nomeprod.ToString();
                string _preco_venda = PrecoVenda.ToString();
                // These conversions run for every row before any model check. Each of these cells
                // must therefore hold text that parses as a number under the current culture, even
                // when the chosen layout never prints it. For example, under a culture that uses a
                // comma as the decimal separator, '12,50' becomes 12.50.
                decimal _preco_varejo = System.Convert.ToDecimal(preco_normal.ToString());
                decimal _quantidade_desconto = System.Convert.ToDecimal(qtde_desc.ToString());
                decimal _desconto_emprensa = System.Convert.ToDecimal(desc_emb.ToString());
                decimal _preco_atacado = System.Convert.ToDecimal(preco_atacado.ToString());
                // Convert.ToInt32 on text accepts only whole numbers: a quantity cell showing '3'
                // works, while '3.0' or '3,5' throws FormatException. The value becomes the copy
                // count in the closing P command of each layout.
                Int32 _quantidade = System.Convert.ToInt32(qtde.ToString());


                //1 Coluna (33x22mm) - EAN13 
                if (ctl_modelo_etiqueta.Text == "1 Coluna (33x22mm) - EAN13")
                {
                    // The name is cut into 18-character pieces. A 25-character name gives
                    // _nome_produto1 = characters 0-17 and a second piece of characters 18-24. A
                    // 40-character name gives characters 18-35 as the second piece and drops
                    // 36-39. This layout prints only the first piece, so at most 18 characters of
                    // the name appear on the label.
                    _codigo = "";
                    string _nome_produto1 = "";
                    if (_nome_produto.Length > 18)
                    {
                        if (_nome_produto.Length > 36)
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18

                            string _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18

                            string _nome_produto2 = _nome_produto.Substring(18, _nome_produto.Length - 18);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    // Header commands come before any field. N clears the printer's image buffer
                    // so fields from the previous label are not printed again. Q sets label length
                    // and gap. S and D set print speed and darkness.
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q400,25" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    // ZB is left out when the printer name selected in ctl_impressora_gondola
                    // contains ELGIN. Contains is case-sensitive, so a name written as 'Elgin'
                    // still gets the ZB line. Every other printer name gets it.
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    // Text field parameters are x, y, rotation, font, horizontal and vertical
                    // multipliers, N for normal (not reversed) print, and then the quoted data.
                    // Here the first name piece sits at x 20, y 10.
                    _codigo = _codigo + @"A20,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    // When ctl_nao_imprimir_preco is checked, the price line is skipped and the
                    // barcode keeps its position at y 40, leaving that band empty.
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // The price is formatted with '##,##0.00' using the current culture's
                        // separators. 1234.5 becomes '1,234.50' under the invariant culture or
                        // '1.234,50' under Brazilian Portuguese. 0.5 becomes '0.50' because the
                        // last integer placeholder is a zero.
                        _codigo = _codigo + @"A20,30,0,3,2,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // Barcode parameters are x, y, rotation, symbology selector, narrow and wide
                    // bar widths, bar height, and B to print human-readable text under the bars.
                    // Here the whole ean_principal text is encoded as is, while several later
                    // layouts encode only a substring of it.
                    _codigo = _codigo + @"B20,40,0,1,2,3,60,B,""" + _codigo_barras + @"""" + Environment.NewLine;
                    // P followed by the row's quantity asks for that many copies of the label just
                    // built. No line break follows it, so it is the last command in the string.
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    // The finished command text goes to ArquivoGondola together with ArquivoTXT,
                    // and then ImprimeArquivo is called. This pair runs once per matching row, so
                    // a grid of five rows triggers five separate write-and-print cycles.
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }//-------------1 Coluna (33x22mm) - EAN13 

                //1 Coluna (33x22mm) - EAN13(SEM PREÇO)
                if (ctl_modelo_etiqueta.Text == "1 Coluna (33x22mm) - EAN13(SEM PREÇO)")
                {
                    // Uses the same 18-character name cutting as the layout above, and again only
                    // the first piece is placed on the label.
                    _codigo = "";
                    string _nome_produto1 = "";
                    if (_nome_produto.Length > 18)
                    {
                        if (_nome_produto.Length > 36)
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18

                            string _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18

                            string _nome_produto2 = _nome_produto.Substring(18, _nome_produto.Length - 18);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    // The header matches the priced 33x22 layout. ctl_nao_imprimir_preco is never
                    // consulted here because this layout has no price field.
                    _codigo = _codigo + @"Q400,25" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    // Name and barcode are placed well away from the origin, at x 300 and 310 and
                    // at y 230 and 295. The priced 33x22 layout starts at 20,10, yet both use the
                    // same Q400,25 setting.
                    _codigo = _codigo + @"A300,230,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B310,295,0,1,2,3,60,B,""" + _codigo_barras + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }//-------------1 Coluna (33x22mm) - EAN13(SEM PREÇO)
                // 1 Coluna (40x40mm) - EAN13(SEM PREÇO)
                if (ctl_modelo_etiqueta.Text == "1 Coluna (40x40mm) - EAN13(SEM PREÇO)")
                {
                    // Unlike the 33x22 layouts, both name pieces are kept at block level and
                    // printed on two lines. For a name of 18 characters or fewer, _nome_produto2
                    // stays empty and an empty quoted text field is still sent at y 30.
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        if (_nome_produto.Length > 36)
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18
                            _nome_produto2 = _nome_produto.Substring(18, _nome_produto.Length - 18);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    // This 40x40 layout without price uses Q320,24, while the priced 40x40 layout
                    // below uses Q400,24.
                    _codigo = _codigo + @"Q320,24" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A20,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A20,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    // The barcode starts at y 50, just below the second name line at y 30.
                    _codigo = _codigo + @"B20,50,0,1,2,3,60,B,""" + _codigo_barras + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                // 1 Coluna (40x40mm) - EAN13(Escrever Código)
                if (ctl_modelo_etiqueta.Text == "1 Coluna (40x40mm) - EAN13")
                {
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        if (_nome_produto.Length > 36)
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto1 = _nome_produto.Substring(0, 18); //18
                            _nome_produto2 = _nome_produto.Substring(18, _nome_produto.Length - 18);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q400,24" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    // The name lines sit at y 10 and y 30, as in the layout above. The barcode
                    // follows at y 60 whether or not the price at y 50 (font 4, doubled
                    // horizontally) is printed.
                    _codigo = _codigo + @"A20,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A20,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A20,50,0,4,2,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"B20,60,0,1,2,3,60,B,""" + _codigo_barras + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                // 1 Coluna (30x60mm) - EAN8 (Referência) 
                if (ctl_modelo_etiqueta.Text == "1 Coluna (30x60mm) - EAN8 (Referência)")
                {
                    _codigo = "";
                    // The company name from UteisEmpresa.NomeEmpresa is truncated to 30 characters
                    // for the top line; a 42-character name keeps characters 0-29 and shorter
                    // names are used whole.
                    string _Empresa = "";
                    if (UteisEmpresa.NomeEmpresa.Length > 30)
                    {
                        _Empresa = UteisEmpresa.NomeEmpresa.Substring(0, 30);  //30
                    }
                    else
                    {
                        _Empresa = UteisEmpresa.NomeEmpresa;  //30
                    }
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    // Here the product name is split only once, at 30 characters, and the
                    // remainder is not capped. A 70-character name gives a 30-character first line
                    // and a 40-character second line.
                    if (_nome_produto.Length > 30)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 30);  //30
                        _nome_produto2 = _nome_produto.Substring(30, _nome_produto.Length - 30);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;

                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"0" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    // D7 here, against D8 in the 33x22 and 40x40 layouts, prints lighter; the
                    // speed S2 is the same.
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    // Q250,27 gives this layout the same length and gap as the GONDLOLA layouts
                    // further down.
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta						
                    // Fields stack top to bottom: company name at y 20, REF.: with the referencia
                    // cell at y 40, the optional price at y 60, and then the product name from y
                    // 80.
                    _codigo = _codigo + @"A20,20,0,3,1,1,N,""" + _Empresa + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A20,40,0,3,1,1,N,""REF.:" + _referencia.ToString() + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A20,60,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"A20,80,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    // The barcode's y position depends on whether a second name line exists. With
                    // a remainder, the barcode moves to y 140 to clear the line at y 100;
                    // otherwise it takes y 100 itself. Hiding the price leaves y 60 empty without
                    // shifting anything.
                    if (_nome_produto2 != "")
                    {
                        _codigo = _codigo + @"A20,100,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                        // Substring(6, 8) takes characters 6 through 13, so ean_principal must be
                        // at least 14 characters long or ArgumentOutOfRangeException is thrown.
                        // For a 14-character value these are its last eight characters.
                        _codigo = _codigo + @"B20,140,0,1,2,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    }
                    else
                    {
                        _codigo = _codigo + @"B20,100,0,1,2,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                } // 1 Coluna (30x60mm) - EAN8 (Referência)
                if (ctl_modelo_etiqueta.Text == "1 Coluna (50x50mm) - EAN13")
                {
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    // The name is split once at 24 characters and the remainder is not capped. The
                    // second line at y 40 is sent even when it is empty.
                    if (_nome_produto.Length > 24)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 24); //24
                        _nome_produto2 = _nome_produto.Substring(24, _nome_produto.Length - 24);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    // This group of layouts uses D9 and S3 and writes no R0,0 or Q0 line before
                    // the label size.
                    _codigo = _codigo + @"D9" + Environment.NewLine;
                    _codigo = _codigo + @"S3" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q400,24 " + Environment.NewLine;
                    _codigo = _codigo + @"A20,10,0,4,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A20,40,0,4,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // The price uses font 5 with a vertical multiplier of 2 at y 100. The
                        // barcode at y 250 stays in place when the price is skipped.
                        _codigo = _codigo + @"A20,100,0,5,1,2,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // Substring(1, 13) skips the first character and keeps the next 13, so the
                    // stored code must be at least 14 characters long. For a 14-character value
                    // this is everything after its first character.
                    _codigo = _codigo + @"B20,250,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "1 Coluna (50x30mm) - EAN8")
                {
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 24)
                    {
                        // The name is split at 24 characters as in the 50x50 layout, but only the
                        // first piece is placed on this label.
                        _nome_produto1 = _nome_produto.Substring(0, 24);
                        _nome_produto2 = _nome_produto.Substring(24, _nome_produto.Length - 24);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"D9" + Environment.NewLine;
                    _codigo = _codigo + @"S3" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    // Q240,24 is shorter than the Q400,24 of the 50x50 layout, so the name, price
                    // and barcode are packed between y 10 and y 90.
                    _codigo = _codigo + @"Q240,24 " + Environment.NewLine;
                    _codigo = _codigo + @"A20,10,0,4,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A20,40,0,3,1,2,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // Encodes the 13 characters starting at index 1, the same substring as the
                    // 50x50 layout, with the same 14-character minimum.
                    _codigo = _codigo + @"B20,90,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "1 Coluna (50x25mm) - EAN13")
                {
                    // This 50x25 layout mirrors the 50x30 one, using Q200,24 and moving the
                    // barcode up to y 80.
                    _codigo = "";
                    string _nome_produto1 = "";
                    if (_nome_produto.Length > 24)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 24);
                        string _nome_produto2 = _nome_produto.Substring(24, _nome_produto.Length - 24);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"D9" + Environment.NewLine;
                    _codigo = _codigo + @"S3" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q200,24 " + Environment.NewLine;
                    _codigo = _codigo + @"A20,10,0,4,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A20,40,0,3,1,2,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"B20,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                //**********GONDOLA 8X3cm*************

                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm")
                {
                    // The GONDLOLA layouts share a fixed header. Unlike most column layouts, they
                    // write ZB unconditionally, without the ELGIN check, and size the label with
                    // Q250,27 and q784.
                    _codigo = "";
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta
                    // The full product name is sent whole in a single text field, with no
                    // truncation or splitting.
                    _codigo = _codigo + @"A70,30,0,4,1,2,N,""" + _nome_produto + @"""" + Environment.NewLine;
                    // Only this price line depends on ctl_nao_imprimir_preco; with the box
                    // checked, the label shows just the name.
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // Font 5 doubled in both directions makes the price the largest element,
                        // and R$: shares one field with the amount.
                        _codigo = _codigo + @"A70,80,0,5,2,2,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm c/ Barras")
                {
                    _codigo = "";
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta						
                    _codigo = _codigo + @"A70,30,0,2,2,3,N,""" + _nome_produto + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // In this layout the checkbox removes only the R$: caption at 380,80. The
                        // amount at 350,140 is printed either way.
                        _codigo = _codigo + @"A380,80,0,4,2,2,N,""R$:" + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"A350,140,0,4,5,2,N,""" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B70,80,0,1,2,2,90,B,""" + Convert.ToDouble(_codigo_barras).ToString() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Atacado/Varejo")
                {
                    _codigo = "";
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta
                    _codigo = _codigo + @"A70,30,0,2,2,3,N,""" + _nome_produto + @"""" + Environment.NewLine;
                    // The Atacado: caption is always written. The checkbox hides the wholesale
                    // amount at 350,100 and the Varejo: caption at 80,145, while the retail amount
                    // at 350,160 is printed either way.
                    _codigo = _codigo + @"A80,90,0,4,2,2,N,""Atacado: """ + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // PrecoAtacado was already parsed to a decimal at the top of the loop.
                        // Convert.ToDecimal here returns the same value, which is then formatted
                        // with the usual '##,##0.00' pattern.
                        _codigo = _codigo + @"A350,100,0,4,5,2,N,""" + Convert.ToDecimal(_preco_atacado).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A80,145,0,4,2,2,N,"" Varejo: """ + Environment.NewLine;
                    }

                    _codigo = _codigo + @"A350,160,0,4,5,2,N,""" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Preço Embalagem")
                {
                    // The package price is the retail price minus DescontoEmbalagem percent of it.
                    // For example, PrecoNormal 10.00 with DescontoEmbalagem 5 gives 10.00 - 0.50 =
                    // 9.50. The base is PrecoNormal, not PrecoVenda.
                    decimal _desconto_embalagem = _preco_varejo - (_preco_varejo * _desconto_emprensa / 100);
                    // '####0' renders the discount quantity as a whole number without group
                    // separators. 12 gives 'A partir de 12 Un.' and 12.6 gives 'A partir de 13
                    // Un.'.
                    string _apartirde = "A partir de " + _quantidade_desconto.ToString("####0") + " Un.";

                    _codigo = "";
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta
                    _codigo = _codigo + @"A70,30,0,2,2,3,N,""" + _nome_produto + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A70,100,0,1,2,2,N,""" + _apartirde + @"""" + Environment.NewLine;
                    // The discounted package price is printed regardless of the checkbox. The
                    // checkbox hides only the R$: caption and the regular PrecoVenda amount at y
                    // 180.
                    _codigo = _codigo + @"A450,100,0,4,4,2,N,""" + Convert.ToDecimal(_desconto_embalagem).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A250,180,0,2,2,2,N,"" R$: """ + Environment.NewLine;
                        _codigo = _codigo + @"A450,180,0,4,3,2,N,""" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }

                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm - Promoção")
                {
                    // This layout never consults ctl_nao_imprimir_preco. Every label carries both
                    // the PrecoVenda amount next to Promocional at y 100 and the PrecoNormal
                    // amount next to Pr.Normal at y 180.
                    string _oferta = "Promocional";

                    _codigo = "";
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D7" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"Q250,27" + Environment.NewLine;
                    _codigo = _codigo + @"q784" + Environment.NewLine; // Comprimento da Etiqueta
                    _codigo = _codigo + @"A70,30,0,2,2,3,N,""" + _nome_produto + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A80,100,0,2,2,2,N,""" + _oferta + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A370,100,0,4,4,2,N,""" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A120,180,0,2,2,2,N,""Pr.Normal""" + Environment.NewLine;
                    _codigo = _codigo + @"A370,180,0,4,4,2,N,""" + Convert.ToDecimal(_preco_varejo).ToString("##,##0.00") + @"""" + Environment.NewLine;


                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "2 Colunas (50x25mm) - EAN8")
                {
                    // Two-column layouts repeat the same fields at x 10 and x 465, so each printed
                    // row carries two identical labels. The name is cut to 30 characters and the
                    // rest is dropped.
                    _codigo = "";
                    string _nome_produto1 = "";
                    if (_nome_produto.Length > 30)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 30);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    // ZB is written unconditionally in this layout, while the 50x30 and 50x50
                    // two-column layouts below apply the ELGIN check.
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A10,20,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A465,20,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A10,60,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A465,60,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // Both copies encode characters 6-13 of ean_principal, which requires at least
                    // 14 characters, as in the 30x60 layout.
                    _codigo = _codigo + @"B10,120,0,1,3,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B465,120,0,1,3,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "2 Colunas (50x30mm) - EAN13")
                {
                    // Uses the same two-column arrangement, 30-character name cut and characters
                    // 6-13 barcode as the 50x25 layout above; only the ZB line depends on the
                    // ELGIN check here.
                    _codigo = "";
                    string _nome_produto1 = "";
                    if (_nome_produto.Length > 30)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 30);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A10,20,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A465,20,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A10,60,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A465,60,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"B10,120,0,1,3,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B465,120,0,1,3,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "2 Colunas (50x50mm) - EAN13")
                {
                    _codigo = "";
                    string _nome_produto1 = "";
                    // This two-column layout allows 40 name characters in font 4 and places the
                    // copies at x 10 and x 455.
                    if (_nome_produto.Length > 40)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 40);
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    if (!ctl_impressora_gondola.Text.Contains("ELGIN"))
                    {
                        _codigo = _codigo + @"ZB" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A10,30,0,4,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A455,30,0,4,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A10,100,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A455,100,0,5,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // The barcodes sit at y 250, well below the price at y 100, and encode the 13
                    // characters starting at index 1.
                    _codigo = _codigo + @"B10,250,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B455,250,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Referência")
                {
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 18);
                        var _medidaTexto2 = _nome_produto.Length - 18;
                        if (_medidaTexto2 > 18)
                        {
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto2 = _nome_produto.Substring(18, _medidaTexto2);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    // This reference layout writes no ZB line at all. The other three-column
                    // layouts write ZB without checking the printer name.
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A50,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A50,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A50,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A330,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A600,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // The barcodes encode the referencia cell text as is, so the three copies
                    // carry the product reference rather than ean_principal. An empty reference
                    // still produces three barcode commands.
                    _codigo = _codigo + @"B50,80,0,1,2,3,60,B,""" + _referencia + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B330,80,0,1,2,3,60,B,""" + _referencia + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B600,80,0,1,2,3,60,B,""" + _referencia + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN8")
                {
                    // Same layout as the reference version, except that ZB is written and the
                    // barcodes encode characters 6-13 of ean_principal, which needs at least 14
                    // characters.
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 18);
                        var _medidaTexto2 = _nome_produto.Length - 18;
                        if (_medidaTexto2 > 18)
                        {
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto2 = _nome_produto.Substring(18, _medidaTexto2);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A50,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A50,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A50,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A330,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A600,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    _codigo = _codigo + @"B50,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B330,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B600,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(6, 8) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }

                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
                {
                    // Same as the EAN8 three-column layout, except for the barcode data.
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 18);
                        var _medidaTexto2 = _nome_produto.Length - 18;
                        if (_medidaTexto2 > 18)
                        {
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto2 = _nome_produto.Substring(18, _medidaTexto2);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }
                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    _codigo = _codigo + @"A50,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,10,0,3,1,1,N,""" + _nome_produto1 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A50,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,30,0,3,1,1,N,""" + _nome_produto2 + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        _codigo = _codigo + @"A50,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A330,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A600,55,0,3,1,1,N,""R$:" + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // The barcodes encode produto_id converted to text, so the internal product
                    // code is scanned instead of either ean_principal or the reference.
                    _codigo = _codigo + @"B50,80,0,1,2,3,60,B,""" + _codigo_produto + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B330,80,0,1,2,3,60,B,""" + _codigo_produto + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B600,80,0,1,2,3,60,B,""" + _codigo_produto + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN13")
                {
                    // Same two-line, 18-character name cutting as the other three-column layouts.
                    _codigo = "";
                    string _nome_produto1 = "";
                    string _nome_produto2 = "";
                    if (_nome_produto.Length > 18)
                    {
                        _nome_produto1 = _nome_produto.Substring(0, 18);
                        var _medidaTexto2 = _nome_produto.Length - 18;
                        if (_medidaTexto2 > 18)
                        {
                            _nome_produto2 = _nome_produto.Substring(18, 18);
                        }
                        else
                        {
                            _nome_produto2 = _nome_produto.Substring(18, _medidaTexto2);
                        }
                    }
                    else
                    {
                        _nome_produto1 = _nome_produto;
                    }

                    _codigo = _codigo + @"N" + Environment.NewLine;
                    _codigo = _codigo + @"R0,0" + Environment.NewLine;
                    _codigo = _codigo + @"Q0" + Environment.NewLine;
                    _codigo = _codigo + @"ZB" + Environment.NewLine;
                    _codigo = _codigo + @"S2" + Environment.NewLine;
                    _codigo = _codigo + @"D8" + Environment.NewLine;
                    _codigo = _codigo + @"JF" + Environment.NewLine;
                    // This layout trims the name pieces before printing, so a cut next to a space
                    // leaves no blank at the edge. 'CAFE EM PO TORRADO MOIDO' splits into 'CAFE EM
                    // PO TORRADO' and ' MOIDO', which prints as 'MOIDO'.
                    _codigo = _codigo + @"A50,10,0,3,1,1,N,""" + _nome_produto1.Trim() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A350,10,0,3,1,1,N,""" + _nome_produto1.Trim() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,10,0,3,1,1,N,""" + _nome_produto1.Trim() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A50,30,0,3,1,1,N,""" + _nome_produto2.Trim() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A330,30,0,3,1,1,N,""" + _nome_produto2.Trim() + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"A600,30,0,3,1,1,N,""" + _nome_produto2.Trim() + @"""" + Environment.NewLine;
                    if (!ctl_nao_imprimir_preco.Checked)
                    {
                        // Unlike the other three-column layouts, the price text here has a space
                        // after R$:.
                        _codigo = _codigo + @"A50,55,0,3,1,1,N,""R$: " + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A330,55,0,3,1,1,N,""R$: " + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                        _codigo = _codigo + @"A600,55,0,3,1,1,N,""R$: " + Convert.ToDecimal(_preco_venda).ToString("##,##0.00") + @"""" + Environment.NewLine;
                    }
                    // The barcodes take the 13 characters starting at index 1, so ean_principal
                    // needs at least 14 characters.
                    _codigo = _codigo + @"B50,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B330,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    _codigo = _codigo + @"B600,80,0,1,2,3,60,B,""" + _codigo_barras.Substring(1, 13) + @"""" + Environment.NewLine;
                    // The copy count from P applies to the whole three-across row, so each copy
                    // carries three identical labels.
                    _codigo = _codigo + @"P" + _quantidade.ToString();
                    ArquivoGondola(ArquivoTXT, _codigo);
                    ImprimeArquivo();
                }
            }
        }
        #endregion
    }

}
