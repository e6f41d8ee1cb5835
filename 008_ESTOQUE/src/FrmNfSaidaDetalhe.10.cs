/*
 * Part of the outbound invoice detail form: event handlers and helpers for invoice generation,
 * keyboard shortcuts, card-payment entries, weight calculation and header locking. Two handlers,
 * collector import and loss invoices, share one sequence: run the form's validations, open a
 * connection into conn_TRAN, bind the shared DAO fields to it, begin the shared tran, save the
 * header and then its items, refresh the header, and commit. SalvarRegistroSaidaParcialItem relies
 * on that same shared rmNfSaidaItensDAO and tran, so a caller must set them up first.
 * ListaVendaCartao is filled one card entry at a time and rebound to gridVendaCartao after each
 * addition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DAO;
using UTEIS;
using ADMINISTRATIVO;
using CUPOM_FISCAL_ECF;
using FORMS.Administrativo.EMAIL.EnviarEmail;
using Newtonsoft.Json;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Copies each item listed in FrmDevolucaoNotaParcial.Lista from the invoice whose id is in
        /// ctl_nf_saida_id into the invoice IdNotaSaida. Tax and cost fields are recomputed along
        /// the way. Lookups use a connection opened here, while inserts go through the shared
        /// rmNfSaidaItensDAO field inside the shared tran, so both must exist before the call. Any
        /// exception is rethrown after ret is set to false, so a caller sees a failure as an
        /// exception and a normal return is always true.
        /// </summary>
        private bool SalvarRegistroSaidaParcialItem()
        {
            bool ret = true;
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    NfSaidaItensDAO itensDAO = new NfSaidaItensDAO(conn);
                    NfSaidaItens pojoItens = new NfSaidaItens();
                    // Item numbers run from 1 in the order of the list, one per inserted item.
                    int sequencia = 1;

                    foreach (var item in FrmDevolucaoNotaParcial.Lista)
                    {
                        int ctl_nf_saida_id = 0;
                        int itemId = 0;

                        // The source invoice id is parsed from the text box on every pass; a
                        // non-numeric value throws FormatException, which the catch rethrows.
                        ctl_nf_saida_id = System.Convert.ToInt32(this.ctl_nf_saida_id.Text);
                        // Each list entry is converted through its string form, so it must hold an
                        // integer item id.
                        itemId = System.Convert.ToInt32(item.ToString());

                        pojoItens = itensDAO.LocalizarRegistroProduto(itemId, ctl_nf_saida_id);

                        nfSaidaItens = new NfSaidaItens();

                        // With ICMS ST present, the CST is forced from the reduction: ST 5.00 with
                        // reduction 20 gives "070", and ST 5.00 with reduction 0 gives "010".
                        // Without ST, the source CST is kept.
                        if (pojoItens.valor_icms_st > 0)
                        {
                            if (pojoItens.reducao_base_caulculo > 0)
                            {
                                nfSaidaItens.cst = "070";
                            }
                            else
                            {
                                nfSaidaItens.cst = "010";
                            }
                        }
                        else
                        {
                            nfSaidaItens.cst = pojoItens.cst;
                        }

                        // The origin, the generated-invoice flag and the link to the new invoice
                        // are fixed; the rest is copied from the source item.
                        nfSaidaItens.orig_N11 = "0";
                        nfSaidaItens.gerou_nota = "N";
                        nfSaidaItens.nf_saida_id = this.IdNotaSaida;
                        nfSaidaItens.produto_id = pojoItens.produto_id;
                        nfSaidaItens.unidademedida_id = pojoItens.unidademedida_id;
                        nfSaidaItens.quantidade = pojoItens.quantidade;
                        nfSaidaItens.preco_venda = pojoItens.preco_venda;
                        // The line total is recomputed as price times quantity instead of being
                        // copied, and is passed through ArredonaDecimal with two places, e.g. 3 ×
                        // 3.335 = 10.005 before rounding.
                        nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(pojoItens.preco_venda * pojoItens.quantidade, 2);
                        nfSaidaItens.valor_frete = pojoItens.valor_frete;
                        nfSaidaItens.valor_ipi = pojoItens.valor_ipi;
                        nfSaidaItens.valor_seguro = pojoItens.valor_seguro;
                        nfSaidaItens.aliquota_icms_debito = pojoItens.aliquota_icms_debito;
                        nfSaidaItens.valor_iss = pojoItens.aliquota_iss;
                        nfSaidaItens.valor_icms_st = pojoItens.valor_icms_st;
                        nfSaidaItens.valor_simples_nacional = pojoItens.valor_simples_nacional;
                        nfSaidaItens.percentual_frete = pojoItens.percentual_frete;
                        nfSaidaItens.percentual_ipi = pojoItens.percentual_ipi;
                        nfSaidaItens.percentual_despesas = pojoItens.percentual_despesas;
                        nfSaidaItens.percentual_seguro = pojoItens.percentual_seguro;
                        nfSaidaItens.percentual_desconto = pojoItens.percentual_desconto;
                        nfSaidaItens.valor_desconto = pojoItens.valor_desconto;
                        nfSaidaItens.valor_despesas = pojoItens.valor_despesas;
                        nfSaidaItens.base_calc_icms = pojoItens.base_calc_icms;
                        nfSaidaItens.valor_icms = pojoItens.valor_icms;
                        nfSaidaItens.percentual_mva = pojoItens.percentual_mva;
                        nfSaidaItens.aliquota_icms_st_credito = pojoItens.aliquota_icms_st_credito;
                        nfSaidaItens.aliquota_icms_st_debito = pojoItens.aliquota_icms_st_debito;
                        nfSaidaItens.aliquota_iss = pojoItens.aliquota_iss;
                        nfSaidaItens.aliquota_simples_nacional = pojoItens.aliquota_simples_nacional;
                        nfSaidaItens.base_calc_icms_st = pojoItens.base_calc_icms_st;
                        nfSaidaItens.aliquota_pis = pojoItens.aliquota_pis;
                        nfSaidaItens.aliquota_cofins = pojoItens.aliquota_cofins;
                        nfSaidaItens.base_cofins = pojoItens.base_cofins;
                        nfSaidaItens.base_pis = pojoItens.base_pis;
                        nfSaidaItens.valor_cofins = pojoItens.valor_cofins;
                        nfSaidaItens.valor_pis = pojoItens.valor_pis;

                        // The CFOP depends on whether the invoice state equals the company state
                        // and on the source item's CST, not the CST chosen above. Same state with
                        // CST "060" gives "1411", otherwise "1202". Another state gives "2411" or
                        // "2202".
                        string cfop = "";
                        if (UteisEmpresa.Estado == txtEstado.Text)
                        {
                            if (pojoItens.cst == "060")
                            {
                                cfop = "1411";
                            }
                            else
                            {
                                cfop = "1202";
                            }
                        }
                        else
                        {
                            if (pojoItens.cst == "060")
                            {
                                cfop = "2411";
                            }
                            else
                            {
                                cfop = "2202";
                            }
                        }
                        if (cfop == "")
                        {
                            MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Every branch above assigns a code, so cfop is never empty when it
                        // reaches this line.
                        nfSaidaItens.cfop = cfop;
                        nfSaidaItens.tipo_pis_cofins_id = pojoItens.tipo_pis_cofins_id;

                        POJOS.TipoPisCofins tipoPisCofins = new TipoPisCofins();
                        // The PIS/COFINS CST comes from the entry side of the looked-up type; if
                        // no type is found, cst_pis_cofins is left unset.
                        tipoPisCofins = UteisForms.BuscaTipoPisCofins(pojoItens.tipo_pis_cofins_id);
                        if (tipoPisCofins != null)
                        {
                            nfSaidaItens.cst_pis_cofins = tipoPisCofins.NomeCstEntrada;
                        }
                        nfSaidaItens.cod_natureza_receita = pojoItens.cod_natureza_receita;
                        nfSaidaItens.reducao_base_caulculo = pojoItens.reducao_base_caulculo;
                        // Stock always moves through the location configured for outbound
                        // invoices, and the item is saved as not consolidating stock.
                        nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        nfSaidaItens.data_validade = null;

                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0;
                        nfSaidaItens.tipo_ipi_id = 0;
                        nfSaidaItens.enquadramento_ipi = 0;
                        nfSaidaItens.valor_custo = pojoItens.valor_custo;
                        nfSaidaItens.preco_custo_fornecedor = pojoItens.preco_custo_fornecedor;

                        nfSaidaItens.custo_final = pojoItens.custo_final;
                        decimal dCustoFinal = 0;
                        // With margin type "1", the stored final cost is reused. Otherwise it is
                        // recalculated from the net unit price: price 10, discount 4, expenses 2,
                        // quantity 2 gives 10 − 2 + 1 = 9. A zero quantity makes the decimal
                        // division throw DivideByZeroException.
                        if (ConfiguracaoSistema.TipoMargemLucro == "1")
                        {
                            dCustoFinal = pojoItens.custo_final;
                        }
                        else
                        {
                            dCustoFinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade), nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                        }

                        // A calculated cost of zero falls back to the source item's stored final
                        // cost.
                        if (dCustoFinal == 0)
                        {
                            nfSaidaItens.custo_final = pojoItens.custo_final;
                        }
                        else
                        {
                            nfSaidaItens.custo_final = dCustoFinal;
                        }

                        nfSaidaItens.numero_item = sequencia;
                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
                        sequencia++;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        

        private void txtVendedor_Leave(object sender, EventArgs e)
        {
            // Leaving the seller field jumps focus straight to the insert-item button.
            this.btnInserirItem.Focus();
        }

        /// <summary>
        /// Builds a model 55 invoice from model "01" documents. Checks run in order: the
        /// substitution nature is rejected, then the electronic-invoice edit check, then the import
        /// check. Any failure stops before generation.
        /// </summary>
        private void gerarNFeDeModelo01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblsubstituicaocupom.Text == "S")
            {
                MessageBox.Show(" A NATUREZA (Substituição de Documentos Fiscais) \nsomente pode ser usada para importar (NFCe/SAT)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            if (!validaImportacao())
            {
                return;
            }
            gerarNotaModelo55("01");

           
        }


        private void txtMarca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the last transporter field saves the transporter; the click handler is
                // called with null sender and args, so it must not use them.
                btnInsereTransportador_Click(null, null);
            }

        }

        private void excluirRegistroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            excluirNfSaidaTransportador();                     
        }

        /// <summary>
        /// Enter on any document-reference field (UF, COO, NF-e key) inserts the reference through
        /// the same click handler with null arguments.
        /// </summary>
        private void txtUfDocRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnInserirDocRef_Click(null, null);
            }
        }

        /// <summary>
        /// The context-menu delete reuses the delete button handler with null arguments.
        /// </summary>
        private void excluirRegistroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            btnExcluirDocRef_Click(null, null);
        }

        private void txtCooDocRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnInserirDocRef_Click(null, null);
            }
        }

        private void txtChaveNfeDocRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnInserirDocRef_Click(null, null);
            }
        }

        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The instance is created only to read its Name for the menu call that opens the XML
            // import screen. This form is then disposed, which runs the Dispose override below.
            FrmNfSaidaImportarXML frmNfSaidaImportarXML = new FrmNfSaidaImportarXML();
            MenuSistema.menuPrincipal("ESTOQUE." + frmNfSaidaImportarXML.Name, "", "RETAGUARDA");
            this.Dispose();
        }

        /// <summary>
        /// The picker switches to an explicit day/month/year display once a value is chosen.
        /// </summary>
        private void ctl_data_emissao_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_emissao.Format = DateTimePickerFormat.Custom;
            ctl_data_emissao.CustomFormat = "dd/MM/yyyy";
        }

        private void ctl_data_saida_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_saida.Format = DateTimePickerFormat.Custom;
            ctl_data_saida.CustomFormat = "dd/MM/yyyy";
        }

        /// <summary>
        /// Reports a grid cell format error with the exception's message; errors without an
        /// exception are ignored.
        /// </summary>
        private void gridFatura_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n"+e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void gridCheque_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n" + e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Duplication needs a loaded invoice id and a Yes answer.
        /// </summary>
        private void duplicarNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ctl_nf_saida_id.Text != "")
            {
                if (MessageBox.Show("Deseja duplicar esta nota " + this.ctl_nf_saida_id.Text + " ? ", "A T E N Ç Ã O !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DuplicarNota();
                    return;
                }
            }
            else
            {
                MessageBox.Show("selecione a nota a ser duplicada !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
               
        /// <summary>
        /// Refuses a zero card value. The DataSource is detached before the new entry is added and
        /// then reattached, so the grid rebinds to the updated List, which does not raise change
        /// notifications. Afterwards the columns are reformatted, the inputs cleared and the first
        /// payment tab shown again.
        /// </summary>
        private void btnSalvarNSU_Click(object sender, EventArgs e)
        {
            if (this.txtValorCartaoCredito.Value == 0)
            {
                MessageBox.Show("Não há valor de Cartão !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.gridVendaCartao.DataSource = null;
            geraVendaCartao();
            this.gridVendaCartao.DataSource = ListaVendaCartao;
            formataVendaCartao();
            limpaDadosVendaCartao();
            FormaPagamento.SelectedTab = this.tabPage1;
        }

        /// <summary>
        /// Builds display settings for the six card-entry columns in grid order and applies them
        /// through UteisForms.formataGrade1. Each entry is a new FormataColunaDataGrid, so the list
        /// holds distinct objects even though the same field is reused. Only "Id Forma Pagamento"
        /// has InvisivelColuna set to "x", while all six set TravarColuna and AlinharColuna to "x".
        /// </summary>
        private void formataVendaCartao()
        {
            System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> listaFormatacao = new System.Collections.Generic.List<FormataColunaDataGrid>();

            listaFormatacao.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Bandeira";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Parcela";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Venda";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NSU";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Forma Pagamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacao.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridVendaCartao, listaFormatacao);
        }

        /// <summary>
        /// Resets the brand, NSU and value after an entry is saved. The zero value also makes
        /// btnSalvarNSU refuse a repeat save until a new amount is typed.
        /// </summary>
        private void limpaDadosVendaCartao()
        {
            txtBandeira.SelectedValue = -1;
            txtNsu.Clear();
            this.txtValorCartaoCredito.Text = "0";
        }

        /// <summary>
        /// Adds one card entry to ListaVendaCartao. A brand must be selected, because the cast
        /// unboxes SelectedValue to int. ctl_forma_pagamento_cartao_id must hold an integer.
        /// </summary>
        private void geraVendaCartao()
        {
            int diasNovaData = 1;
            int colocarDias = 0;

            VendaCartaoTemp vendaCartaoTemp = new VendaCartaoTemp();
            vendaCartaoTemp.IdBandeiraCartao = (int)txtBandeira.SelectedValue;
            // colocarDias is 0 at this point, so the due date is the server's current date.
            vendaCartaoTemp.DataVencimento = UteisForms.DataServidor().AddDays(colocarDias);
            // The installment is the typed card value with two decimals, while ValorVenda records
            // the whole invoice value.
            vendaCartaoTemp.ValorParcela = UteisForms.ArredonaDecimal(this.txtValorCartaoCredito.Value, 2);
            vendaCartaoTemp.ValorVenda = this.ctl_valor_nf.Value;
            vendaCartaoTemp.Nsu = this.txtNsu.Text;
            vendaCartaoTemp.IdFormaPagamento = System.Convert.ToInt32(this.ctl_forma_pagamento_cartao_id.Text);

            ListaVendaCartao.Add(vendaCartaoTemp);

            colocarDias = colocarDias + 30;

        }

        /// <summary>
        /// Does nothing without a loaded invoice. The net weight comes from the DAO and is shown
        /// with three decimals; gross weight is set equal to net. Errors are rethrown unchanged.
        /// </summary>
        private void btnCalcPeso_Click(object sender, EventArgs e)
        {
            if (this.ctl_nf_saida_id.Text == "")
            {
                return;
            }
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(conn);
                    txtLiquido.Text = rmNfSaidaItensDAO.CalcularPesoNota(System.Convert.ToInt32(ctl_nf_saida_id.Text)).ToString("N3");
                    txtBruto.Text = txtLiquido.Text;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// The invoice value becomes editable only when ctl_finNFe is at index 2.
        /// </summary>
        private void btnEditar_Click(object sender, EventArgs e)
        {
            if (this.ctl_finNFe.SelectedIndex == 2)
            {
                this.ctl_valor_nf.Enabled = true;
                this.ctl_valor_nf.Focus();
            }
        }

                
        /// <summary>
        /// Builds a model 55 invoice from model "59" documents. Unlike the model 01 path, it does
        /// not check lblsubstituicaocupom; it rejects nature id "13" after the edit and import
        /// checks.
        /// </summary>
        private void gerarNFeDeSATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            if (!validaImportacao())
            {
                return;
            }
            if (this.ctl_natureza_operacao_id.Text == "13")
            {
                MessageBox.Show("Natureza da Operação inválida p/ esta operação !\nDeverá existir uma natureza p/ Subst. de Doc. Fiscais.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            gerarNotaModelo55("59");
        }

        /// <summary>
        /// Lets only digits and backspace (char 8) be typed into the year/month reference field.
        /// Pasted text does not pass through KeyPress.
        /// </summary>
        private void txtAAMMDocRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void alterarRegistroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set to "N" before LocalizaDocumentosReferenciados runs, so it is already
            // in place when the lookup opens.
            AcaoNfSaidaDocRef = "N";
            LocalizaDocumentosReferenciados();
        }

        private void contextMenuStrip3_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Imports collector data into a new invoice. The error counter is reset first, so the
        /// count shown at the end covers only this run. ValidacoesNota is checked before the
        /// collector dialog opens and again inside the transaction.
        /// </summary>
        private void importarDadosColetorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tErro = 0;
            if (this.lblsubstituicaocupom.Text == "S")
            {
                MessageBox.Show(" A NATUREZA (Substituição de Documentos Fiscais) \nsomente pode ser usada para importar (NFCe/SAT)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            if (!validaImportacao())
            {
                return;
            }
            if (ValidacoesNota())
            {
                ModeloImportado = "01";
                ArrayList resultadoTransf = new ArrayList();
                FrmBaixarDadosColetor frmBaixarDadosColetor = new FrmBaixarDadosColetor(0, "NF_SAIDA");
                frmBaixarDadosColetor.ShowDialog();

                // A null list from the dialog means nothing was returned, and the handler ends
                // without touching the database.
                resultadoTransf = frmBaixarDadosColetor.listaRetorno;

                if (resultadoTransf != null)
                {
                    try
                    {
                        conexaoSQL_TRAN = new DB.ConexaoSql();
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            // The DAOs are stored in shared fields bound to conn_TRAN, so
                            // SalvarRegistro and SalvarRegistroItem write through the same
                            // connection and tran.
                            rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                            rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                            if (ValidacoesNota())
                            {
                                if (SalvarRegistro())
                                {
                                    // The rollback here happens when item saving returns true and
                                    // MensagemErroProdutos is not empty; the message lists the
                                    // product problems before the rollback.
                                    if (SalvarRegistroItem(resultadoTransf) && MensagemErroProdutos != "")
                                    {
                                        MessageBox.Show(MensagemErroProdutos, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);                                    
                                        tran.Rollback();
                                        return;
                                    }

                                }
                                else
                                {
                                    tran.Rollback();
                                    return;
                                }
                                // Clearing the text before assigning IdNota makes the assignment a
                                // real change, so TextChanged fires even if the id is the same.
                                ctl_nf_saida_id.Text = "";
                                ctl_nf_saida_id.Text = IdNota.ToString();

                                // The header refresh runs before Commit, so it is part of the same
                                // transaction.
                                AtualizaCabecalho();

                                tran.Commit();

                                MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ctl_nf_saida_id.Text = "";
                                ctl_nf_saida_id.Text = IdNota.ToString();

                                // Items that failed during import are counted in tErro; when any
                                // exist, the count is shown and the log file is opened.
                                if (tErro > 0)
                                {
                                    MessageBox.Show("Total de erros na importação " + tErro.ToString(), "A T E N Ç Ã O ");
                                    UteisForms.AbreArquivoLog(LogErroImportacaoNotaBalanco);
                                }

                            }
                        }
                    }
                    catch (SqlException es)
                    {
                        MessageBox.Show(es.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
        }

        /// <summary>
        /// Turns the same fourteen header controls off when bloqueia is true and back on when it is
        /// false; the two branches must list the same controls.
        /// </summary>
        private void BloqueiaControlesCabecalho(bool bloqueia)
        {
            if (bloqueia)
            {
                this.ctl_natureza_operacao_id.Enabled = false;
                this.ctl_data_emissao.Enabled = false;
                this.ctl_data_saida.Enabled = false;
                this.ctl_pessoa_id.Enabled = false;
                this.txtPessoa.Enabled = false;
                this.ctl_serie.Enabled = false;
                this.ctl_numero_nota.Enabled = false;
                this.ctl_prevenda_id.Enabled = false;
                this.ctl_finNFe.Enabled = false;
                this.ctl_indFinal.Enabled = false;
                this.ctl_tipo_frete.Enabled = false;
                this.ctl_vendedor_id.Enabled = false;
                this.txtVendedor.Enabled = false;
                this.ctl_operacao_presencial.Enabled = false;
            }
            else
            {
                this.ctl_natureza_operacao_id.Enabled = true;
                this.ctl_data_emissao.Enabled = true;
                this.ctl_data_saida.Enabled = true;
                this.ctl_pessoa_id.Enabled = true;
                this.txtPessoa.Enabled = true;
                this.ctl_serie.Enabled = true;
                this.ctl_numero_nota.Enabled = true;
                this.ctl_prevenda_id.Enabled = true;
                this.ctl_finNFe.Enabled = true;
                this.ctl_indFinal.Enabled = true;
                this.ctl_tipo_frete.Enabled = true;
                this.ctl_vendedor_id.Enabled = true;
                this.txtVendedor.Enabled = true;
                this.ctl_operacao_presencial.Enabled = true;
            }

        }



        /// <summary>
        /// Generates a loss invoice. The nature label must contain "PERDA" or "PERCA" after
        /// upper-casing, so the check ignores case. The usual edit, import and note validations
        /// follow.
        /// </summary>
        private void gerarNFeDePerdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblsubstituicaocupom.Text == "S")
            {
                MessageBox.Show(" A NATUREZA (Substituição de Documentos Fiscais) \nsomente pode ser usada para importar (NFCe/SAT)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!lblNatureza.Text.ToUpper().Contains("PERDA"))
            {
                if (!lblNatureza.Text.ToUpper().Contains("PERCA"))
                {
                    MessageBox.Show(" Selecione A NATUREZA de Perdas !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            if (!validaImportacao())
            {
                return;
            }

            if (ValidacoesNota())
            {
                string vMensagemRetornoNFe = ""; 

                ModeloImportado = "PD";
                // ListaGenerica is cleared before the dialog so that a list left over from an
                // earlier run is not reused. The dialog fills it, and its result text is kept for
                // the header save.
                ConfigRetaguarda.ListaGenerica = null;
                //colocado para poder filtrar apenas a geração de nota de perdas
                FrmNfSaidaGeraNotaPerdas tela = new FrmNfSaidaGeraNotaPerdas();
                tela.ShowDialog();
                vMensagemRetornoNFe = tela.ctl_resultado.Text;

                // A null list means the dialog returned nothing, and an empty list skips the
                // database work.
                if (ConfigRetaguarda.ListaGenerica == null)
                {
                    return;
                }
                if (ConfigRetaguarda.ListaGenerica.Count > 0)
                {
                    try
                    {
                        conexaoSQL_TRAN = new DB.ConexaoSql();
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                            rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                            // This path also binds the referenced-documents DAO to the shared
                            // connection, next to the header, item and audit DAOs.
                            rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                            // The header is saved with model "PD" and the dialog's result text. If
                            // the header or the loss items fail, the whole transaction is rolled
                            // back.
                            if (SalvarRegistroSaida("", "PD", vMensagemRetornoNFe))
                            {
                                if (!SalvarRegistroSaidaItemPerda(ConfigRetaguarda.ListaGenerica))
                                {
                                    tran.Rollback();
                                    return;
                                }
                            }
                            else
                            {
                                tran.Rollback();
                                return;
                            }
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();
                            AtualizaCabecalho();                        

                            tran.Commit();

                            MessageBox.Show("Nota gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();
                            // IdNota is reset after a successful commit, so the next generation
                            // does not carry over this invoice's id.
                            IdNota = 0;
                        }
                    }
                    catch (SqlException es)
                    {
                        MessageBox.Show(es.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }


        }

        /// <summary>
        /// Releases the designer components container when disposing explicitly, then lets the base
        /// form dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
