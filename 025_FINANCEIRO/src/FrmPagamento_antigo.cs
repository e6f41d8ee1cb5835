/*
 * Lists the current company's payments in a grid and, on a double-click or the "Estornar" button,
 * gathers the account entries tied to the selected payment and opens FrmPagamentoDetalhe modally.
 * On Load, carregaDados binds the query result first, then formataGridView passes six column
 * descriptors to UTEIS.UteisForms.formataGrade1 in the same order as the six query columns.
 * carregaGrid builds typed entry objects into the ArrayList field and hands that list and the
 * payment id to the detail form through static members on DAO classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DB;

namespace FINANCEIRO
{
    public class FrmPagamento_antigo : Form
    {
        /// <summary>
        /// Reused for each column descriptor: every block in formataGridView replaces it with a new
        /// instance before filling it and adding it to al_colunas.
        /// </summary>
        public UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Holds column descriptors in grid column order; formataGridView empties it after applying
        /// them, so each call starts from an empty list.
        /// </summary>
        public List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// This ArrayList holds mixed item types: ContaPagarReceberPagamento for CP,
        /// ValviRiaContasReceber for CR, and ContaPagarReceberCheques for cheques.
        /// </summary>
        private System.Collections.ArrayList lista = new System.Collections.ArrayList();
        
        public FrmPagamento_antigo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Data is bound before formatting, so the grid already has its query columns when the
        /// descriptors are applied.
        /// </summary>
        private void FrmPagamento_Load(object sender, EventArgs e)
        {
            carregaDados("");
            formataGridView();
        }

        public void carregaDados(String sSql)
        {
            // Returns six columns: id, date, amount, time, a readable label from the CASE and the
            // raw type code. A code outside the four listed gives a NULL label, because the CASE
            // has no ELSE. carregaGrid reads the raw code from the sixth cell (index 5).
            String SqlPagamento = "SELECT pagamento_id , data_pagamento , valor_pago , hora_cadastro ," +
                                  @"   tipo  = case tipo
                                       WHEN 'CP' then 'Contas a Pagar'
                                       WHEN 'CHE' then 'Cheques Emitidos'		
			                           WHEN 'CR' then 'Contas a Receber' 
                                       WHEN 'CHR' then 'Cheques Recebidos'                
                                       END  ," +
                                  @"   tipo                                    
                                    FROM pagamento (NOLOCK) " +
                                    " WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa; 
            // On any failure the message is shown and the grid keeps its previous data source.
            try
            {
                gridPagamento.DataSource = UTEIS.UteisForms.getDataTable(SqlPagamento);
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message);
            } 
           
        }

        private void formataGridView()
        {
                // Descriptor for the first query column (pagamento_id); the following blocks map,
                // in order, to date, amount, time, label and raw code.
                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Id. Pagamento";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);


                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Data Pagamento";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);


                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Valor Pago";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                // The amount and time columns are the only ones with AlinharColuna set.
                formataColunaDataGrid.AlinharColuna = "x";
                al_colunas.Add(formataColunaDataGrid);


                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Hora Alteração";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "x";
                al_colunas.Add(formataColunaDataGrid);


                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Tipo";
                formataColunaDataGrid.TamanhoColuna = "150";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);


                // Describes the raw type code column; it is the only descriptor with
                // InvisivelColuna set, while the label column before it leaves that field empty.
                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Tipo";
                formataColunaDataGrid.TamanhoColuna = "150";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "x";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                // Clearing after formatting keeps descriptors from piling up if the grid is
                // formatted again.
                UTEIS.UteisForms.formataGrade1(this.gridPagamento, al_colunas);
                al_colunas.Clear();
        }

        /// <summary>
        /// The double-click and the button share the same routine, so both act on the grid's
        /// current row.
        /// </summary>
        private void gridPagamento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            carregaGrid();
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            carregaGrid();
        }

        private void carregaGrid()
        {
            String tipo = "";
            // Returns early on an empty grid, before CurrentRow is read.
            if (gridPagamento.RowCount == 0)
                return;

            // Cell 0 holds pagamento_id; its text is parsed as an int, so a non-numeric value
            // throws before the try block is entered.
            int PagamentoId = Convert.ToInt32(gridPagamento.CurrentRow.Cells[0].Value.ToString());

            try 
	        {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using(System.Data.SqlClient.SqlConnection objConn = conexao.Open())
                {
                    if (gridPagamento.RowCount == 0)
                        return;

                    // Raw code such as "CP", "CR", "CHE" or "CHR", taken from the hidden sixth
                    // column.
                    tipo = gridPagamento.CurrentRow.Cells[5].Value.ToString();

                    DAO.ContaPagarReceberDAO objContaPagarReceberDAO = new DAO.ContaPagarReceberDAO(objConn);
                    List<POJOS.ContaPagarReceber> listaContasPagarReceber = new List<POJOS.ContaPagarReceber>();


                    // Selects paid entries (data_pagamento not null) of the selected type that
                    // belong to this payment; single quotes in the code are doubled. Example: tipo
                    // "CP" and id 12 give " WHERE CP.data_pagamento IS NOT NULL AND TIPO = 'CP'
                    // AND CP.pagamento_id = 12".
                    listaContasPagarReceber = new List<POJOS.ContaPagarReceber>(objContaPagarReceberDAO.TodosRegistros(" WHERE CP.data_pagamento IS NOT NULL AND TIPO = '" + tipo.Replace("'", "''") + "' AND CP.pagamento_id = " + PagamentoId));

                    foreach (POJOS.ContaPagarReceber objContas in listaContasPagarReceber)
                    {
                        // Payable entries become ContaPagarReceberPagamento items that carry the
                        // amounts and the remaining balance.
                        if (tipo == "CP")
                        {
                            POJOS.ContaPagarReceberPagamento objContasPagarReceber = new POJOS.ContaPagarReceberPagamento();

                            decimal PagamentoValor = objContas.valor_pago;              // valor Pago
                            // Balance left after this payment: (valor − desconto + juros) − pago.
                            // For example, with valor 100, desconto 10, juros 5 and pago 80, the
                            // balance is (100 − 10 + 5) − 80 = 15.
                            decimal PagamentoSaldo = (objContas.valor - objContas.valor_desconto + objContas.valor_juros) - PagamentoValor;

                            objContasPagarReceber.IdContaPagarReceber = objContas.conta_pagar_receber_id;
                            objContasPagarReceber.NumeroDocumento = objContas.numero_documento;
                            objContasPagarReceber.NomePessoa = objContas.NomePessoa;
                            objContasPagarReceber.DataVencimento = objContas.data_vencimento;
                            objContasPagarReceber.ValorDocumento = objContas.valor_documento;
                            objContasPagarReceber.ValorDesconto = objContas.valor_desconto;
                            objContasPagarReceber.ValorJuros = objContas.valor_juros;
                            objContasPagarReceber.Valor = objContas.valor;
                            objContasPagarReceber.Saldo = PagamentoSaldo;
                            objContasPagarReceber.ValorPago = PagamentoValor;

                            lista.Add(objContasPagarReceber);

                        }

                        // Receivable entries use the same balance formula but also carry
                        // ValorAtual and pessoa_id, with Atraso fixed at 0.
                        if (tipo == "CR")
                        {
                            POJOS.ValviRiaContasReceber objContasReceber = new POJOS.ValviRiaContasReceber();
                            decimal PagamentoValor = objContas.valor_pago;              // valor Pago
                            decimal PagamentoSaldo = (objContas.valor - objContas.valor_desconto + objContas.valor_juros) - PagamentoValor;

                            objContasReceber.IdContaPagarReceber = objContas.conta_pagar_receber_id;
                            objContasReceber.NumeroDocumento = objContas.numero_documento;
                            objContasReceber.NomePessoa = objContas.NomePessoa;
                            objContasReceber.DataVencimento = objContas.data_vencimento;
                            objContasReceber.ValorDocumento = objContas.valor_documento;
                            objContasReceber.Valor = objContas.valor;
                            objContasReceber.Atraso = 0;
                            objContasReceber.ValorJuros = objContas.valor_juros;
                            objContasReceber.ValorAtual = objContas.valor_atual;
                            objContasReceber.ValorDesconto = objContas.valor_desconto;
                            objContasReceber.ValorPago = PagamentoValor;
                            objContasReceber.Saldo = PagamentoSaldo;
                            objContasReceber.IdPessoa = objContas.pessoa_id;

                            lista.Add(objContasReceber);
                        }



                        // The cheque branches test each record's own tipo field, not the grid
                        // value; they copy only the id, document number, name, due date and
                        // document value.
                        if (objContas.tipo == "CHE")
                        {
                            POJOS.ContaPagarReceberCheques objChequeEmitido = new POJOS.ContaPagarReceberCheques();
                            objChequeEmitido.IdContaPagarReceber = objContas.conta_pagar_receber_id;
                            objChequeEmitido.NumeroDocumento = objContas.numero_documento;
                            objChequeEmitido.NomePessoa = objContas.NomePessoa;
                            objChequeEmitido.DataVencimento = objContas.data_vencimento;
                            objChequeEmitido.ValorDocumento = objContas.valor_documento;

                            lista.Add(objChequeEmitido);
                        }

                        if (objContas.tipo == "CHR")
                        {
                            POJOS.ContaPagarReceberCheques objChequeEmitido = new POJOS.ContaPagarReceberCheques();
                            objChequeEmitido.IdContaPagarReceber = objContas.conta_pagar_receber_id;
                            objChequeEmitido.NumeroDocumento = objContas.numero_documento;
                            objChequeEmitido.NomePessoa = objContas.NomePessoa;
                            objChequeEmitido.DataVencimento = objContas.data_vencimento;
                            objChequeEmitido.ValorDocumento = objContas.valor_documento;
                            lista.Add(objChequeEmitido);
                        }

                    }// fim do foreach

                    // Static handoff of the payment id, set before FrmPagamentoDetalhe is created.
                    DAO.PagamentoDAO.IdPagamento = PagamentoId;

                    // When no entry was collected, nothing is assigned, so the static lists keep
                    // whatever they held before. CP and CR both publish to
                    // listaContasPagarReceberPagamento, CHE and CHR to listaChequesEmitidos, and
                    // any other code publishes nothing.
                    if (lista.Count > 0)
                    {
                        if (tipo == "CP")
                            DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento = lista;
                        if (tipo == "CR")
                            DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento = lista;
                        if (tipo == "CHE")
                            DAO.ContaPagarReceberDAO.listaChequesEmitidos = lista;
                        if (tipo == "CHR")
                            DAO.ContaPagarReceberDAO.listaChequesEmitidos = lista;
                    }

		        }

                conexao.Close();
                // The detail form opens modally, so this method does not return until that form is
                // closed.
                if (gridPagamento.RowCount > 0)
                {
                    FrmPagamentoDetalhe frmPagamento = new FrmPagamentoDetalhe();
                    frmPagamento.ShowDialog();
                }

	        }
	        catch (Exception Error)
	        {
		        // Errors from the query, from the object building or from the detail form are all
		        // reported here with an "Erro ::" prefix.
		        MessageBox.Show(" Erro :: "+ Error.Message);
	        }
           
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer cleanup: releases the components container only on an explicit dispose,
            // then defers to Form.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridPagamento = new System.Windows.Forms.DataGridView();
            this.btnBaixarSelecionados = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPagamento)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPagamento
            // 
            this.gridPagamento.AllowUserToAddRows = false;
            this.gridPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPagamento.Location = new System.Drawing.Point(11, 39);
            this.gridPagamento.Name = "gridPagamento";
            this.gridPagamento.Size = new System.Drawing.Size(971, 497);
            this.gridPagamento.TabIndex = 0;
            this.gridPagamento.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPagamento_CellDoubleClick);
            // 
            // btnBaixarSelecionados
            // 
            this.btnBaixarSelecionados.Location = new System.Drawing.Point(889, 542);
            this.btnBaixarSelecionados.Name = "btnBaixarSelecionados";
            this.btnBaixarSelecionados.Size = new System.Drawing.Size(93, 39);
            this.btnBaixarSelecionados.TabIndex = 182;
            this.btnBaixarSelecionados.Text = "Estornar";
            this.btnBaixarSelecionados.UseVisualStyleBackColor = true;
            this.btnBaixarSelecionados.Click += new System.EventHandler(this.btnBaixarSelecionados_Click);
            // 
            // FrmPagamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.btnBaixarSelecionados);
            this.Controls.Add(this.gridPagamento);
            this.Name = "FrmPagamento";
            this.Text = "Estorno ";
            this.Load += new System.EventHandler(this.FrmPagamento_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridPagamento)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView gridPagamento;
        public Button btnBaixarSelecionados;
        #endregion
    }
}
