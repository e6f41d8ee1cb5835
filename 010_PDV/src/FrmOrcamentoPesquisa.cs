/*
 * Searches quotations for the current company within a date range, optionally narrowed to open or
 * closed status and to a typed prefix on a chosen column, and shows the items of the selected
 * quotation in a second grid. CarregaOrcamentos builds the SQL from the current state of the
 * controls and rebinds gridOrcamentos. It runs on load and again whenever a status radio, the
 * search text, Enter in the final date or a click on the form background changes the criteria. A
 * header click picks the column the typed text filters, a row click loads that quotation's items,
 * a double-click hands its id to OrcamentoDAO.orcamento_id and closes the form, and Imprimir opens
 * the print form for the current row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using DAO;
using BLL;

namespace PDV
{
    public partial class FrmOrcamentoPesquisa : Form
    {
       /// <summary>
       /// Scratch instance reused by formataOrcamento; a new object is created before each entry is
       /// filled and added, so no two list entries share an instance.
       /// </summary>
       private UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
       /// <summary>
       /// Column layout for gridOrcamentos, listed in the same order as the ten columns selected in
       /// CarregaOrcamentos.
       /// </summary>
       List<FormataColunaDataGrid> al_colunasOrcamento = new List<FormataColunaDataGrid>();
        public FrmOrcamentoPesquisa()
        {
            InitializeComponent();
        }

   /// <summary>
   /// Rebuilds the quotation query from the current filters and binds the resulting table to
   /// gridOrcamentos; if loading throws, the message is shown and the grid keeps its previous data,
   /// because the assignment never runs.
   /// </summary>
   private void CarregaOrcamentos()
        {
            string sSql = "";

            // Selects id, issue date, the customer name stored on the quotation, the seller name
            // through the V join, the four money columns, status and notes. The date bounds come
            // from the masked text boxes and the company filter is always applied.
            sSql = "  SELECT  "+
                     "    O.orcamento_id , "+
                     "    O.data_emissao , "+
                     "    O.NOME_PESSOA , "+
                     "    V.nome_pessoa , "+
                     "    O.subtotal  , "+
                     "    O.acrescimos , "+
                     "    O.descontos , "+
                     "    O.total_orcamento , "+
                     "    o.status_orcamento, "+
                     "    o.observacao  "+
                     "FROM orcamento O  "+
                     "    (NOLOCK) "+
                     "    INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id)"+
                     "    INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id) "+
                     " WHERE data_emissao BETWEEN "+
                        "'" + txtDataInicial.Text + "'" +
                     " AND " +
                        "'" + txtDataFinal.Text + "'" +
                     " and o.empresa_id = "+UteisEmpresa.IdEmpresa.ToString();


            if (txtAbertos.Checked)
            {
                sSql = sSql + " AND o.status_orcamento = 'A' ";
            }

            if (txtFechados.Checked)
            {
                sSql = sSql + " AND o.status_orcamento = 'F' ";
            }


            // A text filter needs both typed text and a search label. Single quotes are doubled
            // for the SQL literal, and the trailing % makes it a prefix match: typing JO matches
            // JOANA and JOSE, with results sorted by the filtered column instead of by id.
            if (txtConsulta.Text != "" && lblCampoPesquisa.Text != "")
            {

                // Vendedor and Cliente are header texts that map to fixed columns, the seller name
                // from the V join and the name stored on the quotation.
                if (lblCampoPesquisa.Text == "Vendedor")
                {
                    sSql = sSql + " AND " +
                        " V.nome_pessoa" + " LIKE " + "'" + this.txtConsulta.Text.Replace("'", "''") + "%" + "'" + " order by " +
                        "  " + "V.nome_pessoa" + "";
                }
                else
                    if (lblCampoPesquisa.Text == "Cliente")
                    {
                        sSql = sSql + " AND " +
                        " O.NOME_PESSOA" + " LIKE " + "'" + this.txtConsulta.Text.Replace("'", "''") + "%" + "'" + " order by " +
                        "  " + "O.NOME_PESSOA" + "";
                    }
                    else
                    {
                        // Any other label uses the column name that the last header click stored
                        // in lblCampoTabela. At load the label is Nome, which matches neither
                        // branch above, so the default search lands here on O.NOME_PESSOA.
                        sSql = sSql + " AND " +
                        " " + lblCampoTabela.Text + "" + " LIKE " + "'" + this.txtConsulta.Text.Replace("'", "''") + "%" + "'" + " order by " +
                        " " + lblCampoTabela.Text + "";
                    }
            }
            else
            {
                // Without a text filter, the newest quotations come first by id.
                sSql = sSql + "  order by O.orcamento_id desc ";
                
            }

        try
        {
           this.gridOrcamentos.DataSource = UteisForms.getDataTable(sSql);
        }
        catch (Exception err)
        {
            MessageBox.Show(" Erro :: "+err.Message);
        }
        }

        /// <summary>
        /// Fills al_colunasOrcamento with header text, width, number format and x-or-empty flags
        /// for each of the ten quotation columns in select order, then passes the list to
        /// UteisForms.formataGrade1 for gridOrcamentos.
        /// </summary>
        private void formataOrcamento()
        {
            // Clearing first keeps a repeated call from appending a second set of ten entries.
            this.al_colunasOrcamento.Clear();

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id. Orçamento";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
         
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
           this. al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
          
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
           this. al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
          
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);



            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
       
            // The four money columns use the N2 format string, which means two decimals with group
            // separators, e.g. 1234.5 shows as 1,234.50 in an English culture.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";

            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";  
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";

            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
     
            
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
      
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
         
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Observação";
            formataColunaDataGridPesquisa.TamanhoColuna = "400";
       
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            UteisForms.formataGrade1(this.gridOrcamentos, al_colunasOrcamento);
        }
    

        /// <summary>
        /// Sets both date bounds to the server date, sets the default search to the customer name
        /// column, and loads the grid before formatting it.
        /// </summary>
        private void FrmOrcamentoPesquisa_Load(object sender, EventArgs e)
        {
            this.txtDataInicial.Text = UteisForms.DataServidor().ToString();
           this. txtDataFinal.Text = UteisForms.DataServidor().ToString();

           this.lblCampoPesquisa.Text = "Nome";
            this.lblCampoTabela.Text = "O.NOME_PESSOA ";
            
            this.CarregaOrcamentos();
           // Column formatting is applied only here, after the first load; the later
           // CarregaOrcamentos calls from the event handlers do not call it again.
           formataOrcamento();
        }

        /// <summary>
        /// A click on the form background reruns the search. This is the only reload path after
        /// editing the start date, which has no handler of its own.
        /// </summary>
        private void FrmOrcamentoPesquisa_Click(object sender, EventArgs e)
        {
            this.CarregaOrcamentos();
        }

        private void txtFechados_Click(object sender, EventArgs e)
        {
            this.CarregaOrcamentos();
        }

        private void txtAbertos_Click(object sender, EventArgs e)
        {
            this.CarregaOrcamentos();
        }

        /// <summary>
        /// Reruns the query on every keystroke. The box upper-cases its input, so the prefix sent
        /// is always upper case.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            this.CarregaOrcamentos();
        }

        /// <summary>
        /// Enter reloads the grid here. Because KeyPreview is set, the form-level KeyDown handler
        /// also receives the same key and moves focus on.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.CarregaOrcamentos();
            }
        }

        /// <summary>
        /// Reads the id from the first column, orcamento_id, of the current row, stores it in the
        /// static OrcamentoDAO.orcamento_id and closes the form. On an empty grid nothing is
        /// stored.
        /// </summary>
        private void gridOrcamentos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gridOrcamentos.RowCount > 0)
            {
                OrcamentoDAO.orcamento_id = Convert.ToInt32(this.gridOrcamentos.CurrentRow.Cells[0].Value.ToString());
                this.Close();
            }
        }

        private void txtTodos_Click(object sender, EventArgs e)
        {
            this.CarregaOrcamentos();
        }

        /// <summary>
        /// Colours every row of the grid on each pre-paint. Closed quotations, status F, get black
        /// text; any other status gets red text on a light yellow background. The lookup depends on
        /// the query keeping the column name status_orcamento.
        /// </summary>
        private void gridOrcamentos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //ao visualizar a tela, caso haja algum ORÇAMENTO JÁ BAIXADO, A CLIENTE SERÁ SINALIZADO COM COR DIFERENTE DOS DEMAIS
            foreach (DataGridViewRow l in this.gridOrcamentos.Rows)
            {
                if (l.Cells["status_orcamento"].Value.ToString() == "F")
                {
                   l.DefaultCellStyle.ForeColor = Color.Black;

                }
                else
                {
                    l.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    l.DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Enter moves focus to the next control, or to the previous one with Shift, like Tab does.
        /// Escape closes the form without setting OrcamentoDAO.orcamento_id.
        /// </summary>
        private void FrmOrcamentoPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The items grid is unbound first and then rebound by CarregaItens2 with the items of the
        /// clicked quotation, identified by the first cell of the current row.
        /// </summary>
        private void gridOrcamentos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gridOrcamentos.RowCount > 0)
            {
                int iNf = 0;
                this.gridItensNF.DataSource = null;
                iNf = Convert.ToInt32(this.gridOrcamentos.CurrentRow.Cells[0].Value.ToString());
                this.CarregaItens2(iNf);
            }
        }

        /// <summary>
        /// Loads the items of the given quotation into gridItensNF, joining product EAN and name
        /// from produto, then reapplies the item column formatting after each new binding.
        /// </summary>
        private void CarregaItens2(int IdNfSaida)
        {
            string sSql = "";

            sSql = "SELECT " +
                    "i.orcamento_id , " +
                    " P.ean_principal , " +
                    " P.nome_produto , " +
                    " I.quantidade , " +
                    " I.preco_vendido  , " +
                    " I.total_item , " +
                    " I.descontos ,  " +
                    " I.acrescimos ,  " +
                    " ((I.total_item - I.descontos) - I.acrescimos) as total  " +
                    "FROM orcamento_item I (NOLOCK) "+
                "INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  "+
                "WHERE I.orcamento_id = "+
                IdNfSaida.ToString();

            this.gridItensNF.DataSource = UteisForms.getDataTable(sSql);

            formataItens2();
        }

        /// <summary>
        /// Builds a fresh list of nine entries for the item columns in select order. Only the
        /// leading id column is flagged in InvisivelColuna, since every row shares the same
        /// quotation id.
        /// </summary>
        private void formataItens2()
        {
            FormataColunaDataGrid fg = null;
            List<FormataColunaDataGrid> lfg = new List<FormataColunaDataGrid>();

            lfg.Clear();
              
            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Id";
            fg.TamanhoColuna = "80";
            fg.FormatoColuna = "";
            fg.InvisivelColuna = "x";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "EAN";
            fg.TamanhoColuna = "110";
            fg.FormatoColuna = "";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Descrição";
            fg.TamanhoColuna = "300";
            fg.FormatoColuna = "";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Quantidade";
            fg.TamanhoColuna = "70";
            fg.FormatoColuna = "";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Preço";
            fg.TamanhoColuna = "80";
            fg.FormatoColuna = "N2";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "SubTotal";
            fg.TamanhoColuna = "100";
            fg.FormatoColuna = "N2";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Desc.";
            fg.TamanhoColuna = "80";
            fg.FormatoColuna = "N2";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Acresc.";
            fg.TamanhoColuna = "80";
            fg.FormatoColuna = "N2";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            fg = new FormataColunaDataGrid();
            fg.NomeColuna = "Total";
            fg.TamanhoColuna = "100";
            fg.FormatoColuna = "N2";
            fg.InvisivelColuna = "";
            fg.TravarColuna = "x";
            fg.AlinharColuna = "x";
            lfg.Add(fg);

            UteisForms.formataGrade1(this.gridItensNF, lfg);
        }

        /// <summary>
        /// Stores the clicked column's Name as the SQL column to filter and its header text as the
        /// visible label. A header of Vendedor or Cliente switches CarregaOrcamentos to its fixed
        /// columns. Nothing is reloaded here, so the choice takes effect on the next search.
        /// </summary>
        private void gridOrcamentos_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string sDados = this.gridOrcamentos.Columns[e.ColumnIndex].Name;
            string sNome = this.gridOrcamentos.Columns[e.ColumnIndex].HeaderText;

            this.lblCampoTabela.Text = sDados;
            this.lblCampoPesquisa.Text = sNome;
        }

        /// <summary>
        /// Takes the id from the current row and clears the items grid. It then opens
        /// FrmImpressaoOrcamentoPreVenda modally with that id and the letter O. On an empty grid no
        /// id is read and a message asks for a selection instead.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string sOrcamento = "";
            if (this.gridOrcamentos.RowCount > 0)
            {
                this.gridItensNF.DataSource = null;
                sOrcamento = this.gridOrcamentos.CurrentRow.Cells[0].Value.ToString();
            }

            if (sOrcamento != "")
            {
                int iOrcamento = Convert.ToInt32(sOrcamento);
                string sPreSaidaOrcamento = "";
                sPreSaidaOrcamento = "O";

                FrmImpressaoOrcamentoPreVenda frm = new FrmImpressaoOrcamentoPreVenda(iOrcamento,sPreSaidaOrcamento);
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("Selecione uma Pré-Venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
