/*
 * Lists table accounts from conta_mesa for a date range, optionally narrowed by status and by a
 * text prefix on a chosen column, and shows the selected account's items and payments in the two
 * lower grids. CarregaPreVenda builds and runs the main query on every filter change, while
 * clicking a column header only picks the search column for the next reload, holding the SQL name
 * in the hidden lblCampoTabela and the caption in lblCampoPesquisa. The print button sends the
 * current account to gerenciadorMesaBLL. Double-clicking a row whose note model is not "65"
 * renumbers that note inside a transaction, transmits it and can print it. The conn, tran and DAO
 * fields are set by TransmitirIndividual before AtualizaModeloSerieNumeroNota reads them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using UTEIS;
using BLL;
using ACBrConfig;
using POJOS;
using DAO;
using DB;
using System.Data.SqlClient;


namespace RESTAURANTE
{
    public partial class FrmPesquisarContas : Form
    {

        #region "Declarações"

        /// <summary>
        /// Column layout for gridPreVenda, cleared and refilled on each formataPreVenda call; its
        /// entries are written in the same order as the 17 columns of the CarregaPreVenda SELECT.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunasOrcamento = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Scratch reference reassigned for every column definition; both formataPreVenda and
        /// formataFormaPagamento use it, so it holds no lasting value.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Sent as the origin argument of TransmitirACBr in TransmitirNota.
        /// </summary>
        string Origem = "NFCE";
        /// <summary>
        /// Begun in TransmitirIndividual and read by AtualizaModeloSerieNumeroNota, so renumbering
        /// must run after BeginTransaction and before Commit.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Opened in a using block inside TransmitirIndividual; outside that block it refers to a
        /// disposed connection.
        /// </summary>
        SqlConnection conn;
        /// <summary>
        /// Replaced with a new instance at the start of each transmission.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Bound to conn for each transmission; AtualizaModeloSerieNumeroNota needs it to already
        /// exist.
        /// </summary>
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        /// <summary>
        /// Carries out the account printing for btnImprimir.
        /// </summary>
        GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();

        #endregion

        #region "Metodos"

        public FrmPesquisarContas()
        {
          
            // Only builds the controls and wires events; data is first loaded by the Load handler.
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs the account query from the current filters and binds the result to gridPreVenda,
        /// then applies the column layout.
        /// </summary>
        private void CarregaPreVenda()
        {
            // The dates come straight from the masked text boxes and both sides of BETWEEN are
            // cast to date, so times are ignored: with both boxes on the same day, every account
            // moved that day matches. The INNER JOIN drops accounts with no matching seller row;
            // the LEFT JOIN keeps accounts without a note, leaving modelo, serie, numero_nota and
            // status_sefaz null.
            string SQL = "  " +
                         "  SELECT  O.conta_mesa_id , cast(O.data_movimento as date) , O.nome_mesa , V.nome_pessoa , O.subtotal "+ 
                         "  , O.valor_taxa_servico , O.valor_couvert,   O.valor_gorjeta,  O.valor_desconto , O.valor_total, o.conta_mesa_status, o.nf_saida_id,  O.pessoa_id, NS.modelo, NS.serie, NS.numero_nota, NS.status_sefaz "+
                         "   FROM conta_mesa O (NOLOCK) " +
                         "        INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id) " +
                         "     LEFT JOIN nf_saida NS (NOLOCK) ON (NS.nf_saida_id = O.nf_saida_id ) " +
                         "  WHERE cast(O.data_movimento  as date) BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "' ";

            if (txtAbertos.Checked == true) { SQL = SQL + " AND o.conta_mesa_status = 'N' "; }
            if (txtFechados.Checked == true) { SQL = SQL + " AND o.conta_mesa_status= 'F' "; }

            // Both the text and the field caption must be non-empty for a prefix filter; otherwise
            // the newest accounts come first.
            if (txtConsulta.Text != "" && lblCampoPesquisa.Text != "")
            {
                // Doubling single quotes keeps input such as D'ARC inside the SQL literal.
                string consulta = txtConsulta.Text.Replace("'", "''");

                // The "Vendedor" caption is mapped to the joined seller name instead of the hidden
                // label's column.
                if (lblCampoPesquisa.Text == "Vendedor")
                {
                    SQL += " AND V.nome_pessoa LIKE '"+consulta+"%' order by  V.nome_pessoa";
                }
                else
                {
                    // Uses the column name kept in lblCampoTabela, and the trailing % makes it a
                    // prefix match. Example: after clicking the "Mesa" header the label holds
                    // nome_mesa, so typing "1" adds AND nome_mesa LIKE '1%' order by nome_mesa.
                    SQL += " AND " + lblCampoTabela.Text + "  LIKE '" + consulta + "%' order by  " + lblCampoTabela.Text;
                }
            }
            else
            {
                SQL += " order by O.conta_mesa_id desc "; 
            }

            try
            {
                // If the query fails, the message is shown and the grid keeps its earlier data.
                gridPreVenda.DataSource = UteisForms.getDataTable(SQL);
                formataPreVenda();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: "+ex.Message);
            }
        }

        /// <summary>
        /// Defines caption, width, format and visibility for each gridPreVenda column and hands the
        /// list to UteisForms.formataGrade1.
        /// </summary>
        private void formataPreVenda()
        {
            // Without the clear, each reload would append another 17 definitions to the shared
            // list.
            al_colunasOrcamento.Clear();

            #region "Colunas"
               
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id. Conta";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Mesa";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            // N2 shows the money columns with two decimals.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Tx.Serv.";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vl.Couvert";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vl.Gorjeta";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);            
            
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vl.Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Holds conta_mesa_status, which the row colouring and the print button read.
            formataColunaDataGridPesquisa.NomeColuna = "St";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Holds nf_saida_id, read by the double-click handler as cell 11.
            formataColunaDataGridPesquisa.NomeColuna = "IdNota";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "PessoaId";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            // PessoaId is hidden but still read as cell 12 when a note is transmitted.
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Holds the note model, read as cell 13 by the double-click handler and by the row
            // colouring.
            formataColunaDataGridPesquisa.NomeColuna = "Mod";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ser";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "nNF";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "StatusSefaz";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            #endregion

            UteisForms.formataGrade1(gridPreVenda, al_colunasOrcamento);
        } 
        
        /// <summary>
        /// Builds a fresh three-column layout for gridFormaPagamento matching the
        /// CarregaFormaPagamento SELECT: hidden id, payment name, net value.
        /// </summary>
        private void formataFormaPagamento()
        {
            List<UTEIS.FormataColunaDataGrid> al_colunasFormaPagamento = new List<UTEIS.FormataColunaDataGrid>();
            al_colunasFormaPagamento.Clear();

            #region "Colunas"
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasFormaPagamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Forma Pagto";
            formataColunaDataGridPesquisa.TamanhoColuna = "150";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";//Ou E ou D;
            al_colunasFormaPagamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Valor";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";//Ou E ou D;
            al_colunasFormaPagamento.Add(formataColunaDataGridPesquisa);

            #endregion

            UteisForms.formataGrade1(gridFormaPagamento, al_colunasFormaPagamento);
        } 
        
        #endregion

        #region "Eventos"

        /// <summary>
        /// Starts both dates on the configured movement date and sets the default search column to
        /// O.nome_cliente, used until a header is clicked.
        /// </summary>
        private void FrmPreVendaPesquisa_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = POJOS.ConfigFrenteCaixa.DataMovimento.ToString();
            txtDataFinal.Text = POJOS.ConfigFrenteCaixa.DataMovimento.ToString();
            lblCampoPesquisa.Text = "Nome";
            lblCampoTabela.Text = "O.nome_cliente ";

            // The first query runs here, after the filter labels are set, since CarregaPreVenda
            // reads them.
            CarregaPreVenda();
        }

        /// <summary>
        /// Each status option reloads at once, with no separate search button.
        /// </summary>
        private void txtTodos_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        private void txtFechados_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        private void txtAbertos_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }
                
        /// <summary>
        /// Reruns the query on every keystroke, so each typed letter narrows the prefix match
        /// further.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the final date reloads; because the form has KeyPreview on, the form's own
            // Enter handling also moves focus.
            if (e.KeyCode == Keys.Return) { CarregaPreVenda(); }
        }

        private void gridPreVenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// For every row painted, loops over all rows and recolours them. Closed accounts (status
        /// 'F') get black text, with a yellow background unless the model is "65". Any other status
        /// gets red text on white. A closed account with no note has a null modelo, whose
        /// ToString() is empty, so it is shown yellow.
        /// </summary>
        private void gridPreVenda_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow linha in gridPreVenda.Rows)
            {
                object conta_mesa_status = linha.Cells["conta_mesa_status"].Value;
                object nf_saida_id = linha.Cells["nf_saida_id"].Value;
                object status_nfe = linha.Cells["status_sefaz"].Value;
                object modelo = linha.Cells["modelo"].Value;

                if (conta_mesa_status.ToString() == "F")
                {
                    linha.DefaultCellStyle.ForeColor = Color.Black;

                    if (modelo.ToString() != "65")
                    {
                        linha.DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        linha.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    linha.DefaultCellStyle.BackColor = Color.White;
                    linha.DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }
        
        /// <summary>
        /// Enter moves to the next control, or to the previous one with Shift; Escape closes the
        /// form.
        /// </summary>
        private void FrmPreVendaPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape) { Close(); }
        }

        /// <summary>
        /// Forms a fixed focus chain: search box, then initial date, then final date.
        /// </summary>
        private void txtConsulta_Leave(object sender, EventArgs e)
        {
            txtDataInicial.Focus();
        }

        private void txtDataInicial_Leave(object sender, EventArgs e)
        {
            txtDataFinal.Focus();
        }

        /// <summary>
        /// Both cases only break, so keys in the grid have no added effect.
        /// </summary>
        private void gridPreVenda_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the detail grids for the clicked account. Column 0 is conta_mesa_id, and both
        /// detail queries filter on conta_mesa_id even though the variable is named for a note.
        /// </summary>
        private void gridPreVenda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                int IdNfSaida = 0;
                // The item grid is emptied before its new query is bound.
                gridItensNF.DataSource = null;
               
                IdNfSaida = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                CarregaItens2(IdNfSaida);
                CarregaFormaPagamento(IdNfSaida);
            }            
        }

        /// <summary>
        /// Loads the payments of one account, netting change from each amount: a 100.00 payment
        /// with 20.00 change shows 80.00.
        /// </summary>
        private void CarregaFormaPagamento(int IdNfSaida)
        {
            string SQL = "";

            SQL = "SELECT I.conta_mesa_pagamentos_id , F.nome_forma_pagamento , (i.valor - i.troco) as valor " +
                  " FROM conta_mesa_pagamentos I (NOLOCK) " +
                  " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = I.forma_pagamento_id) " +
                  " WHERE I.conta_mesa_id = " + IdNfSaida.ToString();


            gridFormaPagamento.DataSource = UteisForms.getDataTable(SQL);
            formataFormaPagamento();
        }
                
        /// <summary>
        /// Loads one account's items, skipping rows whose pizza_mista flag is not 'N'. The total
        /// column is quantity times price, minus discount, plus service fee: 2 × 15.00 − 3.00 +
        /// 2.70 gives 29.70.
        /// </summary>
        private void CarregaItens2(int IdNfSaida)
        {
            string SQL = "";

            SQL =     "SELECT " +
                     "		i.conta_mesa_id " +
                     "	  , P.ean_principal " +
                     "	  , P.nome_produto " +
                     "	  ,  I.quantidade " +
                     "	  ,  I.preco_venda " +
                     "	  , (I.quantidade * I.preco_venda) " +
                     "	  , I.valor_desconto " +
                     "	  ,  I.valor_taxa_servico " +                     
                     "	  ,  (((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_taxa_servico) as total " +
                     "  FROM conta_mesa_itens I (NOLOCK) " +
                     "		INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.cardapio_id) " +
                     "	WHERE I.pizza_mista = 'N' AND I.conta_mesa_id = " + IdNfSaida.ToString();


            gridItensNF.DataSource = UteisForms.getDataTable(SQL);
            formataItens2();
        }

        /// <summary>
        /// Layout for the nine item columns in SELECT order; the id, discount, fee and total
        /// columns are hidden, so only EAN, description, quantity, price and subtotal show.
        /// </summary>
        private void formataItens2()
        {
            UTEIS.FormataColunaDataGrid formataColuna = null;
            List<UTEIS.FormataColunaDataGrid> al_colunasItensNfSaida = new List<UTEIS.FormataColunaDataGrid>();
            al_colunasItensNfSaida.Clear();

            #region "Colunas"
            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Id";
            formataColuna.TamanhoColuna = "80";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "x";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "EAN";
            formataColuna.TamanhoColuna = "110";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Descrição";
            formataColuna.TamanhoColuna = "300";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Quantidade";
            formataColuna.TamanhoColuna = "70";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Preço";
            formataColuna.TamanhoColuna = "80";
            formataColuna.FormatoColuna = "N2";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "SubTotal";
            formataColuna.TamanhoColuna = "100";
            formataColuna.FormatoColuna = "N2";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);            

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Desc.";
            formataColuna.TamanhoColuna = "80";
            formataColuna.FormatoColuna = "N2";
            formataColuna.InvisivelColuna = "x";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Acresc.";
            formataColuna.TamanhoColuna = "80";
            formataColuna.FormatoColuna = "N2";
            formataColuna.InvisivelColuna = "x";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);

            formataColuna = new UTEIS.FormataColunaDataGrid();
            formataColuna.NomeColuna = "Total";
            formataColuna.TamanhoColuna = "100";
            formataColuna.FormatoColuna = "N2";
            formataColuna.InvisivelColuna = "x";
            formataColuna.TravarColuna = "x";
            formataColuna.AlinharColuna = "x";//Ou E ou D;
            al_colunasItensNfSaida.Add(formataColuna);



            #endregion

            UteisForms.formataGrade1(gridItensNF, al_colunasItensNfSaida);
        }

        private void btnExportarTxt_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same loading as the cell click, so moving the selection with the keyboard also refreshes
        /// both detail grids.
        /// </summary>
        private void gridPreVenda_SelectionChanged(object sender, EventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                int IdNfSaida = 0;
                gridItensNF.DataSource = null;
                
                IdNfSaida = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                CarregaItens2(IdNfSaida);
                CarregaFormaPagamento(IdNfSaida);
            }
        }

        /// <summary>
        /// Reads the current row's account id (cell 0), table name (cell 2) and status (cell 10)
        /// and prints that account.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string Mesa = "";
            // Defaults to "N" and is replaced by the row's status when there are rows.
            string Status = "N";
            int idcontamesa = 0;

            if (gridPreVenda.RowCount > 0)
            {                
                gridItensNF.DataSource = null;
                
                idcontamesa = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                Mesa = gridPreVenda.CurrentRow.Cells[2].Value.ToString();
                Status = gridPreVenda.CurrentRow.Cells[10].Value.ToString();
            }

            // An empty table name, from no rows or a blank nome_mesa, shows the warning and
            // nothing is printed.
            if (Mesa != "")
            {
                ImprimirConta(idcontamesa, Mesa, Status);
            
            }else{MessageBox.Show("Selecione uma Conta !","Atenção!",MessageBoxButtons.OK,MessageBoxIcon.Hand); }

        }

        private void btnImprimirDuplicata_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the account to ImprimeConta with fixed values 1, false and 0; any error is shown
        /// and not rethrown.
        /// </summary>
        private void ImprimirConta(int IdContaMesa, string mesa, string status)
        {
            try
            {
                gerenciadorMesaBLL.ImprimeConta(IdContaMesa, mesa, status, 1, false, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na impressão da Conta !\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        
        /// <summary>
        /// After a Yes answer, opens a connection, renumbers the note inside its own transaction
        /// and commits, then transmits outside that transaction. On a true result it offers
        /// printing, then reloads the list. Any exception shows its message and skips the final
        /// success message.
        /// </summary>
        private void TransmitirIndividual(int idNota, int idPessoa, string NomePessoa, string cpfCnpj)
        {
            DialogResult Resul = MessageBox.Show("Deseja transmitir a nota Selecionada ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (Resul == DialogResult.Yes)
            {
                try
                {
                    conexaoSQL = new ConexaoSql();
                    using (conn = this.conexaoSQL.Open())
                    {
                        this.rmNfSaidaDAO = new NfSaidaDAO(conn);
                        this.rmNfSaidaItensDAO = new NfSaidaItensDAO(conn);
                        this.rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                        // The field must be set before AtualizaModeloSerieNumeroNota, which reads
                        // tran instead of taking it as a parameter.
                        tran = conn.BeginTransaction();

                        int idNfSaida = idNota;
                        this.Cursor = Cursors.WaitCursor;
                        // Errors here are caught inside AtualizaModeloSerieNumeroNota, so Commit
                        // still runs afterwards.
                        this.AtualizaModeloSerieNumeroNota(idNota);
                        tran.Commit();

                        // Transmission uses the id saved before renumbering; the note keeps its id
                        // and only model, series and number change.
                        if (this.TransmitirNota(idNfSaida, idPessoa,NomePessoa, cpfCnpj) == true)
                        {
                            DialogResult ResulImp = MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (ResulImp == DialogResult.Yes)
                            {
                                this.TopMost = false;
                                TransmissaoACBr transmitir = new TransmissaoACBr();
                                // Prints from the XML kept in TransmissaoACBr.XMLAutorizado by the
                                // transmission.
                                transmitir.ImprimeDanfeNFe(TransmissaoACBr.XMLAutorizado, 0, true);
                            }
                        }

                        // Reloads so the row shows the new model and number, which also changes
                        // its colour.
                        CarregaPreVenda();
                        // Only reached without an exception; the catch below does not reset the
                        // cursor.
                        this.Cursor = Cursors.Default;
                    }
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    MessageBox.Show(" Erro :: "+e.Message);
                }
                
            }
        }
               
        /// <summary>
        /// Takes the next number from retornaNumeroNota for the company, the configured NFC-e
        /// series and model "65", then writes the server date, that number, the series and model
        /// "65" onto the given note, both calls inside tran.
        /// </summary>
        private void AtualizaModeloSerieNumeroNota(int idNota)
        {
            try
            {
                int nNF = rmNfSaidaDAO.retornaNumeroNota(UTEIS.UteisEmpresa.IdEmpresa, POJOS.ConfigFrenteCaixa.SerieNfce,"", "65", tran);
                NfSaida POJONF = new NfSaida();

                POJONF.data_emissao = UteisForms.DataServidor();
                POJONF.nf_saida_id = idNota;
                POJONF.numero_nota = nNF;
                POJONF.serie = POJOS.ConfigFrenteCaixa.SerieNfce;
                POJONF.modelo = "65";
                rmNfSaidaDAO.AlteraModeloSerieNumeroNota(POJONF, tran);
            }
            catch (Exception e)
            {
                MessageBox.Show(" Erro :: "+e.Message);
            }
        }
        
        /// <summary>
        /// Sets the global TpEmis to "1" before each transmission and returns TransmitirACBr's bool
        /// as is.
        /// </summary>
        private bool TransmitirNota(int idNota, int idPessoa, string nome_pessoa, string cpfCnpj)
        {
            POJOS.ConfigFrenteCaixa.TpEmis = "1";
            TransmissaoACBr transmitir = new TransmissaoACBr();
            bool mensagem = transmitir.TransmitirACBr(UteisEmpresa.NFEAMBIENTE
                                                    , idNota
                                                    , idPessoa
                                                    , nome_pessoa, ""
                                                    , cpfCnpj
                                                    , "NFCE", Origem, "", "", "");
            return mensagem;
        }

        #endregion

        /// <summary>
        /// Header click only stores the column name and caption for the next query; the list
        /// reloads when the search text or a filter changes. Clicking the seller column makes the
        /// caption "Vendedor", which CarregaPreVenda maps to V.nome_pessoa.
        /// </summary>
        private void gridPreVenda_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string NomeColuna ="";
            string CabecalhoColuna ="";

            NomeColuna = gridPreVenda.Columns[e.ColumnIndex].Name;
            CabecalhoColuna = gridPreVenda.Columns[e.ColumnIndex].HeaderText;

            lblCampoTabela.Text = NomeColuna;
            lblCampoPesquisa.Text = CabecalhoColuna;
        }

        /// <summary>
        /// Reads the note id (cell 11), seller name (cell 3), person id (cell 12) and model (cell
        /// 13) from the current row. An account without a note gives an empty id and stays at 0, so
        /// nothing is sent. The document number passed on is always empty.
        /// </summary>
        private void gridPreVenda_DoubleClick(object sender, EventArgs e)
        {
            string Id = gridPreVenda.CurrentRow.Cells[11].Value.ToString();//id_nota de saida
            int idNota =0;
            if (Id != "")
            {
                idNota = Convert.ToInt32(Id);
            }
            string NomePessoa = gridPreVenda.CurrentRow.Cells[3].Value.ToString();         
            int idPessoa = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[12].Value.ToString());
            string cnpjCpf = "";

            // Only notes that exist and whose model is not yet "65" are sent; after renumbering a
            // note becomes model "65", so double-clicking it again does nothing.
            if (gridPreVenda.CurrentRow.Cells[13].Value.ToString() != "65" && idNota>0)
            {
                TransmitirIndividual(idNota, idPessoa, NomePessoa, cnpjCpf);
            }
                 
        }
    }
}
