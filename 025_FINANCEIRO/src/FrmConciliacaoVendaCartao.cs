/*
 * Lists card-sale installments from venda_cartao for the current company within a date range. The
 * rows can be filtered by open or closed status, NSU, card flag and payment form, and the form
 * shows a row count and a net total. When the user ticks rows and chooses Baixar, a dialog
 * collects the account data, and one transaction then stamps a baixa date on each ticked row and
 * inserts a single credit movement. Estornar works only on the closed list: it reverses the ticked
 * rows and inserts a single debit movement. The connection, transaction and DAO fields are created
 * inside each click handler before BaixarTitulos or Estornar run, because Baixar, Estorna and
 * GeraContaMovimento read those fields directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmConciliacaoVendaCartao : Form
    {
        /// <summary>
        /// Created fresh on each Baixar or Estornar click and used by the helper methods below;
        /// between operations they are null or hold an already disposed connection.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        SqlTransaction tran;

        /// <summary>
        /// Both DAOs are rebuilt on conn_TRAN for every operation, so their commands run on the
        /// same connection as tran.
        /// </summary>
        VendaCartaoDAO rmVendaCartaoDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;

        /// <summary>
        /// Rebuilt by FormataVendaCartao on every search; it is cleared first so that entries from
        /// earlier searches do not pile up.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private FormataColunaDataGrid formataColunaDataGrid;

        public FrmConciliacaoVendaCartao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the search SQL from the filter controls, binds the result to the grid, formats
        /// its columns and refreshes the count and total labels. The same chosen date column drives
        /// both the WHERE range and the ORDER BY.
        /// </summary>
        private void Pesquisa()
        {
            string Data = "";

            // For example, with Data Venda checked both the range and the sort use S.data_saida;
            // if neither of the first two options is checked, the else branch falls back to
            // V.data_baixa.
            if (ctl_data_saida.Checked)
            {
                Data = "S.data_saida";
            }
            else if (ctl_data_vencimento.Checked)
            {
                Data = "V.data_vencimento";
            }
            else
            {
                Data = "V.data_baixa";
            }

            // venda_liquida deducts the flag percentage from the installment, e.g. 200.00 at 2.5
            // gives 200 - 5 = 195.00. The masked box texts go into the BETWEEN as literal strings,
            // and BETWEEN includes both ends.
            string Comando =

                  " SELECT V.venda_cartao_id " +
                  "    ,  B.nome_bandeira " +
                  "    ,  V.nsu " +
                  "    , F.nome_forma_pagamento " +
                  "    ,  V.valor_parcela " +
                  "    ,  B.percentual " +
                  "    , V.valor_parcela - (V.valor_parcela *  B.percentual / 100) AS venda_liquida " +
                  "    , S.data_saida " +
                  "    , V.data_vencimento " +
                  "    ,  V.data_baixa " +
                  "    FROM venda_cartao V(NOLOCK) " +
                  " " +
                  "    INNER JOIN nf_saida S (NOLOCK)ON(S.nf_saida_id = V.nf_saida_id)" +
                  "    INNER JOIN bandeira_cartao B (NOLOCK)ON(B.bandeira_cartao_id = V.bandeira_cartao_id)" +
                  "    INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = V.forma_pagamento_id) " +
                  " " +
                  "    WHERE  V.empresa_id = " + UteisEmpresa.IdEmpresa + " AND " + Data +
                  "    BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "'";

            // Aberto and Fechado share one group box, so at most one of these two conditions is
            // added; they split rows on whether data_baixa is set.
            if (ctl_aberto.Checked == true)
            {
                Comando += "  AND V.data_baixa IS NULL ";
            }

            if (ctl_fechado.Checked == true)
            {
                Comando += "  AND V.data_baixa IS NOT NULL ";
            }

            if (ctl_nsu.Text != "")
            {
                // Apostrophes in the typed NSU are doubled so the value stays inside its quoted
                // SQL literal.
                Comando += "  AND V.nsu =  '" + ctl_nsu.Text.Replace("'", "''") + "'";
            }

            // Each combo filter is applied only while the combo shows text; the id written into
            // the SQL comes from SelectedValue.
            if (ctl_forma_pagamento_id.Text != "")
            {
                Comando += " AND F.forma_pagamento_id = " + ctl_forma_pagamento_id.SelectedValue.ToString();
            }

            if (ctl_bandeira_id.Text != "")
            {
                Comando += " AND B.bandeira_cartao_id  = " + ctl_bandeira_id.SelectedValue.ToString();
            }

            // Sorts newest first on the same column the date range filters.
            Comando += " ORDER BY  " + Data + "   DESC ";

            // The check-box column defined in the designer stays first, ahead of the columns
            // generated from the data; this is why the selection checks elsewhere read Cells[0].
            gridVendaCartao.DataSource = UteisForms.getDataTable(Comando);

            // Must run after binding, because it formats the columns that the new data source has
            // just created.
            FormataVendaCartao();

            lblQuatidade.Text = gridVendaCartao.RowCount.ToString();
            // Formatted with group separators and two decimals in the current culture, e.g. 1234.5
            // shows as 1.234,50 under a comma-decimal culture.
            lblTotal.Text = Total().ToString("#,###,##0.00");

        }

        /// <summary>
        /// Sums venda_liquida over every grid row, ticked or not, so the label reflects whatever
        /// rows the grid currently holds.
        /// </summary>
        private decimal Total()
        {
            decimal Total = 0;

            foreach (DataGridViewRow dr in gridVendaCartao.Rows)
            {
                object valor = dr.Cells["venda_liquida"].Value;
                Total = Total + Convert.ToDecimal(valor);
            }

            return Total;
        }

        /// <summary>
        /// Builds one format entry per grid column in display order. There are eleven entries: the
        /// check box, then the ten columns of the SELECT. Any change to the SELECT's column list or
        /// order must be matched here. FormatoColuna "N2" gives two decimals; the other flags are
        /// "x" when set and empty otherwise.
        /// </summary>
        private void FormataVendaCartao()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome Bandeira";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NSU";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Bandeira";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Taxa de Juros";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Líquido";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataVenda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Baixa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Hands the entry list to the shared grid formatter, which applies it to
            // gridVendaCartao.
            UteisForms.formataGrade1(gridVendaCartao, al_colunas);
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisa();
        }

        /// <summary>
        /// Both date boxes start at today, so the first search covers the current day.
        /// </summary>
        private void FrmConciliacaoVendaCartao_Load(object sender, EventArgs e)
        {

            txtDataInicial.Text = DateTime.Now.Date.ToString();

            txtDataFinal.Text = DateTime.Now.Date.ToString();

            carregaCombo();

            // Runs after carregaCombo has cleared both combos, so this first search applies no
            // flag or payment filter.
            Pesquisa();

        }

        /// <summary>
        /// Fills the flag combo and the card-only payment-form combo (cartao = 'S') from the
        /// database. Each field is reassigned to the combo that UteisForms.carregaCombo returns.
        /// SelectedIndex -1 leaves both combos empty. Errors are shown instead of thrown, so Load
        /// still goes on to search.
        /// </summary>
        private void carregaCombo()
        {
            try
            {

                // bandeira
                ctl_bandeira_id = UteisForms.carregaCombo(" SELECT bandeira_cartao_id , nome_bandeira " +
                                                          "   FROM bandeira_cartao (NOLOCK) ", ctl_bandeira_id, "bandeira_cartao_id","nome_bandeira");
                ctl_bandeira_id.SelectedIndex = -1;

                // Forma de Pagamento
                ctl_forma_pagamento_id = UteisForms.carregaCombo( " SELECT  forma_pagamento_id , nome_forma_pagamento "+
                                                                  "  FROM  forma_pagamento (NOLOCK) " + 
                                                                  " WHERE cartao = 'S'"    , ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;

             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposing the form closes it.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Checks the report permission for this form and login before opening the sales report
        /// form by name through the main menu.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";

                MenuSistema.menuPrincipal("ESTOQUE.FrmVendasCartao", "","RETAGUARDA");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            // After the shared helper filters the grid to the selected rows, the count and total
            // are recomputed so the labels match the filtered grid.
            UteisForms.FiltarSelecionadosGrade(gridVendaCartao);
            lblQuatidade.Text = gridVendaCartao.RowCount.ToString();
            lblTotal.Text = Total().ToString("#,###,##0.00");
        }

        /// <summary>
        /// Pre-fills the dialog with the net sum of the ticked rows. If the user confirms, it reads
        /// the account, plan, center, typed value and date from the dialog. It then opens a
        /// connection, builds the DAOs and starts a ReadCommitted transaction, and tran must be set
        /// before BaixarTitulos runs. Commit happens only when no exception escapes; disposing the
        /// connection rolls back an uncommitted transaction. The final Pesquisa refreshes the grid
        /// so it shows the new state.
        /// </summary>
        private void btnBaixarTitulos_Click(object sender, EventArgs e)
        {
            int IdContaBancaria = 0, IdPlanoConta = 0, IdCentroReceitaCusto = 0;
            decimal valor = 0;

            valor = CalculaValorBaixarSelecionado();

            FrmConciliacaoVendaCartaoBaixaEstorno frm = new FrmConciliacaoVendaCartaoBaixaEstorno("0", valor);
            frm.ShowDialog();

            // Fechou is static on the dialog class, so it is read from the class rather than from
            // frm.
            if (FrmConciliacaoVendaCartaoBaixaEstorno.Fechou == "S")
            {
                // The unboxing casts need each dialog combo to hold an int SelectedValue.
                IdContaBancaria = (int)frm.ctl_conta_bancaria_id.SelectedValue;
                IdPlanoConta = (int)frm.ctl_plano_conta_id.SelectedValue;
                IdCentroReceitaCusto = (int)frm.ctl_centro_receita_custo_id.SelectedValue;
                decimal valor_digitado = frm.valor_digitado;
                string dataBaixa = frm.ctl_data_pagamento.Text;

                try
                {
                     conexaoSQL_TRAN = new ConexaoSql();
                     using (conn_TRAN = conexaoSQL_TRAN.Open())
                     {
                         rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                         rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);

                         tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                         BaixarTitulos(IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto, dataBaixa, valor_digitado);
                         tran.Commit();

                         MessageBox.Show("Baixa efetuada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                         Pesquisa();
                     }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Adds venda_liquida over ticked rows only; a check cell that was never touched holds
        /// null, so the null test has to come before the bool cast. For example, ticked rows of
        /// 195.00 and 97.50 give 292.50.
        /// </summary>
        private decimal CalculaValorBaixarSelecionado()
        {
            decimal Valor = 0;
            try
            {
                foreach (DataGridViewRow dr in gridVendaCartao.Rows)
                {
                    if (dr.Cells[0].Value != null && (bool)dr.Cells[0].Value)
                    {
                        object id = dr.Cells["venda_cartao_id"].Value;
                        object valor = dr.Cells["venda_liquida"].Value;
                        Valor = Valor +  Convert.ToDecimal(valor);
                    }
                }
            }
            catch(Exception erro)
            {
                throw erro;
            }
            return Valor;
        }

        /// <summary>
        /// Stamps the baixa date on each ticked row, then writes one credit movement. The
        /// movement's amount is the value typed in the dialog, not the sum of the rows. Exceptions
        /// are rethrown so the caller skips the Commit.
        /// </summary>
        private void BaixarTitulos(int IdContaBancaria, int IdPlanoConta, int IdCentroReceitaCusto, string dataBaixa, decimal valor_baixa_digitado)
        {
            decimal Valor = 0;
            try
            {
                foreach (DataGridViewRow dr in gridVendaCartao.Rows)
                {
                    if (dr.Cells[0].Value != null && (bool)dr.Cells[0].Value)
                    {
                        object id = dr.Cells["venda_cartao_id"].Value;
                        object valor = dr.Cells["venda_liquida"].Value;

                        Baixar(Convert.ToInt32(id), dataBaixa);

                        Valor = Valor + Convert.ToDecimal(valor);
                    }
                }

                // Tipo "0" selects the credit branch in GeraContaMovimento.
                GeraContaMovimento("0", valor_baixa_digitado, IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto, dataBaixa);
            }
            catch(Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Builds one ContaMovimentacao and inserts it under tran. Tipo "0" makes a credit tied to
        /// the revenue center, and Tipo "1" makes a debit tied to the cost center. dataBaixa is
        /// parsed with Convert.ToDateTime under the current culture and sets both the posting and
        /// the competence date.
        /// </summary>
        private void GeraContaMovimento(String Tipo, decimal Valor, int IdContaBancaria, int IdPlanoConta, int IdCentroReceitaCusto, string dataBaixa)
        {
            ContaMovimentacao objConta = new ContaMovimentacao();

            objConta.plano_conta_id = IdPlanoConta;
            objConta.conta_bancaria_id = IdContaBancaria;
            objConta.pagamento_id = 0;
            objConta.data_lancamento = Convert.ToDateTime(dataBaixa);

            if (Tipo == "0")
            {
                objConta.centro_custo_id = 0;
                objConta.valor_credito = Convert.ToDecimal(Valor);
                objConta.observacao = "Pagto. Cartão de Crédito";
                objConta.centro_receita_id = IdCentroReceitaCusto;
                objConta.valor_debito = 0;
            }

            if (Tipo == "1")
            {
                objConta.centro_receita_id = 0;
                objConta.centro_custo_id = IdCentroReceitaCusto;
                objConta.valor_credito = 0;
                objConta.valor_debito = Convert.ToDecimal(Valor);
                objConta.observacao = "Estorno. Cartão de Crédito";
            }

            // Fixed history and payment-form ids are written on every movement, whichever Tipo is
            // used.
            objConta.historico_id = 2;
            objConta.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            objConta.conta_pagar_receber_id = 0;
            objConta.nf_entrada_id = 0;
            objConta.nf_saida_id = 0;

            objConta.data_competencia = Convert.ToDateTime(dataBaixa);
            objConta.conta_movimentacao_transferencia_id = 0;

            objConta.empresa_id = UteisEmpresa.IdEmpresa;
            objConta.forma_pagamento_id = 1;

            rmContaMovimentacaoDAO.InserirRegistro(objConta,tran);
        }

        /// <summary>
        /// Sets data_baixa on one venda_cartao row inside the open transaction.
        /// </summary>
        private void Baixar(int IdVendaCartao, string dataBaixa)
        {
            try
            {
                rmVendaCartaoDAO.AtualizaDataBaixa(IdVendaCartao, Convert.ToDateTime(dataBaixa), tran);
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        /// <summary>
        /// Clears the NSU filter.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_nsu.Clear();
        }

        /// <summary>
        /// Clears the flag filter by assigning -1 to SelectedValue.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            ctl_bandeira_id.SelectedValue = -1;
        }

        /// <summary>
        /// Clears the payment-form filter the same way.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
        }


        /// <summary>
        /// The form has KeyPreview on, so this handler sees keys before any child control does.
        /// Enter moves focus to the next control and Shift+Enter to the previous one, wrapping at
        /// the ends. Escape closes the form.
        /// </summary>
        private void FrmConciliacaoVendaCartao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Pressing Enter in the final date runs the search.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Switching between Aberto and Fechado raises CheckedChanged on both buttons, so each
        /// switch runs Pesquisa once per button.
        /// </summary>
        private void ctl_aberto_CheckedChanged(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void ctl_fechado_CheckedChanged(object sender, EventArgs e)
        {
            Pesquisa();
        }

        /// <summary>
        /// Works only while the Fechado filter is on and the grid has rows. The dialog opens in
        /// mode "1" with a zero value. The reversal runs in the same connection, transaction and
        /// commit pattern as the Baixar handler.
        /// </summary>
        private void btnEstornar_Click(object sender, EventArgs e)
        {
            if (ctl_fechado.Checked == false)
            {
                MessageBox.Show("Necessário dados fechados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (gridVendaCartao.RowCount == 0)
            {
                MessageBox.Show("Necessário ter dados para estorno!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int IdContaBancaria = 0, IdPlanoConta = 0, IdCentroReceitaCusto = 0;

            FrmConciliacaoVendaCartaoBaixaEstorno frm = new FrmConciliacaoVendaCartaoBaixaEstorno("1",0);
            frm.ShowDialog();

            if (FrmConciliacaoVendaCartaoBaixaEstorno.Fechou == "S")
            {
                // These casts also need each dialog combo to hold an int SelectedValue.
                IdContaBancaria = (int)frm.ctl_conta_bancaria_id.SelectedValue;
                IdPlanoConta = (int)frm.ctl_plano_conta_id.SelectedValue;
                IdCentroReceitaCusto = (int)frm.ctl_centro_receita_custo_id.SelectedValue;

                try
                {
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                        rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);

                        tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                         Estornar(IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto);
                        tran.Commit();

                        MessageBox.Show("Estorno efetuado com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        Pesquisa();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Sums venda_liquida over the ticked rows and reverses each of them, then writes one debit
        /// movement for that sum.
        /// </summary>
        private void Estornar(int IdContaBancaria, int IdPlanoConta, int IdCentroReceitaCusto)
        {
            decimal Valor = 0;
            try
            {
                foreach (DataGridViewRow dr in gridVendaCartao.Rows)
                {
                    if (dr.Cells[0].Value != null && (bool)dr.Cells[0].Value)
                    {
                        object id = dr.Cells["venda_cartao_id"].Value;
                        object valor = dr.Cells["venda_liquida"].Value;

                        Valor = Valor + Convert.ToDecimal(valor);

                        Estorna(Convert.ToInt32(id));
                    }
                }

                // Tipo "1" selects the debit branch. The server date is turned into a string here
                // and parsed back inside GeraContaMovimento.
                GeraContaMovimento("1", Valor, IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto, UteisForms.DataServidor().ToString() );
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs the DAO reversal for one row under tran and rethrows any error to Estornar.
        /// </summary>
        private void Estorna(int IdVendaCartao)
        {
            try
            {
                rmVendaCartaoDAO.EstornaDados(IdVendaCartao, tran);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Choosing Data Baixa also turns on Fechado, since only closed rows have a baixa date. If
        /// Fechado was not already checked, its own CheckedChanged handler searches as well.
        /// </summary>
        private void ctl_data_baixa_CheckedChanged(object sender, EventArgs e)
        {
            ctl_fechado.Checked = true;
            Pesquisa();
        }
    }
}
