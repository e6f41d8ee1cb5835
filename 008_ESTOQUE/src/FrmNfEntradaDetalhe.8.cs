/*
 * Handles payment entry, lookups and note-level actions on the incoming-note detail form. Payment
 * lines typed into txtValorPago are checked and added to listaEntradaPagamento, which is shown in
 * gridSaidaPagamento. geraPagamento later walks that grid inside the shared conn_TRAN/tran
 * transaction. It inserts each line and branches on the form of payment's destino to create
 * movements, invoices or cheques. AtualizaStatus, AtualizaValoresNfEntrada and RefazerNotaServico
 * open their own connection into the shared conn_TRAN and tran fields and commit. They then
 * reassign txtCodigo through an empty value so its change handling runs again with the same code.
 * Model codes 06, 21, 22 and 29 skip payment entry, value updates and the empty-note closing
 * check.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using UTEIS;
using POJOS;
using DAO;
using GTINServices;
using RELATORIOS;
using System.Net.Http;
using System.Drawing.Imaging;
using System.Net.Mail;
using MaskedNumber.WinFormsEx;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region Eventos

        /// <summary>
        /// Pressing Enter tries to add a payment line. The checks run in order and each stops with
        /// a message: models 06/21/22/29 (the message says these only need finalizing), a note
        /// labelled "Fechada", and any nonzero txtDiferenca. Only after all three pass is
        /// lancamentoEntradaPagamento called.
        /// </summary>
        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
                {
                    MessageBox.Show("Para notas de Energia , Frete ou Telecomunicação : Somente é necessario finalizar a nota.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (lblSituacaoNota.Text == "Fechada")
                {
                    MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtDiferenca.Value != 0)
                {
                    MessageBox.Show("Existem diferenças na nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                lancamentoEntradaPagamento();
            }
        }

        /// <summary>
        /// Does nothing, and shows no message, unless txtRestante is above zero. So once the paid
        /// total reaches the amount to pay, further Enter presses are ignored.
        /// </summary>
        private void lancamentoEntradaPagamento()
        {
            if (txtRestante.Value > 0)
            {
                if (txtFormaPagamento.Text == "")
                {
                    MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // setValores receives the selected form id and the typed value before any
                // validation. validaEntradaPagamento then gets rmFormaPagamento.destino as it
                // stands after that call.
                setValores((int)txtFormaPagamento.SelectedValue, txtValorPago.Value);
                if (!validaEntradaPagamento((int)txtFormaPagamento.SelectedValue, rmFormaPagamento.destino))
                {
                    return;
                }
                // Compares against txtTotalNota, not txtTotalPagar. Example: note total 1000,
                // already paid 600, typing 500 gives 1100 > 1000 and is rejected, while 400 is
                // accepted.
                if (txtTotalPago.Value + txtValorPago.Value > txtTotalNota.Value)
                {
                    MessageBox.Show("Valor supeior ao valor Total da Nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Clearing and reassigning the data source makes the grid rebuild its rows from
                // listaEntradaPagamento, including the line added just below.
                gridSaidaPagamento.DataSource = null;
                rmNfEntradaPagamento = new NfEntradaPagamento();
                rmNfEntradaPagamento.IdNfEntradaPagamento = 0;
                // txtCodigo must hold a numeric note id here; Convert.ToInt32 throws on empty or
                // non-numeric text.
                rmNfEntradaPagamento.IdNfEntrada = Convert.ToInt32(txtCodigo.Text);
                rmNfEntradaPagamento.IdFormaPagamento = (int)txtFormaPagamento.SelectedValue;
                rmNfEntradaPagamento.FormaPagamento = txtFormaPagamento.Text;
                rmNfEntradaPagamento.Valor = txtValorPago.Value;
                // Destino is stored on the line so validaEntradaPagamento can later read it back
                // from grid column 5.
                rmNfEntradaPagamento.Destino = rmFormaPagamento.destino;
                listaEntradaPagamento.Add(rmNfEntradaPagamento);
                gridSaidaPagamento.DataSource = listaEntradaPagamento;
                formataNfSaidaPagamento();

                // Writing "0" first guarantees a TextChanged even when the new total has the same
                // text as before. That way txtTotalPago_TextChanged always recomputes txtRestante.
                txtTotalPago.Text = "0";
                txtTotalPago.Text = TotalEntradaPagamento().ToString();
                limpaDados();
                // The remaining amount becomes the suggested next payment. Example: after paying
                // 600 of 1000, txtValorPago shows 400.
                txtValorPago.Text = txtRestante.Text;
            }
        }

        /// <summary>
        /// Scans the lines already in gridSaidaPagamento, reading column 1 as the form of payment
        /// id and column 5 as its destino. An empty grid always passes. The same form id may not
        /// appear twice. Destino "2", "3" and "4" may each appear only once (the messages name them
        /// as Contas a Receber, Cheques Emitidos and Cheques Recebidos). Other destino values may
        /// repeat under different forms.
        /// </summary>
        private bool validaEntradaPagamento(int IdFormaPagamento, string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    int formaPagamento = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                    string destino = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();
                    if (formaPagamento == IdFormaPagamento)
                    {
                        MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if ((Destino == "4" && destino == "4"))
                    {
                        MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if ((Destino == "3" && destino == "3"))
                    {
                        MessageBox.Show("Forma pagamento Cheques Emitidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if ((Destino == "2" && destino == "2"))
                    {
                        MessageBox.Show("Forma pagamento Contas a Recebersó pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        private void btnConfirmarPagamento_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Expects conn_TRAN to be open and tran begun by the caller. It builds every DAO on that
        /// connection so gravaPagamentos and buscaFormaPagamento work in the same transaction. It
        /// returns false at the first failed line without committing or rolling back tran, and
        /// rethrows exceptions.
        /// </summary>
        private bool geraPagamento()
        {
            bool retorno = true;
            try
            {
                rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                rmNfEntradaPagamentoDAO = new NfEntradaPagamentoDAO(conn_TRAN);
                rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                rmPagamentoDAO = new PagamentoDAO(conn_TRAN);
                // The field BoletoFechado set here is read again by buscaFormaPagamento for every
                // line.
                BoletoFechado = VerificaBoletoFechado(Convert.ToInt32(txtCodigo.Text));

                if (BoletoFechado)
                {
                    // Existing payments of this note, type "E", are removed inside tran before the
                    // grid rows are inserted again.
                    rmContaPagarReceberDAO.ExcluiPagamentos(tran, "E", Convert.ToInt32(txtCodigo.Text), true);
                    if (gridSaidaPagamento.RowCount > 0)
                    {
                        for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                        {
                            decimal Valor = default(decimal);
                            int IdFormaPagamento = 0;
                            // Column 1 holds the form of payment id and column 3 the amount.
                            // validaEntradaPagamento also relies on column 1 holding the form id.
                            IdFormaPagamento = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                            Valor = Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                            retorno = gravaPagamentos(Convert.ToInt32(txtCodigo.Text), IdFormaPagamento, Valor);
                            if (!retorno)
                            {
                                return false;
                            }
                            if (!buscaFormaPagamento(IdFormaPagamento, Valor))
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Não foi Possivel gerar as Faturas porque já existem tiulos quitados desta Nota !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Also reached when BoletoFechado is false, so the warning path still returns
                // true.
                retorno = true;
            }
            catch (Exception ex)
            {
                // Any DAO or conversion error leaves the method as an exception, not as a false
                // result.
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Inserts one NfEntradaPagamento row through rmNfEntradaPagamentoDAO in tran. It either
        /// returns true or throws; the false assignment is followed by a rethrow.
        /// </summary>
        private bool gravaPagamentos(int IdNfEntrada, int IdFormaPagamento, Decimal Valor)
        {
            bool retorno = true;
            try
            {
                // Overwrites the form field rmNfEntradaPagamento that lancamentoEntradaPagamento
                // last filled. Only the note id, form id and value are set on this object.
                rmNfEntradaPagamento = new NfEntradaPagamento();
                rmNfEntradaPagamento.IdNfEntrada = IdNfEntrada;
                rmNfEntradaPagamento.IdFormaPagamento = IdFormaPagamento;
                rmNfEntradaPagamento.Valor = Valor;
                rmNfEntradaPagamentoDAO.InserirRegistro(rmNfEntradaPagamento, tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Loads the form of payment within tran and acts on its destino. An unknown id gives null,
        /// and the method then does nothing and returns true. Each failed requirement shows a
        /// message and returns false.
        /// </summary>
        private bool buscaFormaPagamento(int IdFormaPagamento, Decimal Valor)
        {
            bool retorno = false;
            try
            {
                rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, tran);
                if (rmFormaPagamento != null)
                {
                    // Destino "1" records an account movement dated on txtEmissao. This happens
                    // before the BoletoFechado test, so it runs even on the warning path.
                    if (rmFormaPagamento.destino == "1")
                    {
                        geraContaMovimentacao(Convert.ToDateTime(txtEmissao.Text), Valor, IdFormaPagamento);
                    }
                    if (BoletoFechado)
                    {
                        // Destino "2" needs at least one row in gridFatura before gravaFatura
                        // writes the invoices.
                        if (rmFormaPagamento.destino == "2")
                        {
                            if (gridFatura.RowCount == 0)
                            {
                                MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            gravaFatura();
                        }
                        // Destino "3" needs cheque rows, a bank account, and number, value and due
                        // date filled on every row.
                        if (rmFormaPagamento.destino == "3")
                        {
                            if (gridChequeProprio.RowCount == 0)
                            {
                                MessageBox.Show("Necessário ter cheques para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (txtContaBancaria.Text == "")
                            {
                                MessageBox.Show("Conta Bancária é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            for (int i = 0; i <= gridChequeProprio.Rows.Count - 1; i++)
                            {
                                // Cell values are compared as strings, so an empty string counts
                                // as missing; cells 0, 1 and 2 are number, value and due date per
                                // the messages.
                                if (gridChequeProprio.Rows[i].Cells[0].Value.ToString() == "")
                                {
                                    MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridChequeProprio.Rows[i].Cells[1].Value.ToString() == "")
                                {
                                    MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridChequeProprio.Rows[i].Cells[2].Value.ToString() == "")
                                {
                                    MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            // The typed cheque value must equal TotalChequeProprio. This is a
                            // match between two fields, not with this line's Valor.
                            if (txtValorChequeProprio.Value != TotalChequeProprio())
                            {
                                MessageBox.Show("Valor dos cheques gerados não confere.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            gerarChequeProprio();
                        }
                        // Destino "4" needs third-party cheque rows whose total equals this
                        // payment line's value. Example: a 300.00 line with cheques totalling
                        // 250.00 stops here.
                        if (rmFormaPagamento.destino == "4")
                        {
                            if (gridChequeTerceiro.RowCount == 0)
                            {
                                MessageBox.Show("Necessário ter cheques para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (txtTotalChequeTerceiro.Value != Valor)
                            {
                                MessageBox.Show("Valor digitado diferente do valor dos cheques!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            gerarChequeTerceiros(Convert.ToDateTime(txtEmissao.Text), IdFormaPagamento);
                        }
                    }
                    else
                    {
                        // When called from geraPagamento, BoletoFechado is already true, so this
                        // warning is not reached on that path.
                        MessageBox.Show("Não foi Possivel gerar as Faturas porque já existem tiulos quitados desta Nota !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                retorno = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// txtRestante is always the amount to pay minus the amount paid, for example 1000 - 600 =
        /// 400. lancamentoEntradaPagamento checks this value for being positive.
        /// </summary>
        private void txtTotalPago_TextChanged(object sender, EventArgs e)
        {
            txtRestante.Text = (txtTotalPagar.Value - txtTotalPago.Value).ToString();
        }

        #region Finalizar Nota

        /// <summary>
        /// Deletion checks run in order. The user needs permission "D" on this form. A note with
        /// ctl_nf_saida_id other than "0" is refused as a return note. A note labelled "Fechada" is
        /// refused. Only then is confirmation asked before excluirRegistro.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("D", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja realmente excluir esta nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                excluirRegistro();
            }
        }

        
        private void btnAtualizarFatura_Click_1(object sender, EventArgs e)
        {

        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Each call restyles every row of the grid, not only the one being painted. Column 36
        /// equal to "N" gives a light yellow background with red text. Otherwise column 34 decides:
        /// "S" is black text and anything else blue. The else branch changes only the text colour.
        /// </summary>
        private void gridItensNota_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow row in gridItensNota.Rows)
            {
                if (row.Cells[36].Value.ToString() == "N")
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    if (row.Cells[34].Value.ToString() == "S")
                    {
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Enter on a non-empty item grid runs the double-click handler directly, passing null for
        /// both sender and event args.
        /// </summary>
        private void gridItensNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridItensNota.RowCount > 0)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    gridItensNota_CellDoubleClick(null, null);
                }
            }
        }

        

        private void txtImportada_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtEntrada_Leave(object sender, EventArgs e)
        {
            // "  /  /" is the mask's blank appearance, so an empty date is accepted. Any other
            // text must parse as a date or it is cleared and focus is returned.
            if (txtEntrada.Text != "  /  /")
            {
                if (!UteisForms.IsDate(txtEntrada.Text))
                {
                    MessageBox.Show("Data de entrada é Inválida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtEntrada.Text = "";
                    txtEntrada.Focus();
                }
            }
        }

        private void txtEmissao_Leave(object sender, EventArgs e)
        {
            // Same rule as the entry date: a blank mask passes, and an invalid date is cleared and
            // focus is returned.
            if (txtEmissao.Text != "  /  /")
            {
                if (!UteisForms.IsDate(txtEmissao.Text))
                {
                    MessageBox.Show("Data de Emissão é Inválida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtEmissao.Text = "";
                    txtEmissao.Focus();
                }
            }
        }

        private void txtNaturezaOperacao_TextChanged(object sender, EventArgs e)
        {
            // The lookup runs on every text change. The Leave handler then treats an empty
            // lblNatureza with a non-empty code as not found.
            if (txtNaturezaOperacao.Text != "")
            {
                BuscaNatureza(Convert.ToInt32(txtNaturezaOperacao.Text));
            }
            else
            {
                lblNatureza.Text = "";
            }
        }

        /// <summary>
        /// Uses its own short-lived connection, separate from conn_TRAN. Type "E" matches the tipo
        /// = 'E' filter of CarregaNatureza. On error it shows the message and leaves lblNatureza as
        /// it was.
        /// </summary>
        private void BuscaNatureza(int IdNatureza)
        {
            try
            {
                DB.ConexaoSql conexaoSql = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {
                    NaturezaOperacaoDAO rmNaturezaOperacaoDAO = new NaturezaOperacaoDAO(conn);
                    NaturezaOperacao rmNaturezaOperacao = null;
                    rmNaturezaOperacao = rmNaturezaOperacaoDAO.LocalizarRegistro(IdNatureza, "E");
                    if (rmNaturezaOperacao != null)
                    {
                        lblNatureza.Text = rmNaturezaOperacao.nome_natureza;
                    }
                    else
                    {
                        lblNatureza.Text = "";
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        private void txtNaturezaOperacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and Backspace get through; setting Handled discards every other
            // key.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
        }

        private void txtChaveNfe_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the natureza field: digits, comma and Backspace only.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
        }

        private void txtNaturezaOperacao_Leave(object sender, EventArgs e)
        {
            // Depends on txtNaturezaOperacao_TextChanged having already set lblNatureza for the
            // current text.
            if (lblNatureza.Text == "" && txtNaturezaOperacao.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtNaturezaOperacao.Clear();
                txtNaturezaOperacao.Focus();
            }
        }

        private void txtNaturezaOperacao_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                CarregaNatureza();
            }
        }

        /// <summary>
        /// Opens the F2 search for entry natures. ht maps display captions to result columns, and
        /// the two column formats are appended to al_colunasPesquisa.
        /// </summary>
        private void CarregaNatureza()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("Código", "natureza_operacao_id");
            ht.Add("Nome", "nome_natureza");
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Natureza de Operação";
            formataColunaDataGridPesquisa.TamanhoColuna = "450";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string sql = "SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) WHERE tipo = 'E'  ";

            FORMSPADRAO.FrmPesquisaPadrao formPadrao = new FORMSPADRAO.FrmPesquisaPadrao(
                                                                "FrmNfEntradaDetalhe",
                                                                "detalhe",
                                                                ht,
                                                                txtNaturezaOperacao.Text,
                                                                "Natureza Operacao",
                                                                "natureza",
                                                                 al_colunasPesquisa,
                                                                 sql,
                                                                "Natureza de Operação",
                                                                "nome_natureza",
                                                                0,
                                                                "R",
                                                                "",
                                                                true
                                                            );
            formPadrao.ShowDialog();
            // The chosen code comes back through ConfiguracaoSistema.CodigoSelecionado. Assigning
            // it fires TextChanged, which fills lblNatureza.
            txtNaturezaOperacao.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtNaturezaOperacao.Focus();
        }

        private void txtModelo_Leave_1(object sender, EventArgs e)
        {
            // Relies on txtModelo_TextChanged having set lblModelo. verificaNfEntrada runs
            // afterwards in every case, even just after the field was cleared.
            if (lblModelo.Text == "" && txtModelo.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtModelo.Clear();
                txtModelo.Focus();
            }
            verificaNfEntrada();
        }

        private void txtModelo_TextChanged(object sender, EventArgs e)
        {
            if (txtModelo.Text != "")
            {
                BuscaModelo(txtModelo.Text);
            }
            else
            {
                lblModelo.Text = "";
            }
        }

        /// <summary>
        /// Same short-lived lookup pattern as BuscaNatureza, but matched by model code through
        /// LocalizarRegistroModelo. Errors only show a message.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                DB.ConexaoSql conexaoSql = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {
                    TipoDocumentoFiscalDAO rmTipoDocumentoFiscalDAO = new TipoDocumentoFiscalDAO(conn);
                    TipoDocumentoFiscal rmTipoDocumentoFiscal = null;
                    rmTipoDocumentoFiscal = rmTipoDocumentoFiscalDAO.LocalizarRegistroModelo(Modelo);
                    if (rmTipoDocumentoFiscal != null)
                    {
                        lblModelo.Text = rmTipoDocumentoFiscal.nome_tipo_documento_fiscal;
                    }
                    else
                    {
                        lblModelo.Text = "";
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        private void txtModelo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// F2 search over all fiscal document types. The list has no tipo filter, unlike the
        /// natureza search.
        /// </summary>
        private void CarregaModelo()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("Código", "cod_tipo_documento_fiscal");
            ht.Add("Descrição", "nome_tipo_documento_fiscal");
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "450";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string sql = "SELECT cod_tipo_documento_fiscal ,  nome_tipo_documento_fiscal " +
                            " FROM tipo_documento_fiscal  (NOLOCK)";

            FORMSPADRAO.FrmPesquisaPadrao formPadrao = new FORMSPADRAO.FrmPesquisaPadrao(
                                                                "FrmNfEntradaDetalhe",
                                                                "detalhe",
                                                                ht,
                                                                txtModelo.Text,
                                                                "Modelo",
                                                                "modelo",
                                                                al_colunasPesquisa,
                                                                sql,
                                                                "Modelo",
                                                                "cod_tipo_documento_fiscal",
                                                                0,
                                                                "R",
                                                                "",
                                                                true
                                                            );
            formPadrao.ShowDialog();
            // Assigning the returned code fires txtModelo_TextChanged, which fills lblModelo.
            txtModelo.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtModelo.Focus();
        }

        private void txtTotalNota_Leave(object sender, EventArgs e)
        {
            // The same four models skip the recalculation. Otherwise it runs only for a loaded
            // note whose status label reads "Aberta".
            if (txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "06" || txtModelo.Text == "29")
            {
                return;
            }
            if (txtCodigo.Text != "" && lblSituacaoNota.Text == "Aberta")
            {
                AtualizaValoresNfEntrada();
            }
        }

        /// <summary>
        /// Opens a new connection, stores it and the transaction in the shared conn_TRAN and tran
        /// fields, and commits the status change. Any failure only shows a message.
        /// </summary>
        private void AtualizaStatus(string Status)
        {
            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmEntradaDAO = new NfEntradaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    rmEntradaDAO.AtualizaStatus(Status, Convert.ToInt32(txtCodigo.Text), tran);
                    tran.Commit();
                    // Reassigning txtCodigo through an empty value makes its change handling run
                    // again with the same code, even though the final text is unchanged.
                    String cod = txtCodigo.Text;
                    txtCodigo.Text = "";
                    txtCodigo.Text = cod;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Erro ao atualizar o Valor da NF", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// atualizaNF reads the shared tran, so it must be called only after tran is begun here on
        /// the new conn_TRAN.
        /// </summary>
        private void AtualizaValoresNfEntrada()
        {
            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    atualizaNF(int.Parse(txtCodigo.Text), "A");
                    tran.Commit();
                    String cod = txtCodigo.Text;
                    txtCodigo.Text = "";
                    txtCodigo.Text = cod;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Erro ao atualizar o Valor da NF", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        private void FrmNfEntradaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Notes of models 06, 21, 22 and 29 may always close. For other models, an existing
            // note (code neither empty nor "0") with no item rows blocks closing and calls
            // btnNovo_Click.
            if (txtModelo.Text == "06")
            {
                e.Cancel = false;
                return;
            }
            if (txtModelo.Text == "21")
            {
                e.Cancel = false;
                return;
            }
            if (txtModelo.Text == "22")
            {
                e.Cancel = false;
                return;
            }
            if (txtModelo.Text == "29")
            {
                e.Cancel = false;
                return;
            }
            if (txtCodigo.Text != "")
            {
                if (gridItensNota.RowCount == 0)
                {
                    if (txtCodigo.Text != "0")
                    {
                        MessageBox.Show("Esta nota não possui itens !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnNovo_Click(null, null);
                        e.Cancel = true;
                    }
                }
            }
        }

        private void FrmNfEntradaDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 redoes the payments after confirmation. A closed note first needs the
            // "excluir_nota_entrada_fechada" permission and is reopened with status "A".
            // RefazerNotaServico then acts only for the four service models.
            if (e.KeyCode == Keys.F3)
            {
                if (MessageBox.Show("Deseja realmente rafazer os pagamentos? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (lblSituacaoNota.Text == "Fechada")
                    {
                        if (!UteisForms.Permissoes("D", "excluir_nota_entrada_fechada", ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        AtualizaStatus("A");
                    }
                    RefazerPagamentos();
                    RefazerNotaServico();
                }
            }
            if (e.KeyCode == Keys.F6)
            {
                RepassarItem();
            }
        }

        /// <summary>
        /// Each F6 press flips lblPermitirFecharVenda between empty and "NÃO REPASSAR ÍTEM"; any
        /// other non-empty text also becomes empty.
        /// </summary>
        private void RepassarItem()
        {
            if (lblPermitirFecharVenda.Text == "")
            {
                lblPermitirFecharVenda.Text = "NÃO REPASSAR ÍTEM";
            }
            else
            {
                lblPermitirFecharVenda.Text = "";
            }
        }

        

        /// <summary>
        /// Only for models 06, 21, 22 and 29. In one transaction it removes the service-note data
        /// and the type "E" payments, passing the BoletoFechado result through. It then reloads the
        /// note by reassigning txtCodigo.
        /// </summary>
        private void RefazerNotaServico()
        {
            if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
            {
                try
                {
                    conexaoSQL_TRAN = new DB.ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        NfEntradaDAO rmNfEntradaDAO = new NfEntradaDAO(conn_TRAN);
                        rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                        rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                        rmNfEntradaPagamentoDAO = new NfEntradaPagamentoDAO(conn_TRAN);
                        rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                        rmPagamentoDAO = new PagamentoDAO(conn_TRAN);
                        NfEntrada rmNfEntrada = new NfEntrada();
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                        rmNfEntrada.nf_entrada_id = int.Parse(txtCodigo.Text);
                        rmNfEntradaDAO.ExcluirRegistroNotaServico(rmNfEntrada, tran);
                        BoletoFechado = VerificaBoletoFechado(Convert.ToInt32(txtCodigo.Text));
                        rmContaPagarReceberDAO.ExcluiPagamentos(tran, "E", Convert.ToInt32(txtCodigo.Text), BoletoFechado);
                        tran.Commit();
                        String cod = txtCodigo.Text;
                        txtCodigo.Clear();
                        txtCodigo.Text = cod;
                    }
                    conexaoSQL_TRAN.Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ocorreu um erro ao excluir a Nota Fiscal !\n" + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        private void FrmNfEntradaDetalhe_Load(object sender, EventArgs e)
        {
            // Payment forms, payment conditions and bank accounts are loaded before txtCodigo is
            // assigned.
            carregaFormaPagamento();
            carregaCondicaoPagamento();
            carregaContaBancarias();

            pgNotaEntrada.SelectedTab = tabTotais;
            // The opening form may pass a note code in Tag; a missing Tag becomes an empty string.
            string codigot = this.Tag?.ToString() ?? "";

            if (codigot != "")
            {
                txtCodigo.Text = codigot;
            }
            else
            {
                // With no code passed in, the form starts a new note and clears both lookup
                // labels.
                btnNovo_Click(null, null);
                lblNatureza.Text = "";
                lblModelo.Text = "";
            }
            txtNaturezaOperacao.Focus();
        }

    }
}
