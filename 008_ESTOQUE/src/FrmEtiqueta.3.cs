/*
 * Builds printer label commands for every row of the label grid and sends each row's job off as
 * soon as it is built. For each row it reads the product cells, converts the numeric ones, and
 * then compares the model chosen in ctl_modelo_etiqueta with fixed texts. The two gondola models
 * produce ZPL with one label per job. The three-column models produce a different command set that
 * repeats the same text and barcode in three columns. Every branch passes its text, along with
 * ArquivoTXT, to ArquivoGondola and then calls ImprimeArquivo, so a grid with N rows leads to N
 * separate print calls.
 */
using System;
using System.Windows.Forms;
using DB;
using UTEIS;
using GTINServices;
using System.Data.SqlClient;
using POJOS;
using System.IO.Ports;
using BLL;
using Newtonsoft.Json;

namespace ESTOQUE
{
    public  partial class FrmEtiqueta : Form
    {

        /// <summary>
        /// Goes through gridEtiquetas.Rows in grid order, building and printing one job per row, so
        /// all rows are printed, not just the selected ones.
        /// </summary>
        private void GerarTXT_ZPL()
        {
            // Declared outside the loop, but every branch clears it before building, so one row's
            // commands never carry over into the next row's job.
            string ZPL = "";
            foreach (DataGridViewRow row in this.gridEtiquetas.Rows)
            {
                // These cells are read by column name, so the grid must have all ten columns or
                // the indexer throws; a cell whose Value is null makes the ToString calls below
                // throw NullReferenceException.
                object Codigo = row.Cells["produto_id"].Value;
                object CodBarras = row.Cells["ean_principal"].Value;
                object NomeProduto = row.Cells["nome_produto"].Value;
                object PrecoVenda = row.Cells["PrecoVenda"].Value;
                object Referencia = row.Cells["referencia"].Value;
                object Quantidade = row.Cells["quantidade"].Value;
                object ProdNormal = row.Cells["PrecoNormal"].Value;
                object ProdAtacado =  row.Cells["PrecoAtacado"].Value;
                object QtdAtacado =  row.Cells["QuantidadeDesconto"].Value;
                object DescAtacado =  row.Cells["DescontoEmbalagem"].Value;

                string cod = Codigo.ToString();
                string Cod = CodBarras.ToString();
                string _Referencia = Referencia.ToString();
                string Nomeproduto = NomeProduto.ToString();
                string PrecoVend = PrecoVenda.ToString();

                // These four conversions and the integer one run for every row before any model is
                // checked, so a blank or non-numeric cell in these columns throws FormatException
                // even when the chosen layout doesn't print that value.
                decimal PrecoNormal = Convert.ToDecimal(ProdNormal.ToString());
                decimal DescontoAtacado = Convert.ToDecimal(QtdAtacado.ToString());
                decimal DescontoEmbalagem = Convert.ToDecimal(DescAtacado.ToString());
                decimal PrcAtacado = Convert.ToDecimal(ProdAtacado.ToString());

                // Qtd is the only value converted here that the layouts use; it is built into each
                // job's quantity line.
                int Qtd = Convert.ToInt32(Quantidade.ToString());

                // Each model is matched by exact text against the combo's Text. The checks are
                // separate ifs, but a text can equal only one of them, so at most one branch runs
                // per row, and a text that matches none prints nothing for that row.
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm")
                {
                     ZPL = "";
                     // In ZPL, ^XA opens the label format and the ^XZ at the end closes it; the
                     // lines between set darkness, label length, label home and print rate.
                     ZPL += "^XA" + Environment.NewLine;
                     ZPL += "^MD20" + Environment.NewLine;
                     ZPL += "^LL270" + Environment.NewLine;
                     ZPL += "^LH1,1" + Environment.NewLine;
                     ZPL += "^PRA" + Environment.NewLine;
                     // ^PQ carries the print quantity, here taken from the row's quantity cell.
                     ZPL += "^PQ[" + Qtd + "]" + Environment.NewLine;
                     // Each field is ^FO for the position, a font command, ^FD for the data and
                     // ^FS to end the field; the name is printed untruncated at 25,25.
                     ZPL += "^FO25,25^AEN,60,21^FD" + Nomeproduto + "^FS" + Environment.NewLine;
                     ZPL += "^FO350,130 ^AEN,40,40 ^FDR$^FS" + Environment.NewLine;
                     // The price is parsed with the current culture and formatted with grouping
                     // and two decimals, e.g. 1234.5 becomes "1,234.50" where the comma is the
                     // group separator; under a culture with a comma decimal separator, the
                     // separators swap.
                     ZPL += "^FO480,130^AFN,60,40^FD" + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + " ^FS" + Environment.NewLine;
                     ZPL += "^XZ";

                    ArquivoGondola(ArquivoTXT, ZPL);
                    ImprimeArquivo();
                 }
                // Same layout as the plain gondola label, except the price font is 40 high instead
                // of 60 so that it fits beside the barcode.
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm c/ Barras")
                {
                    ZPL = "";
                    ZPL += "^XA" + Environment.NewLine;
                    ZPL += "^MD20" + Environment.NewLine;
                    ZPL += "^LL270" + Environment.NewLine;
                    ZPL += "^LH1,1" + Environment.NewLine;
                    ZPL += "^PRA" + Environment.NewLine;
                    ZPL += "^PQ[" + Qtd + "]" + Environment.NewLine;
                    ZPL += "^FO25,25^AEN,60,21^FD" + Nomeproduto + "^FS" + Environment.NewLine;
                    ZPL += "^FO350,130 ^AEN,40,40 ^FDR$^FS" + Environment.NewLine;
                    ZPL += "^FO480,130^AFN,40,40^FD" + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + " ^FS" + Environment.NewLine;
                    // ^B2 is the ZPL Interleaved 2 of 5 barcode, which encodes digits only, so
                    // ean_principal must hold a numeric code for this field to print.
                    ZPL += "^FO50,90^B2,80,Y,N^FD" + CodBarras.ToString() + "^FS" + Environment.NewLine;
                    ZPL += "^XZ";
                    ArquivoGondola(ArquivoTXT, ZPL);
                    ImprimeArquivo();

                }

                // The three-column layouts use a command set other than ZPL, with no ^XA/^XZ
                // framing: header lines starting with ^ or ~, ^L to start the label body, then one
                // field per line, and "E" to end it.
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Referência")
                {
                    ZPL = "";
                    string Desc1 = "";
                    // The name is cut to its first 14 characters for the narrow columns, e.g.
                    // "Chocolate Amargo 70%" becomes "Chocolate Amar"; shorter names are kept
                    // whole.
                    if (Nomeproduto.Length > 14)
                    {
                        Desc1 = Nomeproduto.Substring(0, 14);
                    }
                    else
                    {
                        Desc1 = Nomeproduto;
                    }

                    ZPL += "^Q21,3" + Environment.NewLine;
                    ZPL += "^W100" + Environment.NewLine;
                    ZPL += "^H5" + Environment.NewLine;
                    ZPL += "^P1" + Environment.NewLine;
                    ZPL += "^S2" + Environment.NewLine;
                    ZPL += "^AD" + Environment.NewLine;
                    // The row's quantity goes into the ^C line, where the gondola layouts use ^PQ
                    // instead.
                    ZPL += "^C" + Qtd + Environment.NewLine;
                    ZPL += "^R0" + Environment.NewLine;
                    ZPL += "~Q+0" + Environment.NewLine;
                    ZPL += "^O0" + Environment.NewLine;
                    ZPL += "^D0" + Environment.NewLine;
                    ZPL += "^E12" + Environment.NewLine;
                    ZPL += "~R255" + Environment.NewLine;
                    ZPL += "^XSET,ROTATION,0" + Environment.NewLine;
                    ZPL += "^L" + Environment.NewLine;
                    ZPL += "Dy2-me-dd" + Environment.NewLine;
                    ZPL += "Th:m:s" + Environment.NewLine;
                    // The same name, price and barcode are written three times, with each column's
                    // x offset 270 dots past the one before: 18, then 288 (18 + 270), then 558
                    // (288 + 270).
                    ZPL += "AB,20,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    // In this model the barcode carries the referencia cell as it stands.
                    ZPL += "BN4,18,82,2,4,47,0,1," + _Referencia + Environment.NewLine;
                    ZPL += "AB,290,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,288,82,2,4,47,0,1," + _Referencia + Environment.NewLine;
                    ZPL += "AB,560,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,558,82,2,4,47,0,1," + _Referencia + Environment.NewLine;
                    ZPL += "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, ZPL);
                    // Closing "E" is added above; the finished text is then passed on and printed
                    // before the loop moves to the next row.
                    ImprimeArquivo();                }

                
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN8")
                {
                    ZPL = "";
                    string Desc1 = "";

                    if (Nomeproduto.Length > 14)
                    {
                        Desc1 = Nomeproduto.Substring(0, 14);
                    }
                    else
                    {
                        Desc1 = Nomeproduto;
                    }


                    ZPL += "^Q21,3" + Environment.NewLine;
                    ZPL += "^W100" + Environment.NewLine;
                    ZPL += "^H5" + Environment.NewLine;
                    ZPL += "^P1" + Environment.NewLine;
                    ZPL += "^S2" + Environment.NewLine;
                    ZPL += "^AD" + Environment.NewLine;
                    ZPL += "^C" + Qtd + Environment.NewLine;
                    ZPL += "^R0" + Environment.NewLine;
                    ZPL += "~Q+0" + Environment.NewLine;
                    ZPL += "^O0" + Environment.NewLine;
                    ZPL += "^D0" + Environment.NewLine;
                    ZPL += "^E12" + Environment.NewLine;
                    ZPL += "~R255" + Environment.NewLine;
                    ZPL += "^XSET,ROTATION,0" + Environment.NewLine;
                    ZPL += "^L" + Environment.NewLine;
                    ZPL += "Dy2-me-dd" + Environment.NewLine;
                    ZPL += "Th:m:s" + Environment.NewLine;
                    // The first column here starts at x 30 for the name, 60 for the price and 20
                    // for the barcode, while the other two columns keep the 290/326/288 and
                    // 560/596/558 positions.
                    ZPL += "AB,30,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,60,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    // Substring(6, 8) takes characters at indexes 6 to 13, so for a 14-character
                    // code it gives the last eight characters; any ean_principal shorter than 14
                    // characters throws ArgumentOutOfRangeException.
                    ZPL += "BN4,20,82,2,4,47,0,1," + Cod.Substring(6, 8) + Environment.NewLine;
                    ZPL += "AB,290,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,288,82,2,4,47,0,1," + Cod.Substring(6, 8) + Environment.NewLine;
                    ZPL += "AB,560,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,558,82,2,4,47,0,1," + Cod.Substring(6, 8) + Environment.NewLine;
                    ZPL += "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, ZPL);
                    ImprimeArquivo();
                }

                // Same as the reference model, but the barcode carries the produto_id cell as
                // text.
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
                {
                    ZPL = "";
                    string Desc1 = "";

                    if (Nomeproduto.Length > 14)
                    {
                        Desc1 = Nomeproduto.Substring(0, 14);
                    }
                    else
                    {
                        Desc1 = Nomeproduto;
                    }

                    ZPL += "^Q21,3" + Environment.NewLine;
                    ZPL += "^W100" + Environment.NewLine;
                    ZPL += "^H5" + Environment.NewLine;
                    ZPL += "^P1" + Environment.NewLine;
                    ZPL += "^S2" + Environment.NewLine;
                    ZPL += "^AD" + Environment.NewLine;
                    ZPL += "^C" + Qtd + Environment.NewLine;
                    ZPL += "^R0" + Environment.NewLine;
                    ZPL += "~Q+0" + Environment.NewLine;
                    ZPL += "^O0" + Environment.NewLine;
                    ZPL += "^D0" + Environment.NewLine;
                    ZPL += "^E12" + Environment.NewLine;
                    ZPL += "~R255" + Environment.NewLine;
                    ZPL += "^XSET,ROTATION,0" + Environment.NewLine;
                    ZPL += "^L" + Environment.NewLine;
                    ZPL += "Dy2-me-dd" + Environment.NewLine;
                    ZPL += "Th:m:s" + Environment.NewLine;
                    ZPL += "AB,20,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,18,82,2,4,47,0,1," + cod + Environment.NewLine;
                    ZPL += "AB,290,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,288,82,2,4,47,0,1," + cod + Environment.NewLine;
                    ZPL += "AB,560,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,558,82,2,4,47,0,1," + cod + Environment.NewLine;
                    ZPL += "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, ZPL);
                    ImprimeArquivo();
                }

                // This model prints the company name from UteisEmpresa in place of the product
                // name, cut to 14 characters the same way.
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN13")
                {
                    ZPL = "";
                    string Desc1 = "";

                    if (UTEIS.UteisEmpresa.NomeEmpresa.Length > 14)
                        Desc1 = UTEIS.UteisEmpresa.NomeEmpresa.Substring(0, 14);
                    else
                        Desc1 = UTEIS.UteisEmpresa.NomeEmpresa;

                    ZPL += "^Q21,3" + Environment.NewLine;
                    ZPL += "^W100" + Environment.NewLine;
                    ZPL += "^H5" + Environment.NewLine;
                    ZPL += "^P1" + Environment.NewLine;
                    ZPL += "^S2" + Environment.NewLine;
                    ZPL += "^AD" + Environment.NewLine;
                    ZPL += "^C" + Qtd + Environment.NewLine;
                    ZPL += "^R0" + Environment.NewLine;
                    ZPL += "~Q+0" + Environment.NewLine;
                    ZPL += "^O0" + Environment.NewLine;
                    ZPL += "^D0" + Environment.NewLine;
                    ZPL += "^E12" + Environment.NewLine;
                    ZPL += "~R255" + Environment.NewLine;
                    ZPL += "^XSET,ROTATION,0" + Environment.NewLine;
                    ZPL += "^L" + Environment.NewLine;
                    ZPL += "Dy2-me-dd" + Environment.NewLine;
                    ZPL += "Th:m:s" + Environment.NewLine;
                    ZPL += "AB,20,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    // Substring(1, 13) drops the first character and keeps the next 13, which is
                    // the last 13 of a 14-character code; a code shorter than 14 characters throws
                    // ArgumentOutOfRangeException.
                    ZPL += "BN4,10 ,82,2,4,47,0,1," + Cod.Substring(1, 13) + Environment.NewLine;
                    ZPL += "AB,290,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,288,82,2,4,47,0,1," + Cod.Substring(1, 13) + Environment.NewLine;
                    ZPL += "AB,560,18,1,1,0,0E," + Desc1 + Environment.NewLine;
                    ZPL += "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVend).ToString("##,##0.00") + Environment.NewLine;
                    ZPL += "BN4,558,82,2,4,47,0,1," + Cod.Substring(1, 13) + Environment.NewLine;
                    ZPL += "E" + Environment.NewLine;

                    // As in the other branches, the handoff comes before ImprimeArquivo so that
                    // the print call follows this row's text; an exception in any earlier row
                    // stops the loop, and the rows after it are never printed.
                    ArquivoGondola(ArquivoTXT, ZPL);
                    ImprimeArquivo();
                }
            }

        }


       
    }
}
