/*
 * Shows the cash-count lines of one till shift in a grid, lets the user type counted amounts, and
 * keeps the counted total and the gap to the shift's gross sales up to date. The constructor
 * receives the rows and the shift data, Load puts them on screen, and each finished cell edit
 * recalculates the row and then the totals. Saving asks for the account to credit, then, inside
 * one transaction, writes a credit movement, inserts or updates every grid row and marks the shift
 * as checked, then prints the report. The grid cells are read by position: 0 id, 1 totalizer name,
 * 2 system value, 3 counted value, 4 difference.
 */
using System;
using DB;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using POJOS;
using DAO;
using UTEIS;
using FORMS;
using RELATORIOS;

namespace FORMS
{
    public partial class FrmCaixaFechamentoDetalhe : Form
    {
        /// <summary>
        /// Rows bound to the grid; the constructor replaces this empty list with the caller's list.
        /// </summary>
        ArrayList _LISTA = new ArrayList();
        /// <summary>
        /// Static, so one flag is shared by every open instance of this form; Load resets it and a
        /// successful save sets it, which blocks a second save.
        /// </summary>
        private static bool fechouTurno;
        private string _idTurno = "";
        private string _data_movimento = "";
        private string _terminal = "";
        private string _Operador = "";
        /// <summary>
        /// Column layout rebuilt by FormataCaixa on each load and handed to
        /// UteisForms.formataGrade2.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunascaixa = new List<UTEIS.FormataColunaDataGrid>();
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// The connection and transaction fields are set only while the four-argument
        /// SalvarRegistro runs; GeraContaMovimento and the public SalvarRegistro overload read them
        /// from here rather than taking them as parameters.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        SqlTransaction tran;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;

        /// <summary>
        /// The gross total is written into ctl_total_caixa as formatted text, and CalculaTotais and
        /// the save read it back with Convert.ToDecimal; both use the current culture, so 1234.5
        /// becomes "1.234,50" under pt-BR or "1,234.50" under en-US and parses back to 1234.5
        /// either way.
        /// </summary>
        public FrmCaixaFechamentoDetalhe(ArrayList lista, string IdTurno, string dataMovimento, string Terminal, string Operador,decimal total_caixa)
        {
            InitializeComponent();

            _LISTA = lista;
            _idTurno = IdTurno;
            _data_movimento = dataMovimento;
            _terminal = Terminal;
            _Operador = Operador;
            ctl_total_caixa.Text = total_caixa.ToString("###,##0.00");
        }

        /// <summary>
        /// Binding must happen before FormataCaixa, because the layout is applied to the grid's
        /// columns, and before CalculaTotais, which sums the bound rows.
        /// </summary>
        void CarregaCaixa()
        {
            try
            {
                gridFechamentoCaixa.DataSource = _LISTA;
                FormataCaixa();
                CalculaTotais();
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After the message the exception is rethrown, so it reaches the Load handler and
                // from there the form's caller.
                throw;
              }
        }

        /// <summary>
        /// The entries follow the cell positions the other methods use: id, Totalizador, Valor 1,
        /// Valor, Diferenca, then shift and audit fields. Valor is the only entry with an empty
        /// TravarColuna, and it and Totalizador are the only ones with an empty InvisivelColuna.
        /// </summary>
        private void FormataCaixa()
        {
            //Colunas
            al_colunascaixa.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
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

            UteisForms.formataGrade2(gridFechamentoCaixa, al_colunascaixa);
        }

        /// <summary>
        /// Labels are filled before CarregaCaixa because CalculaTotais reads ctl_total_caixa, and
        /// the save later parses ctl_idturno and ctl_data_movimento as an integer and a date.
        /// </summary>
        private void FrmCaixaFechamentoDetalhe_Load(object sender, EventArgs e)
        {
            lblOperador.Text = _Operador;
            ctl_data_movimento.Text = _data_movimento;
            ctl_idturno.Text = _idTurno;
            fechouTurno = false;

            CarregaCaixa();
        }

        /// <summary>
        /// Works on CurrentRow, not on e.RowIndex, so it assumes the edited cell is in the current
        /// row. Cells 2 and 3 go through Convert.ToDecimal, and cell 1 must not be null because
        /// ToString is called on its value.
        /// </summary>
        private void gridFechamentoCaixa_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal DifDinheiro = 0;

            decimal total = Convert.ToDecimal(gridFechamentoCaixa.CurrentRow.Cells[2].Value);
            decimal conferido = Convert.ToDecimal(gridFechamentoCaixa.CurrentRow.Cells[3].Value);

