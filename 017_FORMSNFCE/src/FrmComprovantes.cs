/*
 * Shows the current shift's cash movements in a grid and reprints a receipt for the one the user
 * selects. On load, carregaDados copies the shift details from ConfigFrenteCaixa into hidden
 * labels and calls carregaCaixa, which queries caixa_movimento for the shift and formats the grid
 * through formataCaixa. F1, Enter on the grid, double-click or the print button each call Dados
 * only when the grid has rows. Dados copies the selected row into fields, then ImprimeFechamento
 * asks for confirmation and prints. The PrintPage handler builds the receipt from those fields and
 * from the label texts, so Dados must always run before a print starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DB;
using DAO;
using UTEIS;
using POJOS;
using System.Data.SqlClient;

namespace FORMSNFCE
{
    public partial class FrmComprovantes : Form
    {
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Filled by Dados from the selected row; pdRelatorios_PrintPage prints it under VALOR.
        /// </summary>
        decimal ValorComprovante;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column specs for the movement grid, rebuilt on every formataCaixa call.
        /// </summary>
        List<FormataColunaDataGrid> al_colunascaixa = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasCaixaFormaPagamento = new List<FormataColunaDataGrid>();
        /// <summary>
        /// One PrintDocument serves every reprint made while the form is open.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Set by Dados from grid column 0 and printed centred as the receipt title.
        /// </summary>
        String TipoComprovante = "";
        String Observacao= "";
        
        public FrmComprovantes()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Fills the grid with every movement of the given shift, ordered by id, and the SELECT's
        /// column order is relied on by Dados.
        /// </summary>
        private void carregaCaixa(int IdTurno)
        {
            // The WHERE clause drops type 0, so only codes 1 to 9 are listed. The CASE has no
            // ELSE, so any other code shows as NULL. The hour is the time of data_cadastro cut to
            // eight characters (hh:mm:ss).
            String cSQL = " SELECT " +
                            " tipo_movimento =  " +
                            " CASE tipo_movimento " +
                            "            WHEN 0 THEN 'VENDA BRUTA' " +
                            "             WHEN 1 THEN 'SUPRIMENTO' " +
                            "             WHEN 2 THEN 'FUNDO DE CAIXA'" +
                            "            WHEN 3 THEN 'SANGRIA'" +
                            "           WHEN 4 THEN 'RECEBIMENTO'" +
                            "           WHEN 5 THEN 'CANCELAMENTONF'" +
                            "           WHEN 6 THEN 'VALE FUNCIONÁRIO'" +
                            "           WHEN 7 THEN 'CORBAN'" +
                            "           WHEN 8 THEN 'RECARGA'" +
                            "           WHEN 9 THEN 'CARTAO SMART'" +
                            "    END ," +
                            "   valor_movimento AS valor, " +
                            " CAST(cast(data_cadastro  as time) as VARCHAR(8)) AS  hora, " +
                            "observacao " +
                            "  FROM caixa_movimento " +
                            "  WHERE tipo_movimento > 0 and caixa_turnos_id = " + IdTurno.ToString() + "  ORDER BY caixa_movimento_ID  " ;
            // The grid is bound and formatted while the connection is open, and the using block
            // closes it afterwards.
            using (SqlConnection conexao = new ConexaoSql().Open())
            {
                CaixaAberturaFechamentoDAO oficinacorretiva = new CaixaAberturaFechamentoDAO(conexao);
                gridComprovantes.DataSource = oficinacorretiva.getDataTable(cSQL);

                formataCaixa();
            }
        }
        /// <summary>
        /// Builds one spec for each of the four SELECT columns, in the same order, and hands them
        /// to UteisForms.formataGrade1.
        /// </summary>
        private void formataCaixa()
        {
            // Clearing first stops repeated loads from adding duplicate specs to the list.
            al_colunascaixa.Clear();
            // Each column needs a new instance because the list stores references. Reusing one
            // object would make every entry share the last values set.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Hora";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observacao";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridComprovantes, al_colunascaixa);
        }
        private void FrmTurnosFechados_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void FrmComprovantes_Load(object sender, EventArgs e)
        {
            carregaDados();
            
        }

        /// <summary>
        /// Copies the shift details into the hidden labels, then loads the grid. The receipt header
        /// later reads the terminal and shift back from lblTerminal and lblTurno.
        /// </summary>
        private void carregaDados()
        {
             
             lblTerminal.Text = ConfigFrenteCaixa.IdTerminal.ToString();
             // Keeps the first ten characters of the value's text, the date part in a
             // dd/MM/yyyy-style culture. A shorter string would make Substring throw.
             lblDataMovimentacao.Text =  ConfigFrenteCaixa.DataMovimento.ToString().Substring(0,10);
             lblHoraAbertura.Text = ConfigFrenteCaixa.HoraAbertura.ToString().Substring( 0, 8 );
             lblTurno.Text = ConfigFrenteCaixa.Turno;

             carregaCaixa(ConfigFrenteCaixa.IdCaixaTurnos);
        }
        private void FrmComprovantes_KeyDown(object sender, KeyEventArgs e)
        {
            // The row-count check guards Dados, which reads CurrentRow. KeyPreview, set on the
            // form, lets F1 reach this handler even while the grid has focus.
            if (e.KeyCode == Keys.F1)
            {
                if (gridComprovantes.RowCount > 0)
                {
                Dados();
                }
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Draws one whole receipt per page from top to bottom. yPos starts at 20 and grows by 20
        /// per line, 30 around the title, 100 before the first signature line and 60 between the
        /// two signatures.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float fltLinesPerPage = 0;
            float yPos = 0;
            int intCount = 0;
            float fltLeftMargin = 5;

            Font prnFontNegrito = null;
            Font prnFontTopo = null;
            Font prnFont = null;
            prnFontTopo = new Font("Consolas", System.Convert.ToSingle(13), FontStyle.Bold);
            prnFontNegrito = new Font("Consolas", System.Convert.ToSingle(12), FontStyle.Bold);
            prnFont = new Font("Consolas", System.Convert.ToSingle(9));
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            center.LineAlignment = StringAlignment.Center;
            intCount = 0;
            yPos = 20;

            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, prnFontNegrito, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;

            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            e.Graphics.DrawString(UteisEmpresa.Bairro, prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;

            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            // Forty-seven '=' characters form the separator that spans the receipt width.
            e.Graphics.DrawString(new string('=', 47), prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 30;

            // Using the center format with x = 5 + 125 = 130 centres the title on that
            // x-coordinate rather than at the left margin.
            e.Graphics.DrawString(TipoComprovante, prnFontTopo, Brushes.Black, fltLeftMargin + 125, yPos, center);
            yPos = yPos + 30;
            e.Graphics.DrawString("TERMINAL..... : " + lblTerminal.Text, prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            e.Graphics.DrawString("OPERADOR..... : " + ConfigFrenteCaixa.IdOperador.ToString()  + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            // The date and time come from the server through UteisForms, not from the local clock.
            e.Graphics.DrawString("DATA......: " + UteisForms.DataServidor().ToString().Substring(0, 10), prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            e.Graphics.DrawString("HORA......: " + UteisForms.HoraServidor().ToString().Substring(0, 8), prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;  
            e.Graphics.DrawString("TURNO... .... : " + lblTurno.Text, prnFont, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;   
            e.Graphics.DrawString(new string('=', 47), prnFont, Brushes.Black, fltLeftMargin+4, yPos, new StringFormat()); yPos = yPos + 20;
            
            e.Graphics.DrawString("VALOR", prnFontTopo, Brushes.Black, fltLeftMargin+4, yPos, new StringFormat()); yPos = yPos + 20;
            // For example, 1234.5 prints as 1,234.50, with separators that follow the current
            // culture.
            e.Graphics.DrawString(ValorComprovante.ToString("###,##0.00"), prnFont, Brushes.Black, fltLeftMargin + 4 , yPos, new StringFormat()); yPos = yPos + 20;

            e.Graphics.DrawString("OBS.:", prnFontTopo, Brushes.Black, fltLeftMargin + 4, yPos, new StringFormat()); yPos = yPos + 20;
            e.Graphics.DrawString(Observacao, prnFont, Brushes.Black, fltLeftMargin + 4 , yPos, new StringFormat()); yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), prnFont, Brushes.Black, fltLeftMargin+4 , yPos, new StringFormat()); yPos = yPos + 100;
            e.Graphics.DrawString("________________________________________", prnFont, Brushes.Black, fltLeftMargin + 125 , yPos, center); yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", prnFont, Brushes.Black, fltLeftMargin + 125 , yPos, center); yPos = yPos + 60;

            e.Graphics.DrawString("________________________________________", prnFont, Brushes.Black, fltLeftMargin + 125 , yPos, center); yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", prnFont, Brushes.Black, fltLeftMargin + 125 , yPos, center); 
            // Prints ConfigFrenteCaixa.AvancaLinhas dots, 20 units apart, to carry the paper past
            // the last signature line.
            for (int i = 0; i < ConfigFrenteCaixa.AvancaLinhas; i++ )
            {                 
                yPos = yPos + 20;
                e.Graphics.DrawString(".", prnFont, Brushes.Black, fltLeftMargin+4 , yPos, new StringFormat());
            }

            fltLinesPerPage = System.Convert.ToInt32((e.MarginBounds.Height / prnFont.GetHeight(e.Graphics)) - 9);
            intCount = intCount + System.Convert.ToInt32(prnFont.GetHeight(e.Graphics));
            intCount = intCount + 1;
            if (intCount > fltLinesPerPage)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Prints only when the user answers Yes. It attaches the page handler, selects the
        /// configured printer and prints. Any exception is shown in a message box instead of being
        /// raised.
        /// </summary>
        private void ImprimeFechamento()
        {
            try
            {
                DialogResult result = MessageBox.Show("Confirmar a Re-Impressão ? ", "Diamante Retaguarda", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdRelatorios_PrintPage);
                    // The printer comes from ConfigFrenteCaixa.ImpressoraPadrao, not from a print
                    // dialog.
                    oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                    oPrintDocument.Print();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }
        private void gridComprovantes_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Reads the selected row by column position: 0 is the type, 1 is the value and 3 is the
        /// observation. Column 2, the hour, is not printed. Reordering the SELECT in carregaCaixa
        /// breaks this mapping.
        /// </summary>
        private void Dados()
        {
            TipoComprovante = gridComprovantes.CurrentRow.Cells[0].Value.ToString();
            // The value is turned into text and parsed back with the current culture, so the
            // decimal separator must match the one its text uses.
            ValorComprovante = System.Convert.ToDecimal(gridComprovantes.CurrentRow.Cells[1].Value.ToString());
            // A NULL observation arrives as DBNull, whose ToString gives an empty string, so the
            // OBS line prints blank.
            Observacao   = gridComprovantes.CurrentRow.Cells[3].Value.ToString();

            // Runs after the fields are set, because the PrintPage handler reads them.
            ImprimeFechamento();
        }

        /// <summary>
        /// Same guard as F1: without rows there is no CurrentRow to read.
        /// </summary>
        private void gridComprovantes_DoubleClick(object sender, EventArgs e)
        {
            if (gridComprovantes.RowCount > 0)
            {
                Dados();
            }
        }

        /// <summary>
        /// Enter on the grid reprints the selected row, under the same guard.
        /// </summary>
        private void gridComprovantes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gridComprovantes.RowCount > 0)
                {
                    Dados();
                }
            }
        }

        /// <summary>
        /// The print button does the same as F1, under the same row-count guard.
        /// </summary>
        private void botaoConfirma_Click(object sender, EventArgs e)
        {
            if (gridComprovantes.RowCount > 0)
            {
                Dados();
            }
        }
    }
}
