/*
 * Lists and prints the cancellations recorded for one cash-register turn on a chosen movement
 * date. The date leads to a till opening/closing id, that id fills the turn combo, and the
 * selected turn fills both the grid and the Leitor table that printing reads. Printing is a
 * multi-page PrintDocument loop. Its state lives in registro_atual and PaginaAtual, which must be
 * reset before each Print call because PrintPage is raised once per page and resumes from them.
 */
using DAO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using UTEIS;

using POJOS;
using System.Drawing.Printing;

namespace FORMSNFCE
{
    public partial class FrmCancelamentoNfceAberto : Form
    {
        /// <summary>
        /// Scratch object, replaced with a new instance for each column description before being
        /// added to al_colunas.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Set by buscaIdAberturadeCaixa and read by carregaCombo, so the date lookup must run
        /// before the combo query.
        /// </summary>
        private int IdCaixaAberturaFechamento;
        /// <summary>
        /// One print document is reused for every print run of this form.
        /// </summary>
        private System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Rows that are printed. This table is loaded by its own query in Cancelamentos,
        /// separately from the grid's data source.
        /// </summary>
        private System.Data.DataTable Leitor;
        /// <summary>
        /// Index into Leitor of the next row to print. It persists between PrintPage calls so each
        /// page continues where the last stopped.
        /// </summary>
        int registro_atual;
        /// <summary>
        /// Page counter, incremented at the start of every PrintPage call. Page 1 gets the company
        /// header.
        /// </summary>
        int PaginaAtual;
        private List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();

        public FrmCancelamentoNfceAberto()
        {
            InitializeComponent();
        }

        private void FrmCancelamentoNfceAberto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            // Since KeyPreview is on, F1 reaches here even when a child control has focus. The
            // click handler is called directly with null arguments, which it does not read.
            if (e.KeyCode == Keys.F1)
            {
                btnImprimir_Click(null, null);
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Deseja imprimir as notas? ", "Diamante Retaguarda", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                // Both counters must be zeroed here, otherwise a second print run would start past
                // the end of Leitor and with a page number above 1.
                registro_atual = 0;
                PaginaAtual = 0;
                ImprimeNotas();
            }

        }