            // For these totalizer names the counted amount is stored with its sign reversed. The
            // flip is applied to whatever value the cell holds when editing ends.
            if (gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "SUPRIMENTO" || 
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "VALE CREDITO-ENTRADA" || 
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "FUNDO DE CAIXA"|| 
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "CORBAN" ||
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "RECARGA" ||
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "CARTAO SMART"||
                gridFechamentoCaixa.CurrentRow.Cells[1].Value.ToString() == "RECEBIMENTO" )
            {
                conferido = conferido * -1;
            }

            // Worked example: on a SUPRIMENTO row with system value 30, typing 50 stores -50.00 in
            // cell 3 and -50 - 30 = -80.00 in cell 4. On any other row with the same numbers it
            // stores 50.00 and 20.00.
            DifDinheiro = conferido - total;
            // Written back as text with no thousands separator; Convert.ToDecimal reads it again
            // in CalculaTotais and at save time.
            gridFechamentoCaixa.CurrentRow.Cells[3].Value = conferido.ToString("####0.00");
            gridFechamentoCaixa.CurrentRow.Cells[4].Value = DifDinheiro.ToString("####0.00");
            // Totals are recomputed on every edit, so the labels always reflect the grid as it
            // stands.
            CalculaTotais();
           
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it.
            this.Dispose();
        }
        /// <summary>
        /// Sums cell 3 over all rows into the counted total. The difference label is the gross
        /// sales label minus that sum, not the sum of the row differences in cell 4. Example: gross
        /// 1.250,00 and counted 1.200,00 give a difference of 50,00. With no rows both sums stay 0
        /// and the difference equals the gross total.
        /// </summary>
        void CalculaTotais()
        {
            decimal total = 0;
            decimal totalconferido = 0;
            decimal totaldiferenca = 0;

            if (gridFechamentoCaixa.Rows.Count > 0)
            {
                for (int i = 0; i <= gridFechamentoCaixa.Rows.Count - 1; i++)
                {
                    total = total + Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[2].Value);
                    totalconferido = totalconferido + Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[3].Value);
                }
            }
            ctl_total_conferido.Text = totalconferido.ToString("##,##0.00");
            totaldiferenca = Convert.ToDecimal(ctl_total_caixa.Text) - totalconferido;
            ctl_total_diferenca.Text = totaldiferenca.ToString("##,##0.00");
            
        }

        private void gridFechamentoCaixa_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            int idContaBancaria = 0;
            int idPlanoConta = 0;
            int idCentroReceitaCusto = 0;
            decimal ValorCredito = 0;


            // Once this form has saved, or another instance has, because the flag is static, the
            // save is refused until Load runs again.
            if (fechouTurno == true)
            {
                MessageBox.Show("Turno já conferido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The credit dialog starts from the counted total. Its result is read from the static
            // FrmCreditarContaConferencia.Fechou, and the chosen ids and amount from the dialog
            // instance after it closes.
            FrmCreditarContaConferencia AbrirFrmCreditarContaConferencia = new FrmCreditarContaConferencia(Convert.ToDecimal(ctl_total_conferido.Text));
            AbrirFrmCreditarContaConferencia.ShowDialog();
            if (FrmCreditarContaConferencia.Fechou == "S")
            {
                idContaBancaria = Convert.ToInt32(AbrirFrmCreditarContaConferencia.ctl_conta_bancaria_id.SelectedValue);
                idPlanoConta = Convert.ToInt32(AbrirFrmCreditarContaConferencia.ctl_plano_conta_id.SelectedValue);
                idCentroReceitaCusto = Convert.ToInt32(AbrirFrmCreditarContaConferencia.ctl_centro_receita_custo_id.SelectedValue);
                ValorCredito = AbrirFrmCreditarContaConferencia.ValorCredito;

                try
                {
                    // A zero or negative credit value skips the whole save: no account movement,
                    // no row writes and no shift update.
                    if(ValorCredito > 0)
                    {
                    // The returned bool is not used here; failures inside SalvarRegistro show
                    // their own message and do not reach this catch.
                    SalvarRegistro(ValorCredito, idContaBancaria, idPlanoConta, idCentroReceitaCusto);
                    }
                }
                catch (Exception es)
                {
                    MessageBox.Show(es.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Builds one credit-only account movement for the chosen bank account, chart-of-accounts
        /// entry and revenue centre, dated with the server date. The note names the shift, terminal
        /// and operator. It writes through the rmContaMovimentacaoDAO and tran fields, so
        /// SalvarRegistro must open the connection and begin the transaction first.
        /// </summary>
        void GeraContaMovimento(decimal Valor,int IdContaBancaria,int IdPlanoConta, int IdCentroReceitaCusto)
        {
            ContaMovimentacao model = new ContaMovimentacao();

            model.plano_conta_id = IdPlanoConta;
            model.conta_bancaria_id = IdContaBancaria;
            model.pagamento_id = 0;
            model.data_lancamento = UteisForms.DataServidor();
            model.centro_custo_id = 0;
            model.valor_credito = Valor;
            model.observacao = "Movimento do Turno :" + _idTurno + " Terminal: " + _terminal + " Operador:" + lblOperador.Text;
            model.centro_receita_id = IdCentroReceitaCusto;
            model.valor_debito = 0;
            model.historico_id = 2;
            model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            model.conta_pagar_receber_id = 0;
            model.nf_entrada_id = 0;
            model.nf_saida_id = 0;
            model.data_competencia = UteisForms.DataServidor();
            model.conta_movimentacao_transferencia_id = 0;
            model.empresa_id = UteisEmpresa.IdEmpresa;
            model.forma_pagamento_id = 1;

            rmContaMovimentacaoDAO.InserirRegistro(model,tran);

                    }

        /// <summary>
        /// Returns the result of the last row saved, or false if the user answers No or there are
        /// no rows.
        /// </summary>
        bool SalvarRegistro(decimal Valor, int IdContaBancaria,int IdPlanoConta, int IdCentroReceitaCusto)
        {
            
            CaixaFechamento model = null;
            string _acao = null;
            bool _resultado = false;
            
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
            {

                try
                {
                conexaoSQL_TRAN = new ConexaoSql();
                // The using declares a local conn_TRAN and assigns the same connection to the
                // field, so helper methods that read the field use this connection until the using
                // block disposes it.
                using (SqlConnection conn_TRAN = this.conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                    // The DAO and the transaction must exist before GeraContaMovimento, which uses
                    // both fields.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    GeraContaMovimento(Valor, IdContaBancaria, IdPlanoConta, IdCentroReceitaCusto);

                    // Rows with id 0 are inserted and rows with any other id are updated, with the
                    // alteration date and user set. Every row carries the shift id and movement
                    // date parsed from the header labels.
                    if (gridFechamentoCaixa.Rows.Count > 0)
                    {
                        for (int i = 0; i <= gridFechamentoCaixa.Rows.Count - 1; i++)
                        {
                            int idCaixaFechamento = Convert.ToInt32(gridFechamentoCaixa.Rows[i].Cells[0].Value);
                            string totalizador = gridFechamentoCaixa.Rows[i].Cells[1].Value.ToString();
                            decimal total = Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[2].Value);
                            decimal conferido = Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[3].Value);
                        
                            model = new CaixaFechamento();
                        
                            if (idCaixaFechamento == 0) //idCaixaFechamento = 0 - Incluir
                            {
                                _acao = "incluir";
                            }
                            else                        //idCaixaFechamento > 0 - Alterar
                            {
                                _acao = "alterar";
                                model.data_ultima_alteracao = UteisForms.DataServidor();
                                model.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                                model.caixa_fechamento_id = idCaixaFechamento;
                            }

                            model.caixa_turnos_id = Convert.ToInt32(ctl_idturno.Text);
                            model.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                            model.valor_movimento = total;
                            model.valor_conferido = conferido;
                            model.totalizador = totalizador;
                            model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                            // Cleared before each row so the catch below can tell whether the
                            // latest failure left a message there.
                            MsgErroException.MensagemException = "";
                            // If a permission check fails, this call returns false without
                            // throwing. That row is left unwritten while the loop, the shift
                            // update and the commit still run.
                            _resultado = SalvarRegistro(model, _acao, this, this.Name);
                            }
                    
                        }

                    CaixaTurnosDAO rmCaixaTurnosDAO = new CaixaTurnosDAO(conn_TRAN);
                    // Marks the shift as checked, using the gross and counted totals parsed from
                    // the labels, inside the same transaction.
                    rmCaixaTurnosDAO.AtualizarRegistroConferido(Convert.ToInt32(ctl_idturno.Text), Convert.ToDecimal(ctl_total_caixa.Text), Convert.ToDecimal(ctl_total_conferido.Text),tran);
                    // Commit is reached only when the movement, every row and the shift update
                    // have all run without an exception. Any exception jumps to the catch, and the
                    // using block disposes the connection.
                    tran.Commit();
                    MessageBox.Show("Registro Salvo Com Sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Blocks a second save and prints the saved data straight away.
                    fechouTurno = true;
                    btnSalvar.Enabled = false;
                    Imprimir();
                }

                }
                catch (Exception es)
                {
                    string Msg = "";
                    // The exception's own text is added only when
                    // MsgErroException.MensagemException is still empty; otherwise that stored
                    // message is shown alone.
                    if (MsgErroException.MensagemException == "") { Msg = es.Message; }
                    MessageBox.Show((MsgErroException.MensagemException + "\n" + Msg), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
          }
            return _resultado;
        }

        /// <summary>
        /// Turns the grid rows into CaixaFechamento objects for the report. The shift's gross total
        /// and difference are put only on the first row and set to 0 on the rest, so each appears
        /// once in the data. Example: with three rows and a difference of 50,00, the rows carry
        /// 50,00, 0 and 0. With no rows it returns an empty list.
        /// </summary>
        ArrayList ListaImpressao()
        {
            CaixaFechamento model = null;
            ArrayList arrayList = new ArrayList();

            if (gridFechamentoCaixa.Rows.Count > 0)
            {
                for (int i = 0; i <= gridFechamentoCaixa.Rows.Count - 1; i++)
                {
                    int idCaixaFechamento = Convert.ToInt32(gridFechamentoCaixa.Rows[i].Cells[0].Value);
                    string totalizador = gridFechamentoCaixa.Rows[i].Cells[1].Value.ToString();
                    decimal total = Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[2].Value);
                    decimal conferido = Convert.ToDecimal(gridFechamentoCaixa.Rows[i].Cells[3].Value);
                
                    
                    model = new CaixaFechamento();
                    if (idCaixaFechamento != 0)
                    {
                        model.data_ultima_alteracao = UteisForms.DataServidor();
                        model.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        model.caixa_fechamento_id = idCaixaFechamento;
                    }

                    model.caixa_turnos_id = Convert.ToInt32(ctl_idturno.Text);
                    model.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                    model.valor_conferido = conferido;

                    if (i == 0)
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
                    arrayList.Add(model);
                }
            }
            return arrayList;
        }

        /// <summary>
        /// Prints a three-line header with the operator, shift and movement date, then shows the
        /// report dialog modally with the list from ListaImpressao.
        /// </summary>
        private void Imprimir()
        {
            ArrayList _LISTATEMP = null;
            string Opcoes = "";

            Opcoes = "Operador.......: " + lblOperador.Text + "\n";
            Opcoes += "Turno.........: " + ctl_idturno.Text +  "\n";
            Opcoes += "Data Movimento: " + ctl_data_movimento.Text + "\n";

            _LISTATEMP = ListaImpressao();

            if (_LISTATEMP != null)
            {
                RelPadrao Apaga = new RelPadrao(UteisEmpresa.DadosEmpresa, _LISTATEMP, "rptConferenciaCaixa.rdlc", "DtsConferenciaCaixa", Opcoes,"");
                Apaga.ShowDialog();
            }
        }

        /// <summary>
        /// Saves one grid row inside the transaction held in the conn_TRAN and tran fields, so it
        /// must be called only while the four-argument SalvarRegistro has them open. It checks the
        /// update ("A") or insert ("I") permission for this form before writing, and logs an audit
        /// entry after each write with "1" for an update and "0" for an insert.
        /// </summary>
        public bool SalvarRegistro(CaixaFechamento model, string _acao, Form Form, string NomeForm)
        {
            bool _resultado = false;
            try
            {
                    CaixaFechamentoDAO _dao = new CaixaFechamentoDAO(conn_TRAN);
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!","Atenção",MessageBoxButtons.OK,MessageBoxIcon.Information);
                            return false;
                        }

                    _dao.AtualizarRegistro(model, tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conferência de Caixa", "Alterou o registro : " + model.caixa_fechamento_id, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        _resultado = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                    _dao.InserirRegistro(model,tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conferência de Caixa", "Inseriu o registro : " + model.caixa_fechamento_id, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        _resultado = true;
                    }
            }
            catch (Exception ex)
            {
                // The message is recorded through MsgErroException before rethrowing, so the
                // caller's catch can show it.
                MsgErroException.GeraMsgException("Metodo : SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _resultado;
        }

        /// <summary>
        /// Prints the grid as it stands after a Yes answer, whether or not it has been saved.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja IMPRIMIR as informações? ", "AVISO !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                Imprimir();
            }
        }
    }
}
