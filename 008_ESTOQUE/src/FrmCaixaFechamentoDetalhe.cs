/*
 * Lets an operator check a cash shift's totals: the rows passed to the constructor are bound to a
 * grid, the operator types the counted amount for each one, and the form keeps the conferred total
 * and its difference from the gross sale up to date. Saving writes every row as an insert or
 * update inside one SQL transaction. When the shift is being closed, the same transaction also
 * posts a credit entry to an account and marks the turn as checked, and a report is then printed.
 * The static fechouTurno flag, which Load resets, stops a second save after a successful one. The
 * labels filled at load time hold the turn id, movement date and gross sale, and the save and
 * print code parses them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DB;
using DAO;
using UTEIS;
using POJOS;
using BLL;
using FORMS;

using RELATORIOS;

using System.Data.SqlClient;

using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GTINServices;
using AGENTEIA;

namespace ESTOQUE
{
    public partial class FrmCaixaFechamentoDetalhe : Form
    {
        /// <summary>
        /// Turn id as text. Load shows it in ctl_idturno and visualizarVendas parses it with
        /// Convert.ToInt32, so it must be numeric for that menu to work.
        /// </summary>
        private string _idTurno = "";
        private string _data_movimento = "";
        /// <summary>
        /// Used only in the observation text of the account movement.
        /// </summary>
        private string _terminal = "";
        private string _Operador = "";
        /// <summary>
        /// Rows bound to the grid. Each handler reads them by cell index, not by name.
        /// </summary>
        private ArrayList _LISTA = null;
        /// <summary>
        /// Column specs rebuilt on every FormataCaixa call and passed to UteisForms.formataGrade2.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunascaixa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Sum of the conferred values on rows whose totalizer text contains DINHEIRO or SANGRIA.
        /// CalculaTotais refreshes it, and btnSalvar passes it to FrmCreditarContaConferencia as
        /// its starting amount.
        /// </summary>
        private decimal totalDinheiro = 0;
        /// <summary>
        /// Static, so its value is shared by every instance of this form. Load sets it to false,
        /// and only a committed save sets it to true, after which btnSalvar refuses to run again.
        /// </summary>
        private static bool fechouTurno = false;
        /// <summary>
        /// Connection, transaction and DAO are opened in SalvarRegistro and kept in fields so that
        /// GeraContaMovimento and the public SalvarRegistro can work in the same transaction.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN = null;
        private System.Data.SqlClient.SqlConnection conn_TRAN = null;
        System.Data.SqlClient.SqlTransaction tran = null;
        private ContaMovimentacaoDAO rmContaMovimentacaoDAO = null;
        #region MEUS METODOS
        /// <summary>
        /// Keeps the shift data for Load and writes the gross sale into ctl_total_caixa. From then
        /// on that label text is the value CalculaTotais, SalvarRegistro and ListaImpressao parse,
        /// so the format must stay one that Convert.ToDecimal can read back.
        /// </summary>
        public FrmCaixaFechamentoDetalhe(ArrayList lista,string IdTurno, string dataMovimento
            ,string Terminal, string Operador, decimal total_caixa)
        {
            InitializeComponent();
            this._LISTA = lista;
            this._idTurno = IdTurno;
            this._data_movimento = dataMovimento;
            this._terminal = Terminal;
            this._Operador = Operador;
            this.ctl_total_caixa.Text = total_caixa.ToString("###,##0.00");
        }
        /// <summary>
        /// Binds the list, formats the columns and then computes the totals. The totals depend on
        /// the bound rows, so they must come last.
        /// </summary>
        private void CarregaCaixa()
        {
            try
            {
                gridFechamentoCaixa.DataSource = _LISTA;
                FormataCaixa();
                CalculaTotais();

            }

            catch (Exception ex)
            {
                // The error is shown to the user and then thrown again, so Load fails as well.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw;
            }


            
        }
        /// <summary>
        /// Builds one spec for each grid column in grid order and applies them all. The handlers
        /// read cells by position (0 id, 1 Totalizador, 2 Valor 1, 3 Valor, 4 Diferenca, 11
        /// idForma), so the order of these entries must match the grid's columns.
        /// </summary>
        void FormataCaixa()
        {  

            // Cleared first so a second call does not append duplicate specs.
            al_colunascaixa.Clear();

            //id
            FormataColunaDataGrid formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "id";
            formataColunaDataGrid.TamanhoColuna = "0";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Totalizador";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor 1";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunascaixa.Add(formataColunaDataGrid);

            // Valor is the only spec with neither the InvisivelColuna nor the TravarColuna flag,
            // which makes it the one column the operator edits.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Diferenca";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idTurno";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "data";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "datacad";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "usu cad";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "data alt";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "usu alt";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idForma";
            formataColunaDataGrid.TamanhoColuna = "10";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);


            // Applies the whole list to the grid at once. The list has twelve specs, ending with
            // idForma.
            UteisForms.formataGrade2(gridFechamentoCaixa, al_colunascaixa);
        }
        #endregion
        #region MEUS EVENTOS

        /// <summary>
        /// Fills the header labels before CarregaCaixa runs. SalvarRegistro and ListaImpressao
        /// later parse ctl_idturno and ctl_data_movimento back, so these strings must be a valid
        /// integer and date.
        /// </summary>
        private void FrmCaixaFechamentoDetalhe_Load(object sender, EventArgs e)
        {
            lblOperador.Text = _Operador;
            ctl_data_movimento.Text = _data_movimento;
            ctl_idturno.Text = _idTurno;

            // Reset here because the flag is static and could still be true from a previous
            // instance.
            fechouTurno = false;
            CarregaCaixa();
        }

        /// <summary>
        /// Reads only CurrentRow and never its arguments, which is why visualizarVendas can call it
        /// with null, null. Column 2 is the system amount and column 3 the amount just typed.
        /// </summary>
        private void gridFechamentoCaixa_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal diferenca = 0;


            decimal valorMovimento = Convert.ToDecimal(gridFechamentoCaixa.CurrentRow.Cells[2].Value);
            decimal valorConferido = Convert.ToDecimal(gridFechamentoCaixa.CurrentRow.Cells[3].Value);

            // For these totalizer names the typed value is negated before the difference is taken.
            // For example, if Valor 1 is -50.00 on a SUPRIMENTO row and the operator types 50, the
            // conferred value becomes -50.00 and the difference is -50.00 - (-50.00) = 0.00.
            if ((gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "SUPRIMENTO")
                ||(gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "VALE CREDITO-ENTRADA")
                ||(gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "FUNDO DE CAIXA")
                || (gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "CORBAN")
                || (gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "RECARGA")
                || (gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "CARTAO SMART")
                || (gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "RECEBIMENTO")
                )
            {
                 valorConferido = valorConferido * (-1);
            }
            

            // The difference is conferred minus movement, so a value below the system amount gives
            // a negative result.
            diferenca = valorConferido - valorMovimento;
            // Written back as text with no group separators, which the later Convert.ToDecimal
            // calls on this column read back.
            gridFechamentoCaixa.CurrentRow.Cells[3].Value = valorConferido.ToString("####0.00");
            gridFechamentoCaixa.CurrentRow.Cells[4].Value = diferenca.ToString("####0.00");

            // Refreshes the footer totals and totalDinheiro after each edit.
            CalculaTotais();
        }

        /// <summary>
        /// Disposing the form closes it without asking anything or saving.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Goes through every row. It sums column 3 into the conferred total, and adds column 3 to
        /// totalDinheiro when the totalizer text contains DINHEIRO or SANGRIA. The difference is
        /// then the conferred total minus the gross sale parsed from ctl_total_caixa. For example,
        /// a gross sale of 1,000.00 against 980.00 conferred shows -20.00.
        /// </summary>
        private void CalculaTotais()
        {
            decimal valorMovimento = 0;
            decimal valorConferido = 0;
            decimal diferenca = 0;
            // Reset on each call so repeated edits recompute the total instead of adding to it.
            totalDinheiro = 0;
            if(gridFechamentoCaixa.Rows.Count > 0)
            {
                for (int x = 0; x <= gridFechamentoCaixa.Rows.Count - 1; x++)
                {
                    valorMovimento += Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[2].Value);
                    valorConferido += Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[3].Value);
                    if (gridFechamentoCaixa.Rows[x].Cells[1].Value.ToString().Contains("DINHEIRO"))
                    {
                        totalDinheiro += Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[3].Value);
                    }
                    if (gridFechamentoCaixa.Rows[x].Cells[1].Value.ToString().Contains("SANGRIA"))
                    {
                        totalDinheiro += Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[3].Value);
                    }

                }

            }

            // SalvarRegistro and ListaImpressao parse these labels back, so the format must stay
            // readable by Convert.ToDecimal.
            ctl_total_conferido.Text = valorConferido.ToString("##,##0.00");
            diferenca = valorConferido - Convert.ToDecimal(ctl_total_caixa.Text);
            ctl_total_diferenca.Text = diferenca.ToString("##,##0.00");

        }

        private void gridFechamentoCaixa_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        /// <summary>
        /// With Yes, the operator chooses an account and an amount in FrmCreditarContaConferencia,
        /// and the rows are saved together with the account credit and the turn closing. With No,
        /// the rows are saved without closing. If the credit dialog ends with a Fechou value other
        /// than "S", nothing is saved.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            int IdContaBancaria = 0;
            int IdPlanoConta = 0;
            int IdCentroReceitaCusto = 0;
            decimal valorCredito = 0;
            // Stops a second save once a save has committed in this form's lifetime.
            if (fechouTurno)
            {
                MessageBox.Show("Turno já conferido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show("Deseja FECHAR/ENCERRAR a Conferência de Caixa ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                    // Starts the credit dialog with the cash total from the last CalculaTotais
                    // call.
                    FrmCreditarContaConferencia frm = new FrmCreditarContaConferencia(totalDinheiro);
                    frm.ShowDialog();
                    if (FrmCreditarContaConferencia.Fechou == "S")
                    {
                       // The selected account, plan and revenue/cost centre ids are unboxed
                       // straight to int from the dialog's combo boxes.
                       IdContaBancaria = (int)frm.ctl_conta_bancaria_id.SelectedValue;
                        IdPlanoConta = (int)frm.ctl_plano_conta_id.SelectedValue;
                        IdCentroReceitaCusto = (int)frm.ctl_centro_receita_custo_id.SelectedValue;
                        valorCredito = frm.ValorCredito;

                        try
                        {
                            // The last argument true makes SalvarRegistro post the account
                            // movement, mark the turn as checked and print.
                            SalvarRegistro(valorCredito,IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        }



                    }

            }
            else
            {
                try
                {
                    // Zero value and zero ids are passed, but they are not used here because
                    // FecharCaixa is false.
                    SalvarRegistro(0, IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                }
            }


        }

        /// <summary>
        /// Builds a credit-only account movement for the counted amount, dated with the server
        /// date, and inserts it through rmContaMovimentacaoDAO in the open transaction. It must run
        /// only after SalvarRegistro has set up the DAO and tran, or those fields are still null.
        /// </summary>
        void GeraContaMovimento(decimal Valor,int IdContaBancaria,int IdPlanoConta,int IdCentroReceitaCusto)
        {
            try
            {
                ContaMovimentacao conta = new ContaMovimentacao();
                conta.plano_conta_id  = IdPlanoConta;
                conta.conta_bancaria_id = IdContaBancaria;
                conta.pagamento_id = 0;
                conta.data_lancamento = Convert.ToDateTime(UteisForms.DataServidor());
                conta.centro_custo_id = 0;
                conta.valor_credito = Valor;
                // The observation links the entry to the turn, terminal and operator shown on this
                // form.
                conta.observacao = "Movimento do Turno :" + this._idTurno + " Terminal: " + this._terminal + " Operador:" + lblOperador.Text;
                conta.centro_receita_id = IdCentroReceitaCusto;
                conta.valor_debito = 0;
                conta.historico_id = 2;
                conta.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                conta.conta_pagar_receber_id = 0;
                conta.nf_entrada_id = 0;
                conta.nf_saida_id = 0;
                conta.data_competencia = Convert.ToDateTime(UteisForms.DataServidor());
                conta.conta_movimentacao_transferencia_id = 0;
                conta.empresa_id = UteisEmpresa.IdEmpresa;
                conta.forma_pagamento_id = 1;
                // Uses the shared transaction, so this insert is committed or lost together with
                // the row saves and the turn update.
                rmContaMovimentacaoDAO.InserirRegistro(conta, tran);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Asks for confirmation, opens a connection and starts a ReadCommitted transaction. When
        /// closing, it first inserts the account credit. It then saves each grid row, updates the
        /// turn with the gross and conferred totals when closing, commits, and locks the form
        /// against another save. The return value holds only the result of the last row saved.
        /// </summary>
        bool SalvarRegistro(decimal Valor,int IdContaBancaria,int IdPlanoConta,int IdCentroReceitaCusto,bool FecharCaixa)
        {
            CaixaFechamento model = null;
            string _acao = null;
            bool retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    
                    // The connection is stored in fields so that the helper methods use the same
                    // connection and transaction.
                    conexaoSQL_TRAN = new ConexaoSql();
                    conn_TRAN = conexaoSQL_TRAN.Open();

                    // The using block disposes the connection when it ends, whether or not the
                    // commit is reached.
                    using (conn_TRAN)
                    {
                        rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                        // The account movement goes in before the rows, all in the same
                        // transaction.
                        if(FecharCaixa ==true)
                        {
                            GeraContaMovimento(Valor, IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto);
                        }
                        if (gridFechamentoCaixa.Rows.Count > 0)
                        {
                            for (int x = 0; x <= gridFechamentoCaixa.Rows.Count - 1; x++)
                            {
                                // An id of 0 means the row has no stored record yet and is
                                // inserted. Any other id updates that record and stamps the
                                // alteration date and user.
                                int id = Convert.ToInt32(gridFechamentoCaixa.Rows[x].Cells[0].Value);
                                string totalizador = gridFechamentoCaixa.Rows[x].Cells[1].Value.ToString();
                                decimal valormovimento = Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[2].Value);
                                decimal valorconferido = Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[3].Value);

                                model = new CaixaFechamento();
                                if (id == 0)
                                {
                                    _acao = "incluir";

                                }
                                else
                                {
                                    _acao = "alterar";
                                    model.data_ultima_alteracao = Convert.ToDateTime(UteisForms.DataServidor());
                                    model.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                                    model.caixa_fechamento_id = id;

                                }


                                // The turn id and movement date come from the header labels, not
                                // from the row's own hidden columns.
                                model.caixa_turnos_id = Convert.ToInt32(ctl_idturno.Text);
                                model.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                                model.valor_movimento = valormovimento;
                                model.valor_conferido = valorconferido;
                                model.totalizador = totalizador;
                                model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;


                                // Cleared before each row. The catch below adds ex.Message only
                                // while this text stays empty.
                                MsgErroException.MensagemException = "";


                                // A row refused for lack of permission returns false without
                                // throwing, and the loop goes on to the next row.
                                retorno = SalvarRegistro(model, _acao, this, this.Name);

                            }

                        }
                        CaixaTurnosDAO caixaTurnosDAO = new CaixaTurnosDAO(conn_TRAN);
                        if(FecharCaixa == true)
                        {
                            // Marks the turn as checked using the gross sale and conferred totals
                            // parsed from the footer labels, inside the same transaction.
                            caixaTurnosDAO.AtualizarRegistroConferido(Convert.ToInt32(ctl_idturno.Text), Convert.ToDecimal(ctl_total_caixa.Text),
                              Convert.ToDecimal(ctl_total_conferido.Text), tran);
                        }
                        


                        // The only commit. An exception before this point leaves every write in
                        // the block uncommitted.
                        tran.Commit();
                        MessageBox.Show("Registro Salvo Com Sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Set only after a commit, so a failed save can be tried again.
                        fechouTurno = true;
                        btnSalvar.Enabled = false;
                        if (FecharCaixa == true)
                        {
                            // Printing comes only after a closing save, once the data is
                            // committed.
                            Imprimir();
                        }
                    }

                }
                catch (Exception ex)
                {
                    string StrErro = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        StrErro = ex.Message;
                    }
                    // Shows the stored error message. The exception's own message is added only
                    // when no stored message was set.
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + StrErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {

                }
            }
            return retorno;
        }

        /// <summary>
        /// Builds one CaixaFechamento per grid row for the report. The first row alone carries the
        /// gross sale and the total difference, and every other row has zero in those fields, so
        /// the report gets each total once. For example, with three rows and a gross sale of
        /// 500.00, only row 0 has valor_movimento 500.00.
        /// </summary>
        ArrayList ListaImpressao()
        {
            CaixaFechamento model = null;
            ArrayList list = new ArrayList();

            if (gridFechamentoCaixa.Rows.Count > 0)
            {
                for (int x = 0; x <= gridFechamentoCaixa.Rows.Count - 1; x++)
                {
                    int id = Convert.ToInt32(gridFechamentoCaixa.Rows[x].Cells[0].Value);
                    string totalizador = gridFechamentoCaixa.Rows[x].Cells[1].Value.ToString();
                    decimal valormovimento = Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[2].Value);
                    decimal valorconferido = Convert.ToDecimal(gridFechamentoCaixa.Rows[x].Cells[3].Value);

                    model = new CaixaFechamento();
                    
                    // Rows that already have a stored id get its id and the alteration stamp. New
                    // rows keep the model defaults.
                    if (id != 0)
                    {
                        
                        model.data_ultima_alteracao = Convert.ToDateTime(UteisForms.DataServidor());
                        model.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        model.caixa_fechamento_id = id;

                    }


                    model.caixa_turnos_id = Convert.ToInt32(ctl_idturno.Text);
                    model.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);

                    // Each row keeps its own conferred value, unlike the movement and difference
                    // below.
                    model.valor_conferido = valorconferido;
                    if (x == 0)
                    {
                        model.valor_movimento = Convert.ToDecimal(ctl_total_caixa.Text);
                        model.diferenca = Convert.ToDecimal(ctl_total_diferenca.Text);

                    }
                    else
                    {
                        model.valor_movimento = 0;
                        model.diferenca = 0;
                    }

                    model.totalizador = totalizador;
                    model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    list.Add(model);
                }

            }

            return list;
        }
        
        /// <summary>
        /// Builds a three-line header of operator, turn and date, and opens the standard report
        /// viewer with the rows from ListaImpressao, the rptConferenciaCaixa.rdlc layout and the
        /// DtsConferenciaCaixa dataset name.
        /// </summary>
        void Imprimir()
        {
            ArrayList Lista = null;
            string strCabecalho = "";
            strCabecalho = "Operador.......: "+ lblOperador.Text + "\n";
            strCabecalho = strCabecalho + "Turno.........: "+ ctl_idturno.Text + "\n";
            strCabecalho = strCabecalho + "Data Movimento: "+ ctl_data_movimento.Text + "\n";
            Lista = ListaImpressao();
            // ListaImpressao always returns a list, possibly empty, so this check always passes.
            if (Lista != null)
            {
                RelPadrao tela = new RelPadrao(UteisEmpresa.DadosEmpresa, Lista, "rptConferenciaCaixa.rdlc", "DtsConferenciaCaixa", strCabecalho, "");
                tela.ShowDialog();
            }
        }

        /// <summary>
        /// Saves one row on the connection and transaction opened by the private SalvarRegistro, so
        /// it works only while that method's transaction is open. It checks the insert or update
        /// permission for this form, writes the row and an audit record, and returns false without
        /// throwing when permission is missing.
        /// </summary>
        public bool SalvarRegistro(CaixaFechamento model, string _acao, Form Form, string NomeForm)
        {

            bool response = false;
            try
            {
                CaixaFechamentoDAO bd = new CaixaFechamentoDAO(conn_TRAN);
                if (_acao == "alterar")
                {

                    // "alterar" needs the "A" permission and logs audit type "1". Any other action
                    // is an insert, needs "I" and logs "0".
                    if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    bd.AtualizarRegistro(model, tran);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conferência de Caixa", "Alterou o registro : " + model.caixa_fechamento_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                    response = true;
                }
                else
                {

                    if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    bd.InserirRegistro(model, tran);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conferência de Caixa", "Inseriu o registro : " + model.caixa_fechamento_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                    response = true;
                }
            }
            catch (Exception ex)
            {
                // Stores the method name and message before throwing again, so the caller's catch
                // shows this stored text.
                MsgErroException.GeraMsgException("Metodo : SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// Prints the grid as it is now after a confirmation, without saving it first.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja IMPRIMIR as informações? "
               , "AVISO !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Imprimir();
            }


        }

        /// <summary>
        /// Column 11 is idForma. Rows whose value is "0" or "1" cannot open the sales view. For
        /// other rows, the selection form opens for this turn and that id, and when its status
        /// label reads "Ok" its total is written to the Valor cell.
        /// </summary>
        private void visualizarVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string totalizador = gridFechamentoCaixa.CurrentRow.Cells[11].Value.ToString();
            if((totalizador == "0") || (totalizador == "1"))
            {
                MessageBox.Show("Não é permitido para este Totalizador !","Atenção!",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            FrmConferenciaCaixaSelecionar frm = new FrmConferenciaCaixaSelecionar(Convert.ToInt32(_idTurno),
                Convert.ToInt32(totalizador));
            frm.ShowDialog();
            // Only a status of "Ok" copies the total. Closing the form any other way leaves the
            // row unchanged.
            if (frm.lblValorTotal != null && frm.lblStatus.Text == "Ok")
            {
                
                    gridFechamentoCaixa.CurrentRow.Cells[3].Value = Convert.ToDecimal(frm.lblValorTotal.Text);
                    // Runs the same path as a manual edit, so the sign rule and the totals are
                    // applied to the copied value.
                    gridFechamentoCaixa_CellEndEdit(null, null);
                

            }


        }

        private void btnGravar_Click(object sender, EventArgs e)
        {

        }
        #endregion

    }
}