        private void FrmCancelamentoNfceAberto_Load(object sender, EventArgs e)
        {
            try
            {
                // Loading runs in order: date, then opening id and turn combo, then selection,
                // then rows. Each step depends on the one before it.
                ctl_data_movimento.Text = ConfigFrenteCaixa.DataMovimento.ToString();
                if (UteisForms.IsDate(ctl_data_movimento.Text))
                {
                    buscaIdAberturadeCaixa();
                }
                ctl_turno_id.SelectedValue = ConfigFrenteCaixa.IdCaixaTurnos;
                // The grid is loaded explicitly with the configured turn, not left to the combo's
                // selection event.
                Cancelamentos(ConfigFrenteCaixa.IdCaixaTurnos.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ImprimeNotas()
        {
            try
            {
                // Detaching before attaching keeps exactly one handler subscribed, so repeated
                // prints don't draw each page more than once. Removing a handler that isn't
                // attached does nothing.
                oPrintDocument.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.pdRelatorios_PrintPage);
                oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdRelatorios_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs once per printed page. It draws a header on page 1, then two lines per record until
        /// the page fills, then a page label. If room remains, it adds the total block and ends the
        /// document. Otherwise it sets HasMorePages so it is called again.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {

            float linesPerPage = 0;

            float yPos = 0;

            int linhaAtual = 0;

            // Base x offset added to every column position. Text columns sit at 4, 64, 270 and 310
            // past it.
            float colunas = 5;

            float rightMargin = e.MarginBounds.Right;

            float bottomMargin = e.MarginBounds.Bottom;

            Pen blackPen = new Pen(Color.Black, 1);

            Font fonttitulo = null;
            Font fontcabecalho = null;
            Font fontDestaque = null;

      


            fonttitulo = new Font("Consolas", 9, FontStyle.Bold);
            Font fontnomeproddestaque = new Font("Consolas", 13, FontStyle.Bold);
            fontcabecalho = new Font("Consolas", 12, FontStyle.Bold);
            Font fontDescricaoCondicional = new Font("Consolas", 8);
            fontDestaque = new Font("Consolas", 9);
            // Set format of string.
            StringFormat drawFormatRight = new StringFormat();
            drawFormatRight.Alignment = StringAlignment.Far;
            // Far/Far alignment anchors text by its bottom-right corner at the given point. The
            // total uses this so its right edge lines up at x = 195.
            drawFormatRight.LineAlignment = StringAlignment.Far;


            // Set format of string.
            StringFormat drawFormatCenter = new StringFormat();
            drawFormatCenter.Alignment = StringAlignment.Center;
            drawFormatCenter.LineAlignment = StringAlignment.Center;


            linhaAtual = 0;

            // PaginaAtual is a field, so with a fresh run the first call sees 1 and prints the
            // header.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {

                // The header is 10 lines of 15 units each, so page 1's records start with
                // linhaAtual = 10 and yPos = 15 + 10 × 15 = 165.
                yPos = 15;

                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fontcabecalho, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString(UteisEmpresa.Bairro, fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString(UteisEmpresa.Cidade, fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, fontDestaque, Brushes.Black, colunas + 100, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;


                // A rule of 47 '=' characters, built by padding an empty string.
                e.Graphics.DrawString("".PadLeft(47, '='), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString("RELATÓRIO DE CANCELAMENTOS", fontcabecalho, Brushes.Black, colunas + 14, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString("".PadLeft(47, '-'), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString("Cód.", fonttitulo, Brushes.Black, colunas + 4, yPos, new StringFormat());

                e.Graphics.DrawString("Produto", fonttitulo, Brushes.Black, colunas + 64, yPos, new StringFormat());

                e.Graphics.DrawString("Qtde", fonttitulo, Brushes.Black, colunas + 270, yPos, new StringFormat());

                e.Graphics.DrawString("Total", fonttitulo, Brushes.Black, colunas + 310, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString("Data Hora", fonttitulo, Brushes.Black, colunas + 20, yPos, new StringFormat());
                e.Graphics.DrawString("Supervisor", fonttitulo, Brushes.Black, colunas + 180, yPos, new StringFormat());
                e.Graphics.DrawString("Tipo", fonttitulo, Brushes.Black, colunas + 270, yPos, new StringFormat());


                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString("".PadLeft(47, '-'), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

            }


            // Page capacity in lines of the body font, rounded to the nearest integer. For
            // example, a margin height of 900 with a font height of 14.2 gives 63.
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / fontDestaque.GetHeight(e.Graphics));


            // With an empty grid, only the header is drawn, and HasMorePages keeps its default
            // false, so printing ends after one page.
            if (gridCancelamentos.RowCount > 0)
            {


                if (PaginaAtual > 1)
                {
                    // Pages after the first have no header, so records start 30 units below the
                    // top.
                    yPos = yPos + 30;
                }

                // A local variable, so it sums only the rows drawn during this call, that is, on
                // the current page.
                decimal total;
                total = 0;

                // Each record advances linhaAtual by 2. The test is checked before a record
                // starts, so a record begun on the last free line finishes one line beyond
                // linesPerPage.
                while (linhaAtual < linesPerPage && Leitor.Rows.Count > registro_atual)
                {
                    int produto_id = Convert.ToInt32(Leitor.Rows[registro_atual]["produto_id"].ToString());
                    string produto = Leitor.Rows[registro_atual]["nome_produto"].ToString();
                    decimal quantidade = Convert.ToDecimal(Leitor.Rows[registro_atual]["quantidade"].ToString());
                    decimal valor = Convert.ToDecimal(Leitor.Rows[registro_atual]["valor"].ToString());
                    DateTime dthraCancelamento = Convert.ToDateTime(Leitor.Rows[registro_atual]["data_hora_cancelamento"].ToString());
                    string supervisor = Leitor.Rows[registro_atual]["nome_pessoa"].ToString();
                    string nfce_aberta = Leitor.Rows[registro_atual]["tipo"].ToString();

                    e.Graphics.DrawString(produto_id.ToString(), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(produto, fontDestaque, Brushes.Black, colunas + 64, yPos, new StringFormat());

                    // Two decimals with thousands grouping in the current culture. For example,
                    // 1234.5 prints as 1,234.50 under en-US.
                    e.Graphics.DrawString(quantidade.ToString("###,##0.00"), fontDestaque, Brushes.Black, colunas + 270, yPos, new StringFormat());

                    e.Graphics.DrawString(valor.ToString("###,##0.00"), fontDestaque, Brushes.Black, colunas + 310, yPos, new StringFormat());

                    yPos = yPos + 15;
                    linhaAtual = linhaAtual + 1;

                    e.Graphics.DrawString(dthraCancelamento.ToString(), fonttitulo, Brushes.Black, colunas + 20, yPos, new StringFormat());

                    e.Graphics.DrawString(supervisor, fonttitulo, Brushes.Black, colunas + 180, yPos, new StringFormat());

                    e.Graphics.DrawString(nfce_aberta, fonttitulo, Brushes.Black, colunas + 270, yPos, new StringFormat());


                    yPos = yPos + 15;
                    linhaAtual = linhaAtual + 1;


                    total = total + valor;
                

                    // Advancing the shared index here means the next page resumes at the following
                    // row.
                    registro_atual = registro_atual + 1;


                }

 

                e.Graphics.DrawString("Página :" + PaginaAtual.ToString(), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                linhaAtual = linhaAtual + 1;
                yPos = yPos + 15;

                // The footer needs the rule and total lines after this one. If the loop stopped
                // because the page filled, linhaAtual is already at least linesPerPage, so this
                // always holds and the remaining rows go to the next page. For example, with
                // linesPerPage 63 and linhaAtual 61 after the page label, 63 > 63 is false and the
                // totals still fit.
                if (linhaAtual + 2 > linesPerPage)
                {

                    e.HasMorePages = true;
                    return;
                }


                e.Graphics.DrawString("".PadLeft(47, '-'), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;


                e.Graphics.DrawString("Total: ", fonttitulo, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;

                e.Graphics.DrawString(total.ToString("###,##0.00"), fonttitulo, Brushes.Black, colunas + 190, yPos, drawFormatRight);
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;


                e.Graphics.DrawString("".PadLeft(47, '-'), fontDestaque, Brushes.Black, colunas + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                linhaAtual = linhaAtual + 1;



                // Stops the print loop; no further PrintPage calls follow.
                e.HasMorePages = false;


            }



        }





        private void ctl_data_movimento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The grid is emptied first, so stale rows from the previous date don't stay
                // visible while the turns reload.
                gridCancelamentos.DataSource = null;
                if (UteisForms.IsDate(ctl_data_movimento.Text))
                {
                    buscaIdAberturadeCaixa();
                }
            }
        }

        private void carregaCombo()
        {
            // Turns for this terminal that belong to the till opening found for the chosen date.
            // IdCaixaAberturaFechamento must already be set.
            string sql = " SELECT CT.caixa_turnos_id "
                + " ,  CT.turno "
                + " FROM caixa_turnos CT "
                + " INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = CT.caixa_abertura_fechamento_id) "
                + " WHERE CA.terminal_id = " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString()
                + " AND  CT.caixa_abertura_fechamento_id = " + IdCaixaAberturaFechamento.ToString()
                ;

            try
            {
                // The helper's return value replaces the field, so later code uses whatever combo
                // it returns.
                ctl_turno_id = UteisForms.carregaCombo(sql, ctl_turno_id, "caixa_turnos_id", "turno");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void ctl_turno_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus on to the print button.
                btnImprimir.Focus();
            }
        }

        private void Cancelamentos(string idTurnoSelecionado)
        {
            gridCancelamentos.DataSource = null;
            int idTurno;
            // If parsing fails, idTurno stays 0. Only the parsed integer goes into the query text,
            // never the raw string.
            int.TryParse(idTurnoSelecionado, out idTurno);
            // Product names are cut to 27 characters and login names to 10, which keeps the
            // printed columns from overrunning each other. Rows come back ordered by cancellation
            // time.
            string sql = "SELECT P.produto_id "
           + " , SUBSTRING(P.nome_produto , 1 , 27) AS nome_produto "
           + " , T.quantidade "
           + " , T.valor "
           + " , T.data_hora_cancelamento "
           + "        , SUBSTRING(S.nome_login, 1, 10) AS nome_pessoa"
           + "        , T.tipo "
           + "     FROM caixa_turnos_cancelamneto_nfce_aberto T (NOLOCK)"
           + "     INNER JOIN produto P(NOLOCK) ON(P.produto_id = T.produto_id)"
           + "     INNER JOIN login S(NOLOCK) ON(S.pessoa_id = t.supervisor_id)"
           + "     WHERE caixa_turnos_id = " + idTurno.ToString() + " ";

            sql = sql + "  ORDER BY T.data_hora_cancelamento  ";

            try
            {
                // The connection is opened per load and closed by the using block once the DAO has
                // filled the table.
                using (System.Data.SqlClient.SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    CaixaTurnosCancelamentoNfceAbertaDAO dao = new CaixaTurnosCancelamentoNfceAbertaDAO(conexao);
                    gridCancelamentos.DataSource = dao.getDataTable(sql);
                    // Formatting runs after DataSource is set, so the grid columns exist when they
                    // are formatted.
                    formataCancelamentos();
                }
            }

            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }


            // This runs after the try block, so it is attempted even when the grid query failed.
            // Printing iterates this table, not the grid.
            Leitor = UteisForms.getDataTable(sql);

        }

        private void formataCancelamentos()
        {
            // Clearing first stops column descriptions from piling up when the grid is reloaded
            // for another turn.
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Seven entries follow, one per column the query selects, in the same order: product
            // id, name, quantity, value, cancellation time, supervisor, type.
            formataColunaDataGrid.NomeColuna = "Cód. Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();      
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Hora Cancelamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Supervisor";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridCancelamentos, al_colunas);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ctl_turno_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is skipped when it is a whole bound row rather than a key. A ComboBox
            // reports a DataRowView as SelectedValue while it is bound without a value member
            // applied.
            if (ctl_turno_id.SelectedIndex != -1
                && ctl_turno_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                Cancelamentos(ctl_turno_id.SelectedValue.ToString());
            }

        }

        private void ctl_data_movimento_Leave(object sender, EventArgs e)
        {
            // Leaving the date field reloads the turns. buscaIdAberturadeCaixa ignores text that
            // isn't a valid date.
            buscaIdAberturadeCaixa();
        }

        private void buscaIdAberturadeCaixa()
        {
            if (UteisForms.IsDate(ctl_data_movimento.Text))
            {
                DateTime PDtMovimento = Convert.ToDateTime(ctl_data_movimento.Text);
                // Maps the date and this terminal to a till opening/closing id. The turn combo is
                // then rebuilt from that id.
                IdCaixaAberturaFechamento = CaixaAberturaFechamentoDAO.IdCaixaAberturaFechamento_terminal(PDtMovimento, POJOS.ConfigFrenteCaixa.IdTerminal);
                carregaCombo();
            }
        }

        private void gridCancelamentos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


    }
}
