/*
 * Shows the cancelled table items of one cash-register shift for this terminal and prints them as
 * a paginated report. The date typed in the masked box leads to a cash opening id, and that id
 * fills the shift combo. Choosing a shift runs the cancellation query, binds the result to the
 * grid and loads a second copy into Leitor. Printing resets the record and page counters and
 * builds a fresh PrintDocument, whose page handler walks Leitor across as many pages as needed.
 * Rows print only after a shift has been loaded into the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using DB;

namespace RESTAURANTE
{
    public partial class FrmCancelamentoNfceAberto : Form
    {
        /// <summary>
        /// Column layout entries passed to UteisForms.formataGrade1; the list is cleared and
        /// refilled each time the grid is formatted.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Cash opening id found for the movement date and this terminal; carregaCombo filters the
        /// shifts by it.
        /// </summary>
        private int IdCaixaAberturaFechamento;     
        /// <summary>
        /// Cancellation rows read by the print handler; Cancelamentos fills it along with the grid.
        /// </summary>
        private DataTable Leitor;
        /// <summary>
        /// Index into Leitor of the next record to print. It keeps its value between PrintPage
        /// calls, so each page resumes where the last one stopped, and it is reset to 0 before each
        /// print.
        /// </summary>
        private int registro_atual;
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Pages printed so far in the current job; the handler increments it first, so a value of
        /// 1 means the header page.
        /// </summary>
        private int PaginaAtual;
        public FrmCancelamentoNfceAberto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts fire even when a child control has focus.
        /// </summary>
        private void FrmCancelamentoNfceAberto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.F1)
            {
                // The click handler ignores its arguments, so nulls are passed.
                btnImprimir_Click(null, null);
            }

        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
           
            // Printing goes ahead only on Yes.
            if (MessageBox.Show("Deseja imprimir as notas? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Both counters are reset so a repeated print starts again at the first record and
                // the header page.
                registro_atual = 0;
                PaginaAtual = 0;
                // A new document starts with no PrintPage handlers and ImprimeNotas adds one;
                // reusing the old document would attach a second handler, and each page event
                // would then run twice.
                oPrintDocument = new PrintDocument();

                ImprimeNotas();
            }
        }
            

        private void FrmCancelamentoNfceAberto_Load(object sender, EventArgs e)
        {
            try
            {
                // The masked box takes DataMovimento's ToString output; the date check below skips
                // the lookup when that text doesn't parse.
                ctl_data_movimento.Text = ConfigFrenteCaixa.DataMovimento.ToString();
                if (UteisForms.IsDate(ctl_data_movimento.Text))
                    buscaIdAberturadeCaixa();

                // Set after the combo is filled; when this changes the selected index, the
                // selection handler loads that shift's cancellations.
                ctl_turno_id.SelectedValue = ConfigFrenteCaixa.IdCaixaTurnos;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        void ImprimeNotas()
        {
            try
            {
                // Attached once per document, since btnImprimir_Click creates a new document each
                // time.
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                // Print raises PrintPage again and again until the handler leaves HasMorePages
                // false; printing errors end up in the message box below.
                oPrintDocument.Print();
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Draws one page of the report. Page 1 begins with the company header and column titles,
        /// and every page then lists records from Leitor, two lines each, starting at
        /// registro_atual, and ends with a page number. count holds the lines used on the page and
        /// yPos the vertical position; both advance together in steps of 15.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {

            float linesPerPage = 0;
            float yPos = 0;
            int count = 0; 
            float leftMargin = 5;


            Font fonteLinhaLista = null;
            Font fonteLinhaLista_Cab = null;

            Font fonteLinha = null;


            // The fonts are created again on every page call.
            fonteLinhaLista = new Font("Consolas", 9.0f, FontStyle.Bold);

            fonteLinhaLista_Cab = new Font("Consolas", 12.0f, FontStyle.Bold);

            fonteLinha = new Font("Consolas", 9.0f);


            linesPerPage = 0;
            count = 0;

            PaginaAtual++;
            // The header prints on the first page only; its ten lines leave count at 10 and yPos
            // at 165 when the records begin.
            if (PaginaAtual == 1)
            {


                yPos = 15;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteLinhaLista_Cab, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                yPos += 15;
                count++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(UteisEmpresa.Cidade, fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonteLinha, Brushes.Black, leftMargin + 100, yPos, new StringFormat());

                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('=', 47), fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString("RELATÓRIO DE CANCELAMENTOS", fonteLinhaLista_Cab, Brushes.Black, leftMargin + 14, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15; 
                count++;

                // Column titles sit at the same x offsets as the record lines below: mesa at 4,
                // product at 64, quantity at 210, then date at 20 and user at 180 on the second
                // line.
                e.Graphics.DrawString("Mesa", fonteLinhaLista, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                e.Graphics.DrawString("Produto", fonteLinhaLista, Brushes.Black, leftMargin + 64, yPos, new StringFormat());
                e.Graphics.DrawString("Qtde", fonteLinhaLista, Brushes.Black, leftMargin + 210, yPos, new StringFormat());


                yPos += 15;
                count++;
                e.Graphics.DrawString("Data Hora", fonteLinhaLista, Brushes.Black, leftMargin + 20, yPos, new StringFormat());
                e.Graphics.DrawString("Supervisor", fonteLinhaLista, Brushes.Black, leftMargin + 180, yPos, new StringFormat());

                yPos += 15;
                count++;

                    e.Graphics.DrawString(new string('-', 47), fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                yPos += 15;  
                count++;



            }
            //imprime os itens
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / fonteLinha.GetHeight(e.Graphics));


            // Only the grid's row count is checked, but the records come from Leitor. With an
            // empty grid the page ends after the header, and HasMorePages keeps its default false.
            if (gridCancelamentos.RowCount > 0)
            {

                if (PaginaAtual > 1)
                {
                    
                    // Later pages have no header, so yPos is still 0 here and the records start 30
                    // down.
                    yPos = yPos + 30;
                }

                // Lines per page is the margin height divided by the font's line height, rounded
                // to nearest; for example 900 / 14.2 ≈ 63.4 gives 63. The check runs before each
                // two-line record, so on page 1 count goes 10, 12, … 62, 64, which prints 27
                // records.
                while (count < linesPerPage && Leitor.Rows.Count > registro_atual)
                {

                    string nome_mesa = Leitor.Rows[registro_atual]["nome_mesa"].ToString();
                    int produto_id = System.Convert.ToInt32(Leitor.Rows[registro_atual]["produto_id"].ToString());
                    string nome_produto = Leitor.Rows[registro_atual]["nome_produto"].ToString();
                    decimal quantidade = System.Convert.ToDecimal(Leitor.Rows[registro_atual]["quantidade"].ToString());
                    
                    // The date prints in the current culture's default format.
                    DateTime data_cancelamento = System.Convert.ToDateTime(Leitor.Rows[registro_atual]["data_cancelamento"].ToString());
                    string nome_pessoa = Leitor.Rows[registro_atual]["nome_pessoa"].ToString();
                    
                    
                    e.Graphics.DrawString(nome_mesa, fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(produto_id.ToString() + "-" + nome_produto , fonteLinha, Brushes.Black, leftMargin + 64, yPos, new StringFormat());
                    // Two decimals with group separators; for example 1234.5 prints as 1,234.50
                    // under a culture that uses comma and dot.
                    e.Graphics.DrawString(quantidade.ToString("###,##0.00"), fonteLinha, Brushes.Black, leftMargin + 210, yPos, new StringFormat());

                    yPos += 15;
                    count++;

                    e.Graphics.DrawString(data_cancelamento.ToString() , fonteLinhaLista, Brushes.Black, leftMargin + 20, yPos, new StringFormat());
                    e.Graphics.DrawString(nome_pessoa, fonteLinhaLista, Brushes.Black, leftMargin + 180, yPos, new StringFormat());
                    yPos += 15;
                    count++;

                    // Advanced only after both lines are drawn, so the next page resumes with the
                    // following record.
                    registro_atual++;
                }
          
                e.Graphics.DrawString("Página :" + PaginaAtual.ToString(), fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                count++;
                yPos += 15;


                // Needs room for two more lines. With 63 lines per page, count is 65 after the
                // page number, and 65 + 2 > 63, so another page is requested and the handler
                // returns before the closing rule.
                if (count + 2 > linesPerPage)
                {

                    e.HasMorePages = true;
                    return;
                }
                else
                {


                    // Closing rule, drawn on the last page after its page number.
                    e.Graphics.DrawString(new string('-', 47), fonteLinha, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                    yPos += 15;
                    count++;

                    e.HasMorePages = false;
                }

            }

        }

        private void ctl_data_movimento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter clears the grid before reloading; leaving the box reloads without clearing
                // it.
                gridCancelamentos.DataSource = null;
                if(UteisForms.IsDate(ctl_data_movimento.Text))
                    buscaIdAberturadeCaixa();
            }
        }

        void carregaCombo()
        {
            // Shifts of this terminal that belong to the cash opening found by
            // buscaIdAberturadeCaixa. caixa_turnos_id and turno are the column names passed to the
            // helper, and the selection handler later reads SelectedValue as a shift id.
            string sql = " Select ct.caixa_turnos_id ,  ct.turno "
                         + " From caixa_turnos as ct "
                         + " Inner Join caixa_abertura_fechamento as ca on(ca.caixa_abertura_fechamento_id = ct.caixa_abertura_fechamento_id) "
                         + " where ca.terminal_id = "  + ConfigFrenteCaixa.IdTerminal.ToString()
                         + " And  ct.caixa_abertura_fechamento_id = " + this.IdCaixaAberturaFechamento.ToString();
            try
            {
              
                // The helper returns the combo, which is assigned back to the field.
                ctl_turno_id = UteisForms.carregaCombo(sql, ctl_turno_id, "caixa_turnos_id" , "turno");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_turno_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves the focus to the print button.
                this.btnImprimir.Focus();
            }
        }

        void Cancelamentos(string idTurnoSelecionado)
        {
            gridCancelamentos.DataSource = null;

            int idTurno;
            // Text that doesn't parse leaves idTurno at 0, so the query then asks for shift 0.
            int.TryParse(idTurnoSelecionado, out idTurno);

            // Nine columns, in the same order as formataCancelamentos lists its entries. The
            // product name is cut to 27 characters and the login to 10. The print handler reads
            // the mesa, product, quantity, date and login columns.
            string consulta = "Select T.conta_mesa_id, T.nome_mesa,  T.produto_id , Substring(P.nome_produto , 1 , 27) As nome_produto , T.quantidade , T.data_cancelamento , T.nome_estacao, T.caixa_turnos_id, Substring(S.nome_login, 1, 10) As nome_pessoa"
                                +  " From conta_mesa_itens_cancelados  as T  (NOLOCK) "
                                +  " Inner Join produto as P (NOLOCK) On(P.produto_id = T.produto_id) " 
                                +  " Inner Join login as S (NOLOCK) On(S.pessoa_id = t.usuario_id) "
                                +  " Where caixa_turnos_id = " + idTurno.ToString(); 
                                  
            // Sorted by cancellation time, so both the grid and the printout run in chronological
            // order.
            consulta = consulta + "  Order By T.data_cancelamento  ";


            try
            {
                // The using block closes the connection once the table is bound and formatted.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaTurnosCancelamentoNfceAbertaDAO dao = new CaixaTurnosCancelamentoNfceAbertaDAO(conn);

                    gridCancelamentos.DataSource = dao.getDataTable(consulta);
                    formataCancelamentos();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // Loads the same query again into Leitor for printing; it runs outside the try, so its
            // errors aren't caught here.
            this.Leitor = UteisForms.getDataTable(consulta);

        }

        /// <summary>
        /// Builds one layout entry per query column and hands the list to formataGrade1, which
        /// decides what each field does.
        /// </summary>
        void formataCancelamentos()
        {
            // preenche as propriedades para formatar
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ContaId";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Mesa";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cód. Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            // TravarColuna is "x" from this column on.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
        

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Hora Cancelamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Computador";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Turnoid";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Usuario";
            formataColunaDataGrid.TamanhoColuna = "150";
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
            // -1 means no item is selected, for example while the combo is being refilled.
            if (this.ctl_turno_id.SelectedIndex != -1)
            {
                // While the combo is being bound, SelectedValue can still be the whole DataRowView
                // row, whose ToString is its type name; that case is skipped so only real shift
                // ids reach Cancelamentos.
                if (ctl_turno_id.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    Cancelamentos(this.ctl_turno_id.SelectedValue.ToString());
                }
            }
        }

        private void ctl_data_movimento_Leave(object sender, EventArgs e)
        {
            // The lookup checks the date itself, so leaving the box with an incomplete date does
            // nothing.
            buscaIdAberturadeCaixa();
        }

        private void buscaIdAberturadeCaixa()
        {
            if (UteisForms.IsDate(ctl_data_movimento.Text) == true)
            {
                string dataMovimento = ctl_data_movimento.Text;
    
                // When SetarConexao isn't "1", the typed day/month/year text is parsed and
                // rewritten year first as yyyy/MM/dd before the conversion below. Otherwise the
                // typed text goes to Convert.ToDateTime as it is.
                if (ConexaoSql.SetarConexao != "1")
                {
                    DateTime Datamovimento = new DateTime();
                    Datamovimento = Convert.ToDateTime(ctl_data_movimento.Text);
                    dataMovimento = String.Format("{0:yyyy/MM/dd}", Datamovimento);

                }

                // Must be set before carregaCombo, whose query filters on this opening id.
                this.IdCaixaAberturaFechamento = CaixaAberturaFechamentoDAO.IdCaixaAberturaFechamento_terminal(Convert.ToDateTime(dataMovimento), ConfigFrenteCaixa.IdTerminal);

                carregaCombo();

            }
        }

        private void gridCancelamentos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
