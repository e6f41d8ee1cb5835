/*
 * Builds the payment pieces of a sale close-out on this form. gerarFatura turns the invoice total
 * and installment count into rows in the shared listaFatura, one per call to geraContasPagar, then
 * binds and formats gridFatura. button3_Click validates the own-cheque fields and calls
 * gerarCheque, which fills listaCheque through geraCheque. The vale-credit and fidelity-point
 * writers insert through DAO fields using the form's open transaction tran and rethrow failures to
 * their caller. The balance queries only read and display.
 */
using ACBr.Net.NFe;
using ACBrLib.Core;
using ACBrLib.Core.CTe;
using ACBrLib.Core.MDFe;
using ACBrLib.Core.NFe;
using ACBrLib.Core.Sat;
using BLL;
using ConfiguracaoNFe;
using CRESCEVENDAS;
using DAO;
using DB;
using FormasPagamentoTef;
using FormasPagamentoTef.Conexao;
using FormasPagamentoTef.TEF_Mercafacil;
using FormasPagamentoTef.TEF_Plurall;
using GEN_TEF;
using GEN_TEF.Plurall;
using GEN_TEF.POJO.Configuracao;
using GEN_TEF.POJO.Retorno;
using GERENCIADOR_MERCAFACIL;
using GerenciadorTransacoesGPOSLib;
using MaskedNumber;
using MercaFacil_v2._2;
using MERCAFACIL.BLL;
using MERCAFACIL.Data;
using MERCAFACIL.Model;
using MERCAFACIL.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Net.WebSockets;
using System.ServiceModel;
using System.Windows.Forms;
using UTEIS;
using Formasdepagamentos.MERCAFACIL.Entities;
using SISPDV.Pafecf.ACBrSat;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Splits txtValorFatura into installments and appends them to listaFatura, then binds the
        /// grid. With no payment condition chosen, installment count and spacing come from
        /// txtQuantidadeParcelas and the configured PrazoParcelasNfce. With a condition, each
        /// stored prazo of that condition yields one installment. Any exception is logged and shown
        /// rather than propagated, so rows added before the failure stay in listaFatura.
        /// </summary>
        private void gerarFatura()
        {

            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    DAO.CondicaoPagamentoPrazoDAO rmCodicaoPagamentoPrazoDAO = new DAO.CondicaoPagamentoPrazoDAO(conn);
                    int controle = 1;
                    // First due offset in days, and the step added for each later installment in
                    // the no-condition branch; with a configured value of 30 the due dates fall at
                    // 30, 60 and 90 days.
                    int prazo = Convert.ToInt32(POJOS.ConfiguracaoSistema.PrazoParcelasNfce);

                    // Per-installment value from the total and the typed count; a non-numeric or
                    // zero count throws here and lands in the catch below.
                    var valor_parcela = UteisForms.ArredonaDecimal(txtValorFatura.Value / int.Parse(txtQuantidadeParcelas.Text), 2);
                    // Whatever the even split loses. If valor_parcela comes out as 33.33 for 100
                    // over 3, restante is 100 - 99.99 = 0.01.
                    var restante = txtValorFatura.Value - valor_parcela * int.Parse(txtQuantidadeParcelas.Text);

                    // An empty condition text selects the evenly spaced schedule; otherwise the
                    // condition's own prazo list drives the rows.
                    if (txtCondicaoPagamento.Text == "")
                    {
                        if (txtQuantidadeParcelas.Text == "")
                            return;

                        // Runs once per typed installment, with controle as the 1-based
                        // installment number.
                        while (controle <= int.Parse(txtQuantidadeParcelas.Text))
                        {
                            // Only the last installment absorbs restante, so the rows sum back to
                            // the invoice total (33.33 + 33.33 + 33.34 = 100.00 in the example
                            // above).
                            if (controle == int.Parse(txtQuantidadeParcelas.Text))
                            {
                                valor_parcela += restante;
                            }

                            // Every row carries the full invoice total as TotalNota and the
                            // account, revenue-centre, bank, department and document-type ids
                            // taken from the selected rmFormaPagamento.
                            geraContasPagar(UteisForms.DataServidor(), txtValorFatura.Value, int.Parse(txtQuantidadeParcelas.Text), prazo, controle ,
                                rmFormaPagamento.plano_conta_recebimento_id, rmFormaPagamento.centro_receita_recebimento_id, 
                                rmFormaPagamento.conta_bancaria_recebimento_Id, rmFormaPagamento.departamento_venda_id, 
                                rmFormaPagamento.tipo_documento_id_venda_id, valor_parcela);

                            controle++;

                            // Moves the next due date forward by one more configured period.
                            prazo += Convert.ToInt32(POJOS.ConfiguracaoSistema.PrazoParcelasNfce);
                        }
                    }
                    else
                    {
                        int contador = 1;
                        // Uses the condition's prazo rows in the order LocalizaPrazo returns them;
                        // the number of rows produced equals the number of prazos, not the typed
                        // count.
                        foreach (POJOS.CondicaoPagamentoPrazo rmCondicaoPagamentoPrazo in rmCodicaoPagamentoPrazoDAO.LocalizaPrazo((int)txtCondicaoPagamento.SelectedValue))
                        {
                            // Here the remainder goes to the row whose position equals the typed
                            // count, so it only lands on the last row when the condition has
                            // exactly that many prazos.
                            if (contador == int.Parse(txtQuantidadeParcelas.Text))
                            {
                                valor_parcela += restante;
                            }

                            // Each row's due offset comes from the condition's prazo instead of
                            // the configured step.
                            geraContasPagar(UteisForms.DataServidor(), txtValorFatura.Value, int.Parse(txtQuantidadeParcelas.Text),
                                rmCondicaoPagamentoPrazo.prazo, contador, rmFormaPagamento.plano_conta_recebimento_id,
                                rmFormaPagamento.centro_receita_recebimento_id,
                                rmFormaPagamento.conta_bancaria_recebimento_Id, rmFormaPagamento.departamento_venda_id,
                                rmFormaPagamento.tipo_documento_id_venda_id, valor_parcela);
                            contador++;
                        }
                    }
                }
                conexao.Close();
                // Binds the accumulated list and then applies column layout.
                gridFatura.DataSource = listaFatura;
                formataFaturaNova();
            }
            catch (Exception e)
            {
                // Errors are written to the form's log file and shown to the operator; nothing is
                // rethrown.
                UteisForms.ArquivoLog(ArquivoMensagem, "gerarFatura    " + e.Message);
                MessageBox.Show("Erro :  " + e.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads one payment condition by id into the form field rmCondicaoPagamento, which other
        /// code on the form reads. On failure the error is logged and shown, and the field keeps
        /// whatever it held before.
        /// </summary>
        private void DadosCondicaoPagamento(int IdCondicaoPagamento)
        {

            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    DAO.CondicaoPagamentoDAO rmCondicaoPagamentoDAO = new DAO.CondicaoPagamentoDAO(conn);
                    rmCondicaoPagamento = rmCondicaoPagamentoDAO.LocalizarRegistro(IdCondicaoPagamento);
                }
                conexao.Close();
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosCondicaoPagamento    " + e.Message);
                MessageBox.Show("Erro :  " + e.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds one receivable row and appends it to listaFatura. QuantidadeParcelas is accepted
        /// but not read here. Prazo is a day count added to DataEmissao. Parcela becomes the
        /// document number.
        /// </summary>
        private void geraContasPagar(System.DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela,
            int IdplanoConta, int IdCentroReceita, int IdContaBancaria, int IdDepartamento, int IdTipoDocumento , decimal ValorFatura)
        {

            POJOS.ContaPagarReceberFaturas rmContaPagarReceberFaturas = new POJOS.ContaPagarReceberFaturas();
            // Marks the row with type "CR"; the customer is the form's IdCliente.
            rmContaPagarReceberFaturas.Tipo = "CR";
            rmContaPagarReceberFaturas.IdPessoa = IdCliente;
            // With connection type 2 the revenue centre is always stored as 0; other connection
            // types keep the id passed in.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {

                rmContaPagarReceberFaturas.IdplanoConta = IdplanoConta;
                rmContaPagarReceberFaturas.IdCentroReceita = 0;
                rmContaPagarReceberFaturas.IdTipoDocumento = IdTipoDocumento;

            }
            else
            {
                rmContaPagarReceberFaturas.IdplanoConta = IdplanoConta;
                rmContaPagarReceberFaturas.IdCentroReceita = IdCentroReceita;
                rmContaPagarReceberFaturas.IdTipoDocumento = IdTipoDocumento;
            }
            rmContaPagarReceberFaturas.IdDepartamento = IdDepartamento;
            rmContaPagarReceberFaturas.IdNfEntrada = 0;
            rmContaPagarReceberFaturas.IdNfSaida = IdNfsaida;
            rmContaPagarReceberFaturas.DataLancamento = DataEmissao;
            rmContaPagarReceberFaturas.DataEmissao = DataEmissao;
            // Due date is emission plus Prazo days, e.g. emission on the 1st with Prazo 30 gives
            // the 31st.
            rmContaPagarReceberFaturas.DataVencimento = DataEmissao.AddDays(Prazo);
            // The installment's position (1, 2, 3, ...) is used as its document number.
            rmContaPagarReceberFaturas.NumeroDocumento = Parcela.ToString();
            // ValorNota holds the whole invoice total on every row.
            rmContaPagarReceberFaturas.ValorNota = UteisForms.ArredonaDecimal(TotalNota, 2);
            // Both ValorDocumento and Valor hold the single installment amount, including the
            // remainder on the last row.
            rmContaPagarReceberFaturas.ValorDocumento = ValorFatura;
            rmContaPagarReceberFaturas.Valor = ValorFatura;
            rmContaPagarReceberFaturas.IdContaBancaria = IdContaBancaria;
            // The row is only added to the in-memory list.
            listaFatura.Add(rmContaPagarReceberFaturas);
        }

        /// <summary>
        /// Describes the columns of gridFatura, one FormataColunaDataGrid per column. Each
        /// descriptor sets a caption, a width, a format ("d" for the date columns) and "x"/"" flags
        /// for hidden, locked and alignment. Every descriptor is appended in a fixed order to the
        /// shared al_colunasFaturaNova and handed to UteisForms.formataGrade1 in one call.
        /// </summary>
        private void formataFaturaNova()
        {
            //Indica os campos que vão aparecer no grid
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            // A new descriptor object is created before each column, so the list holds distinct
            // entries rather than one object repeated.
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Plano de Conta";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Entrada";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Lançamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);
            // Applies all the descriptors collected above to gridFatura in a single pass.
            UteisForms.formataGrade1(gridFatura, al_colunasFaturaNova);
            // The descriptor list is a form field, so it is emptied afterwards; without this each
            // later call would append another full set of columns.
            al_colunasFaturaNova.Clear();
        }

        /// <summary>
        /// Saves the own-cheque details typed by the operator. Validation runs first and stops at
        /// the first missing field with a message. The cheques are then built by gerarCheque, the
        /// totals are refreshed and the per-cheque inputs are cleared. The payment tab is shown
        /// when the cheques cover the amount paid; otherwise the operator chooses whether to enter
        /// another cheque.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // The emitter is missing only when both its code and its name are empty; either one
            // alone passes this check.
            if (this.txtCodEmitente.Text == "" && this.txtEmitente.Text == "")
            {
                MessageBox.Show("Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtContaEmitente.Text == "")
            {
                MessageBox.Show("Conta do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtBanco.Text == "")
            {
                MessageBox.Show("Banco do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtAgencia.Text == "")
            {
                MessageBox.Show("Agência do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtVencimentoCheque.Text == "")
            {
                MessageBox.Show("tem que informar o vencimento do cheque !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtNumeroCheque.Text == "")
            {
                MessageBox.Show("tem que informar o numero do cheque !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The value check rejects negative amounts.
            if (txtValorCheque.Value < 0)
            {
                MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtValorCheque.Value < 0)
            {
                MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // gerarCheque reports its own errors, so a false result just leaves the form as it is.
            if (!(gerarCheque()))
            {
                return;
            }

            // TotalCheque is read again below for the comparison; this label shows the sum of the
            // cheques already built.
            lbl_TotalCheques.Text = TotalCheque().ToString();
            lblTotalChequeDigitado.Text = txtValorPago.Text;
            // Clears only the per-cheque inputs; emitter, bank and quantity stay filled for the
            // next cheque.
            limpaDadosChequeProprio();
            MessageBox.Show("Os dados dos Cheques foram salvos !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Exact equality with txtValorPago decides whether entry is finished; any difference,
            // above or below, leads to the prompt.
            if (TotalCheque() == txtValorPago.Value)
            {
                this.FormaPagamento.SelectedTab = this.tabDadosFormaPagamento;
            }
            else
            {

                // Answering Yes returns focus to the emitter code to start another cheque; No goes
                // to the payment tab anyway.
                if (MessageBox.Show("Deseja lançar outro  cheque? ", "Diamante NFCe", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    this.txtCodEmitente.Focus();
                }
                else
                {
                    this.FormaPagamento.SelectedTab = this.tabDadosFormaPagamento;
                }
            }
        }


        /// <summary>
        /// Links the controlled-drug movement records of the pre-sale to the sale's output invoice.
        /// It runs only when a pre-sale id is set, and uses the form's transaction tran, so it must
        /// be called while that transaction is open and after IdNfsaida holds the invoice id.
        /// </summary>
        private void AtualizarSNPGMovimento()
        {
            if (IdPreVenda > 0)
            {
                rmSNGPC_MovimentoDAO.AtualizarNF_SaidaID(IdPreVenda, IdNfsaida, this.tran);

            }
        }


        /// <summary>
        /// Resets the fields that differ from one cheque to the next. The value is set to the text
        /// "0,00", using a decimal comma.
        /// </summary>
        private void limpaDadosChequeProprio()
        {
            txtNumeroCheque.Text = "";
            txtValorCheque.Text = "0,00";
            txtAgencia.Text = "";
            txtContaEmitente.Text = "";
            txtVencimentoCheque.Text = "";
        }
        /// <summary>
        /// Builds cheque entries into listaCheque and rebinds gridCheque. It returns true on
        /// success. It returns false after an error message, or when the chosen condition has no
        /// prazos.
        /// </summary>
        private Boolean gerarCheque()
        {
            // The grid is unbound first so it does not show the list while entries are being
            // added.
            gridCheque.DataSource = null;

            try
            {

                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    DAO.CondicaoPagamentoPrazoDAO rmCodicaoPagamentoPrazoDAO = new CondicaoPagamentoPrazoDAO(conn);

                    int controle = 1;
                    // Fixed 30-day step for the no-condition branch (30, 60, 90 ...), independent
                    // of the configured installment period.
                    int prazo = 30;

                    // An empty condition selects the fixed-count path driven by
                    // txtQuantidadeCheque.
                    if (txtCondicaoCheque.Text == "")
                    {
                        if (txtQuantidadeParcelas.Text == "")
                            return false;

                        // One cheque entry per unit of txtQuantidadeCheque; a non-numeric value
                        // throws and is caught below.
                        while (controle <= int.Parse(txtQuantidadeCheque.Text))
                        {

                            geraCheque(UteisForms.DataServidor(), txtValorCheque.Value, int.Parse(txtQuantidadeCheque.Text), prazo, controle);
                            controle++;
                            prazo += 30;

                        }
                    }
                    else
                    {
                        int contador = 1;
                        // With a condition, one entry is built per prazo of the condition selected
                        // in txtCondicaoCheque.
                        foreach (POJOS.CondicaoPagamentoPrazo rmCondicaoPagamentoPrazo in rmCodicaoPagamentoPrazoDAO.LocalizaPrazo((int)txtCondicaoCheque.SelectedValue))
                        {
                            geraCheque(UteisForms.DataServidor(), txtValorCheque.Value,
                                int.Parse(txtQuantidadeCheque.Text), rmCondicaoPagamentoPrazo.prazo, contador);
                            contador++;

                        }
                        // contador still at 1 means the condition returned no prazos, so no cheque
                        // was built; the operator is told to define them. Returning inside the
                        // using block still disposes the connection.
                        if (contador == 1)
                        {
                            MessageBox.Show("Erro : Falta Definir os Prazos na Condição : " + txtCondicaoCheque.Text + "\nque está vinculada a Forma de Pagamento", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    conexao.Close();
                }
                // The grid is only rebound when at least one cheque exists.
                if (listaCheque.Count > 0)
                {
                    // Clearing DataSource before assigning the same list instance forces the grid
                    // to pick up the newly added items.
                    gridCheque.DataSource = null;
                    gridCheque.DataSource = listaCheque;
                    formataChequeProprio();
                }


            }
            catch (Exception e)
            {
                // Errors are logged and shown, and the method reports failure so button3_Click
                // stops.
                UteisForms.ArquivoLog(ArquivoMensagem, "gerarCheque    " + e.Message);
                MessageBox.Show("Erro :  " + e.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;

        }
        /// <summary>
        /// Appends one ChequeProprio to listaCheque using the values currently in the cheque
        /// fields. Prazo and Parcela are accepted but not read. Every entry built in one call gets
        /// the same number, due date and split value.
        /// </summary>
        private void geraCheque(System.DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela)
        {

            POJOS.ChequeProprio rmChequeProprio = new POJOS.ChequeProprio();

            rmChequeProprio.Numero = txtNumeroCheque.Text;
            // The typed value is divided evenly by the quantity, e.g. 300 over 3 gives 100.00 per
            // cheque; no remainder is carried to any entry.
            rmChequeProprio.Valor = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2);
            // Due date is parsed from the typed text with the current culture; an unparsable date
            // throws to gerarCheque's handler.
            rmChequeProprio.Vencimento = Convert.ToDateTime(txtVencimentoCheque.Text);
            rmChequeProprio.ContaBancaria = 0;
            // DEPARTAMENTO REFERENTE AO CADASTRO FIXO DE DEPARTAMENTO
            rmChequeProprio.Departamento = 1;
            rmChequeProprio.agencia = txtAgencia.Text;
            // Bank id comes from the combo's SelectedValue cast to int, so a bank must be
            // selected.
            rmChequeProprio.banco_id = (int)txtBanco.SelectedValue;
            // The emitter code must be numeric here, although button3_Click accepts a name with an
            // empty code.
            rmChequeProprio.emitente_id = Convert.ToInt32(txtCodEmitente.Text);
            rmChequeProprio.conta_emitente = txtContaEmitente.Text;
            rmChequeProprio.nome_emitente = txtEmitente.Text;

            listaCheque.Add(rmChequeProprio);


        }

        /// <summary>
        /// Records use of customer vale credit for a sale. It inserts a Pessoa_ValeCredito movement
        /// in tran, tied to the sale invoice and terminal and flagged "N" for sincronizado.
        /// Failures are rethrown so the caller's transaction handling sees them.
        /// </summary>
        private void geraValeCredito(decimal Valor, int PessoaId, int nf_saida_id)
        {
            POJOS.Pessoa_ValeCredito rmPessoa_ValeCredito = new POJOS.Pessoa_ValeCredito();
            rmPessoa_ValeCredito.nf_saida_id = nf_saida_id;
            rmPessoa_ValeCredito.pessoa_id = PessoaId;
            // The amount is stored negated, so a 50.00 use is saved as -50.00 against the
            // customer's balance.
            rmPessoa_ValeCredito.valor = Valor * -1;
            rmPessoa_ValeCredito.terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal;
            rmPessoa_ValeCredito.sincronizado = "N";
            rmPessoa_ValeCredito.observacao = "Ref. a Nf de Venda - Id: " + nf_saida_id.ToString();
            rmPessoa_ValeCredito.data_movimento = UteisForms.DataServidor();
            try
            {
                // Runs inside the form's transaction tran, so it commits or rolls back with the
                // rest of the sale.
                rmPessoa_ValeCreditoDAO.InserirRegistro(rmPessoa_ValeCredito, tran);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs whether the insert succeeded or not; with connection type 2 it sets
                // ConexaoSql.SetarConexao back to "2".
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Awards fidelity points for a sale and inserts them in tran, flagged "N" for
        /// sincronizado. It returns without writing when there is no customer, the feature is off,
        /// or the purchase is below the configured minimum value.
        /// </summary>
        private void geraPontoCartaoFidelidade(decimal ValorCompra, int PessoaId, int nf_saida_id)
        {
            int QuantidadePonto = 0;
            if (PessoaId == 0)
            {
                return;
            }
            if (POJOS.ConfiguracaoSistema.cartao_fidelidade_habilitar != "S")
            {
                return;
            }
            // A purchase below cartao_fidelidade_valor_compra earns nothing; equal or above
            // continues.
            if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_compra) > ValorCompra)
            {
                return;
            }
            // A zero value per point cannot be divided by, so the operator is warned and nothing
            // is written.
            if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_compra) == 0)
            {
                MessageBox.Show("Cartão Fidelidade habilitado, porém falta definir o restante dos parâmetros !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (POJOS.ConfiguracaoSistema.cartao_fidelidade_tipo == "C")
            {
                // For type "C" the points are the purchase divided by the configured value with
                // the fraction dropped: value 10 and purchase 57.90 give 5 points.
                QuantidadePonto = Convert.ToInt32(Decimal.Truncate(ValorCompra / Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_compra)));
            }
            else
            {
                // Any other type gives one point per qualifying purchase.
                QuantidadePonto = 1;
            }
            POJOS.PessoaCartaoFidelidade rmPessoaCartaoFidelidade = new POJOS.PessoaCartaoFidelidade();
            rmPessoaCartaoFidelidade.nf_saida_id = nf_saida_id;
            rmPessoaCartaoFidelidade.pessoa_id = PessoaId;
            rmPessoaCartaoFidelidade.quantidade_ponto = QuantidadePonto;
            rmPessoaCartaoFidelidade.data_movimento = UteisForms.DataServidor();
            rmPessoaCartaoFidelidade.terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal;
            rmPessoaCartaoFidelidade.sincronizado = "N";
            try
            {
                // The insert runs in tran; the confirmation message shows the points earned and
                // the minimum needed to redeem.
                rmPessoaCartaoFidelidadeDAO.InserirRegistro(rmPessoaCartaoFidelidade, tran);
                MessageBox.Show("Nesta compra foram acumulados " + QuantidadePonto.ToString() + " no Cartão Fidelidade !" + "\nOs pontos poderão ser resgatados a partir de " + POJOS.ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate + " pontos acumulados.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Same ConexaoSql.SetarConexao handling as geraValeCredito, done whether the
                // insert succeeded or not.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Shows a customer's accumulated points and their money value. It warns and stops when no
        /// customer is given. Exceptions from the lookup are rethrown to the caller.
        /// </summary>
        private void ConsultarSaldoCartaoFidelidade(int PessoaId)
        {
            if (PessoaId == 0)
            {
                MessageBox.Show("Informe o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                int QuantidadePonto = 0;
                QuantidadePonto = UteisForms.VerificaPontosCartaoFidelidade(PessoaId);
                // Money value is points times the configured value per point, e.g. 120 points at
                // 0.05 shows 6.00.
                decimal ValorFidelidade = Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * Convert.ToDecimal(QuantidadePonto);
                MessageBox.Show("Cartão Fidelidade" + "\nTotal de Pontos acumulados : " + QuantidadePonto.ToString() + "\nValor R$ : " + ValorFidelidade.ToString("##,##0.00") + "\nQuantidade Minima de Pontos p/ Resgate : " + POJOS.ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the vale credit balance. The guard checks the PessoaId argument, but the amount is
        /// read for the form's IdCliente field.
        /// </summary>
        private void ConsultarSaldoValeCredito(int PessoaId)
        {
            if (PessoaId == 0)
            {
                MessageBox.Show("Informe o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The balance comes from UteisForms.VerificaLimiteValeCredito and is formatted
                // with thousands separators and two decimals.
                decimal ValorCredito = UteisForms.VerificaLimiteValeCredito(IdCliente);
                MessageBox.Show("Saldo de Vale Crédito: " + ValorCredito.ToString("##,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a redemption of fidelity points as a negative movement in tran. The same customer
        /// and enable checks apply as when earning. Exceptions are rethrown, and this method does
        /// not set ConexaoSql.SetarConexao afterwards.
        /// </summary>
        private void ResgataPontoCartaoFidelidade(int PessoaId, int nf_saida_id, decimal valorCompra)
        {
            int QuantidadePontoResgate = 0;
            if (PessoaId == 0)
            {
                return;
            }
            if (POJOS.ConfiguracaoSistema.cartao_fidelidade_habilitar != "S")
            {
                return;
            }
            if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_compra) == 0)
            {
                MessageBox.Show("Cartão Fidelidade habilitado, porém falta definir o restante dos parâmetros !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Points spent are the redeemed amount divided by the value per point, with the
            // fraction dropped: 6.00 at 0.05 per point is 120 points.
            QuantidadePontoResgate = Convert.ToInt32(Decimal.Truncate(valorCompra / Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_ponto)));
            POJOS.PessoaCartaoFidelidade rmPessoaCartaoFidelidade = new POJOS.PessoaCartaoFidelidade();
            rmPessoaCartaoFidelidade.nf_saida_id = nf_saida_id;
            rmPessoaCartaoFidelidade.pessoa_id = PessoaId;
            // Stored negated, so 120 redeemed points reduce the balance by 120.
            rmPessoaCartaoFidelidade.quantidade_ponto = QuantidadePontoResgate * -1;
            rmPessoaCartaoFidelidade.data_movimento = UteisForms.DataServidor();
            rmPessoaCartaoFidelidade.sincronizado = "N";
            rmPessoaCartaoFidelidade.terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal;
            try
            {
                // Uses the shared transaction, so a failed sale commit also drops the redemption.
                rmPessoaCartaoFidelidadeDAO.InserirRegistro(rmPessoaCartaoFidelidade, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
