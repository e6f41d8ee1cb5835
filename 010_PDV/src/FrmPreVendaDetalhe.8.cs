/*
 * Validates, closes, reloads and deletes pre-sales on the pre-sale detail form, and handles item
 * entry by barcode. btnSalvar_Click checks that the pre-sale is not blocked, has no invoice yet,
 * has items and a customer, and that its payment rows match the total and the fatura and cheque
 * grids. It then closes the sale through FechaVenda or FechaVendaSemNf, depending on the static
 * ConfigFrenteCaixa.permitir_emissao_nota_pre_venda flag. Any change to ctl_pre_venda_id's text
 * runs LocalizarRegistro, which clears the grids and their backing lists and reloads the header,
 * items, payments, faturas and cheques. Several methods blank that text box and restore it only to
 * force this reload. Deleting a record and closing an empty pre-sale both check the "Pré-Venda -
 * Excluir" permission, with a login dialog as fallback, before calling the business layer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using AutoUpdaterDotNET;
using ACBrLib.Core.CTe;
using ACBrLib.Core.DFe;
using ACBrLib.Core.MDFe;
using ACBrLib.Core.NFe;
using ACBrLib.Core.NFSe;
using ACBrLib.Core.SPED.EFDFiscal;
using BLL;
using CRESCEVENDAS;
using DAO;
using DB;
using ESTOQUE;
using FORMS;
using FORMSNFCE;
using FORMSPADRAO;

using MaskedNumber;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Each failed check shows a message and returns before the sale is closed. AtualizaModelo
        /// runs ahead of the payment checks, so the selected document model is stored even when a
        /// later check stops the save.
        /// </summary>
        private void btnSalvar_Click(System.Object sender, System.EventArgs e)
        {

            // A blocked flag of "1" in the static Informativo state stops the save before any
            // other check.
            if ((POJOS.Informativo.bloqueado == "1"))
            {
                System.Windows.Forms.MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }


            // The empty-text test comes first, so Convert.ToInt32 is reached only when the box has
            // text. Any positive invoice id means a document already exists for this pre-sale.
            if (ctl_nf_saida_id.Text != "" && System.Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                System.Windows.Forms.MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            //valida venda sem itens
            if ((gridPreVendaItem.RowCount == 0))
            {
                System.Windows.Forms.MessageBox.Show("Pré-Venda sem itens !.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }


            // These are summed from the payment grid and compared below against
            // ctl_total_pre_venda.Value.
            decimal totalDinheiro = 0;
            decimal totalTroco = 0;
            decimal totalDesconto = 0;

            // The number is kept here because the closing steps below blank and reset
            // ctl_pre_venda_id. It is put back before printing.
            string numeroPreVenda = ctl_pre_venda_id.Text;
            // Shared front-desk state is reset and filled with the typed customer name before
            // ValidacaoCliente runs.
            POJOS.ConfigFrenteCaixa.CpfCnpj = "";
            POJOS.ConfigFrenteCaixa.Cliente = txtPessoa.Text;
            if (!(ValidacaoCliente()))
            {
                return;
            }

            if (ctl_pessoa_id.Text == "")
            {
                MessageBox.Show("Favor informar o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The model stays 0 when no fiscal document type is selected. Otherwise SelectedValue
            // is unboxed as an int.
            int modelo = 0;
            if (ctl_tipo_documento_fiscal_id.Text != "")
            {
                modelo = (int) ctl_tipo_documento_fiscal_id.SelectedValue;
            }

            AtualizaModelo(System.Convert.ToInt32(ctl_pre_venda_id.Text), modelo, null);

            // The first pass adds up the paid amounts and change from every payment row. A null
            // cell in either column makes ToString throw.
            if (gridPreVendaPagamento.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridPreVendaPagamento.Rows)
                {
                    var valor = row.Cells["valor"].Value;
                    var troco = row.Cells["troco"].Value;
                    var PercentualDesconto = row.Cells["PercentualDesconto"].Value;

                    totalDinheiro += Convert.ToDecimal(valor.ToString());
                    totalTroco += Convert.ToDecimal(troco.ToString());
                    Convert.ToDecimal(PercentualDesconto.ToString());
                }



                // The second pass checks rows whose destino is "2" against the fatura grid and
                // rows whose destino is "4" against the cheque grid.
                foreach (DataGridViewRow row in gridPreVendaPagamento.Rows)
                {
                    var destino = row.Cells["destino"].Value;
                    var valor = row.Cells["valor"].Value;

                    // The row's value must equal the fatura total exactly. For example, a 150.00
                    // payment passes with faturas of 100.00 and 50.00, but fails with 100.00 and
                    // 49.99, and the fatura tab is then brought to front.
                    if (destino.ToString() == "2")
                    {
                        if (gridFatura.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabFatura;
                            return;
                        }

                        decimal totalFatura = 0;
                        foreach (var row2 in gridFatura.Rows)
                        {
                            var rowfat = (DataGridViewRow) row2;
                            var valorFat = rowfat.Cells["valor"].Value;
                            totalFatura += Convert.ToDecimal(valorFat.ToString());
                        }
                        if (Convert.ToDecimal(valor.ToString()) != totalFatura)
                        {
                            MessageBox.Show("Total das Faturas está diferente do Valor informado na Forma de Pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabFatura;
                            return;
                        }
                    }

                    // Every cheque row needs a number, a value and a due date. The cheque total
                    // may not exceed the pre-sale total.
                    if (destino.ToString() == "4")
                    {
                        if (gridCheque.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter Cheques para Recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabChequeProrio;
                            return;
                        }

                        decimal totalCheque = 0;

                        // Cells 8, 9 and 7 are the number, value and due-date columns checked
                        // below. The loop stops at the first empty one.
                        for (int i = 0; (i
                                    <= (gridCheque.Rows.Count - 1)); i++)
                        {
                            if (gridCheque.Rows[i].Cells[8].Value.ToString() == "")
                            {
                                System.Windows.Forms.MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }

                            if (gridCheque.Rows[i].Cells[9].Value.ToString() == "")
                            {
                                System.Windows.Forms.MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }

                            if (gridCheque.Rows[i].Cells[7].Value.ToString() == "")
                            {
                                System.Windows.Forms.MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }

                            // Cell 9 was just checked to be non-empty. A non-numeric value still
                            // throws here.
                            totalCheque += Convert.ToDecimal(gridCheque.Rows[i].Cells[9].Value.ToString());
                        }
                        
                        // Only an upper bound applies. Cheques that total less than the pre-sale
                        // pass this check.
                        if(ctl_total_pre_venda.Value < totalCheque)
                        {
                            MessageBox.Show("Total dos Cheques não podem ser Superior ao Total da Pre-Venda.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabChequeProrio;
                            return;
                        }
                    }
                }


                // A difference of up to 0.01 in either direction is accepted. For example, total
                // 100.00 with 120.00 paid and 20.00 change gives 0 and passes, while 100.02 paid
                // with no change gives -0.02 and is rejected.
                double decresc = 0;
                if (totalDinheiro - totalTroco - totalDesconto != ctl_total_pre_venda.Value)
                {
                    decresc = Convert.ToDouble((ctl_total_pre_venda.Value - (totalDinheiro - totalTroco - totalDesconto)));
                    if (decresc > 0.01 || decresc < -0.01)
                    {
                        MessageBox.Show("Total da nota diferente do total de pagamento!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // When internal note generation is on and issuing from the pre-sale is off, a payment
            // is required. totalDinheiro is 0 when the grid has no rows.
            if ((ConfiguracaoSistema.GeraNotaInterno == "S") && (ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "N"))
            {
                if ((totalDinheiro == 0m))
                {
                    MessageBox.Show("Favor informar a Forma de Pagamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Dados.SelectedTab = tabFormaPagamento;
                    ctl_forma_pagamento_id.Focus();
                    return;
                }

                // Only a shortfall above 0.01 is rejected here. For example, total 100.00 against
                // 99.98 paid gives 0.02 and fails, while 100.05 paid gives -0.05 and passes this
                // check.
                if (totalDinheiro - totalTroco - totalDesconto != ctl_total_pre_venda.Value)
                {
                    if (Convert.ToDouble((ctl_total_pre_venda.Value - (totalDinheiro - totalTroco - totalDesconto))) > 0.01)
                    {
                        MessageBox.Show("Total da nota diferente do total de pagamento!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // Issuing a document from the pre-sale needs an open cash movement and an open shift,
            // both read from static ConfigFrenteCaixa ids.
            if (ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "S")
            {
                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
                {
                    MessageBox.Show("Movimento Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
                {
                    MessageBox.Show("Turno Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A false result means the pre-sale can no longer be closed here, so the form is
                // reloaded to show its current state.
                if (LocalizarPreVenda(System.Convert.ToInt32(ctl_pre_venda_id.Text)) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Esta Pré-Venda já foi finalizada em outro terminal !", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    // Blanking and restoring the text fires TextChanged twice. The second firing
                    // makes LocalizarRegistro reload this pre-sale.
                    string xt = "";
                    xt = ctl_pre_venda_id.Text;
                    ctl_pre_venda_id.Text = "";
                    ctl_pre_venda_id.Text = xt;
                    return;
                }

                // Both ids are known to be non-zero at this point, because the zero cases returned
                // above.
                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0)
                {
                    if (ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        if (!(verificaOperadorCaixa()))
                        {
                            return;
                        }
                    }

                    // If the Caixa permission check is false, FechaVenda is skipped and execution
                    // goes on to the steps below.
                    if ((UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Caixa", "PDV")) && (ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "S"))
                    {
                        if ((ctl_tipo_documento_fiscal_id.Text == ""))
                        {
                            MessageBox.Show("Modelo NF é campo obrigatório|", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        
                        if (!(UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Gerar Nota", "PDV")))
                        {
                            return;
                        }

                     // FechaVenda returning false stops the save and leaves the form as it is.
                     if (!(FechaVenda()))
                            return;
                    }
                }
            }

            // When issuing from the pre-sale is off, the sale is closed without a fiscal document
            // and the form is reloaded from the database.
            if ((ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "N"))
            {
                if (!(FechaVendaSemNf()))
                {
                    return;
                }

                // This is the same blank-and-restore reload used by AtualizaIdPreVenda.
                string xt = "";
                xt = ctl_pre_venda_id.Text;
                ctl_pre_venda_id.Text = "";
                ctl_pre_venda_id.Text = xt;
            }

            // After closing, if internal note generation is on, the amount to pay must equal the
            // paid total. Any difference returns and skips the clearing steps.
            if ((gridPreVendaPagamento.RowCount > 0))
            {
                if ((ConfiguracaoSistema.GeraNotaInterno == "S"))
                {
                    if ((((txtTotalPagar.Value - txtTotal.Value)) != 0))
                    {
                        MessageBox.Show("Necessário refazer o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // The saved number is put back so button1_Click_1 works on this pre-sale. Each
            // assignment to the id text also runs LocalizarRegistro.
            if (POJOS.ConfiguracaoSistema.ImprimirPreVendaFechar == "S")
            {
                ctl_pre_venda_id.Text = numeroPreVenda;
                button1_Click_1(null, null);
                ctl_pre_venda_id.Text = "";
            }
            // The emission date comes from the server clock, not the local machine.
            ctl_data_emissao.Text = UteisForms.DataServidor().ToString();
            Dados.SelectedTab = tabDadosPreVenda;

            // The items and sale data are cleared, and btnNovo_Click prepares the form for the
            // next pre-sale.
            limpaDadosItens();
            LimpaDadosVenda();
            btnNovo_Click(null, null);
        }

        /// <summary>
        /// Every text change reloads the form, including programmatic ones, and an empty string
        /// counts as a change.
        /// </summary>
        private void ctl_pre_venda_id_TextChanged(System.Object sender, System.EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// While loading, Tag is "0". It becomes "" only when the load finishes without an
        /// exception.
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_pre_venda_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes clears the form's text boxes.
                string ConsultarRegistro = ctl_pre_venda_id.Text;

                // The grids are detached before their backing lists are cleared and refilled by
                // the loaders below.
                gridPreVendaPagamento.DataSource = null;
                gridFatura.DataSource = null;
                gridCheque.DataSource = null;
                
                listaCheque.Clear();
                listaFatura.Clear();
                listaPreVendaPagamento.Clear();

                PreVenda objeto = null;
                UteisForms.limparTextBoxes(this);

                txtDesconto.Checked = true;
                // The default stock location is applied only when none is selected, so an existing
                // choice survives a reload.
                if (txtLocalEstoque.SelectedIndex == -1)
                {
                    txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                }

                ctl_entrega.SelectedIndex = 0;
                ctl_vendedor_id.Enabled = true;
                txtVendedor.Enabled = true;
                // A null result means no pre-sale was found for the id, and the item and payment
                // grids are then emptied.
                objeto = bll.LocalizarRegistro(ConsultarRegistro);

                if (((objeto != null)))
                {
                    // int.Parse throws on non-numeric text, and the catch below shows that
                    // message.
                    carregaPreVendaItens(int.Parse(ctl_pre_venda_id.Text));
                    CarregaPreVendaPagamento(int.Parse(ctl_pre_venda_id.Text));
                    CarregaPreVendaFaturas(int.Parse(ctl_pre_venda_id.Text));

                    ctl_data_emissao.Text = objeto.data_emissao.ToString();
                    ctl_pessoa_id.Text = objeto.pessoa_id.ToString();
                    txtPessoa.Text = objeto.nome_cliente;
                    ctl_romaneio_id.Text = objeto.romaneio_id.ToString();
                    if ((objeto.operacao_presencial == "S"))
                    {
                        ctl_operacao_presencial.Checked = true;
                    }
                    else
                    {
                        ctl_operacao_presencial.Checked = false;
                    }

                    // The delivery field is stored as text. It is used as a list index when it is
                    // an integer, and index 0 is used otherwise.
                    if (UteisForms.IsInteiro(objeto.entrega_domicilio))
                    {
                        ctl_entrega_domicilio.SelectedIndex = System.Convert.ToInt32(objeto.entrega_domicilio);
                    }
                    else
                    {
                        ctl_entrega_domicilio.SelectedIndex = 0;
                    }

                    ctl_vendedor_id.Text = objeto.vendedor_id.ToString();
                    ctl_observacao.Text = objeto.observacao;
                    ctl_entrega_logradouro.Text = objeto.entrega_logradouro;
                    ctl_entrega_numero.Text = objeto.entrega_numero;
                    ctl_entrega_referencia.Text = objeto.entrega_referencia;
                    ctl_entrega_complemento.Text = objeto.entrega_complemento;
                    ctl_entrega_bairro.Text = objeto.entrega_bairro;
                    ctl_entrega_cep.Text = objeto.entrega_cep;

                    string cid = objeto.Cidade;
                    txtEstado.Text = objeto.Estado;
                    // The city list is loaded only when the record has a city.
                    if (cid != "")
                    {
                        carregaCidade(cid, 1);

                    }

                    ctl_entrega_codibge.Text = objeto.entrega_codibge;
                    ctl_entrega_telefone.Text = objeto.entrega_telefone;
                    ctl_entrega_email.Text = objeto.entrega_email;

                    ctl_peso.Text = objeto.peso.ToString();
                    ctl_subtotal.Text = objeto.subtotal.ToString();
                    ctl_descontos.Text = objeto.descontos.ToString();
                    ctl_acrescimos.Text = objeto.acrescimos.ToString();
                    ctl_total_pre_venda.Text = objeto.total_pre_venda.ToString();

                    txtTotalPagar.Text = objeto.total_pre_venda.ToString();
                    // the remaining balance follows the loaded total (txtTotal keeps its text when no payment is loaded)
                    CalculaRestante();

                    // Status "A" shows as Aberta in red. Any other status shows as Fechada in
                    // blue.
                    if ((objeto.status_pre_venda == "A"))
                    {
                        lblSituacaoPreVenda.Text = "Aberta";
                        lblSituacaoPreVenda.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblSituacaoPreVenda.Text = "Fechada";
                        lblSituacaoPreVenda.ForeColor = Color.Blue;
                    }

                    // The invoice id is shown read-only. btnSalvar_Click and btnExcluir_Click
                    // refuse to act when it is positive.
                    ctl_nf_saida_id.Text = objeto.nf_saida_id.ToString();
                    ctl_nf_saida_id.Enabled = false;

                    ctl_codigo_pre_venda.Text = objeto.codigo_pre_venda;
                    ctl_tipo_venda_id.SelectedValue = objeto.tipo_venda_id;

                    // When the pre-sale has no stored payments, RefazerPagamentos rebuilds them.
                    if (gridPreVendaPagamento.RowCount == 0)
                    {
                        RefazerPagamentos();
                    }
                    ctl_tipo_documento_fiscal_id.SelectedValue = objeto.tipo_documento_fiscal_id;
                    ctl_natureza_operacao.SelectedValue = objeto.natureza_operacao_id;
                    // With seller passwords required, the loaded seller cannot be changed on the
                    // form.
                    if (POJOS.ConfiguracaoSistema.solicitar_senha_vendedor == "S")
                    {
                        ctl_vendedor_id.Enabled = false;
                        txtVendedor.Enabled = false;
                    }
                }
                else

                {
                    gridPreVendaItem.DataSource = null;
                    gridPreVendaPagamento.DataSource = null;
                }


                ctl_pre_venda_id.Tag = "";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The query returns every fatura row of the pre-sale, with the emitter's name from a left
        /// join, ordered by tipo. The id is an int, so only digits enter the SQL.
        /// </summary>
        private void CarregaPreVendaFaturas(int IdPreVenda)
        {
            string sql = " SELECT a.pre_venda_fatura_id , a.pre_venda_id , a.tipo , a.pessoa_id , a.plano_conta_id , " +
                        "        a.centro_receita_id , a.tipo_documento_id , a.data_vencimento , a.numero_documento , " +
                        "        a.valor , a.conta_bancaria_id , a.agencia , a.banco_id , a.emitente_id , " +
                        "        a.conta_emitente , a.departamento_id, p.nome_pessoa as nome_emitente  " +
                        " FROM pre_venda_fatura(NOLOCK) a " +
                        " left JOIN pessoa (nolock) p on a.emitente_id = p.pessoa_id " +
                        " WHERE pre_venda_id = " + IdPreVenda.ToString() +
                        " ORDER BY tipo ";

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlCon = conexaoSql.Open())
                {
                    PreVendaFaturaDAO dao = new PreVendaFaturaDAO(sqlCon);
                    List<POJOS.PreVendaFatura> lista = new List<POJOS.PreVendaFatura>(dao.TodosRegistros_SQL(sql));

                    // Each row is copied into a new object. Type "CR" goes to the fatura list,
                    // "CHR" goes to the cheque list, and other types are ignored.
                    foreach (var item in lista)
                    {
                        if (item.tipo == "CR")
                        {
                            POJOS.PreVendaFatura fatura = new POJOS.PreVendaFatura();
                            fatura.pre_venda_fatura_id = item.pre_venda_fatura_id;
                            fatura.pre_venda_id = item.pre_venda_id;
                            fatura.tipo = item.tipo;
                            fatura.pessoa_id = item.pessoa_id;
                            fatura.plano_conta_id = item.plano_conta_id;
                            fatura.centro_receita_id = item.centro_receita_id;
                            fatura.tipo_documento_id = item.tipo_documento_id;
                            fatura.data_vencimento = item.data_vencimento;
                            fatura.numero_documento = item.numero_documento;
                            fatura.valor = item.valor;
                            fatura.conta_bancaria_id = item.conta_bancaria_id;
                            fatura.agencia = item.agencia;
                            fatura.banco_id = item.banco_id;
                            fatura.emitente_id = item.emitente_id;
                            fatura.conta_emitente = item.conta_emitente;
                            fatura.departamento_id = item.departamento_id;
                            fatura.nome_emitente = item.nome_emitente;
                            listaFatura.Add(fatura);
                        }
                        if (item.tipo == "CHR")
                        {
                            POJOS.PreVendaFatura cheque = new POJOS.PreVendaFatura();
                            cheque.pre_venda_fatura_id = item.pre_venda_fatura_id;
                            cheque.pre_venda_id = item.pre_venda_id;
                            cheque.tipo = item.tipo;
                            cheque.pessoa_id = item.pessoa_id;
                            cheque.plano_conta_id = item.plano_conta_id;
                            cheque.centro_receita_id = item.centro_receita_id;
                            cheque.tipo_documento_id = item.tipo_documento_id;
                            cheque.data_vencimento = item.data_vencimento;
                            cheque.numero_documento = item.numero_documento;
                            cheque.valor = item.valor;
                            cheque.conta_bancaria_id = item.conta_bancaria_id;
                            cheque.agencia = item.agencia;
                            cheque.banco_id = item.banco_id;
                            cheque.emitente_id = item.emitente_id;
                            cheque.conta_emitente = item.conta_emitente;
                            cheque.departamento_id = item.departamento_id;
                            cheque.nome_emitente = item.nome_emitente;
                            listaCheque.Add(cheque);
                        }
                    }

                    // A grid is bound only when its list has rows. LocalizarRegistro detached both
                    // grids first, so an empty list leaves its grid unbound.
                    if (listaFatura.Count > 0)
                    {
                        gridFatura.DataSource = listaFatura;
                        formataFaturaNova();
                    }
                    if (listaCheque.Count > 0)
                    {
                        gridCheque.DataSource = listaCheque;
                        formataCheque();
                    }
                }
                // Close is called on the helper after the using block has disposed the connection
                // it returned.
                conexaoSql.Close();
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack, is shown.
                MessageBox.Show(ex.ToString());
              }
        }
        /// <summary>
        /// The list field is replaced with the business layer's result, and the grid is bound to it
        /// only when it has rows. txtTotal is set from TotalPreVendaPagamento in that case only.
        /// </summary>
        private void CarregaPreVendaPagamento(int IdPreVenda)
        {
            try
            {
                listaPreVendaPagamento = bll.CarregaPreVendaPagamento(IdPreVenda);

                if ((listaPreVendaPagamento.Count > 0))
                {
                    gridPreVendaPagamento.DataSource = listaPreVendaPagamento;
                    formataPreVendaPagamento();
                    txtTotal.Text = TotalPreVendaPagamento().ToString();
                }



            }
            catch (System.Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaNfSaidaPagamento", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK ,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blanking and restoring the id fires TextChanged twice, so LocalizarRegistro reloads the
        /// current pre-sale from the database.
        /// </summary>
        private void AtualizaIdPreVenda()
        {
            string xt = ctl_pre_venda_id.Text;
            ctl_pre_venda_id.Text = "";
            ctl_pre_venda_id.Text = xt;
        }

        /// <summary>
        /// The reload runs first, so the invoice check below sees the stored invoice id rather than
        /// what the form last showed.
        /// </summary>
        private void btnExcluir_Click(System.Object sender, System.EventArgs e)
        {
            AtualizaIdPreVenda();

            if (ctl_nf_saida_id.Text != "" && System.Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                System.Windows.Forms.MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }


            // Deletion goes ahead only when there is an id and EstornarReserva, given the item
            // grid, returns true.
            if ((ctl_pre_venda_id.Text != "" && bll.EstornarReserva(gridPreVendaItem)))
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// Deletion needs a Yes answer and the "Pré-Venda - Excluir" permission. When the current
        /// front-desk login lacks that permission, FrmLogin asks for another login. A blank login
        /// id cancels, and that login must also hold the permission.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão da PRÉ-VENDA " + ctl_pre_venda_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int idLogin = POJOS.ConfigRetaguarda.IdLogin;
                    int idUsuario = POJOS.ConfigRetaguarda.IdUsuario;

                    if (!(UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Excluir", "PDV")))
                    {
                        FORMSPADRAO.FrmLogin frm1 = new FORMSPADRAO.FrmLogin();
                        frm1.ShowDialog();

                        if (frm1.txtIdLogin.Text == "")
                        {
                            return;
                        }

                        // The user id from the dialog replaces the back-office user passed to
                        // ExcluirRegistro. usuario_alteracao_id below still takes
                        // ConfigRetaguarda.IdUsuario.
                        idLogin = System.Convert.ToInt32(frm1.txtIdLogin.Text);
                        idUsuario = System.Convert.ToInt32(frm1.txtIdPessoa.Text);

                        if (!(UteisForms.VerificarPermissao(idLogin, "Pré-Venda - Excluir", "PDV")))
                        {
                            return;
                        }
                    }

                    PreVenda objeto = new PreVenda();

                    objeto.pre_venda_id = System.Convert.ToInt32(ctl_pre_venda_id.Text);
                    objeto.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    if ((bll.ExcluirRegistro(objeto, this.Name, idUsuario)))
                    {
                        // On success, the form is cleared, the item grid is reloaded with id -1,
                        // and btnNovo_Click starts a new pre-sale.
                        UteisForms.limparTextBoxes(this);
                        carregaPreVendaItens(-1);
                        btnNovo_Click(null, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the stored payments of the current pre-sale through the business layer. Errors,
        /// including a non-numeric id, are shown and not rethrown.
        /// </summary>
        private void excluirPagamentos()
        {
            try
            {
                PreVendaPagamento objeto = new PreVendaPagamento();
                objeto.pre_venda_id = System.Convert.ToInt32(ctl_pre_venda_id.Text);
                bll.ExcluirPagamentos(objeto, this.Name);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_pre_venda_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, commas and backspace (character 8) reach the id box.
            if (!(System.Char.IsDigit(e.KeyChar) | e.KeyChar == ',' | e.KeyChar == 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When customer editing is locked and lblTotalRegistro shows more than zero, every key is
        /// blocked, backspace included. Otherwise only digits and backspace pass.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (POJOS.ConfiguracaoSistema.bloquear_edicao_cliente == "S")
            {
                if (System.Convert.ToInt32(lblTotalRegistro.Text) > 0)
                {
                    e.Handled = true;
                }
            }
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits and backspace reach the seller id box.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
         
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// VerificaCodigoBalanca runs before the product search when the barcode box loses focus.
        /// </summary>
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            VerificaCodigoBalanca();
            PesquisaEan();
        }

        /// <summary>
        /// A leading "#" searches by internal code with every "#" removed. A leading "@" leaves the
        /// box untouched. Any other entry is left-padded with zeros to 14 digits, so "7891234"
        /// becomes "00000007891234". A result of "-1" means no product was found.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {
                try
                {
                    string retorno = "";
                    if ((ctl_ean.Text.Substring(0, 1) == "#"))
                    {
                        retorno = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("#", ""), "CODINTERNO").ToString();
                    }
                    else if ((ctl_ean.Text.Substring(0, 1) == "@"))
                    {
                        return;
                    }
                    else
                    {
                        ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                        retorno = UteisForms.RetornaProdutoId(ctl_ean.Text.PadLeft(14, '0')).ToString();
                    }

                    ctl_produto_id.Text = "";

                    // After the id is assigned, an empty product name is treated as an
                    // unregistered product, and the boxes are cleared.
                    if ((retorno != "-1"))
                    {
                        ctl_ean.Text = "";
                        ctl_produto_id.Text = retorno;
                        if ((txtProduto.Text == ""))
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                        }
                    }
                    else
                    {
                        if ((txtProduto.Text == ""))
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // An empty barcode also clears the product id.
                ctl_produto_id.Text = "";
            }
        }
        
        /// <summary>
        /// Only a pre-sale with an id other than "0" and no items triggers the question. Yes, with
        /// the permission granted, deletes the header and lets the form close. No cancels the
        /// close. If the login is abandoned or the permission is refused, the method returns
        /// without setting Cancel and skips Dispose. The form is disposed whenever closing is not
        /// cancelled.
        /// </summary>
        private void FrmPreVendaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((ctl_pre_venda_id.Text != "" && gridPreVendaItem.RowCount == 0))
            {
                if ((ctl_pre_venda_id.Text != "0"))
                {
                    if (MessageBox.Show("Foram excluídos todos os ítens , Confirma a Exclusão do cabeçalho da nota? ", "Lorbemex Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        int idLogin = POJOS.ConfigRetaguarda.IdLogin;
                        int idUsuario = POJOS.ConfigRetaguarda.IdUsuario;

                        if (!(UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Excluir", "PDV")))
                        {
                            FORMSPADRAO.FrmLogin frm1 = new FORMSPADRAO.FrmLogin();
                            frm1.ShowDialog();

                            if (frm1.txtIdLogin.Text == "")
                            {
                                return;
                            }
                            idLogin = System.Convert.ToInt32(frm1.txtIdLogin.Text);
                            // The dialog's person id is converted, and a non-numeric value throws
                            // here.
                            System.Convert.ToInt32(frm1.txtIdPessoa.Text);

                            if (!(UteisForms.VerificarPermissao(idLogin, "Pré-Venda - Excluir", "PDV")))
                            {
                                return;
                            }
                        }

                        PreVenda objeto = new PreVenda();

                        objeto.pre_venda_id = System.Convert.ToInt32(ctl_pre_venda_id.Text);


                        // If this returns false, Cancel keeps its incoming value.
                        if ((bll.ExcluirRegistroCabecalhoSemItens(objeto, this.Name)))
                        {
                            e.Cancel = false;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                e.Cancel = false;
            }

            if (!e.Cancel)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Focus returns to the barcode box, so the next item can be scanned after the note is
        /// typed.
        /// </summary>
        private void ctl_observacao_Leave(object sender, EventArgs e)
        {
            ctl_ean.Focus();
        }
        
        /// <summary>
        /// The Delete key on the item grid removes the item through ExcluirItem.
        /// </summary>
        private void gridPreVendaItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ExcluirItem();
            }
        }
    }
}
