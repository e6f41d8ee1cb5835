/*
 * Handles saving and adjusting an outbound invoice from this detail form. SalvarRegistroSaida
 * builds the header from the form's controls, saves it through rmNfSaidaDAO and leaves its id in
 * IdNota. SalvarRegistroSaidaItemPerda uses IdNota to attach stock-loss items, each with its own
 * ICMS, PIS and COFINS values. The discount, freight and expense handlers each open a connection
 * in conn_TRAN and rebind the shared DAO fields to it. They then start the shared tran, spread the
 * typed amount over the saved items, refresh the header and commit. The DAO fields and tran are
 * form-level state, so every DAO write here runs inside whichever transaction the form holds at
 * that moment.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using System.Data;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        #region saida perda
        /// <summary>
        /// Turns each ControlePerda entry into an invoice item for note IdNota and prices it at the
        /// product's custo_fornecedor2. Each item is inserted through rmNfSaidaItensDAO under the
        /// form's tran, so the caller must already have set IdNota and opened that transaction.
        /// Returns true when the loop finishes and false only when a product lookup comes back
        /// null.
        /// </summary>
        bool SalvarRegistroSaidaItemPerda(ArrayList listaPerda)
        {
            bool retorno = true;
            try
            {
                using (var sqlConn = new ConexaoSql().Open())
                {
                    var conn = new PreVendaItemDAO(sqlConn);
                    // proximo grows only when an item is actually inserted. For entries with
                    // produto_id 5, 0 and 7, the items are numbered 1 and 2, with no gap.
                    int proximo = 1;
                    decimal alq_cst_icms = 0;
                    foreach (ControlePerda cp in listaPerda)
                    {
                        // Entries with produto_id 0 are skipped entirely, and no message is shown
                        // for them.
                        if (cp.produto_id != 0)
                        {
                            // rmProduto and nfSaidaItens are form fields that are overwritten for
                            // each entry, so after the loop they hold the last product handled.
                            rmProduto = UteisForms.LocalizaDadosProduto(cp.produto_id);
                            nfSaidaItens = new NfSaidaItens();

                            // Every value, rate and base starts at zero, so only the branches
                            // below can give an item a non-zero tax amount.
                            nfSaidaItens.orig_N11 = "0";
                            nfSaidaItens.nf_saida_id = IdNota;
                            nfSaidaItens.produto_id = cp.produto_id;
                            nfSaidaItens.unidademedida_id = rmProduto.unidade_medida_id;
                            nfSaidaItens.quantidade = cp.quantidade;
                            nfSaidaItens.preco_venda = rmProduto.ProdutoCusto.custo_fornecedor2;
                            nfSaidaItens.valor_frete = 0;
                            nfSaidaItens.valor_ipi = 0;
                            nfSaidaItens.valor_seguro = 0;
                            nfSaidaItens.aliquota_icms_debito = 0;
                            nfSaidaItens.valor_iss = 0;
                            nfSaidaItens.valor_icms_st = 0;
                            nfSaidaItens.valor_simples_nacional = 0;
                            nfSaidaItens.percentual_frete = 0;
                            nfSaidaItens.percentual_ipi = 0;
                            nfSaidaItens.percentual_despesas = 0;
                            nfSaidaItens.percentual_seguro = 0;
                            nfSaidaItens.percentual_desconto = 0;
                            nfSaidaItens.valor_desconto = 0;
                            nfSaidaItens.valor_despesas = 0;
                            nfSaidaItens.base_calc_icms = 0;
                            nfSaidaItens.valor_icms = 0;
                            nfSaidaItens.percentual_mva = 0;
                            nfSaidaItens.aliquota_icms_st_credito = 0;
                            nfSaidaItens.aliquota_icms_st_debito = 0;
                            nfSaidaItens.aliquota_iss = 0;
                            nfSaidaItens.aliquota_simples_nacional = 0;
                            nfSaidaItens.base_calc_icms_st = 0;
                            nfSaidaItens.aliquota_pis = 0;
                            nfSaidaItens.aliquota_cofins = 0;
                            nfSaidaItens.base_cofins = 0;
                            nfSaidaItens.base_pis = 0;
                            nfSaidaItens.valor_cofins = 0;
                            nfSaidaItens.valor_pis = 0;
                            nfSaidaItens.gerou_nota = "N";
                            // Every loss item gets this same fixed CFOP string, whatever the
                            // product.
                            string cfop = "5927";
                            string cst_saida = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            nfSaidaItens.cst = cst_saida;
                            nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                            decimal baseCalculo = 0;
                            if (rmProduto == null)
                            {
                                MessageBox.Show("produto não encontrado ! \nProdutoId: " + nfSaidaItens.produto_id, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                            // The ICMS base is computed only when the product's rate is positive;
                            // otherwise base and value both stay 0. Example: quantity 2 at 10.00
                            // with a 20 percent reduction gives base 20 - 4 = 16, and at a rate of
                            // 18 the ICMS is 2.88. Discount and expenses were zeroed above, so the
                            // base here is just quantity times price.
                            alq_cst_icms = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            baseCalculo = 0;
                            if (alq_cst_icms > 0)
                            {
                                baseCalculo = (nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas);
                                if (nfSaidaItens.reducao_base_caulculo > 0)
                                {
                                    baseCalculo -= ((baseCalculo * nfSaidaItens.reducao_base_caulculo) / 100);
                                }
                            }

                            nfSaidaItens.aliquota_icms_debito = alq_cst_icms;
                            nfSaidaItens.base_calc_icms = baseCalculo;
                            nfSaidaItens.valor_icms = (baseCalculo * alq_cst_icms) / 100;

                            // AliquotaCofins, AliquotaPis and cst_saida_pis_cofins are read right
                            // after this call for the product's tipo_piscofins_id.
                            CarredaDadosTipoPisCofins(rmProduto.ProdutoCusto.tipo_piscofins_id);

                            if (AliquotaCofins > 0)
                            {
                                // COFINS and PIS use the gross value, quantity times price, with
                                // no ICMS reduction applied. Each is filled only when its own rate
                                // is positive.
                                nfSaidaItens.base_cofins = nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                                nfSaidaItens.valor_cofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins);
                                nfSaidaItens.aliquota_cofins = AliquotaCofins;
                            }

                            if (AliquotaPis > 0)
                            {
                                nfSaidaItens.base_pis = nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                                nfSaidaItens.valor_pis = UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis);
                                nfSaidaItens.aliquota_pis = AliquotaPis;
                            }

                            // When TipoEmpresa is "2", the ICMS, PIS and COFINS bases, values and
                            // rates just computed are cleared. The CST codes and the reduction
                            // stay on the item.
                            if (ConfiguracaoSistema.TipoEmpresa == "2")
                            {
                                nfSaidaItens.valor_icms = 0;
                                nfSaidaItens.base_calc_icms = 0;
                                nfSaidaItens.base_pis = 0;
                                nfSaidaItens.valor_pis = 0;
                                nfSaidaItens.base_cofins = 0;
                                nfSaidaItens.valor_cofins = 0;
                                nfSaidaItens.aliquota_icms_debito = 0;
                                nfSaidaItens.aliquota_pis = 0;
                                nfSaidaItens.aliquota_cofins = 0;
                            }

                            if (cfop == "")
                            {
                                MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                            // The tax-type id, PIS/COFINS CST and revenue-nature code are copied
                            // from the product cost record. The stock location comes from the
                            // configured outbound location.
                            nfSaidaItens.cfop = cfop;
                            nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                            nfSaidaItens.cst_pis_cofins = cst_saida_pis_cofins;
                            nfSaidaItens.cod_natureza_receita = rmProduto.ProdutoCusto.cod_natureza_receita;
                            nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                            nfSaidaItens.data_validade = null;
                            nfSaidaItens.consolida_estoque = "S"; //identificador se atualiza estoque 
                            nfSaidaItens.quantidade_anterior = 0;

                            // The total is rounded to two places. For example, 3 × 1.2345 = 3.7035
                            // becomes 3.70.
                            nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(cp.quantidade * rmProduto.ProdutoCusto.custo_fornecedor2, 2);
                            nfSaidaItens.tipo_ipi_id = 0;
                            nfSaidaItens.enquadramento_ipi = 0;
                            nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                            nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;
                            decimal custo_final = 0;

                            // With TipoMargemLucro "1", the product's stored custo_final is used.
                            // Otherwise it is recalculated from the net unit price and the item's
                            // rates. That recalculation is skipped when price, cost or quantity is
                            // zero, which also avoids dividing the discount and expenses by a zero
                            // quantity.
                            if (ConfiguracaoSistema.TipoMargemLucro == "1")
                            {
                                custo_final = rmProduto.ProdutoCusto.custo_final;
                            }
                            else
                            {
                                if ((nfSaidaItens.preco_venda == 0) || (nfSaidaItens.valor_custo == 0) || (nfSaidaItens.quantidade == 0))
                                {
                                    custo_final = 0;
                                }
                                else
                                {
                                    custo_final = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id,
                                                                                      nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade),
                                                                                      nfSaidaItens.aliquota_pis,
                                                                                      nfSaidaItens.aliquota_cofins,
                                                                                      nfSaidaItens.aliquota_icms_debito,
                                                                                      nfSaidaItens.valor_custo,
                                                                                      nfSaidaItens.reducao_base_caulculo);
                                }
                            }

                            // A final cost of zero, whether from the zero-value guard or from the
                            // calculation, falls back to the product's custo_liquido.
                            if (custo_final == 0)
                            {
                                nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                            }
                            else
                            {
                                nfSaidaItens.custo_final = custo_final;
                            }

                            nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                            nfSaidaItens.numero_item = proximo;
                            // The insert goes through the form's DAO on tran, not through the
                            // sqlConn opened at the top of this method.
                            rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);

                            proximo++;
                        }
                    }
                }

            }
            catch (Exception ee)
            {
                retorno = false;
                throw ee;
            }
            return retorno;
        }
        #endregion

        #region salvarRegistro
        /// <summary>
        /// Builds a new NfSaida from the controls and saves it. It inserts when ctl_nf_saida_id is
        /// empty and updates the existing row otherwise, in both cases through rmNfSaidaDAO on the
        /// form's tran. IdNota is then set from the header's id for the item-saving step. Origem
        /// "PD" marks the note as not imported, and any other origin marks it as imported.
        /// </summary>
        private bool SalvarRegistroSaida(string Chaves, string Origem, string _Notas)
        {
            bool retorno = true;
            int IdVendedor = 0;
            int IdCliente = 0;
            int IdNatureza = 0;
            string tipo_frete = "";
            string cpf_cnpj = "";

            try
            {
                // Empty id fields become 0. Text that is not numeric makes Convert.ToInt32 throw,
                // and the catch rethrows that exception.
                if (ctl_vendedor_id.Text != "")
                {
                    IdVendedor = Convert.ToInt32(ctl_vendedor_id.Text);
                }

                if (ctl_pessoa_id.Text != "")
                {
                    IdCliente = Convert.ToInt32(ctl_pessoa_id.Text);
                }

                if (ctl_natureza_operacao_id.Text != "")
                {
                    IdNatureza = Convert.ToInt32(ctl_natureza_operacao_id.Text);
                }

                nfSaida = new NfSaida();

                string valor = "";
                // Imported note numbers accumulate. A label of "10, 11" plus _Notas "12" stores
                // "10, 11, 12", while an empty label stores only _Notas.
                if (lbl_lista_notas_importadas.Text != "")
                {
                    valor = lbl_lista_notas_importadas.Text + ", " + _Notas;
                }
                else
                {
                    valor = _Notas;
                }

                nfSaida.lista_notas_importada = valor;
                nfSaida.modelo_importado = Origem;

                nfSaida.vendedor_id = IdVendedor;
                nfSaida.pessoa_id = IdCliente;

                nfSaida.natureza_operacao_id = IdNatureza;
                nfSaida.modelo = ctl_modelo.Text;
                nfSaida.serie = ctl_serie.Text;
                nfSaida.subserie = ctl_subserie.Text;
                // For model "55", the note number comes from retornaNumeroNota inside tran, using
                // company, series, subseries and model. Any other model takes the number typed on
                // the form, which must be numeric.
                if (ctl_modelo.Text == "55")
                {
                    nfSaida.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, ctl_serie.Text, ctl_subserie.Text, ctl_modelo.Text, tran);
                }
                else
                {
                    nfSaida.numero_nota = Convert.ToInt32(ctl_numero_nota.Text);
                }
                // Both dates are parsed from text with Convert.ToDateTime, so a blank or invalid
                // date raises an exception.
                nfSaida.data_saida = Convert.ToDateTime(ctl_data_saida.Text);
                nfSaida.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                nfSaida.observacao = ctl_observacao.Text;
                nfSaida.chavenfe = "";
                // All header totals and taxes are written as zero here; this method never sums the
                // items.
                nfSaida.base_icms = 0;
                nfSaida.base_pis = 0;
                nfSaida.base_cofins = 0;
                nfSaida.base_pis = 0;
                nfSaida.valor_icms = 0;
                nfSaida.valor_icms_st = 0;
                nfSaida.valor_cofins = 0;
                nfSaida.valor_pis = 0;
                nfSaida.valor_iss = 0;
                nfSaida.valor_frete = 0;
                nfSaida.valor_despesas = 0;
                nfSaida.valor_ipi = 0;
                nfSaida.valor_seguro = 0;
                nfSaida.valor_desconto = 0;
                nfSaida.valor_produtos = 0;
                nfSaida.valor_nf = 0;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.status_sefaz = 2;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                // finNFe and indFinal store the combo's selected position as text, so the order of
                // the combo entries decides the stored codes.
                nfSaida.finNFe = ctl_finNFe.SelectedIndex.ToString();
                nfSaida.indFinal = ctl_indFinal.SelectedIndex.ToString();
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                // A checked presence box stores "1" and an unchecked one stores "9".
                if (ctl_operacao_presencial.Checked)
                {
                    nfSaida.indPres = "1";
                }
                else
                {
                    nfSaida.indPres = "9";
                }

                if (Origem == "PD")
                {
                    nfSaida.nf_importada = "N";
                }
                else
                {
                    nfSaida.nf_importada = "S";
                }
                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;
                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;
                nfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                nfSaida.terminal_id = 0;
                // A CPF made of eleven zeros is treated as no document and saved as an empty
                // string.
                if (txtCpfCnpj.Text == "00000000000")
                {
                    cpf_cnpj = "";
                }
                else
                {
                    cpf_cnpj = txtCpfCnpj.Text;
                }

                nfSaida.cpfcnpj = cpf_cnpj;
                // Positions 0, 1 and 2 map to the same digit and position 3 maps to "9". Any other
                // index, such as -1 when nothing is selected, leaves tipo_frete empty.
                if (ctl_tipo_frete.SelectedIndex == 0)
                {
                    tipo_frete = "0";
                }

                if (ctl_tipo_frete.SelectedIndex == 1)
                {
                    tipo_frete = "1";
                }

                if (ctl_tipo_frete.SelectedIndex == 2)
                {
                    tipo_frete = "2";
                }

                if (ctl_tipo_frete.SelectedIndex == 3)
                {
                    tipo_frete = "9";
                }

                nfSaida.tipo_frete = tipo_frete;
                nfSaida.nome_pessoa = txtPessoa.Text;
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_retorno = "";
                nfSaida.xml_envio = "";

                // On insert, IdNota is taken from nfSaida.nf_saida_id after InserirRegistro
                // returns. On update, it is the id parsed from the form.
                if (ctl_nf_saida_id.Text == "")
                {
                    rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
                }
                else
                {
                    nfSaida.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);
                    rmNfSaidaDAO.AtualizarRegistro(nfSaida, tran);
                }
                IdNota = nfSaida.nf_saida_id;
                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }
        #endregion

        #region desconto frete
        private void btnAuditoria_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter starts the discount split, but only for an already saved note that passes
        /// validaEdicaoNotaEletronica. A value of zero is accepted, and confirming it clears the
        /// discounts on every item.
        /// </summary>
        private void ctl_valor_desconto_digitado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_nf_saida_id.Text != "")
                {
                    #region validacoes
                    if (!validaEdicaoNotaEletronica()) { return; }
                    #endregion
                }
                else
                {
                    return;
                }

                if (ctl_valor_desconto_digitado.Value >= 0)
                {
                    if (MessageBox.Show("Deseja ratear o desconto? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RatearDesconto();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a new connection in conn_TRAN and rebinds the item, header and audit DAO fields to
        /// it before starting a ReadCommitted transaction. The item writes, the header refresh and
        /// the audit row then commit together. If an exception escapes, Commit is never reached,
        /// and closing the connection at the end of the using block discards the uncommitted work;
        /// the error is only shown in a message box.
        /// </summary>
        private void RatearDesconto()
        {
            decimal percentual = 0;

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);

                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    #region limpa desconto
                    if (ctl_valor_desconto_digitado.Value == 0)
                    {
                        percentual = 0;
                        if (!AtualizaDesconto(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    #endregion

                    // The percentage comes from calculaRateio using the typed discount and
                    // ctl_valor_produtos, so the form's product total must be current before the
                    // split.
                    if (ctl_valor_desconto_digitado.Value > 0)
                    {
                        percentual = UteisForms.calculaRateio(ctl_valor_desconto_digitado.Value, ctl_valor_produtos.Value);
                        if (!AtualizaDesconto(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }

                    // Setting the id text to empty and back fires TextChanged twice with the same
                    // id, so any handling tied to that control runs again before
                    // AtualizaCabecalho. The same reset is repeated after the commit.
                    string Id = ctl_nf_saida_id.Text;
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    AtualizaCabecalho();//atualiza despesas e valores da nota de saida                
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Saida", "Rateio Desconto : IdNota: " + ctl_nf_saida_id.Text + " Numero: " + ctl_numero_nota.Text + " série : " + ctl_serie.Text, "FrmNfSaidaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
                    tran.Commit();
                    MessageBox.Show("Desconto rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    Id = "";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reads the note's items on a separate connection, outside tran, and sends each
        /// recalculated item to atualizaDesconto, which writes on tran. Each item's discount is
        /// Percentual applied to its rounded quantity × price. val_para_desconto tracks how much of
        /// the typed amount is still unassigned.
        /// </summary>
        private bool AtualizaDesconto(decimal Percentual)
        {
            bool retorno = true;
            try
            {
                decimal val_desconto = 0;
                decimal val_produto = 0;
                decimal val_para_desconto = ctl_valor_desconto_digitado.Value;
                using (var conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rnd = new NfSaidaItensDAO(conn);
                    int contador = 0;

                    // The item list is read without the transaction, so it reflects committed
                    // data, not changes made earlier inside tran.
                    foreach (NfSaidaItens item in rnd.TodosRegistros(Convert.ToInt32(ctl_nf_saida_id.Text), null))
                    {
                        val_produto = UteisForms.ArredonaDecimal(item.quantidade * item.preco_venda, 2);
                        val_desconto = UteisForms.ArredonaDecimal(UteisForms.calculaValor(Percentual, val_produto), 2);
                        val_para_desconto = UteisForms.ArredonaDecimal(val_para_desconto - val_desconto, 2);
                        contador++;
                        decimal dif = 0;

                        // On the item whose position equals the count in lblTotalRegistro, the
                        // remainder is added so the discounts add up to the typed value. Example:
                        // a typed 10.00 whose rounded shares add up to 9.99 gives the last item an
                        // extra 0.01, and a negative remainder is subtracted. If the label count
                        // does not match the number of items read, no remainder is applied.
                        if ((Convert.ToInt32(lblTotalRegistro.Text) == contador) && (val_para_desconto != 0))
                        {
                            dif = val_para_desconto;
                        }

                        NfSaidaItens itens_saida = new NfSaidaItens();
                        itens_saida.valor_desconto = val_desconto + dif;
                        itens_saida.percentual_desconto = Percentual;
                        itens_saida.nf_saida_itens_id = item.nf_saida_itens_id;
                        decimal vPICMS = 0;
                        decimal valor = 0;
                        // ICMS is recalculated only for items that already carry ICMS, from
                        // valor_total minus the new discount plus expenses. Example: 100 - 5 + 0 =
                        // 95, and at 18 percent that is 17.10.
                        if (item.valor_icms > 0)
                        {
                            vPICMS = item.valor_total - itens_saida.valor_desconto + item.valor_despesas;

                            valor = UteisForms.ArredonaDecimal(vPICMS * item.aliquota_icms_debito / 100, 2);

                            itens_saida.base_calc_icms = vPICMS;
                            itens_saida.valor_icms = valor;
                        }

                        // PIS and COFINS are recalculated only for items with a stored COFINS
                        // value. Their base also subtracts the ICMS just computed, which is 0 for
                        // items without ICMS. Example: 95 - 17.10 = 77.90, and at 7.6 percent
                        // COFINS is 5.92.
                        if (item.valor_cofins > 0)
                        {
                            decimal val_total = item.valor_total-itens_saida.valor_desconto-valor+item.valor_despesas;
                            decimal valDescontoCofins;
                            decimal valorCofins;
                            decimal valDescontoPis;
                            decimal valorPis;

                            valDescontoCofins = val_total;
                            valorCofins = UteisForms.ArredonaDecimal((valDescontoCofins * item.aliquota_cofins / 100),2);

                            
                            itens_saida.base_cofins = valDescontoCofins;
                            itens_saida.valor_cofins = valorCofins;

                            valDescontoPis = item.valor_total-itens_saida.valor_desconto- valor+item.valor_despesas;
                            valorPis = UteisForms.ArredonaDecimal(valDescontoCofins * item.aliquota_pis / 100,2);

                            itens_saida.base_pis = valDescontoPis;
                            itens_saida.valor_pis = valorPis;
                        }
                        atualizaDesconto(itens_saida);

                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged and reaches RatearDesconto's handler.
                throw;
            }
            return retorno;

        }

        /// <summary>
        /// Writes one item's discount through the shared rmNfSaidaItensDAO on tran. Both must
        /// already be bound to the same open connection, as RatearDesconto does before calling
        /// AtualizaDesconto.
        /// </summary>
        void atualizaDesconto(NfSaidaItens model)
        {
            try
            {
                rmNfSaidaItensDAO.AtualizarDesconto(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region btn_gnfe
        /// <summary>
        /// Export requires a saved note and a confirmation. Errors are written to the error log
        /// file with the form and action names, then shown to the user.
        /// </summary>
        private void exportarTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (ctl_nf_saida_id.Text == "")
            {
                MessageBox.Show("Necessário ter uma nota para exportação!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            DialogResult dr = MessageBox.Show("Confirma a Exportação da NFe (TXT)? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                try
                {
                    bll.ExportarTxt(Convert.ToInt32(ctl_nf_saida_id.Text));
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "Exportar Txt  ", ex.Message);
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

            }

        }
        #endregion

        #region menu
        private void importarPréVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region imprimir
        /// <summary>
        /// Opens the print form modally for the saved note. Both ids are parsed here, so the
        /// nature-of-operation field must also hold a number.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text == "")
            {
                MessageBox.Show("Necessário existir uma nota para Impressão!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            var frm = new FrmImprimirNfSaida(Convert.ToInt32(ctl_nf_saida_id.Text), Convert.ToInt32(ctl_natureza_operacao_id.Text));
            frm.ShowDialog();


        }
        #endregion        

        #region Calcula Valor Pago
        /// <summary>
        /// The paid amount mirrors the note total's text on every change.
        /// </summary>
        private void ctl_valor_nf_TextChanged(object sender, EventArgs e)
        {
            txtValorPago.Text = ctl_valor_nf.Text;
        }
        #endregion

        #region frete
        /// <summary>
        /// Enter starts the freight split under the same conditions as the discount field: the note
        /// must be saved and must pass the electronic-note edit check.
        /// </summary>
        private void ctl_valor_frete_digitado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_nf_saida_id.Text != "")
                {
                    #region validacoes
                    if (!validaEdicaoNotaEletronica()) { return; }
                    #endregion
                }
                else
                {
                    return;
                }

                if (ctl_valor_frete_digitado.Value >= 0)
                {
                    if (MessageBox.Show("Deseja ratear o Frete? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        RatearFrete();

                    }
                }
            }
        }

        /// <summary>
        /// Uses the same connection, DAO rebinding and transaction pattern as RatearDesconto. Here
        /// the audit row is written before the header refresh, but both are still inside tran and
        /// commit together.
        /// </summary>
        private void RatearFrete()
        {
            decimal percentual = 0;

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);

                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    #region limpar campos
                    if (ctl_valor_frete_digitado.Value == 0)
                    {
                        percentual = 0;
                        if (!AtualizaFrete(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    #endregion

                    if (ctl_valor_frete_digitado.Value > 0)
                    {
                        percentual = UteisForms.calculaRateio(ctl_valor_frete_digitado.Value, ctl_valor_produtos.Value);
                        if (!AtualizaFrete(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }

                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Saida", "Rateio Frete : IdNota: " + ctl_nf_saida_id.Text + " Numero: " + ctl_numero_nota.Text + " série : " + ctl_serie.Text, "FrmNfSaidaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);

                    string Id = ctl_nf_saida_id.Text;
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    AtualizaCabecalho();//atualiza despesas e valores da nota de saida

                    tran.Commit();
                    MessageBox.Show("Frete rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    Id = "";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Each item's freight is Percentual applied to its unrounded quantity × price. Unlike the
        /// discount split, nothing is rounded and no remainder goes to the last item, so the
        /// freight shares may not add up exactly to the typed value. Only valor_frete and
        /// percentual_frete are set, and no tax is recalculated.
        /// </summary>
        private bool AtualizaFrete(decimal Percentual)
        {
            bool retorno = true;
            try
            {

                decimal val_desconto = 0;
                decimal val_produto = 0;

                using (var conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rnd = new NfSaidaItensDAO(conn);
                    foreach (NfSaidaItens item in rnd.TodosRegistros(Convert.ToInt32(ctl_nf_saida_id.Text), null))
                    {
                        val_produto = item.quantidade * item.preco_venda;
                        val_desconto = UteisForms.calculaValor(Percentual, val_produto);

                        NfSaidaItens itens_saida = new NfSaidaItens();
                        itens_saida.valor_frete = val_desconto;
                        itens_saida.percentual_frete = Percentual;
                        itens_saida.nf_saida_itens_id = item.nf_saida_itens_id;
                        atualizaFrete(itens_saida);

                    }
                }
            }
            catch (Exception ex)
            {

                throw;
            }
            return retorno;

        }

        /// <summary>
        /// Writes one item's freight through the shared DAO on tran, which RatearFrete binds before
        /// AtualizaFrete runs.
        /// </summary>
        void atualizaFrete(NfSaidaItens model)
        {
            try
            {
                rmNfSaidaItensDAO.AtualizarFrete(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region controle e habilitacao CFOP

        private void pgNotaSaida_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Forma de Pagamento
        private void FormaPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region despesas
        /// <summary>
        /// Enter starts the expense split under the same conditions as the discount and freight
        /// fields.
        /// </summary>
        private void ctl_valor_despesas_digitado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_nf_saida_id.Text != "")
                {
                    #region validacoes
                    if (!validaEdicaoNotaEletronica()) { return; }
                    #endregion
                }
                else
                {
                    return;
                }
                if (ctl_valor_despesas_digitado.Value >= 0)
                {
                    if (MessageBox.Show("Deseja ratear as Despesas? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        RatearDespesas();

                    }
                }
            }
        }

        /// <summary>
        /// Follows the freight pattern with AtualizaDespesas, on a new connection and a
        /// ReadCommitted transaction. This path does not rebind rmAuditoriaDAO and writes no audit
        /// row.
        /// </summary>
        private void RatearDespesas()
        {
            decimal percentual = 0;

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    #region limpar campos
                    if (ctl_valor_despesas_digitado.Value == 0)
                    {
                        percentual = 0;
                        if (!AtualizaDespesas(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    #endregion

                    if (ctl_valor_despesas_digitado.Value > 0)
                    {
                        // The percentage is computed from the typed expenses and the product total
                        // in the same way as for discount and freight.
                        percentual = UteisForms.calculaRateio(ctl_valor_despesas_digitado.Value, ctl_valor_produtos.Value);
                        if (!AtualizaDespesas(percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }

                    string Id = ctl_nf_saida_id.Text;
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    AtualizaCabecalho();//atualiza despesas e valores da nota de saida

                    tran.Commit();
                    MessageBox.Show("Frete rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = Id;
                    Id = "";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
    }
}
