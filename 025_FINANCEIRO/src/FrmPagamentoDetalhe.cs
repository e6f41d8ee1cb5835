/*
 * Lists the titles or cheques tied to one payment record and lets the user reverse or redo that
 * payment through ContaPagarReceberBll. On Load the payment id comes from the form's Tag.
 * LocalizarRegistro then reads the payment's type code, total and date into fields, and
 * carregaGrid loads the linked ContaPagarReceber rows, maps them to a row object chosen by type
 * and binds them to gridPagamento. The two layout methods build FormataColunaDataGrid lists that
 * UteisForms.formataGrade1 applies to the grid. The type code in _tipo decides which list is
 * bound, which cells Refazer reads and which business method it calls, so the lookup must run
 * before the grid loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmPagamentoDetalhe : Form
    {
        /// <summary>
        /// Total of the payment as read by LocalizarRegistro; button2_Click passes it on as
        /// TotalPagamento when redoing the payment.
        /// </summary>
        decimal TotalValorPago = 0;
        /// <summary>
        /// Shared scratch reference that both layout methods reassign for each column spec they
        /// add; it keeps only the last spec built.
        /// </summary>
        public FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Id of the payment shown on this form, parsed from Tag in Load; it stays 0 when Tag is
        /// null or empty.
        /// </summary>
        private int _IdPagamento;  
        /// <summary>
        /// Payment date kept as text from LocalizarRegistro and parsed back with Convert.ToDateTime
        /// when redoing, so both steps depend on the same current culture.
        /// </summary>
        private string DataPagamentoTitulos = "";
        ContaPagarReceberBll bll = new ContaPagarReceberBll();
        /// <summary>
        /// Column specs for the CP and CR layout, rebuilt on each call to formaContasPagar.
        /// </summary>
        public List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column specs for the cheque layout, cleared and rebuilt by formaCheques.
        /// </summary>
        public List<FormataColunaDataGrid> al_colunasCheques = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Type code of the payment: "CP" and "CR" bind title rows, "CHE" and "CHR" bind cheque
        /// rows; any other value, including the initial empty string, leaves the grid unbound.
        /// </summary>
        private string _tipo = "";

        ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
        ContaMovimentacao rmContaMovimentacao = new ContaMovimentacao();

        /// <summary>
        /// Data source for CP and CR rows; carregaGrid clears it before each reload.
        /// </summary>
        public  ArrayList listaEstorno = new ArrayList();
        /// <summary>
        /// Data source for cheque rows; carregaGrid clears it together with listaEstorno.
        /// </summary>
        public  ArrayList listaChequeEmitidos = new ArrayList();
 
        public FrmPagamentoDetalhe()
        {
            InitializeComponent();
        }

        private void FrmPagamentoDetalhe_Load(object sender, EventArgs e)
        {
            // A null Tag is treated like an empty one, so the id keeps its default of 0.
            string Valor = this.Tag == null ? "" : this.Tag.ToString();
            if (Valor != "")
            {
                // A non-numeric Tag makes Convert.ToInt32 throw here, and no try block in this
                // handler catches it.
                _IdPagamento = Convert.ToInt32(Valor);              
            }
            // Must run first, because carregaGrid branches on the _tipo value this call sets.
            LocalizarRegistro();
            carregaGrid();
        }

        /// <summary>
        /// Looks up the payment by _IdPagamento through PagamentoDAO on a connection that the using
        /// block closes. When no record comes back, _tipo, TotalValorPago and DataPagamentoTitulos
        /// keep their earlier values. Errors are shown in a message box and not rethrown, so Load
        /// still goes on to carregaGrid.
        /// </summary>
        private void LocalizarRegistro()
        {
            try
            {
                Pagamento rmPagamento = null;

                DB.ConexaoSql conSql = new DB.ConexaoSql();
                using (SqlConnection cn = conSql.Open())
                {
                    DAO.PagamentoDAO dao = new DAO.PagamentoDAO(cn);
                    rmPagamento = dao.LocalizarRegistro(_IdPagamento);

                    if (rmPagamento != null)
                    {
                        _tipo = rmPagamento.Tipo;

                        TotalValorPago = rmPagamento.Valor;
                        DataPagamentoTitulos = rmPagamento.DataPagamento.ToString();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reloads the grid from the ContaPagarReceber rows whose pagamento_id equals _IdPagamento.
        /// Each row becomes a ContaPagarReceberPagamento for CP or CR, or a
        /// ContaPagarReceberCheques for CHE or CHR, and is appended to the matching ArrayList. With
        /// no matching rows, or an unknown _tipo, nothing is bound and the grid keeps whatever
        /// source it had.
        /// </summary>
        private void carregaGrid()
        {
            try
            {
                DB.ConexaoSql conSql = new DB.ConexaoSql();
                using (SqlConnection cn = conSql.Open())
                {
                    // Both lists are emptied before the query so that a reload does not append
                    // duplicates of earlier rows.
                    listaChequeEmitidos.Clear();
                    listaEstorno.Clear();

                    ContaPagarReceberDAO dao = new ContaPagarReceberDAO(cn);
                    // The id is an int, so the filter text can only contain digits and an optional
                    // sign.
                    List<ContaPagarReceber> rsContaPagarReceber = new List<ContaPagarReceber>(dao.TodosRegistros(" WHERE CP.pagamento_id = " + _IdPagamento));
                    foreach (ContaPagarReceber rm in rsContaPagarReceber)
                    {

                        // The CP and CR branches build identical objects; only _tipo separates
                        // them, and button2_Click later uses the same code to pick the redo call.
                        if (_tipo == "CP")
                        {
                            ContaPagarReceberPagamento rmCp = new ContaPagarReceberPagamento();
                            // Remaining balance of the title: for example, valor 150.00 and
                            // valor_pago 100.00 give a Saldo of 50.00.
                            decimal Sald = rm.valor - rm.valor_pago;

                            rmCp.IdContaPagarReceber = rm.conta_pagar_receber_id;
                            rmCp.NumeroDocumento = rm.numero_documento;
                            rmCp.NomePessoa = rm.NomePessoa;
                            rmCp.DataVencimento = rm.data_vencimento;
                            rmCp.ValorDocumento = rm.valor_documento;
                            rmCp.ValorDesconto = rm.valor_desconto;
                            rmCp.ValorJuros = rm.valor_juros;
                            rmCp.Valor = rm.valor;
                            rmCp.ValorPago = rm.valor_pago;
                            rmCp.Saldo = Sald;
                            rmCp.idContaBancaria = rm.conta_bancaria_id;
                            rmCp.idPlanoConta = rm.plano_conta_id;

                            listaEstorno.Add(rmCp);
                            // The data source and column layout are reassigned on every loop pass,
                            // so the grid's final layout is the one applied after the last row.
                            gridPagamento.DataSource = listaEstorno;
                            formaContasPagar();
                        }

                        if (_tipo == "CR")
                        {
                            ContaPagarReceberPagamento rmCp = new ContaPagarReceberPagamento();
                            decimal Sald = rm.valor - rm.valor_pago; 

                            rmCp.IdContaPagarReceber = rm.conta_pagar_receber_id;
                            rmCp.NumeroDocumento = rm.numero_documento;
                            rmCp.NomePessoa = rm.NomePessoa;
                            rmCp.DataVencimento = rm.data_vencimento;
                            rmCp.ValorDocumento = rm.valor_documento;
                            rmCp.ValorDesconto = rm.valor_desconto;
                            rmCp.ValorJuros = rm.valor_juros;
                            rmCp.Valor = rm.valor;
                            rmCp.ValorPago = rm.valor_pago;
                            rmCp.Saldo = Sald;
                            rmCp.idContaBancaria = rm.conta_bancaria_id; 
                            rmCp.idPlanoConta = rm.plano_conta_id;
                            
                            listaEstorno.Add(rmCp);
                            gridPagamento.DataSource = listaEstorno;
                            formaContasPagar();
                        }

                        // Cheque rows carry only the document, person, due date, value, bank
                        // account and plan fields, with no discount, interest or balance.
                        if (_tipo == "CHE")
                        {
                            ContaPagarReceberCheques rmCp = new ContaPagarReceberCheques();                          

                            rmCp.IdContaPagarReceber = rm.conta_pagar_receber_id;
                            rmCp.NumeroDocumento = rm.numero_documento;
                            rmCp.NomePessoa = rm.NomePessoa;
                            rmCp.DataVencimento = rm.data_vencimento;
                            rmCp.ValorDocumento = rm.valor_documento;
                            rmCp.IdContaBancaria = rm.conta_bancaria_id;
                            rmCp.idPlanoConta = rm.plano_conta_id;

                            // Fields are filled in the same order as the seven column specs in
                            // formaCheques, and button2_Click reads the bank account and plan at
                            // cells 5 and 6.
                            listaChequeEmitidos.Add(rmCp);
                            gridPagamento.DataSource = listaChequeEmitidos;
                            formaCheques();
                        }

                        if (_tipo == "CHR")
                        {
                            ContaPagarReceberCheques rmCp = new ContaPagarReceberCheques();

                            rmCp.IdContaPagarReceber = rm.conta_pagar_receber_id;
                            rmCp.NumeroDocumento = rm.numero_documento;
                            rmCp.NomePessoa = rm.NomePessoa;
                            rmCp.DataVencimento = rm.data_vencimento;
                            rmCp.ValorDocumento = rm.valor_documento;
                            rmCp.IdContaBancaria = rm.conta_bancaria_id;
                            rmCp.idPlanoConta = rm.plano_conta_id;

                            listaChequeEmitidos.Add(rmCp);
                            gridPagamento.DataSource = listaChequeEmitidos;
                            formaCheques();
                        }

                        
                    }
                }
                conSql.Close();
            }

            catch (Exception ex)

            {
                // Any error during loading ends the loop and shows a message; rows added before
                // the failure stay in the list.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds seven column specs for the cheque layout and hands them to formataGrade1.
        /// InvisivelColuna and TravarColuna take either "x" or an empty string, which formataGrade1
        /// interprets; only the first column is marked "x" for InvisivelColuna.
        /// </summary>
        private void formaCheques()
        {
            al_colunasCheques.Clear();

           

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor"; 
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdContaBancaria";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdPlanoConta";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            // The spec list is read together with the grid's current columns, so the data source
            // should be set before this call, as carregaGrid does.
            UteisForms.formataGrade1(gridPagamento, this.al_colunasCheques);
        }

        /// <summary>
        /// Builds the column specs for CP and CR rows and applies them through formataGrade1. The
        /// specs titled Id. Pagar and Saldo1 are marked "x" for InvisivelColuna.
        /// </summary>
        private void formaContasPagar()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc."; 
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Juros";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo1";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ValorPago";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdContaBancaria";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            // These last two specs go into al_colunasCheques rather than al_colunas, so only the
            // ten specs before them reach formataGrade1 below.
            al_colunasCheques.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdPlanoConta";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheques.Add(formataColunaDataGrid);

            // Only al_colunas is passed here; al_colunasCheques is applied solely by formaCheques.
            UteisForms.formataGrade1(gridPagamento, this.al_colunas);
        }

        /// <summary>
        /// Asks the user to confirm before any reversal is attempted; answering No changes nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) // Estornar
        {
            if (MessageBox.Show("Confirma o Estorno do Pagamento  ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                EstornarContasPagarReceber();
            }
        }

        /// <summary>
        /// Asks ContaPagarReceberBll to reverse the payment identified by _IdPagamento and _tipo.
        /// The form closes only when the call returns true; a false result leaves it open without a
        /// message, and exceptions are shown in a stop-icon box.
        /// </summary>
        private void EstornarContasPagarReceber()
        {
            try
            {
                if (bll.EstornarPagamento_Recebimento(_IdPagamento, _tipo) == true)
                {
                    this.Close();
                }
            }


            catch (Exception ex)
            {
                MessageBox.Show("Erro:" + ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Left empty, but the designer subscribes it to Activated, so removing it also means
        /// removing that subscription.
        /// </summary>
        private void FrmPagamentoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form removes its window and releases the grid and buttons.
            this.Dispose();
        }

        /// <summary>
        /// Redoes the payment from the selected grid row after confirmation. It gathers the bank
        /// account and plan ids from that row, builds a ContaPagarReceberDadosPagRec with the
        /// stored date, total and payment id, and passes it with the grid to the
        /// ContaPagarReceberBll method that matches _tipo. Errors, such as an empty grid leaving
        /// CurrentRow null, are caught and shown.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Desejar REFAZER ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    int ContaBanc = 0, plano = 0;

                    // Reads cells by position, so the bank account and plan must stay at indexes
                    // 11 and 12 of the columns the grid generates for ContaPagarReceberPagamento.
                    if (_tipo == "CP" || _tipo == "CR")
                    {
                        ContaBanc = Convert.ToInt32(gridPagamento.CurrentRow.Cells[11].Value.ToString());
                        plano = Convert.ToInt32(gridPagamento.CurrentRow.Cells[12].Value.ToString());
                    }

                    // For cheque rows the same two ids sit at indexes 5 and 6, matching their
                    // place in formaCheques.
                    if (_tipo == "CHR" || _tipo == "CHE")
                    {
                        ContaBanc = Convert.ToInt32(gridPagamento.CurrentRow.Cells[5].Value.ToString());
                        plano = Convert.ToInt32(gridPagamento.CurrentRow.Cells[6].Value.ToString());
                    }

                    ContaPagarReceberDadosPagRec dados = new ContaPagarReceberDadosPagRec();
                    dados.Conta_bancaria_id = ContaBanc;
                    dados.plano_conta_id = plano;
                    // Person, cheque account, department and payment location ids are sent as 0,
                    // and the cheque totals below are sent as 0 too.
                    dados.pessoa_id = 0;
                    dados.cheque_Conta_bancaria_id = 0;

                    dados.departamento_id = 0;
                    dados.local_pagamento_id = 0;
                    // An empty DataPagamentoTitulos, left when no payment was found, makes
                    // Convert.ToDateTime throw, and the catch below shows the error.
                    dados.Data = Convert.ToDateTime(DataPagamentoTitulos);
                    dados.local_pagamento_id = 0;


                    dados.ValorChequeProprio = 0;
                    dados.TotalChequeTerceiro = 0;

                    // Only receipts get a note: the text "Recto.Tit.:" followed by the third cell
                    // of the selected row, the column listed as Nome in the layout specs.
                    if (_tipo == "CR")
                    {
                        dados.Observacao = "Recto.Tit.:" + gridPagamento.CurrentRow.Cells[2].Value.ToString();
                    }
                    else
                    {
                        dados.Observacao = "";
                    }

                    dados.TotalPagamento = TotalValorPago;
                    dados.pagamento_id = _IdPagamento;



                    // Exactly one business call runs for a known type: CR and CP pass "R" and "P",
                    // and the cheque types use their own methods; any other _tipo builds the data
                    // but sends nothing.
                    if (_tipo == "CR")
                    {
                        bll.RefazerRecebimento(gridPagamento,dados, "R");
                    }

                    if (_tipo == "CP")
                    {
                        bll.RefazerPagamento(gridPagamento, dados, "P");
                    }

                    if (_tipo == "CHR")
                    {
                        bll.RefazerDepositoChequesRecebidos(gridPagamento, dados);
                    }

                    if (_tipo == "CHE")
                    {
                        bll.RefazerCompensarChequesEmitidos(gridPagamento, dados);
                    }

                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
    }
}
