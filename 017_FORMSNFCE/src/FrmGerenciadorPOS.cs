/*
 * Lists sales notes for the current company that have a POS guid but no POS status, within the
 * typed date range, and shows the selected note's items and net payments in the two lower grids.
 * Enter or a double-click on a note runs FinalizarVendaPOS and then TransmitirIndividual. In one
 * SQL transaction that method can renumber the note as model 65, stamps terminal, turn and POS
 * status, and records a cash movement with one payment entry per row of the payment grid. After
 * the commit it can transmit and print. The DAO fields and tran are shared state that only
 * TransmitirIndividual sets up, and the writers it calls rely on them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using System.Data.SqlClient;
using DB;
using BLL;
using DAO;
using ACBrConfig;
using ACBrLib.Core;

namespace FORMSNFCE
{
    public partial class FrmGerenciadorPOS : Form
    {   
        /// <summary>
        /// Reused holder for column specs, filled in turn by formataFormaPagamento; formataItens2
        /// declares a local of the same name and does not touch this field.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;

        /// <summary>
        /// Transaction opened in TransmitirIndividual and passed to every DAO write in
        /// gravaCaixaMovimento, gravaCaixaFormaPagamentos and AtualizaModeloSerieNumeroNota, so
        /// those writes commit or fail together.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// Connection assigned by the using block in TransmitirIndividual; it is disposed when that
        /// block ends, so the DAO fields below are only usable inside it.
        /// </summary>
        private SqlConnection conn = null;

        /// <summary>
        /// DAOs are rebuilt on each new connection in TransmitirIndividual; the helper methods that
        /// use them must only run after that setup.
        /// </summary>
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;

        List<UTEIS.FormataColunaDataGrid> al_colunasOrcamento = new List<UTEIS.FormataColunaDataGrid>();

        /// <summary>
        /// Origin tag passed to TransmitirACBr together with the "NFCE" document kind.
        /// </summary>
        private string Origem = "NFCE";
        
        /// <summary>
        /// Replaced with a fresh instance at the start of every transmission before Open is called.
        /// </summary>
        DB.ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// Used by ImprimirConta to print a note as an account.
        /// </summary>
        private GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();

        public FrmGerenciadorPOS()
        {
            // Controls must exist before the theme is applied, so InitializeComponent runs first.
            InitializeComponent();
            TemaVisual.AplicarTemaCompleto(this);
        }

        private void CarregaPreVenda()
        {
            // The filtered SELECT is built only when SetarConexao is "1"; the ORDER BY clause is
            // appended in every case.
            string sqlp = "";

            if (DB.ConexaoSql.SetarConexao == "1")
            {                
                // Filters on model '01', emission date not after the server's current date, the
                // current company, the two masked date texts, a non-null guid_pos and a null
                // status_pos. Column order matters: cell 0 is nf_saida_id, 2 numero_nota, 8
                // valor_nf, 9 pessoa_id and 10 nome_pessoa, and other methods read those indexes.
                sqlp = "SELECT ns.nf_saida_id, ns.data_emissao, ns.numero_nota ,  ns.modelo,  ns.serie ,         ns.valor_produtos , ns.valor_desconto , ns.valor_despesas , ns.valor_nf, ns.pessoa_id, P.nome_pessoa " +
                       "     FROM nf_saida NS (NOLOCK)       INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id)                              " +
                       "WHERE modelo = '01' AND NS.data_emissao <= CONVERT(DATE,GETDATE()) and  NS.empresa_id = " + UteisEmpresa.IdEmpresa + " " +
                       " AND  NS.data_emissao BETWEEN '"+ txtDataInicial.Text +"' AND '"+ txtDataFinal.Text +"'" +
                       " AND guid_pos is not null and status_pos is null";
            }
            sqlp += "  ORDER BY NS.nf_saida_id DESC  ";

            try
            {
                // Rebinding the grid can fire SelectionChanged, which reloads the items and
                // payment grids for the new current row.
                this.gridPreVenda.DataSource = UteisForms.getDataTable(sqlp);

                formataNfe();
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Builds one spec per selected column in query order, since formataGrade1 is given the
        /// list in that order; "d" shows the emission date as a short date, "N2" shows money with
        /// two decimals, and PessoaID is hidden but still read by FinalizarVendaPOS.
        /// </summary>
        private void formataNfe()
        {
            // (Id das vendas)
            List<UTEIS.FormataColunaDataGrid> myList = new List<UTEIS.FormataColunaDataGrid>();
            myList.Clear();

            UTEIS.FormataColunaDataGrid tagAlt = null;

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "IdNota";
            tagAlt.TamanhoColuna = "100";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);


            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Emissão";
            tagAlt.TamanhoColuna = "100";
            tagAlt.FormatoColuna = "d";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Nº Nota";
            tagAlt.TamanhoColuna = "70";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);


            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Mod";
            tagAlt.TamanhoColuna = "40";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "x";
            myList.Add(tagAlt);

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Série";
            tagAlt.TamanhoColuna = "70";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "x";
            myList.Add(tagAlt);
            

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "SubTotal";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "N2";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);


            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Despesas";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "N2";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);


            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Descontos";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "N2";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);


            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Total";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "N2";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "PessoaID";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "x";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);

            tagAlt = new UTEIS.FormataColunaDataGrid();
            tagAlt.NomeColuna = "Nome Pessoa";
            tagAlt.TamanhoColuna = "80";
            tagAlt.FormatoColuna = "";
            tagAlt.InvisivelColuna = "";
            tagAlt.TravarColuna = "x";
            tagAlt.AlinharColuna = "";
            myList.Add(tagAlt);

            UteisForms.formataGrade1(gridPreVenda, myList);
        }

        /// <summary>
        /// Three specs for the payment query columns in order: the hidden form-of-payment id, its
        /// name, and the net value, which gravaCaixaFormaPagamentos later reads from cells 0 and 2.
        /// </summary>
        private void formataFormaPagamento()
        {
            List<UTEIS.FormataColunaDataGrid> myList = new List<UTEIS.FormataColunaDataGrid>();
            myList.Clear();

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Forma Pagto";
            formataColunaDataGridPesquisa.TamanhoColuna = "150";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Valor";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            UteisForms.formataGrade1(gridFormaPagamento, myList);
        }

        /// <summary>
        /// Both dates are set from the server date before the first load, so the grid opens on a
        /// one-day range.
        /// </summary>
        private void FrmPreVendaPesquisa_Load(object sender, EventArgs e)
        {
            // define a data de inicio e fim para hoje
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();

            CarregaPreVenda();

        }

        /// <summary>
        /// txtTodos_Click, txtFechados_Click, txtAbertos_Click and txtConsulta_TextChanged all
        /// simply reload the list with the current dates.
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

        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            CarregaPreVenda();

        }
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the end-date box reruns the query with the dates as typed.
            if (e.KeyCode == Keys.Return)
            {
                CarregaPreVenda();
            }
        }
        private void gridPreVenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gridPreVenda_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys before the focused control; Return moves
        /// focus forward, Shift+Return backward, wrapping around.
        /// </summary>
        private void FrmPreVendaPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            // Escape closes the form from any control.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
                
        }

        private void txtConsulta_Leave(object sender, EventArgs e)
        {
            this.txtDataInicial.Focus();
        }

        private void txtDataInicial_Leave(object sender, EventArgs e)
        {
            this.txtDataFinal.Focus();
        }

        private void gridPreVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on the notes grid starts the POS finalization of the current row.
            if (e.KeyCode == Keys.Return)
            {
                FinalizarVendaPOS();
            }
                
        }

        /// <summary>
        /// Clears the items grid, then loads items and payments for the id in cell 0 of the current
        /// row; SelectionChanged does the same work.
        /// </summary>
        private void gridPreVenda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                int IdNota = 0;
                gridItensNF.DataSource = null;

                IdNota = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                this.CarregaItens2(IdNota);
                this.CarregaFormaPagamento(IdNota);
            }
        }

        private void CarregaFormaPagamento(int IdNfSaida)
        {
            string sql = "";

            // Value is the amount paid minus change, so 50.00 tendered with 7.50 change shows
            // 42.50; these net amounts are what gravaCaixaFormaPagamentos records.
            sql = "SELECT F.forma_pagamento_id,  F.nome_forma_pagamento , (i.valor - i.troco) as valor " + 
                  " FROM nf_saida_pagamentos I (NOLOCK) INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = I.forma_pagamento_id) " +
                  " WHERE I.nf_saida_id = " + IdNfSaida.ToString();

            this.gridFormaPagamento.DataSource = UteisForms.getDataTable(sql);
            formataFormaPagamento();
        }

        private void CarregaItens2(int IdNfSaida)
        {
            string sql = "";

            // Subtotal is quantity times price, and total subtracts the discount and adds
            // expenses: 3 × 10.00 = 30.00, minus 2.00, plus 0.50 gives 28.50.
            sql = "SELECT i.nf_saida_itens_id , P.ean_principal , P.nome_produto ,  I.quantidade ,  I.preco_venda , (I.quantidade * I.preco_venda) , I.valor_desconto ,  I.valor_despesas ,  (((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas) as total " +
                  " FROM nf_saida_itens I (NOLOCK) INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                  " WHERE I.nf_saida_id = " + IdNfSaida.ToString();

            this.gridItensNF.DataSource = UteisForms.getDataTable(sql);
            formataItens2();
        }

        /// <summary>
        /// Nine specs matching the item query columns in order; Id, discount, surcharge and total
        /// are hidden, leaving EAN, description, quantity, price and subtotal visible.
        /// </summary>
        private void formataItens2()
        {

            FormataColunaDataGrid formataColunaDataGridPesquisa = null;

            // DEFINIÇÃO DE COLUNAS (nome , tamanho ,formato   )
            List<UTEIS.FormataColunaDataGrid> myList = new List<UTEIS.FormataColunaDataGrid>();
            myList.Clear();

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "EAN";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Quantidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Preço";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "SubTotal";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desc.";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acresc.";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            myList.Add(formataColunaDataGridPesquisa);

            UteisForms.formataGrade1(gridItensNF, myList);

        }

        private void btnExportarTxt_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same loading as the cell click, but it runs on every selection change, including those
        /// caused by rebinding the grid.
        /// </summary>
        private void gridPreVenda_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (gridPreVenda.RowCount > 0)
                {
                    int IdNota = 0;
                    gridItensNF.DataSource = null;

                    IdNota = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());

                    this.CarregaItens2(IdNota);

                    this.CarregaFormaPagamento(IdNota);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hidden button; it passes the note id, the note number as text and cell 10 of the current
        /// row to ImprimirConta.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string id = "";
            string status = "N";
            int IdNfsaida = 0;

            if (gridPreVenda.RowCount > 0)
            {
                gridItensNF.DataSource = null;
                IdNfsaida = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                id = gridPreVenda.CurrentRow.Cells[2].Value.ToString(); //Numero da nota
                status = gridPreVenda.CurrentRow.Cells[10].Value.ToString();
            }

            // id stays empty when the grid has no rows, and the user is then asked to select one.
            if (id != "")
            {
                this.ImprimirConta(IdNfsaida, id, status);
            }
            else
            {
                MessageBox.Show("Selecione uma Conta !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void btnImprimirDuplicata_Click(object sender, EventArgs e)
        {
        }

        private void ImprimirConta(int IdContaMesa, string mesa, string status)
        {
            try
            {
                // The fixed arguments 1, false and 0 are passed through to ImprimeConta unchanged.
                this.gerenciadorMesaBLL.ImprimeConta(IdContaMesa, mesa, status, 1, false, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro na impressão da Conta !\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one cash payment record per row of gridFormaPagamento, so the grid must still
        /// hold the payments of the note being finalized. Each row's id is taken from cell 0 and
        /// its net value from cell 2.
        /// </summary>
        private void gravaCaixaFormaPagamentos(string Observacao, int IdCaixaMovimento, int IdNfsaida, int IdCaixaMovimentoOff)
        {
            CaixaFormaPagamentos rmCaixaFormaPagamentos = null;

            for (int i = 0; i <= gridFormaPagamento.Rows.Count - 1; i++)
            {
                decimal valorpag = 0;
                int IdFormaPagamento = 0;

                rmCaixaFormaPagamentos = new CaixaFormaPagamentos();

                IdFormaPagamento = Convert.ToInt32(gridFormaPagamento.Rows[i].Cells[0].Value.ToString());
                valorpag = Convert.ToDecimal(gridFormaPagamento.Rows[i].Cells[2].Value.ToString());

                // verifica o Id da forma de pagamento
                rmCaixaFormaPagamentos.IdCaixaMovimento = IdCaixaMovimento;
                rmCaixaFormaPagamentos.IdFormaPagamento = IdFormaPagamento;
                rmCaixaFormaPagamentos.IdNfSaida = IdNfsaida;
                rmCaixaFormaPagamentos.Valor = valorpag;
                rmCaixaFormaPagamentos.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;

                // Records are marked as synchronized "S" when Tipo_ConexaoBanco is 1 and "N"
                // otherwise; gravaCaixaMovimento applies the same rule.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    rmCaixaFormaPagamentos.Sincronizado = "S";
                }
                else
                {
                    rmCaixaFormaPagamentos.Sincronizado = "N";
                }

                // Runs inside the transaction opened by TransmitirIndividual.
                rmCaixaFormaPagamentosDAO.InserirRegistro(rmCaixaFormaPagamentos, tran);

                //grava na local DB
                if ((ConfigFrenteCaixa.HabilitarLocalDB == "S") && (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1))
                {
                    rmCaixaFormaPagamentos.IdCaixaMovimento = IdCaixaMovimentoOff;
                    UTEIS.UteisNFCe.gravaCaixaFormasPagamentos_localDb(rmCaixaFormaPagamentos);
                }

            }
        }

        /// <summary>
        /// Records the sale as a cash movement of type 0 with no single form of payment, since the
        /// breakdown goes into gravaCaixaFormaPagamentos. The operator of the turn and the
        /// configured operator fill the operator and supervisor fields.
        /// </summary>
        private void gravaCaixaMovimento(decimal valorNf, int IdNfsaida,string modelo,string serie,int NumeroNota)
        {
            CaixaMovimento rmCaixaMovimento = new CaixaMovimento();

            rmCaixaMovimento.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperadorTurno;
            rmCaixaMovimento.IdSupervisor = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdFormaPagamento = 0;
            rmCaixaMovimento.Valor = valorNf;
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.Tipo = 0; // Vendas
            rmCaixaMovimento.IdNfSaida = IdNfsaida;
            rmCaixaMovimento.modelo = modelo;
            rmCaixaMovimento.serie = serie;
            rmCaixaMovimento.numero_nota = NumeroNota;

            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }

            // Written with the shared transaction, so it is undone if anything before the commit
            // fails.
            this.rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);

            // The movement id is read from the object after InserirRegistro, and the payment rows
            // are linked through it.
            int IdCaixamovimento = rmCaixaMovimento.IdCaixaMovimento;
            // Stays 0 unless a local copy is written, and 0 is then what gravaCaixaFormaPagamentos
            // receives as the local id.
            int IdCaixamovimentoOff = 0;
            // Grava Na local DB
            if ((ConfigFrenteCaixa.HabilitarLocalDB == "S") && (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1))
            {
                UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);

                // Read again after the local write, so it holds whatever id that call left on the
                // object.
                IdCaixamovimentoOff = rmCaixaMovimento.IdCaixaMovimento;
            }

            // Payments are written after the movement because they need its id.
            this.gravaCaixaFormaPagamentos("", IdCaixamovimento, IdNfsaida, IdCaixamovimentoOff);

        }

        /// <summary>
        /// The question is asked before any database work. Yes renumbers the note as model 65 and
        /// transmits it after the commit. No still stamps terminal, turn and POS status and records
        /// the cash movement under the original model and number.
        /// </summary>
        private void TransmitirIndividual(int idNota, int idPessoa, string NomePessoa, string cpfCnpj, decimal valorNf,string modelo ,int numeroNota )
        {
            int NumeroNota = numeroNota;
            string Modelo = modelo;
            bool dar_devolucao = false;

            if (MessageBox.Show("Deseja transmitir a nota Selecionada ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dar_devolucao = true;
            }           

            try
            {
                conexaoSQL = new DB.ConexaoSql();

                // Every DAO is built on this one connection so that all writes can share the
                // transaction begun next.
                using (this.conn = this.conexaoSQL.Open())
                {
                    this.rmNfSaidaDAO = new NfSaidaDAO(this.conn);
                    this.rmNfSaidaItensDAO = new NfSaidaItensDAO(this.conn);
                    this.rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(this.conn);
                    this.rmCaixaMovimentoDAO = new CaixaMovimentoDAO(this.conn);
                    this.rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(this.conn);


                    this.tran = this.conn.BeginTransaction();

                    int IdNota = idNota;
                    this.Cursor = Cursors.WaitCursor;

                    if (dar_devolucao)
                    {
                        // Runs inside the transaction; if it fails it shows its own message and
                        // returns 0, and that 0 is then used as the note number here.
                        NumeroNota = AtualizaModeloSerieNumeroNota(idNota); 
                        Modelo = "65"; 
                    }

                    this.rmNfSaidaDAO.AlteraTerminalNf(ConfigFrenteCaixa.IdTerminal, idNota, tran);
                    this.rmNfSaidaDAO.AlteraTurnoNf(ConfigFrenteCaixa.IdCaixaTurnos, idNota, tran);
                    // All three stamps and the cash movement run before the commit, so either all
                    // of them are stored or none.
                    this.rmNfSaidaDAO.AlteraStatusPOS(idNota, tran);

                    this.gravaCaixaMovimento(valorNf, idNota, Modelo, ConfigFrenteCaixa.SerieNfce , NumeroNota);

                    // Transmission happens only after the commit, so a failed transmission does
                    // not roll back the POS status or the cash records.
                    this.tran.Commit();


                    if (dar_devolucao)
                    {
                        // Uses the saved note id, whose model and number were already rewritten in
                        // the committed transaction.
                        bool SeguirNota = TransmitirNota(IdNota, idPessoa, NomePessoa, cpfCnpj);

                        // imprimir nota   
                        if (SeguirNota)  // verifica se a nota foi transmitida
                        {
                            if (MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // TopMost is cleared so the print dialog or preview is not hidden
                                // behind this form.
                                this.TopMost = false;
                                TransmissaoACBr nota = new TransmissaoACBr();
                                // Prints from the static TransmissaoACBr.XMLAutorizado, whatever
                                // it holds after TransmitirNota returns.
                                nota.ImprimeDanfeNFe(TransmissaoACBr.XMLAutorizado, 0, true);
                            }
                        }
                    }

                    // Reloads the list so it reflects the committed changes.
                    CarregaPreVenda();
                    gridPreVenda.Focus();
                    this.Cursor = Cursors.Default;
                }
                // Shown once the using block ends, whether or not transmission succeeded.
                MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                // Any exception here, including one from Commit, is shown as a message and not
                // rethrown.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Gets the next number for model "65" in the configured NFC-e series for the current
        /// company, then rewrites the note's model, series, number and emission date to the server
        /// date within the shared transaction.
        /// </summary>
        private int AtualizaModeloSerieNumeroNota(int idNota)
        {
            try
            {
                int NumeroNota = this.rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, ConfigFrenteCaixa.SerieNfce ,"", "65",tran);

                NfSaida rmNfSaida = new NfSaida();
                rmNfSaida.data_emissao = UteisForms.DataServidor();
                rmNfSaida.nf_saida_id = idNota;
                rmNfSaida.numero_nota = NumeroNota;
                rmNfSaida.serie = ConfigFrenteCaixa.SerieNfce;
                rmNfSaida.modelo = "65";
                this.rmNfSaidaDAO.AlteraModeloSerieNumeroNota(rmNfSaida, tran);

                return NumeroNota;
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            // Reached only when an exception was caught above.
            return 0;
        }

        private bool TransmitirNota(int idNota, int idPessoa, string nome_pessoa, string cpfCnpj)
        {
            // Sets the shared emission type to "1" before each transmission, so it stays set for
            // later code that reads ConfigFrenteCaixa.
            ConfigFrenteCaixa.TpEmis = "1";
            TransmissaoACBr nota = new TransmissaoACBr();
            return nota.TransmitirACBr(UteisEmpresa.NFEAMBIENTE, idNota, idPessoa, nome_pessoa, "", cpfCnpj, "NFCE",  Origem, "", "", "");
        }

        private void gridPreVenda_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Stores the clicked column's name in the hidden label lblCampoTabela.
            string fieldName = this.gridPreVenda.Columns[e.ColumnIndex].Name;
            string textHeader = this.gridPreVenda.Columns[e.ColumnIndex].HeaderText;
            this.lblCampoTabela.Text = fieldName;
        }

        /// <summary>
        /// Reads the current row's note id, name (cell 10), person id (cell 9), number (cell 2) and
        /// total (cell 8); the name from cell 10 goes into status_pos and is passed on as
        /// NomePessoa.
        /// </summary>
        private void FinalizarVendaPOS()
        {

            try
            {
                    // Throws if there is no current row, and the catch below rethrows the
                    // exception.
                    string IdNota = gridPreVenda.CurrentRow.Cells[0].Value.ToString();
                    string status_pos = gridPreVenda.CurrentRow.Cells[10].Value.ToString(); 
                    // id do cliente
                    int idPessoa = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[9].Value.ToString()); 
                    // numero da nota da venda
                    int numeroNota = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[2].Value.ToString()); 
                    // total da nota
                    decimal valorNf = Convert.ToDecimal(gridPreVenda.CurrentRow.Cells[8].Value.ToString()); 

                    // The CPF/CNPJ is always sent empty.
                    string cpfCnpj = "";
                    string modelo = "01"; // SEMPRE RECEBE 01 NFE 65 É GRAVADA NA FUNÇÃ0, ATUALIZA MODELO, SERIE E NUMERO DA NF

                    this.TransmitirIndividual(Convert.ToInt32(IdNota), idPessoa, status_pos, cpfCnpj, valorNf, modelo, numeroNota);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Double-click runs the same finalization as Return on the grid.
        /// </summary>
        private void gridPreVenda_DoubleClick(object sender, EventArgs e)
        {
            FinalizarVendaPOS();
        }

    }
}
