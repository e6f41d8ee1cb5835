/*
 * Part of the pre-sale detail form. It builds installment records (PreVendaFatura) for receivables
 * and for cheques and keeps them in the form's lists listaFatura and listaCheque, with listaCheque
 * bound to gridCheque. Cheque entry runs from the button handler through GerarCheque, which splits
 * the value by payment condition or by 30-day steps and calls GeraCheque once per installment.
 * Other handlers look up the cheque emitente, recompute the remaining amount and change from the
 * total fields, and route F2, Enter and Ctrl+Q in the item fields. The scale is read through
 * ACBrBAL, and audit rows are written with the shared transaction tran.
 */
using ACBrLib.BAL;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using FORMSNFCE;
using MaskedNumber;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds one receivable installment of type "CR" and appends it to listaFatura, so the
        /// caller invokes it once per installment with Parcela counting from 1. The account plan
        /// and document type come from rmFormaPagamento, which must already be loaded. Bank, agency
        /// and emitente fields are blanked because a receivable carries no cheque data.
        /// </summary>
        private void GeraPreVendaReceber(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela, string Pessoa, string IdPreVenda, decimal Diferenca, int CentroReceitaId)
        {
            PreVendaFatura nfe = new PreVendaFatura();

            nfe.pre_venda_fatura_id = 0;
            nfe.pre_venda_id = Convert.ToInt32(IdPreVenda);
            nfe.tipo = "CR";
            nfe.pessoa_id = int.Parse(Pessoa);
            nfe.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;
            nfe.centro_receita_id = CentroReceitaId;
            nfe.tipo_documento_id = rmFormaPagamento.tipo_documento_id_venda_id;

            // Without day repetition, the due date is the emission date plus Prazo days. With
            // repetition, every installment falls on the same day of the month as the typed due
            // date, shifted by one month per installment.
            if (!ctl_repetir_dia.Checked)
            {
                if (UteisForms.IsDate(ctl_data_vencimento.Text))
                {
                    // When a valid due date is typed, the number in ctl_prazo is taken off Prazo
                    // before adding days. For example, Prazo 60 and ctl_prazo 30 give a due date
                    // 30 days after DataEmissao. ctl_prazo must hold an integer or Convert throws.
                    Prazo = Prazo - Convert.ToInt32(ctl_prazo.Text);
                }
                nfe.data_vencimento = DataEmissao.AddDays(Prazo);
            }
            else if (ctl_repetir_dia.Checked)
            {
                // For example, with a typed due date of 10/05, installment 1 falls on 10/05,
                // installment 2 on 10/06 and installment 3 on 10/07.
                nfe.data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text).AddMonths(Parcela - 1);
            }


            // The document number joins the pre-sale id and the installment, e.g. "123/2" for
            // installment 2 of pre-sale 123.
            nfe.numero_documento = IdPreVenda + "/" + Parcela;
            // Each installment gets TotalNota / QuantidadeParcelas rounded to 2 places, and only
            // the first one also receives the caller's Diferenca, so the rounding remainder is
            // absorbed once. For example, 100 over 3 installments rounds to 33.33 each, and a
            // Diferenca of 0.01 makes the first 33.34, for a sum of 100.00. QuantidadeParcelas of
            // zero throws DivideByZeroException.
            if (Parcela == 1)
            {
                nfe.valor = Diferenca + UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2);
            }
            else
            {
                nfe.valor = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2);
            }

            nfe.conta_bancaria_id = 0;
            nfe.agencia = "";
            nfe.banco_id = 0;
            nfe.emitente_id = 0;
            nfe.conta_emitente = "";
            nfe.departamento_id = 1;
            nfe.nome_emitente = "";

            // The record keeps id 0 here and is only stored in the in-memory list.
            listaFatura.Add(nfe);
        }

        /// <summary>
        /// The lookup runs on every change while the code box is not empty, so typing "123" queries
        /// for 1, 12 and 123 in turn.
        /// </summary>
        private void txtCodEmitente_TextChanged(object sender, EventArgs e)
        {

            if (txtCodEmitente.Text != "")
            {
                BuscaEmitente(txtCodEmitente.Text);
            }
        }

        /// <summary>
        /// Fills the emitente name from the id in the code box, using LocalizarRegistroEmitente.
        /// </summary>
        private void BuscaEmitente(string IdPessoa)
        {
            try
            {
                NfSaidaBll bllNfSaidaNfSaida = new NfSaidaBll();
                Pessoa rmPessoa = null;
                // A non-numeric id makes int.Parse throw, and the catch below shows the message
                // instead of crashing the form.
                rmPessoa = bllNfSaidaNfSaida.LocalizarRegistroEmitente(int.Parse(IdPessoa));


                // When no emitente matches, txtEmitente keeps whatever name it had before.
                if (rmPessoa != null)
                {
                    txtEmitente.Text = rmPessoa.nome_pessoa;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// F2 always opens the emitente search, while Enter opens it only when ctl_pessoa_id is
        /// still empty.
        /// </summary>
        private void txtEmitente_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaEmitente();
            }

            if (e.KeyCode == Keys.Return)
            {

                if (ctl_pessoa_id.Text == "")
                {
                    carregaPesquisaEmitente();
                }

            }
        }

        /// <summary>
        /// Writes one audit row with the user, the server's date, this form's Name, the operation
        /// and the description. It inserts through rmAuditoriaDAO inside the form's transaction
        /// tran, so it belongs to whatever transaction the caller has open.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            // Does nothing when the audit DAO has not been created, so calls made before it exists
            // are silently dropped.
            if (rmAuditoriaDAO != null)
            {
                rmAuditoria = new Auditoria();
                rmAuditoria.usuario_id = IdUsuario;
                rmAuditoria.data_cadastro = UteisForms.DataServidor();
                rmAuditoria.nome_form = this.Name;
                rmAuditoria.operacao = Operacao;
                rmAuditoria.descricao = Descricao;
                // The inserted record returned by the DAO replaces the field, so rmAuditoria
                // afterwards holds the saved row.
                rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
            }
        }
        /// <summary>
        /// Opens the generic search dialog over emitente persons. It passes the searchable fields,
        /// the column layout and the SQL, and names txtCodEmitente as the target control.
        /// </summary>
        private void carregaPesquisaEmitente()
        {

            // Maps each label offered in the search dialog to the SQL column it filters, so the
            // keys must match the column names set below.
            Hashtable ht_campoPesquisa = new Hashtable();
            ht_campoPesquisa.Add("Código", "P.pessoa_id");
            ht_campoPesquisa.Add("Cód. Ant.", "P.codigo_migracao");
            ht_campoPesquisa.Add("Nome", "P.nome_pessoa");
            ht_campoPesquisa.Add("Razão Social", "P.razao_social");
            ht_campoPesquisa.Add("CPF|CNPJ", "PD.cpfcnpj");

            // Each FormataColunaDataGrid entry sets one result column's caption and width, and the
            // entries are added to the form-level list al_colunasPesquisa.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Ant.";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Lists persons flagged tipo_emitente = 'S' together with their CPF/CNPJ. The inner
            // join leaves out persons without a pessoa_documento row, and one person appears once
            // per document row.
            string Sql = "SELECT P.pessoa_id  , " +
                         "P.codigo_migracao , " +
                         "P.nome_pessoa , " +
                         "P.razao_social , " +
                         "PD.cpfcnpj " +
                         "FROM pessoa P (NOLOCK) " +
                         "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                         "WHERE tipo_emitente = 'S'  ";

            // The current text in txtEmitente is passed as the starting search value, and "Razão
            // Social" with P.nome_pessoa are passed as the default caption and column.
            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmPreVendaDetalhe", 
            "detalhe", ht_campoPesquisa, txtEmitente.Text, "Código", "pessoa", "Dados", "tabFormaPagamento", "FormaPagamento", "tabChequeProrio", "", "groupBox1", "txtCodEmitente", "TextBox", this.al_colunasPesquisa, Sql, "Razão Social", "P.nome_pessoa", 0,"R","");

            // ShowDialog is modal, so focus moves back to the code box only after the search
            // closes. If the search fills txtCodEmitente, its TextChanged handler then looks up
            // the name.
            frmPesquisaPadrao.ShowDialog();

            txtCodEmitente.Focus();
        }
        
        /// <summary>
        /// Enter in the item total field saves the item only after the stock check passes for the
        /// current quantity.
        /// </summary>
        private void ctl_total_item_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // On a failed stock check the quantity is reset to 1 and refocused so the user can
                // type a valid amount.
                if (validaEstoque(ctl_quantidade.Value))
                {
                    SalvarItem();
                }
                else
                {
                    this.ctl_quantidade.Text = "1";
                    this.ctl_quantidade.Focus();
                }

            }
        }

        // Gerar cheque
        private void button3_Click(object sender, EventArgs e)
        {

            // Each confirmation adds one or more cheques to listaCheque. Checks run in order and
            // stop at the first failure with a message.
            if (MessageBox.Show("Deseja realmente gerar cheque? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                // An empty quantity means one cheque.
                if (this.txtQuantidadeCheque.Text == "")
                {
                    this.txtQuantidadeCheque.Text = "1";
                }

                if (this.txtValorCheque.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (txtContaEmitente.Text == "")
                {
                    MessageBox.Show("Conta Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (this.txtNumeroCheque.Text == "")
                {
                    MessageBox.Show("Número do Chque é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (this.txtBanco.Text == "")
                {
                    MessageBox.Show("Conta Bancária do Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }




                if (this.txtAgencia.Text == "")
                {
                    MessageBox.Show("Agência do Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (this.txtValorCheque.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }



                // Condition id 0 is used when no payment condition is chosen, and GerarCheque then
                // splits by the typed quantity.
                int CodCondicaoPagamento = 0;
                if (this.txtCondicaoCheque.Text != "")
                {
                    CodCondicaoPagamento = (int)this.txtCondicaoCheque.SelectedValue;
                }


                // The emission date goes through as text and is converted inside, so an invalid
                // date ends up in GerarCheque's catch.
                GerarCheque(CodCondicaoPagamento, this.txtQuantidadeCheque.Text, this.ctl_data_emissao.Text, this.txtValorCheque.Value);

                // Setting DataSource to null first forces the grid to rebind to the same list
                // instance and show the newly added cheques. The column layout is then applied
                // again because rebinding regenerates the columns.
                this.gridCheque.DataSource = null;
                this.gridCheque.DataSource = listaCheque;
                formataCheque();
                LimpaDadosCheques();
            }

        }

        /// <summary>
        /// Clears only the per-cheque fields. Bank, emitente, quantity and condition stay filled
        /// for the next cheque.
        /// </summary>
        private void LimpaDadosCheques()
        {
            txtValorCheque.Text = "0,00";
            txtNumeroCheque.Text = "";
            txtContaEmitente.Text = "";
            txtAgencia.Text = "";
        }

        /// <summary>
        /// Sums the cell at index 1 of every gridCheque row, and returns 0 when the grid has no
        /// rows.
        /// </summary>
        private decimal TotalCheque()
        {
            decimal TotaCheque = 0;

            if (gridCheque.Rows.Count > 0)
            {
                for (int i = 0; i <= (gridCheque.Rows.Count - 1); i++)
                {
                    TotaCheque = TotaCheque + (Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value));
                }
            }

            return TotaCheque;
        }

        /// <summary>
        /// Builds the column layout for gridCheque in the order of the PreVendaFatura fields and
        /// applies it with UteisForms.formataGrade1. An "x" in a flag field sets that flag, and an
        /// empty string leaves it unset.
        /// </summary>
        private void formataCheque()
        {
            // The list is local, so each call builds the layout from scratch.
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Fatura";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pré Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Plano Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Data Vencimento, Número Documento, Valor, Id. Emitente and Emitente are the only
            // entries whose InvisivelColuna is empty.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta Bancaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agencia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Banco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Emitente";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta Emitente";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Departamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emitente";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            // The layout is applied after DataSource is set, since it works on the columns the
            // binding created.
            UteisForms.formataGrade1(gridCheque, al_colunas);

            al_colunas.Clear(); //limpa o array de colunas
        }


        /// <summary>
        /// Splits ValorCheque into cheque installments and appends them to listaCheque through
        /// GeraCheque. Any failure, including a bad number or date in the text arguments, is caught
        /// and shown in a message box.
        /// </summary>
        public void GerarCheque(int IdCondicaoPagamento, string QuantidadeCheque, string DataEmissao, decimal ValorCheque)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection cn = conexaoSql.Open())
                {
                    CondicaoPagamentoPrazoDAO rmCondicaoPagamentoPrazoDAO = new DAO.CondicaoPagamentoPrazoDAO(cn);
                    // The condition's installment count picks the path below. A count of 0 means
                    // the cheques are spaced by the typed quantity instead of by the condition's
                    // terms.
                    int QuantidadeParcelas = rmCondicaoPagamentoPrazoDAO.QuatidadeParcelas(IdCondicaoPagamento);

                    //Rateado sempre a mesma qunatidade
                    if (this.txtCondicaoCheque.Text != "")
                    {
                        // When a condition is chosen, the number of cheques always equals its
                        // installment count and the typed quantity is ignored.
                        QuantidadeCheque = QuantidadeParcelas.ToString();
                    }
                    decimal Diferenca = 0;
                    decimal valorCheque = 0;
                    // The per-cheque value is the unrounded quotient. A quantity of "0" throws
                    // DivideByZeroException, which lands in the catch.
                    valorCheque = txtValorCheque.Value / int.Parse(QuantidadeCheque);
                    // Diferenca is the rounding remainder. For example, 100.00 over 3 gives
                    // 33.333…, rounded to 33.33, so Diferenca = 100.00 - 3 × 33.33 = 0.01.
                    Diferenca = txtValorCheque.Value - (int.Parse(QuantidadeCheque) * UteisForms.ArredonaDecimal(valorCheque, 2));
                    int Parcela = 1;
                    int prazo2 = 30;

                    // Without condition terms, cheques are due 30, 60, 90… days after emission,
                    // one per typed unit. For example, a quantity of 3 from 01/03 gives due dates
                    // of 31/03, 30/04 and 30/05.
                    if (QuantidadeParcelas == 0)
                    {
                        while (Parcela <= int.Parse(QuantidadeCheque))
                        {
                            GeraCheque(Convert.ToDateTime(DataEmissao), valorCheque, int.Parse(QuantidadeCheque), prazo2, Parcela, Diferenca);
                            Parcela = Parcela + 1;
                            prazo2 = prazo2 + 30;
                        }
                    }
                    else
                    {
                        int Parcela1 = 1;
                        // With a condition, one cheque is made per term returned by LocalizaPrazo,
                        // each due after that term's prazo days and numbered from 1 in returned
                        // order.
                        foreach (CondicaoPagamentoPrazo item in rmCondicaoPagamentoPrazoDAO.LocalizaPrazo(IdCondicaoPagamento))
                        {
                            GeraCheque(Convert.ToDateTime(DataEmissao), valorCheque, int.Parse(QuantidadeCheque), item.prazo, Parcela1, Diferenca);
                            Parcela1 = Parcela1 + 1;
                        }

                    }

                    // The connection is closed inside the using block, which would also dispose it
                    // on the way out.
                    conexaoSql.Close();
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends one cheque of type "CHR" to listaCheque using the bank, agency, account, number
        /// and emitente fields currently on screen, so they must be filled before GerarCheque runs.
        /// </summary>
        private void GeraCheque(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela, decimal Diferenca)
        {
            PreVendaFatura nfe = new PreVendaFatura();

            nfe.pre_venda_fatura_id = 0;
            nfe.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
            nfe.tipo = "CHR";
            nfe.pessoa_id = int.Parse(ctl_pessoa_id.Text);
            nfe.nome_emitente = this.txtEmitente.Text;

            nfe.plano_conta_id = 0;
            nfe.centro_receita_id = 0;
            // Cheques use document type 2 and no account plan or revenue center, unlike
            // receivables, which take them from the payment form.
            nfe.tipo_documento_id = 2;
            // The due date is the emission date plus the term in days.
            nfe.data_vencimento = DataEmissao.AddDays(Prazo);

            // Every installment of one run carries the same cheque number typed on screen.
            nfe.numero_documento = this.txtNumeroCheque.Text;
            nfe.valor = TotalNota;
            nfe.conta_bancaria_id = 0;
            nfe.agencia = this.txtAgencia.Text;
            // Casting SelectedValue to int throws when no bank is selected, and GerarCheque's
            // catch reports it.
            nfe.banco_id = (int)this.txtBanco.SelectedValue;
            // An empty or non-numeric emitente code makes Convert.ToInt32 throw a FormatException.
            nfe.emitente_id = Convert.ToInt32(this.txtCodEmitente.Text);
            nfe.conta_emitente = txtContaEmitente.Text;

            nfe.departamento_id = 1;

            this.listaCheque.Add(nfe);



        }


        //inserir os valores na coluna total restante
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            // Any change to the amount received recomputes the remaining amount and change.
            CalculaRestante();

           
        }

        /// <summary>
        /// Compares the amount received (txtTotal) with the pre-sale total and shows either the
        /// change or the amount still owed. Nothing is updated while the pre-sale total is zero.
        /// </summary>
        private void CalculaRestante()
        {
            decimal l_total = 0;
            if (ctl_total_pre_venda.Value > 0)
            {
                // Overpayment: change = received − total to pay, and the remaining amount is set
                // to 0. For example, 200.00 received against 150.00 shows 50.00 as change.
                if (txtTotal.Value > ctl_total_pre_venda.Value)
                {
                    l_total = (txtTotal.Value - txtTotalPagar.Value);
                    lblTroco.Text = (l_total).ToString("###,##0.00");
                    this.txtRestante.Text = "0";
                }
                else
                {
                    // Underpayment: the remaining amount is total − received, and l_total is still
                    // 0 on this path. For example, 150 − 100 gives "50". The change label is left
                    // as it was.
                    this.txtRestante.Text = ((ctl_total_pre_venda.Value - txtTotal.Value) + l_total).ToString();
                }
            }
        }

        /// <summary>
        /// Change is recalculated from the paid amount only when there is something to pay and the
        /// pre-sale discount mode is "3".
        /// </summary>
        private void txtValorPago_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalPagar.Value > 0)
            {
                if (POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3")
                {
                    CalculaTROCO();
                }
            }
        }

        /// <summary>
        /// Change = (txtTotal + txtValorPago) − total to pay, which can be negative. For example,
        /// 100.00 + 60.00 − 150.00 shows 10.00.
        /// </summary>
        private void CalculaTROCO()
        {
            decimal totalVenda = 0;
            totalVenda = txtTotalPagar.Value;

            decimal DinChq = txtTotal.Value + txtValorPago.Value;
            decimal totalTroco = 0;
            totalTroco = DinChq - totalVenda;
            // The "###,##0.00" format uses the current culture's separators, so it matches the
            // comma-decimal fields.
            lblTroco.Text = totalTroco.ToString("###,##0.00");
        }

        /// <summary>
        /// With no customer chosen (id "0") and an empty name, the name is filled with "DIVERSOS1"
        /// when focus leaves.
        /// </summary>
        private void txtPessoa_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text == "0")
            {
                if (txtPessoa.Text == "")
                {
                    this.txtPessoa.Text = "DIVERSOS1";
                }
            }
        }

        /// <summary>
        /// A vendor code left without a name filled in is treated as not found, so the code is
        /// cleared and refocused.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                if (txtVendedor.Text == "")
                {
                    MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ctl_vendedor_id.Clear();
                    ctl_vendedor_id.Focus();
                }
            }
        }

        #region Gerar Devolução STONE
         private void gerarDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }
        #endregion Gerar Devolução STONE

        /// <summary>
        /// F2 in the vendor code field opens the vendor search.
        /// </summary>
        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// F2 opens the customer search, except when the bloquear_edicao_cliente setting is "S" and
        /// lblTotalRegistro shows at least one record. lblTotalRegistro must hold an integer for
        /// Convert.ToInt32.
        /// </summary>
        private void ctl_pessoa_id_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (ConfiguracaoSistema.bloquear_edicao_cliente == "S")
                {
                    if (Convert.ToInt32(lblTotalRegistro.Text) > 0)
                    {
                        return;
                    }
                }
                carregaPesquisaPessoa();
            }
        }
        /// <summary>
        /// F2 reads the quantity from the scale, and Ctrl+Q runs the cubage calculation. On Enter,
        /// the steps run in order: grade selection, then automatic cubage, then a quick save. This
        /// way any quantity they set is in place before SalvarItem.
        /// </summary>
        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                LepesoF2();
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "Q")
                {
                    CalcularCubagem();
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                // For grade products, the grade dialog opens modally. Its list and quantity
                // replace the current ones only when it returns a list.
                if (_produtoGrade)
                {
                    FrmProdutoGrade frmormProdutoGrade = new FrmProdutoGrade(this.ctl_produto_id.Text, "S");
                    frmormProdutoGrade.ShowDialog();

                    if (frmormProdutoGrade.lista != null)
                    {
                        listaProdutosGrade = frmormProdutoGrade.lista;
                        this.ctl_quantidade.Text = frmormProdutoGrade.ctl_quantidade.Text;
                    }
                }

                // Automatic cubage runs only for units M3, M2 and ML, compared without regard to
                // case.
                if (ConfiguracaoSistema.cubagem_automatica == "S")
                {
                    if (lbl_unidade_medida.Text.ToUpper() == "M3" || lbl_unidade_medida.Text.ToUpper() == "M2" || lbl_unidade_medida.Text.ToUpper() == "ML")
                    {
                        CalcularCubagem();
                    }
                }

                // In quick sale mode, Enter saves the item straight away.
                if (ConfiguracaoSistema.modo_venda_rapido == "S")
                {
                    SalvarItem();
                }
            }
        }

        /// <summary>
        /// Reads the weight from the scale into the quantity field. Errors are logged under the
        /// label "FrmCaixa" and shown to the user.
        /// </summary>
        private void LepesoF2()
        {
            try
            {
                // Returns without reading when bal is null. Otherwise the existing instance is
                // replaced by a new ACBrBAL before activation.
                if (bal == null)
                {
                    return;
                }
                bal = new ACBrBAL("", "");
                Ativar();
                // 1000 is passed to LePeso, and the weight read comes back as a decimal.
                decimal Peso = bal.LePeso(1000);
                // The invariant culture gives "." as separator, which is swapped for "," so the
                // quantity field gets a comma decimal. For example, 1.250 becomes "1,250".
                this.ctl_quantidade.Text = Peso.ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                Desativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "LepesoF2", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Loads the scale configuration with ConfigLer("") and then activates the device. Any
        /// error is logged and rethrown to the caller, which is LepesoF2 in this form.
        /// </summary>
        public void Ativar()
        {
            try
            {
                bal.ConfigLer("");
                bal.Ativar();

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Ativar", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deactivates the scale. Both catches log under "Desativar" and rethrow, so the caller
        /// still sees the error.
        /// </summary>
        public void Desativar()
        {
            try
            {
                bal.Desativar();
            }
            catch (NullReferenceException ex)
            {

                UteisForms.ArquivoLogErros("FrmCaixa", "Desativar", ex.Message);
                throw ex;

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Desativar", ex.Message);
                throw ex;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
                
        }

        /// <summary>
        /// Each non-empty change to the bank code triggers a bank lookup.
        /// </summary>
        private void txtCodBanco_TextChanged(object sender, EventArgs e)
        {
            if (txtCodBanco.Text != "")
            {
                buscaBanco(txtCodBanco.Text);
            }
        }

        #region NotaFiscal

        /// <summary>
        /// Localiza o registro da nota fiscal de saída
        /// </summary>
        private NfSaida LocalizarRegistroNfSaida()
        {
            // Stays null when the lookup throws, so callers must handle a null result after the
            // error message.
            NfSaida pojoNfSaida = null;

            try
            {
                string NfsaidaId = ctl_nf_saida_id.Text;

                // The id goes to the BLL as the raw text of ctl_nf_saida_id, with no parsing here.
                pojoNfSaida = bllNfSaida.LocalizarRegistro(NfsaidaId);

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "LocalizarRegistro", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);


            }
            return pojoNfSaida;
        }

       


        #endregion

       
    }
}
