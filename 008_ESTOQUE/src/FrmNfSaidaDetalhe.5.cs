/*
 * Event handlers and helpers for an outbound invoice detail form, covering reopening a closed note
 * and rebuilding its payments, entering payments with change calculation, deleting a note, and
 * loading a saved note into the controls. Loading is driven by ctl_nf_saida_id: a non-empty value
 * sent to ctl_nf_saida_id_TextChanged runs LocalizarRegistro, and AtualizaStatus forces a reload
 * by clearing and restoring that field. Payment entry keeps txtTotal as the sum already entered,
 * txtRestante as txtTotalPagar minus that sum, and lblTroco as the overpayment, and each
 * TextChanged handler refreshes one of these from the others. Electronic models 55, 65 and 59 are
 * guarded by their status_sefaz code before edits or deletion. A note whose label reads "Fechada"
 * needs the "excluir_nota_saida_fechada" permission before it can be reopened or deleted.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using DAO;
using BLL;
using MaskedNumber;
using DB;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// F6 only ticks txtImportada. F3 reopens the payment entry after a Yes confirmation. It
        /// stops with a warning when a model 55 or 65 note has status_sefaz 100. A "Fechada" note
        /// also needs the delete-closed-note permission and is first set back to status "A" in the
        /// database. Only then are the payment controls cleared.
        /// </summary>
        private void FrmNfSaidaDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                txtImportada.Checked = true;
            }

            if (e.KeyCode == Keys.F3)
            {
                if (MessageBox.Show("Deseja realmente rafazer os Recebimentos? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // This check covers models 55 and 65 only. validaEdicaoNotaEletronica also
                    // covers 59 and the cancelled, unusable and denied codes.
                    if (ctl_modelo.Text == "55" || ctl_modelo.Text == "65")
                    {
                        if (ctl_status_sefaz.Text == "100")
                        {
                            MessageBox.Show("Nota Autorizada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    if (lblSituacaoNota.Text == "Fechada")
                    {
                        if (!UteisForms.Permissoes("D", "excluir_nota_saida_fechada", ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The status is written and the note reloaded before the payments are
                        // cleared. This makes the reload's own payment reset happen first, and
                        // RefazerPagamentos then leaves the entry area empty.
                        AtualizaStatus("A");
                    }
                    RefazerPagamentos();
                }
            }
        }
        /// <summary>
        /// Writes the note's status and its observation, then commits in one ReadCommitted
        /// transaction on a fresh connection that the using block disposes. Any exception ends in a
        /// message box, with the status left as it was in the database. Callers go on regardless,
        /// so F3 still clears the payments even when the update failed.
        /// </summary>
        private void AtualizaStatus(string Status)
        {
            try
            {

                conexaoSQL_TRAN = new ConexaoSql();

                // The connection is kept in the shared conn_TRAN field and also in the local
                // conexao, which the using block closes at the end.
                using (SqlConnection conexao = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    rmNfSaidaDAO.AtualizaStatus(Convert.ToInt32(ctl_nf_saida_id.Text), Status, tran);
                    // AtualizaObservacao runs between the status update and the commit and
                    // receives only the id, not tran.
                    AtualizaObservacao(Convert.ToInt32(ctl_nf_saida_id.Text));
                    tran.Commit();
                    // Setting a TextBox to the text it already holds raises no TextChanged.
                    // Blanking the id first and then restoring it makes
                    // ctl_nf_saida_id_TextChanged fire with a non-empty value and reload the note
                    // through LocalizarRegistro.
                    string codigoNfSaida = ctl_nf_saida_id.Text;

                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = codigoNfSaida;
                }


            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Resets every payment entry control and list: payment lines, card sales, invoices and
        /// cheque fields. It re-enables txtCondicaoPagamento, so payment entry starts over from
        /// nothing. Only the in-memory lists and the grids change here, and nothing is written to
        /// the database.
        /// </summary>
        private void RefazerPagamentos()
        {
            txtTotal.Text = "0";
            gridFatura.DataSource = null;
            txtValorFatura.Text = "0";
            listaFatura.Clear();
            gridSaidaPagamento.DataSource = null;
            listaSaidaPagamento.Clear();
            // SelectedValue -1 matches no item, so the combo boxes end with no selection.
            txtFormaPagamento.SelectedValue = -1;
            txtValorPago.Text = "0";
            gridVendaCartao.DataSource = null;
            ListaVendaCartao.Clear();
            gridFatura.DataSource = null;
            txtValorFatura.Text = "0";
            txtQuantidadeParcelas.Text = "1";
            gridCheque.DataSource = null;
            txtContaBancaria.SelectedValue = -1;
            txtDepartamento.SelectedValue = -1;
            txtValorCheque.Text = "0";
            txtCodEmitente.Clear();
            txtEmitente.Clear();
            txtContaEmitente.Clear();
            txtAgencia.Clear();
            txtBanco.SelectedValue = -1;
            txtQuantidadeCheque.Text = "1";
            // txtValorPago is filled with the whole remaining balance, so pressing Enter pays the
            // rest in one line.
            txtValorPago.Text = txtRestante.Text;
            txtCondicaoPagamento.Enabled = true;

        }
        /// <summary>
        /// Keeps txtRestante equal to txtTotalPagar minus the payments already entered. For
        /// example, a 100.00 note with 60.00 entered leaves 40.00. Nothing happens while the amount
        /// due is zero or less, so the remaining field is not driven negative before a note is
        /// loaded.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalPagar.Value > 0)
            {
                txtRestante.Text = (txtTotalPagar.Value - txtTotal.Value).ToString();
            }

        }
        /// <summary>
        /// On a closed note every key press in the value field shows a warning, not just Enter. On
        /// an open note Enter adds the typed value as a payment line.
        /// </summary>
        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                lancamentoSaidaPagamento();
            }
        }
        /// <summary>
        /// Adds one payment line for the selected form and typed value to listaSaidaPagamento,
        /// rebinds the grid and recomputes the totals. It then leaves txtValorPago holding the new
        /// remaining balance, ready for the next line. The line is skipped when no payment form is
        /// chosen or ValidaSaidaPagamento returns false.
        /// </summary>
        private void lancamentoSaidaPagamento()
        {
            if (txtFormaPagamento.Text == "")
            {
                MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // SetValores is called before ValidaSaidaPagamento and before rmFormaPagamento.destino
            // and .cartao are read below. Moving it after them changes what those reads see.
            SetValores((int)txtFormaPagamento.SelectedValue, txtValorPago.Value);
            if (!(ValidaSaidaPagamento((int)txtFormaPagamento.SelectedValue, rmFormaPagamento.destino)))
                return;
            // The grid is unbound before the new line is added and rebound afterwards. Assigning
            // the same list object again would not make the grid show the added row.
            gridSaidaPagamento.DataSource = null;
            rmNfSaidaPagamento = new NfSaidaPagamento();
            // A new line starts with saida_pagamentos_id 0 and takes the note id from
            // ctl_nf_saida_id, which must hold a number or Convert.ToInt32 throws.
            rmNfSaidaPagamento.saida_pagamentos_id = 0;
            rmNfSaidaPagamento.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);
            rmNfSaidaPagamento.forma_pagamento_id = (int)txtFormaPagamento.SelectedValue;
            rmNfSaidaPagamento.FormaPagamento = txtFormaPagamento.Text;
            rmNfSaidaPagamento.valor = txtValorPago.Value;
            rmNfSaidaPagamento.Destino = rmFormaPagamento.destino;
            rmNfSaidaPagamento.Cartao = rmFormaPagamento.cartao;

            // lblTroco holds (entered + this payment) minus the amount due, as formatted by
            // CalculaTROCO. Only a positive value is stored as change. Paying 50.00 on 40.00
            // remaining stores 10.00, while paying 30.00 gives -10.00 and stores 0.
            if (decimal.Parse(lblTroco.Text) > 0)
                rmNfSaidaPagamento.Troco = Convert.ToDecimal(lblTroco.Text);
            else
                rmNfSaidaPagamento.Troco = 0;
            listaSaidaPagamento.Add(rmNfSaidaPagamento);
            gridSaidaPagamento.DataSource = listaSaidaPagamento;
            formataNfSaidaPagamento();

            txtTotal.Text = "0";
            txtTotal.Text = TotalSaidaPagamento().ToString();
            limpaDados();
            txtValorPago.Text = txtRestante.Text;
        }
        /// <summary>
        /// Builds the column layout for the payment grid and hands it to UteisForms.formataGrade1.
        /// The list has 11 descriptors in order: Código, Id., Forma de Pagamento, Valor, Troco, Id.
        /// Nf, Destino, Cartão, Caixa Turnos, IdFormaNFe and codigo_adm_mfe_sat. Only "Forma de
        /// Pagamento" and "Valor" have an empty InvisivelColuna flag; the rest carry "x". The
        /// shared list is cleared first, so repeated calls after each added line do not pile up
        /// descriptors.
        /// </summary>
        private void formataNfSaidaPagamento()
        {
            al_colunasNfEntradaPagamento.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Troco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cartão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Caixa Turnos";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdFormaNFe";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "codigo_adm_mfe_sat";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaPagamento.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridSaidaPagamento, al_colunasNfEntradaPagamento);
        }
        private void btnImportaPrevendaOrcamento_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the product detail screen through MenuSistema.menuPrincipal for the item row under
        /// the cursor, passing the name from cell 2. A FrmProdutoDetalhe instance is created only
        /// to supply its Name for the "ESTOQUE." menu key. An empty item grid does nothing.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridItensNota.RowCount > 0)
            {
                string legado = gridItensNota.CurrentRow.Cells[6].Value.ToString();
                string nome = gridItensNota.CurrentRow.Cells[2].Value.ToString();


                Form form = null;
                form = new FrmProdutoDetalhe();
                MenuSistema.menuPrincipal("ESTOQUE." + form.Name, nome ?? "", "RETAGUARDA");
            }
        }
        /// <summary>
        /// Blocks edits to electronic notes of model 55, 65 or 59 when status_sefaz is 100
        /// (authorized), 101 (cancelled), 3 (unusable) or one of 110, 205, 301, 302 and 303
        /// (denied). Each case shows its own warning and returns false. Any other model, or any
        /// other status such as an empty one, returns true.
        /// </summary>
        private bool validaEdicaoNotaEletronica()
        {
            if (ctl_modelo.Text == "55" || ctl_modelo.Text == "65" || ctl_modelo.Text == "59")
            {
                if (ctl_status_sefaz.Text == "100")
                {
                    MessageBox.Show("Nota Autorizada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (ctl_status_sefaz.Text == "101")
                {
                    MessageBox.Show("Nota Cancelada !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (ctl_status_sefaz.Text == "3")
                {
                    MessageBox.Show("Nota Inutilizada (Excluída) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (ctl_status_sefaz.Text == "110" || ctl_status_sefaz.Text == "205" || ctl_status_sefaz.Text == "301" || ctl_status_sefaz.Text == "302" || ctl_status_sefaz.Text == "303")
                {
                    MessageBox.Show("Nota Denegada !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Needs a selected person: an empty id or "0" shows a warning and returns false.
        /// </summary>
        private bool validaImportacao()
        {
            if (ctl_pessoa_id.Text == "" || ctl_pessoa_id.Text == "0")
            {
                MessageBox.Show("Informe uma Pessoa Válida !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;

        }
        /// <summary>
        /// Deletes the loaded note through bll.cancelarNota after the electronic-status check, the
        /// closed-note permission check and a Yes confirmation. With an empty id nothing is asked
        /// or done. On a true result btnNovo_Click clears the form.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validaEdicaoNotaEletronica())
                    return;
                if (lblSituacaoNota.Text == "Fechada")
                {
                    if (!UteisForms.Permissoes("D", "excluir_nota_saida_fechada", ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (ctl_nf_saida_id.Text != "" && MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_id.Text + " ? ",
                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    NfSaida rmNfSaida = new NfSaida();
                    // Convert.ToInt32 throws on an empty or non-numeric number or id, and the
                    // outer catch shows the message in that case.
                    rmNfSaida.numero_nota = Convert.ToInt32(ctl_numero_nota.Text);
                    rmNfSaida.serie = ctl_serie.Text;
                    rmNfSaida.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);
                    rmNfSaida.nome_pessoa = txtPessoa.Text;
                    // In the PDV module the current login is also copied to IdLoginPreVendaTemp
                    // before the cancellation runs.
                    if (ConfigFrenteCaixa.Modulo == "PDV")
                        ConfigFrenteCaixa.IdLoginPreVendaTemp = ConfigRetaguarda.IdLogin;
                    if (bll.cancelarNota(Convert.ToInt32(ctl_nf_saida_id.Text), ConfigRetaguarda.IdLogin, rmNfSaida, Name, true, 3, lbl_lista_notas_importadas.Text, ModeloImportado, "", "", ConfigFrenteCaixa.Modulo))
                    {
                        btnNovo_Click(null, null);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Any non-empty id, typed or set by code, triggers a full reload, including the
        /// blank-then-restore step in AtualizaStatus. Clearing the field does not reload anything.
        /// </summary>
        private void ctl_nf_saida_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "")
            {
                LocalizarRegistro();

            }
        }
        /// <summary>
        /// Loads the note whose id is in ctl_nf_saida_id into the whole form. It clears the text
        /// boxes and payment area, fetches the note with bll.LocalizarRegistro, and fills the
        /// header fields, items, transporter, referenced documents, payments, invoices, cards and
        /// cheques. When no note is found, the header caption and the id are blanked. Invoice/card
        /// and cheque loading have their own try blocks, so a failure there is logged and shown
        /// while the rest of the load continues.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The id's Tag is "0" while loading and set back to "" only when the outer try
            // finishes. If an exception is caught, Tag stays "0".
            ctl_nf_saida_id.Tag = "0";
            lbl_lista_notas_importadas.Text = "";
            try
            {
                // The id is copied before limparTextBoxes runs, so the lookup still gets the value
                // the user entered.
                string id = ctl_nf_saida_id.Text;
                ctl_nf_saida_id.Enabled = false;
                NfSaida rmNfSaida = null;
                UteisForms.limparTextBoxes(this);
                RefazerPagamentos();
                rmNfSaida = bll.LocalizarRegistro(id);
                if (rmNfSaida != null)
                {
                    BloqueiaControlesCabecalho(true);
                    carregaNfSaidaItens(int.Parse(ctl_nf_saida_id.Text));
                    // An empty indFinal selects index 0. Otherwise the stored code is used
                    // directly as the list index, for example "1" selects index 1.
                    if (rmNfSaida.indFinal == "")
                        ctl_indFinal.SelectedIndex = 0;
                    else
                        ctl_indFinal.SelectedIndex = Convert.ToInt32(rmNfSaida.indFinal);
                    if (rmNfSaida.data_saida.ToString().Trim() != "")
                        ctl_data_saida.Text = rmNfSaida.data_saida.ToString();
                    if (rmNfSaida.data_emissao.ToString().Trim() != "")
                        ctl_data_emissao.Text = rmNfSaida.data_emissao.ToString();
                    if (rmNfSaida.ipi_naoincluso_baseicms == "S")
                        ctl_ipi_naoincluso_baseicms.Checked = true;
                    if (rmNfSaida.frete_naoincluso_baseicms == "S")
                        ctl_frete_naoincluso_baseicms.Checked = true;
                    if (rmNfSaida.despesa_naoincluso_baseicms == "S")
                        ctl_despesa_naoincluso_baseicms.Checked = true;
                    if (rmNfSaida.seguro_naoincluso_baseicms == "S")
                        ctl_seguro_naoincluso_baseicms.Checked = true;
                    // tipo_frete codes "0", "1" and "2" map to the same list index, and "9" maps
                    // to index 3. Any other code leaves the previous selection in place.
                    if (rmNfSaida.tipo_frete == "9")
                        ctl_tipo_frete.SelectedIndex = 3;
                    if (rmNfSaida.tipo_frete == "0")
                        ctl_tipo_frete.SelectedIndex = 0;
                    if (rmNfSaida.tipo_frete == "1")
                        ctl_tipo_frete.SelectedIndex = 1;
                    if (rmNfSaida.indPres == "1")
                        ctl_operacao_presencial.Checked = true;
                    else
                        ctl_operacao_presencial.Checked = false;
                    if (rmNfSaida.tipo_frete == "2")
                        ctl_tipo_frete.SelectedIndex = 2;
                    // ModeloImportado is kept in a field because btnExcluir_Click passes it to
                    // cancelarNota together with lbl_lista_notas_importadas.
                    ModeloImportado = rmNfSaida.modelo_importado;
                    ctl_valor_fcp_st.Text = rmNfSaida.valor_fcp_st.ToString();
                    ctl_serie.Text = rmNfSaida.serie;
                    ctl_subserie.Text = rmNfSaida.subserie;
                    lbl_status_nf_saida.Text = rmNfSaida.status_nf_saida;
                    ctl_numero_nota.Text = rmNfSaida.numero_nota.ToString();
                    ctl_pessoa_id.Text = rmNfSaida.pessoa_id.ToString();
                    txtPessoa.Text = rmNfSaida.Pessoa;
                    txtEstado.Text = rmNfSaida.Estado;
                    ctl_prevenda_id.Text = rmNfSaida.pre_venda_id.ToString();
                    ctl_natureza_operacao_id.Text = rmNfSaida.natureza_operacao_id.ToString();
                    ctl_modelo.Text = rmNfSaida.modelo;
                    ctl_valor_frete.Text = rmNfSaida.valor_frete.ToString();
                    ctl_valor_ipi.Text = rmNfSaida.valor_ipi.ToString();
                    ctl_valor_despesas.Text = rmNfSaida.valor_despesas.ToString();
                    ctl_valor_seguro.Text = rmNfSaida.valor_seguro.ToString();
                    ctl_valor_icms.Text = rmNfSaida.valor_icms.ToString();
                    ctl_valor_icms_st.Text = rmNfSaida.valor_icms_st.ToString();
                    ctl_valor_iss.Text = rmNfSaida.valor_iss.ToString();
                    ctl_valor_cofins.Text = rmNfSaida.valor_cofins.ToString();
                    ctl_valor_pis.Text = rmNfSaida.valor_pis.ToString();
                    ctl_valor_iss.Text = rmNfSaida.valor_iss.ToString();
                    ctl_valor_produtos.Text = rmNfSaida.valor_produtos.ToString();
                    ctl_valor_nf.Text = rmNfSaida.valor_nf.ToString();
                    // txtTotalPagar takes the note total, which enables the remaining-balance and
                    // change calculations in the TextChanged handlers.
                    txtTotalPagar.Text = rmNfSaida.valor_nf.ToString();
                    ctl_base_icms.Text = rmNfSaida.base_icms.ToString();
                    ctl_base_icms_st.Text = rmNfSaida.base_icms_st.ToString();
                    ctl_base_pis.Text = rmNfSaida.base_pis.ToString();
                    ctl_base_cofins.Text = rmNfSaida.base_cofins.ToString();
                    lbl_status_nf_saida.Text = rmNfSaida.status_nf_saida;
                    ctl_chavenfe.Text = rmNfSaida.chavenfe;
                    ctl_observacao.Text = rmNfSaida.observacao;
                    ctl_valor_desconto.Text = rmNfSaida.valor_desconto.ToString();
                    ctl_valor_desconto_digitado.Text = rmNfSaida.valor_desconto_digitado.ToString();
                    ctl_valor_frete_digitado.Text = rmNfSaida.valor_frete_digitado.ToString();
                    ctl_valor_seguro_digitado.Text = rmNfSaida.valor_seguro_digitado.ToString();
                    ctl_valor_despesas_digitado.Text = rmNfSaida.valor_despesas_digitado.ToString();
                    ctl_valor_fcp.Text = rmNfSaida.valor_fcp.ToString();
                    ctl_FCPUFDest.Text = rmNfSaida.FCPUFDest.ToString();
                    ctl_ICMSUFDest.Text = rmNfSaida.ICMSUFDest.ToString();
                    ctl_vendedor_id.Text = rmNfSaida.vendedor_id.ToString();
                    ctl_ICMSUFRemet.Text = rmNfSaida.ICMSUFRemet.ToString();
                    lbl_lista_notas_importadas.Text = rmNfSaida.lista_notas_importada;

                    carregaDadosNfSaidaTransportador(int.Parse(ctl_nf_saida_id.Text));
                    carregaDadosDocRef(int.Parse(ctl_nf_saida_id.Text));
                    if (rmNfSaida.nf_importada == "S")
                        txtImportada.Checked = true;
                    else
                        txtImportada.Checked = false;
                    // Only status "A" shows as "Aberta" in red. Every other status, including
                    // empty, shows "Fechada" in blue, and that label is what the permission checks
                    // elsewhere compare against.
                    if (rmNfSaida.status_nf_saida == "A")
                    {
                        lblSituacaoNota.Text = "Aberta";
                        lblSituacaoNota.ForeColor = System.Drawing.Color.Red;

                    }
                    else
                    {
                        lblSituacaoNota.Text = "Fechada";
                        lblSituacaoNota.ForeColor = System.Drawing.Color.Blue;
                    }
                    // An empty finNFe selects index 1. A stored code is used as the index, so "2"
                    // selects index 2.
                    if (rmNfSaida.finNFe == "")
                        ctl_finNFe.SelectedIndex = Convert.ToInt32(1);
                    else
                        ctl_finNFe.SelectedIndex = Convert.ToInt32(rmNfSaida.finNFe);
                    carregaNfSaidaPagamento(rmNfSaida.nf_saida_id);
                    try
                    {
                        // Invoices and cheques are requested with "S", or with "E_S" when the
                        // operation nature id is exactly "2".
                        string gerar = "S";
                        if (ctl_natureza_operacao_id.Text == "2")
                            gerar = "E_S";
                        ArrayList listaFatura = bll.CarregaFatura(rmNfSaida.nf_saida_id, gerar);
                        // A grid is bound and formatted only when its list has entries, and an
                        // empty result leaves it at the null source set by RefazerPagamentos.
                        if (listaFatura.Count > 0)
                        {
                            gridFatura.DataSource = listaFatura;
                            formataFaturaNova();
                        }
                        ArrayList listaCartao = bll.CarregaCartao(rmNfSaida.nf_saida_id);
                        if (listaCartao.Count > 0)
                        {
                            gridVendaCartao.DataSource = listaCartao;
                            formataVendaCartao();
                        }
                    }
                    catch (Exception Ex)
                    {
                        UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "LocalizarRegistro", Ex.Message);
                        MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    try
                    {
                        string gerar = "S";
                        if (ctl_natureza_operacao_id.Text == "2")
                            gerar = "E_S";
                        ArrayList listaCheque = bll.CarregaCheque(rmNfSaida.nf_saida_id, gerar);
                        if (listaCheque.Count > 0)
                        {
                            gridCheque.DataSource = listaCheque;
                            formataChequeProprio();
                        }
                    }
                    catch (Exception Ex)
                    {
                        UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "listaCheque", Ex.Message);
                        MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    // Sets the status text color: codes 3 and 101 in red, 100 in blue, all others
                    // in black. The code itself is always shown.
                    if (rmNfSaida.status_sefaz == 3 || rmNfSaida.status_sefaz == 101)
                    {
                        ctl_status_sefaz.ForeColor = System.Drawing.Color.Red;
                        ctl_status_sefaz.Text = rmNfSaida.status_sefaz.ToString();
                    }
                    else if (rmNfSaida.status_sefaz == 100)
                    {
                        ctl_status_sefaz.ForeColor = System.Drawing.Color.Blue;
                        ctl_status_sefaz.Text = rmNfSaida.status_sefaz.ToString();
                    }
                    else
                    {
                        ctl_status_sefaz.ForeColor = System.Drawing.Color.Black;
                        ctl_status_sefaz.Text = rmNfSaida.status_sefaz.ToString();
                    }
                    // ctl_modelo_Leave is called directly with null arguments so the controls that
                    // depend on the model update as if the field had been left.
                    ctl_modelo_Leave(null, null);

                    totalRegistros();
                    // For a note that came from a pre-sale, SetValores is replayed for every saved
                    // payment row. Cells 1 and 3 are read as form id and value, matching the "Id."
                    // and "Valor" positions in formataNfSaidaPagamento.
                    if (rmNfSaida.pre_venda_id != 0 && gridSaidaPagamento.RowCount > 0)
                    {
                        for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                        {
                            decimal valorTotal = 0;
                            int FormaPagamento = 0;
                            FormaPagamento = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                            valorTotal = Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                            SetValores(FormaPagamento, valorTotal);
                        }
                    }  
                }
                else
                {
                    // Blanking the id here does not reload anything, because the TextChanged
                    // handler ignores an empty value.
                    gbCabecalho.Text = "";
                    ctl_nf_saida_id.Text = "";
                }
                ctl_nf_saida_id.Tag = "";
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "LocalizarRegistro", Ex.Message);
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Shows the number of rows in the item grid.
        /// </summary>
        private void totalRegistros()
        {
            lblTotalRegistro.Text = gridItensNota.RowCount.ToString();
        }
        /// <summary>
        /// Allows only digits, comma and backspace (character 8). All other keys are swallowed by
        /// setting Handled. The same filter is used for the person, series and subseries fields.
        /// </summary>
        private void ctl_nf_saida_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// F2 always opens the person search. Enter opens it only when no person id has been set
        /// yet.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_pessoa_id.Text == "")
                    carregaPesquisaPessoa();
            }
        }
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// A non-empty person id is resolved with BuscaPessoa using the "tipo_cliente" type.
        /// Clearing the id blanks the name.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text, "tipo_cliente");
            }
            else
            {
                txtPessoa.Text = "";
            }
        }
        private void ctl_serie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        private void ctl_subserie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Unlike the other numeric fields, the note number takes no comma: only digits and
        /// backspace are allowed.
        /// </summary>
        private void ctl_numero_nota_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Leaving the number, series or subseries field each calls verificaNfSaida, so the check
        /// runs whichever of the three was edited last.
        /// </summary>
        private void ctl_numero_nota_Leave(object sender, EventArgs e)
        {
            verificaNfSaida();
        }
        private void ctl_serie_Leave(object sender, EventArgs e)
        {
            verificaNfSaida();
        }

        private void ctl_subserie_Leave(object sender, EventArgs e)
        {
            verificaNfSaida();
        }
        /// <summary>
        /// Change is recalculated on every edit of the paid value, but only once a note total above
        /// zero is present.
        /// </summary>
        private void txtValorPago_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalPagar.Value > 0)
            {
                CalculaTROCO();
            }

        }
        /// <summary>
        /// Change equals (payments already entered + value being typed) minus the note total,
        /// formatted with two decimals and a group separator. For example, 60.00 entered plus 50.00
        /// typed against 100.00 gives "10.00", while 30.00 typed gives "-10.00".
        /// lancamentoSaidaPagamento parses this label back and keeps only positive values.
        /// </summary>
        private void CalculaTROCO()
        {
            decimal ToTalPagar;
            ToTalPagar = 0;

            ToTalPagar = txtTotalPagar.Value;
            decimal soma;
            soma = txtTotal.Value + txtValorPago.Value;
            decimal Metade;
            Metade = 0;
            Metade = soma - ToTalPagar;
            lblTroco.Text = Metade.ToString("###,##0.00");
        }
        /// <summary>
        /// F2 in the operation nature field opens the nature lookup through CarregaNatureza.
        /// </summary>
        private void ctl_natureza_operacao_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaNatureza();
            }
        }
    }
}
