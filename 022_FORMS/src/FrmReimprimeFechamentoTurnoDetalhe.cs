/*
 * Displays one cash-register shift read-only and offers three actions on it: reprinting its
 * closing, opening the FrmCaixaFechamentoDetalhe dialog, and printing the conference report. The
 * shift id arrives in Tag and is copied into the hidden txtCodigo, which every loader parses
 * again. Setting it also fires txtCodigo_TextChanged, which disables the conference button when
 * VerficarConferencia returns true. carregaDados fills the header labels, binds seven grids
 * through ReimprimeFechamentoTurnoBll, reads cancellation, discount and surcharge totals from
 * CaixaTurnosCancelamentoNfceAbertaDAO, and sums the bound grids into text boxes and decimal
 * fields. The print and conference handlers reuse those fields and grid contents rather than
 * querying again; LocalizaConferencia is the exception and reads saved conference records
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using POJOS;
using BLL;
using UTEIS;
using System.Data.SqlClient;
using DB;
using DAO;
using RELATORIOS;



namespace FORMS
{
    public partial class FrmReimprimeFechamentoTurnoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        #region 'Definição de variáveis'
        /// <summary>
        /// Scratch holder reused by every Formata* method. Each column spec is a fresh instance
        /// assigned here and then appended to a list, so the field itself only ever holds the last
        /// spec built.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Single business-layer instance. Every loader uses it, and so does txtCodigo_TextChanged,
        /// to query data for the shift id in txtCodigo.
        /// </summary>
        ReimprimeFechamentoTurnoBll bll = new ReimprimeFechamentoTurnoBll();
        /// <summary>
        /// Shared column-spec list. Every Formata* method except FormataCaixaFormaPagamento clears
        /// it and refills it for its own grid just before calling formataGrade1. Its contents
        /// therefore always belong to whichever of those grids was formatted last.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunascaixa = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Spec list used only for gridFormaPagamento, kept apart from the shared list.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunasCaixaFormaPagamento = new List<UTEIS.FormataColunaDataGrid>();

        PrintDocument oPrintDocument = new PrintDocument();
        private int paginaAtual = 1;

        /// <summary>
        /// Set by carregaDadosCaixa from the loaded shift. They stay empty strings if no shift
        /// record was found, and are passed on to the printout, the conference dialog and the
        /// conference report header.
        /// </summary>
        private string IdOperador = "";
        private string Operador = "";
        /// <summary>
        /// Tables stored by CarregaMovimentoPorOperacao and handed unchanged to the closing
        /// printout. They stay null if that load failed.
        /// </summary>
        private DataTable LeitorOperacaoSangria;
        private DataTable LeitorOperacaoRecebimento;
        /// <summary>
        /// Totals captured once during carregaDados and reused by the print and conference buttons.
        /// Nothing recalculates them after load.
        /// </summary>
        private decimal TotalCaixa;
        private decimal TotalCaixaForma;
        private decimal TotalCancelamento;
        private decimal TotalDesconto;
        private decimal TotalAcrescimo;
#endregion

        public FrmReimprimeFechamentoTurnoDetalhe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shift id comes in through Tag. Assigning it to txtCodigo fires txtCodigo_TextChanged
        /// before any data loads, and that handler sets the conference button state. With no Tag,
        /// txtCodigo stays empty and the integer conversions in carregaDados throw.
        /// </summary>
        private void ReimprimeFechamentoTurnoDetalhe_Load(object sender, EventArgs e)
        {
            string codigo = this.Tag == null ? "" : this.Tag.ToString();
            if (codigo != "")
            {
                this.txtCodigo.Text = codigo;
            }
            // The closing labels are blanked here because carregaDadosCaixa only fills them when
            // the shift has a closing date and time. For a shift without them, the labels stay
            // empty instead of showing the designer placeholder text.
            lblDatafechamento.Text = "";
            lblHoraFechamento.Text = "";
            
            carregaDados();
        }

        /// <summary>
        /// Loads every tab and the totals for the shift id in txtCodigo, and the order matters.
        /// Totais reads gridCaixa and gridFormaPagamento, so it must follow CarregaCaixa and
        /// CarregaCaixaForma. CalculaTotaisConferencia copies txtTotalCaixaForma, which Totais
        /// fills. CarregaCaixa and CarregaCaixaForma rethrow after showing their message, which
        /// stops the rest of this method; the other loaders only show the error and let loading
        /// continue.
        /// </summary>
        private void carregaDados()
        {
            carregaDadosCaixa();
            CarregaCaixa(Convert.ToInt32(this.txtCodigo.Text));
            
            CarregaCaixaForma(Convert.ToInt32(this.txtCodigo.Text));
            CarregaNotasFiscais(Convert.ToInt32(this.txtCodigo.Text));
            CarregaMovimento(Convert.ToInt32(this.txtCodigo.Text));
            CarregaOperacoes(Convert.ToInt32(this.txtCodigo.Text));
            CarregaConferencia(Convert.ToInt32(this.txtCodigo.Text));
            CarregaFormaPagamentoAnalitico(Convert.ToInt32(this.txtCodigo.Text));
            CarregaMovimentoOperacao(Convert.ToInt32(this.txtCodigo.Text));
            Totais();
            CalculaTotaisConferencia();
            // The cancellation total is written into the hidden txtTotalCancelamento, then parsed
            // back from that text into TotalCancelamento, so both hold the same value for the
            // printout. The discount and surcharge totals go straight into their fields.
            this.txtTotalCancelamento.Text = CaixaTurnosCancelamentoNfceAbertaDAO.TotalCancelamento(Convert.ToInt32(this.txtCodigo.Text)).ToString();

            this.TotalCancelamento = Convert.ToDecimal(this.txtTotalCancelamento.Text);
            this.TotalDesconto = CaixaTurnosCancelamentoNfceAbertaDAO.TotalDesconto(Convert.ToInt32(this.txtCodigo.Text));
            this.TotalAcrescimo = CaixaTurnosCancelamentoNfceAbertaDAO.TotalAcrescimo(Convert.ToInt32(this.txtCodigo.Text));
        }


        /// <summary>
        /// Fetches two movement tables for the shift through the same bll call, once with operation
        /// code 3 and once with 4, for btnImprimir_Click. Errors are only shown; the fields then
        /// keep whatever they held before, which is null on first load.
        /// </summary>
        private void CarregaMovimentoOperacao(int IdTurno)
        {
            try
            {

                LeitorOperacaoSangria = this.bll.CarregaMovimentoPorOperacao(IdTurno, 3);
                LeitorOperacaoRecebimento = this.bll.CarregaMovimentoPorOperacao(IdTurno, 4);

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Binds the analytic per-payment rows and formats them. A failure is shown and the other
        /// tabs still load.
        /// </summary>
        private void CarregaFormaPagamentoAnalitico(int IdTurno)
        {
            try
            {
                gridFormaPagamentoAnalitico.DataSource = this.bll.CarregaFormaPagamentoAnalitico(IdTurno);
                FormataGridFormaPagamentoAnalitico();

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Builds eight column specs for gridFormaPagamentoAnalitico. The two value columns are
        /// formatted "N2" and marked "S" in AlinharColuna. The shared list is cleared first because
        /// it was last filled for another grid.
        /// </summary>
        private void FormataGridFormaPagamentoAnalitico()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "MovimentoId";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma Pagto";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor FP";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor MOV";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "TipoMov";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NFSaidaId";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observacao";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridFormaPagamentoAnalitico, this.al_colunascaixa);

        }



        /// <summary>
        /// Fills the header labels and operator fields from the shift record, cutting dates and
        /// times from their ToString text. A date keeps its first ten characters, for example the
        /// dd/MM/yyyy part of a "dd/MM/yyyy HH:mm:ss" string, and a time keeps its first eight
        /// (hh:mm:ss). A shorter string throws into the catch, which shows the message. A null
        /// record leaves the designer texts in place.
        /// </summary>
        private void carregaDadosCaixa()
        {
            try
            {
                POJOS.CaixaAberturaFechamento caixa = null;
                caixa = bll.CarregaDadosCaixa(int.Parse(this.txtCodigo.Text));
                if (caixa != null)
                {
                    this.lblTerminal.Text = caixa.IdTerminal.ToString();
                    this.lblDataMovimentacao.Text = caixa.DataMovimento.ToString().Substring(0,10);
                    this.lblHoraAbertura.Text = caixa.HoraAbertura.ToString().Substring(0, 8);
                    // DataFechamento and HoraFechamento are nullable. When they have no value, the
                    // labels keep the empty text set in the Load handler.
                    if(caixa.DataFechamento.HasValue)
                    {
                        this.lblDatafechamento.Text = caixa.DataFechamento.ToString().Substring(0, 10);
                    }
                    this.lblTurno.Text = caixa.Turno.ToString();
                    if (caixa.HoraFechamento.HasValue)
                    {
                        this.lblHoraFechamento.Text = caixa.HoraFechamento.ToString().Substring(0, 8);
                    }
                    this.IdOperador = caixa.IdOperador.ToString();
                    this.Operador = caixa.Operador;
                    this.lblNomeOperador.Text = this.Operador;
                }
               

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Sums column 1 of gridCaixa into txtTotal and TotalCaixa, then column 1 of
        /// gridFormaPagamento into txtTotalCaixaForma and TotalCaixaForma. Both grids disallow the
        /// user's new row, so Rows.Count is exactly the number of data rows. Example: values 100.00
        /// and 50.50 give 150.50. A null cell converts to 0, and an empty grid yields 0.
        /// </summary>
        private void Totais()
        {
            decimal total = 0;
            if (this.gridCaixa.Rows.Count > 0)
            {
                for (int i = 0; i <= this.gridCaixa.Rows.Count - 1; i++)
                {
                    total = total + Convert.ToDecimal(gridCaixa.Rows[i].Cells[1].Value);
                }
            }
            this.txtTotal.Text = total.ToString();
            this.TotalCaixa = total;
            // Reset so the payment-type sum does not start from the summary total.
            total = 0;

            if (this.gridFormaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= this.gridFormaPagamento.Rows.Count - 1; i++)
                {
                    total = total + Convert.ToDecimal(gridFormaPagamento.Rows[i].Cells[1].Value);
                }
            }
            this.txtTotalCaixaForma.Text = total.ToString();
            this.TotalCaixaForma = total;
        }

        private void ReimprimeFechamentoTurnoDetalhe_Activated(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Binds the summary rows to gridCaixa. On failure it shows the message and rethrows, which
        /// ends carregaDados.
        /// </summary>
        private void CarregaCaixa(int IdTurno)
        {
            try
            {
                this.gridCaixa.DataSource = this.bll.CarregaCaixa(IdTurno);
                this.FormataCaixa();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                throw;
            }
        }

        #region 'Métodos'
        /// <summary>
        /// Builds two specs, Tipo and Valor, with Valor formatted "n" and marked "S". Totais reads
        /// the value at column index 1. MontaListaFechamento reads the bound columns tipo_movimento
        /// and valor by name.
        /// </summary>
        private void FormataCaixa()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridCaixa, this.al_colunascaixa);

        }

        /// <summary>
        /// Binds the invoice rows. Errors are shown without stopping the load.
        /// </summary>
        private void CarregaNotasFiscais(int IdTurno)
        {
            try
            {
                this.GridNotasFiscais.DataSource = this.bll.CarregaNotasFiscais(IdTurno);
                this.FormataNotasFiscais();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }


        /// <summary>
        /// Builds six specs. Id is flagged "x" in InvisivelColuna, and Valor is formatted "n" with
        /// "S" alignment.
        /// </summary>
        private void FormataNotasFiscais()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NumNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Serie";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dt Lanc.";
            formataColunaDataGrid.TamanhoColuna = "140";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);



            UteisForms.formataGrade1(this.GridNotasFiscais, this.al_colunascaixa);

        }

        /// <summary>
        /// Binds the movement rows. Errors are shown without stopping the load.
        /// </summary>
        private void CarregaMovimento(int IdTurno)
        {
            try
            {
                this.GridMovimento.DataSource = this.bll.CarregaMovimento(IdTurno);
                this.FormataMovimento();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        /// <summary>
        /// Builds eight specs, the same pattern as FormataNotasFiscais plus Tipo and Obs. columns.
        /// Id is flagged "x" in InvisivelColuna.
        /// </summary>
        private void FormataMovimento()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NumNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Serie";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dt Lanc.";
            formataColunaDataGrid.TamanhoColuna = "140";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Obs.";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.GridMovimento, this.al_colunascaixa);

        }

        /// <summary>
        /// Binds the non-fiscal operation rows. Errors are shown without stopping the load.
        /// </summary>
        private void CarregaOperacoes(int IdTurno)
        {
            try
            {
                this.GridOperacoes.DataSource = this.bll.CarregaOperacoes(IdTurno);
                this.FormataOperacoes();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        /// <summary>
        /// Builds six specs. Id is flagged "x" in InvisivelColuna, and Valor is formatted "n".
        /// </summary>
        private void FormataOperacoes()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dt Lanc.";
            formataColunaDataGrid.TamanhoColuna = "140";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma Pgto";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Obs.";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.GridOperacoes, this.al_colunascaixa);

        }

        /// <summary>
        /// Binds the saved conference rows for the shift. ListaImpressao and
        /// CalculaTotaisConferencia read this grid by column index, so the bound data must keep id,
        /// totalizer, movement value, counted value and difference at indices 0 to 4.
        /// </summary>
        private void CarregaConferencia(int IdTurno)
        {
            try
            {
                this.gridConferencia.DataSource = this.bll.CarregaConferencia(IdTurno);
                this.FormataConferencia();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        /// <summary>
        /// Builds five specs. Id, Valor and Diferença are flagged "x" in InvisivelColuna;
        /// Totalizador and V.Conferido are not.
        /// </summary>
        private void FormataConferencia()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Totalizador";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "V.Conferido";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Diferença";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunascaixa.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridConferencia, this.al_colunascaixa);

        }

        /// <summary>
        /// Binds the per-payment totals. Like CarregaCaixa, it rethrows after showing the error, so
        /// totals that depend on this grid are never computed from a failed load.
        /// </summary>
        private void CarregaCaixaForma(int IdTurno)
        {
            try
            {

                this.gridFormaPagamento.DataSource = this.bll.CarregaCaixaForma(IdTurno);
                this.FormataCaixaFormaPagamento();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                throw;
            }

        }
        /// <summary>
        /// Builds four specs: the payment name, Valor formatted "n", and Receb and Devol formatted
        /// "N2". They go into al_colunasCaixaFormaPagamento, so the Clear of the shared list above
        /// does not touch them. Totais sums column index 1. MontaListaFechamento reads the bound
        /// columns nome_forma_pagamento and ValorVenda by name.
        /// </summary>
        private void FormataCaixaFormaPagamento()
        {
            al_colunascaixa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Receb";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);
            
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Devol";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            this.al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridFormaPagamento, this.al_colunasCaixaFormaPagamento);

        }



        #endregion

        /// <summary>
        /// Reprints the closing from the values captured at load: the header label texts, the two
        /// grids, the two operation tables and the five totals. The labels are passed as displayed,
        /// so the shortened date and time strings from carregaDadosCaixa are what gets printed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            UTEIS.ImprimeFechamentoTurno.ImprimeFechamento("", this.lblTerminal.Text, this.lblDataMovimentacao.Text, this.lblHoraAbertura.Text, this.IdOperador, this.Operador,
          this.txtCodigo.Text, this.lblTurno.Text, this.lblDatafechamento.Text, this.lblHoraFechamento.Text, this.gridCaixa, this.gridFormaPagamento,
                this.LeitorOperacaoRecebimento, this.LeitorOperacaoSangria, this.TotalCaixa, this.TotalCaixaForma, this.TotalCancelamento, this.TotalDesconto, this.TotalAcrescimo, 0);

        }

        /// <summary>
        /// Opens the conference dialog with the saved conference rows if any exist for this shift.
        /// Otherwise it builds a fresh list from the grids. TotalCaixaForma is passed to the dialog
        /// along with the shift and header values.
        /// </summary>
        private void btnConferencia_Click(object sender, EventArgs e)
        {
            ArrayList lista = new ArrayList();
            lista = LocalizaConferencia();
            if (lista.Count == 0)
            {
                lista = MontaListaFechamento();
            }
            FrmCaixaFechamentoDetalhe conferenciacaixa = new FrmCaixaFechamentoDetalhe(lista, this.txtCodigo.Text, this.lblDataMovimentacao.Text, this.lblTerminal.Text, this.Operador.ToString(), this.TotalCaixaForma);
            conferenciacaixa.ShowDialog();
            // Clearing and restoring txtCodigo fires TextChanged twice. The empty pass is skipped
            // by the handler's guard, and the second pass re-queries VerficarConferencia, so the
            // button reflects any conference saved in the dialog. The grids themselves are not
            // reloaded.
            string idturno = this.txtCodigo.Text;
            this.txtCodigo.Text = "";
            this.txtCodigo.Text = idturno;
        }

        private ArrayList LocalizaConferencia()
        {
            ArrayList lista = new ArrayList();
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaFechamentoDAO dao = new CaixaFechamentoDAO(conn);
                    // The id is parsed to int and turned back into text before going into the
                    // WHERE clause, so only an integer's characters reach the SQL string.
                    // Non-numeric text throws here.
                    string PalavraChave = " WHERE caixa_turnos_id = " + Convert.ToInt32(this.txtCodigo.Text).ToString();
                    foreach (var entidade in dao.TodosRegistros(PalavraChave))
                    {
                        lista.Add(entidade);
                    }
                }
            }
            catch (Exception er)
            {
                // Any error goes to the caller. btnConferencia_Click has no catch of its own.
                throw er;
            }
            return lista;
        }

        /// <summary>
        /// Builds an unsaved conference list, with id 0 and nothing counted, so the dialog can open
        /// for a shift that has no saved conference. Each entry's difference starts equal to its
        /// movement value. Example: a payment row of 80.00 becomes movement 80.00, counted 0,
        /// difference 80.00.
        /// </summary>
        private ArrayList MontaListaFechamento()
        {
            ArrayList lista = new ArrayList();
            foreach (DataGridViewRow item in gridFormaPagamento.Rows)
            {
                // Cells are read by bound column name, so these names must match the columns
                // returned by CarregaCaixaForma. A null name cell throws on ToString.
                object totalizador = item.Cells["nome_forma_pagamento"].Value;
                object valor = item.Cells["ValorVenda"].Value;

                POJOS.CaixaFechamento conf = new POJOS.CaixaFechamento();
                conf.caixa_fechamento_id = 0;
                conf.totalizador = totalizador.ToString();
                conf.valor_movimento = Convert.ToDecimal(valor);
                conf.valor_conferido = 0;
                conf.diferenca = Convert.ToDecimal(valor);
                lista.Add(conf);
            }
            // Ensures at least one DINHEIRO entry. If no payment row is named exactly "DINHEIRO"
            // (case-sensitive), an all-zero entry is appended after the payment rows.
            Boolean ExisteDinheiro = false;
            foreach (var item in lista)
            {
                if (((POJOS.CaixaFechamento)item).totalizador == "DINHEIRO")
                {
                    ExisteDinheiro = true;
                    break;
                }
            }
            if (!ExisteDinheiro)
            {
                POJOS.CaixaFechamento conf = new POJOS.CaixaFechamento();
                conf.caixa_fechamento_id = 0;
                conf.totalizador = "DINHEIRO";
                conf.valor_movimento = 0;
                conf.valor_conferido = 0;
                conf.diferenca = 0;
                lista.Add(conf);
            }

            // Appends the summary rows from gridCaixa. The "VENDA BRUTA" and "CANCELAMENTONF"
            // lines are left out, matched by exact text.
            foreach (DataGridViewRow item in gridCaixa.Rows)
            {

                object totalizador = item.Cells["tipo_movimento"].Value;
                object valor = item.Cells["valor"].Value;
                if ((totalizador.ToString() != "VENDA BRUTA") && (totalizador.ToString() != "CANCELAMENTONF"))
                {
                    POJOS.CaixaFechamento conf = new POJOS.CaixaFechamento();
                    conf.caixa_fechamento_id = 0;
                    conf.totalizador = totalizador.ToString();
                    conf.valor_movimento = Convert.ToDecimal(valor);
                    conf.valor_conferido = 0;
                    conf.diferenca = Convert.ToDecimal(valor);
                    lista.Add(conf);
                    // The entry is renamed after it was added. The list holds a reference to the
                    // same object, so the listed entry also reads "VALE CREDITO-ENTRADA".
                    if (totalizador.ToString() == "VALE CREDITO")
                    {
                        string vale = "VALE CREDITO-ENTRADA";
                        conf.totalizador = vale.ToString();

                    }

                }


            }
            return lista;
        }

        /// <summary>
        /// Disables the conference button when VerficarConferencia returns true for the shift and
        /// enables it otherwise. Empty text is ignored, which covers both a form opened without a
        /// Tag and the clearing step in btnConferencia_Click. Non-numeric text makes int.Parse
        /// throw.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            if (this.txtCodigo.Text!="")
            {
                if (this.bll.VerficarConferencia(int.Parse(this.txtCodigo.Text)))
                {
                    btnConferencia.Enabled = false;
                }
                else
                {
                    btnConferencia.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and prints the conference report only on Yes.
        /// </summary>
        private void btnImprimirConferencia_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirmaa a impressão ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                this.Imprimir();
            }
        }

        /// <summary>
        /// Builds a three-line header (operator, shift id with the turno label, movement date) and
        /// opens the conference report over the rows from ListaImpressao. ListaImpressao always
        /// returns a list, so the report opens even when that list has no rows.
        /// </summary>
        private void Imprimir()
        {
            ArrayList lista = null;


            string filtro = "";
            filtro = "Operador.......: " + this.Operador.ToString() + "\n";
            filtro = filtro + "Turno.........: " + this.txtCodigo.Text + " - " + this.lblTurno.Text + "\n";
            filtro = filtro + "Data Movimento: " + this.lblDataMovimentacao.Text + "\n";
            lista = ListaImpressao();
            if (lista != null)
            {
                RelPadrao obj = new RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptConferenciaCaixa.rdlc", "DtsConferenciaCaixa", filtro, "");
                obj.ShowDialog();
            }


        }
        /// <summary>
        /// Turns each gridConferencia row into a CaixaFechamento for the report, reading cells by
        /// index: 0 is the id, 1 the totalizer, 3 the counted value. Only the first row gets the
        /// overall caixa total and difference from the conference tab; every later row gets 0 for
        /// both. Each row keeps its own counted value. Example: with a total of 1250.00 and a
        /// difference of 50.00, row 0 carries those two values and all later rows carry 0.
        /// </summary>
        private ArrayList ListaImpressao()
        {
            POJOS.CaixaFechamento entidadeItem = null;
            ArrayList listaItens = new ArrayList();

            if (this.gridConferencia.Rows.Count > 0)
            {
                for (int i = 0; i <= this.gridConferencia.Rows.Count - 1; i++)
                {
                    int idFechamento = Convert.ToInt32(gridConferencia.Rows[i].Cells[0].Value);
                    String Totalizador = gridConferencia.Rows[i].Cells[1].Value.ToString();
                    decimal ValorMvto = Convert.ToDecimal(gridConferencia.Rows[i].Cells[2].Value);
                    decimal ValorConferido = Convert.ToDecimal(gridConferencia.Rows[i].Cells[3].Value);
                    entidadeItem = new POJOS.CaixaFechamento();
                    // Rows with a saved id also get the server date and the current user as
                    // alteration data. Rows with id 0 leave those fields at their defaults.
                    if (idFechamento != 0)
                    {
                        entidadeItem.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        entidadeItem.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        entidadeItem.caixa_fechamento_id = idFechamento;
                    }
                    entidadeItem.caixa_turnos_id = Convert.ToInt32(this.txtCodigo.Text);
                    // Parsed from the label text, so it relies on carregaDadosCaixa having put a
                    // date there. The placeholder "Data:" would not convert.
                    entidadeItem.data_movimento = Convert.ToDateTime(this.lblDataMovimentacao.Text);
                    if (i == 0)
                    {
                        entidadeItem.valor_movimento = Convert.ToDecimal(this.ctl_total_caixa.Text);
                        entidadeItem.diferenca = Convert.ToDecimal(this.ctl_diferenca.Text);
                    }
                    else
                    {
                        entidadeItem.valor_movimento = 0;
                        entidadeItem.diferenca = 0;

                    }
                    entidadeItem.valor_conferido = ValorConferido;
                    entidadeItem.totalizador = Totalizador;
                    entidadeItem.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    listaItens.Add(entidadeItem);
                }
            }
            return listaItens;
        }
        /// <summary>
        /// Fills the conference tab totals. The caixa total is copied as text from
        /// txtTotalCaixaForma, and the counted total is the sum of column 3. The difference is
        /// caixa total minus counted total. Example: 1250.00 copied and 1200.00 counted give 50.00.
        /// The "##,##0.00" format adds group separators, which Convert.ToDecimal reads back under
        /// the current culture.
        /// </summary>
        private void CalculaTotaisConferencia()
        {
            decimal total = 0;
            decimal total_conferido = 0;
            decimal diferenca = 0;
            if (this.gridConferencia.Rows.Count > 0)
            {
                for (int i = 0; i <= this.gridConferencia.Rows.Count - 1; i++)
                {
                    total = total + Convert.ToDecimal(gridConferencia.Rows[i].Cells[2].Value);
                    total_conferido = total_conferido + Convert.ToDecimal(gridConferencia.Rows[i].Cells[3].Value);
                    diferenca =  diferenca + Convert.ToDecimal(gridConferencia.Rows[i].Cells[4].Value);

                }

            }
            this.ctl_total_caixa.Text = this.txtTotalCaixaForma.Text;
            this.ctl_total_conferido.Text = total_conferido.ToString("##,##0.00");
            diferenca = Convert.ToDecimal(this.ctl_total_caixa.Text) - Convert.ToDecimal(this.ctl_total_conferido.Text);
            this.ctl_diferenca.Text = diferenca.ToString("##,##0.00");
        }
        
    }
}
