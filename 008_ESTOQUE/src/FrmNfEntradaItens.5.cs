/*
 * Drives part of the incoming-invoice item screen. It loads a saved item by code into the form,
 * recomputes tax, cost and price fields as the user edits them, and validates and saves the item
 * when Enter is pressed in the suggested sale price. Values pass between handlers through the
 * form's own controls: a leave handler writes a value field, and later steps such as
 * calculaCredito, calculaDebito and custoLiquido read it back. So the order in which handlers run
 * decides what is shown. The loader also fills form fields (the *_ant flags, QuantidadeAnterior,
 * ConsolidaEstoque, MarcacaoPreco, PrecoVendaAtual) that later steps read. Some lookups open their
 * own connection, and RegistroM105 reuses the form's transaction connection.
 */
namespace ESTOQUE
{
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using DAO;
    using POJOS;
    using ConexaoSql = DB.ConexaoSql;
    using UteisEmpresa = UTEIS.UteisEmpresa;
    using UteisForms = UTEIS.UteisForms;

    public partial class FrmNfEntradaItens : Form
    {
        /// <summary>
        /// Loads the item whose id is typed in txtCodigo and copies every stored field into the
        /// form. A non-numeric code returns without touching the form, an empty code clears it, and
        /// an unknown id unlocks product and reference entry. Any exception, from the connection,
        /// the lookup or the conversions, is shown in a message box and leaves the fields as far as
        /// they were filled.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtCodigo.Text))
            {
                // Partial input such as "12a" is ignored here rather than clearing the fields, so
                // the last loaded item stays on screen.
                if (!UteisForms.IsNumeric(this.txtCodigo.Text))
                {
                    return;
                }

                try
                {
                    // The connection is opened per lookup and disposed when the block ends, even
                    // if filling the fields throws.
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        NfEntradaItensDAO dao = new NfEntradaItensDAO(conn);
                        POJOS.NfEntradaItens nfEntradaItens = null;

                        // The fields are cleared before the lookup, so a code with no record
                        // leaves a blank form instead of the previous item's values.
                        limpaDatas();

                        if ((nfEntradaItens =
                            dao.LocalizarRegistro(int.Parse(this.txtCodigo.Text))) != null)
                        {

                            // An item whose stock is already consolidated cannot have its stock
                            // location changed.
                            if (nfEntradaItens.consolida_estoque == "S")
                            {
                                txtLocalEstoque.Enabled = false;
                            }


                            this.txtQtdeUnitaria.Text = nfEntradaItens.quantidade_unitaria.ToString();
                            this.txtQuantidade.Text = nfEntradaItens.quantidade.ToString();
                            this.txtPrecoCusto.Text = nfEntradaItens.preco_custo_fornecedor.ToString();
                            this.ctl_base_fcp.Text = nfEntradaItens.base_FCP.ToString();
                            this.ctl_base_fcp_st.Text = nfEntradaItens.base_FCP_ST.ToString();
                            this.ctl_valor_fcp.Text = nfEntradaItens.valor_FCP.ToString();
                            this.ctl_valor_fcp_st.Text = nfEntradaItens.valor_FCP_ST.ToString();
                            this.ctl_aliquota_fcp.Text = nfEntradaItens.aliquota_FCP.ToString();
                            this.ctl_aliquota_fcp_st.Text = nfEntradaItens.aliquota_FCP_ST.ToString();
                            this.ctl_valor_icms_desonerado.Text = nfEntradaItens.valor_icms_desonerado.ToString();
                            this.ctl_aliquota_icms_estornado.Text = this.nfEntradaItens.aliquota_icms_estornado.ToString();
                            this.ctl_valor_icms_estornado.Text = this.nfEntradaItens.valor_icms_estornado.ToString();
                            this.txtPercentualDesconto.Text = nfEntradaItens.percentual_desconto.ToString();
                            this.txtFrete.Text = nfEntradaItens.percentual_frete.ToString();
                            this.txtIpi.Text = nfEntradaItens.percentual_ipi.ToString();
                            this.txtDespesas.Text = nfEntradaItens.percentual_despesas.ToString();
                            this.txtSeguro.Text = nfEntradaItens.percentual_seguro.ToString();
                            this.txtPerDespFinanceira.Text = nfEntradaItens.percentual_despesa_financeira.ToString();
                            this.txtBaseIcms.Text = nfEntradaItens.base_calc_icms.ToString();
                            this.txtBaseIcmsSt.Text = nfEntradaItens.base_icms_MVA.ToString();
                            this.txtBaseCalcSt.Text = nfEntradaItens.base_calc_icms_st.ToString();
                            this.txtMva.Text = nfEntradaItens.MVA.ToString();
                            this.txtSt.Text = nfEntradaItens.percentual_mva.ToString();
                            this.txtBasePis.Text = nfEntradaItens.base_pis.ToString();
                            this.txtBaseCofins.Text = nfEntradaItens.base_cofins.ToString();
                            this.txtValidade.Text = nfEntradaItens.data_validade.ToString();
                            this.txtCodProduto.Text = nfEntradaItens.produto_id.ToString();
                            this.txtReferencia.Text = nfEntradaItens.ref_fornecedor;
                            this.txtLocalEstoque.SelectedValue = nfEntradaItens.local_estoque_id;
                            this.txtCfop.Text = nfEntradaItens.cfop;
                            this.txtCst.Text = nfEntradaItens.cst;
                            this.txtQtdeEmb.Text = nfEntradaItens.quantidade_embalagem.ToString();
                            // Depends on txtQtdeEmb being filled on the line just before it and
                            // txtPrecoCusto earlier in this block; moving this call above either
                            // assignment would compute the unit cost from the previous item's
                            // values.
                            this.txtCustoUnitario.Text = UteisForms
                                .calculaValorUnitario(txtQtdeEmb.Value, txtPrecoCusto.Value, _Operador).ToString();
                            this.txtUnidade.Text = nfEntradaItens.unidademedida_id.ToString();
                            this.txtCustoDesconto.Text = nfEntradaItens.preco_custo_descontado.ToString();

                            this.txtPrecoVendaSugerido.Text = nfEntradaItens.preco_venda_sugerido.ToString();
                            this.txtMargemLucro.Text = nfEntradaItens.margem_lucro.ToString();
                            this.txtMarkup.Text = nfEntradaItens.markup.ToString();
                            this.txtValorIpi.Text = nfEntradaItens.valor_ipi.ToString();
                            this.txtValorDesconto.Text = nfEntradaItens.valor_desconto.ToString();
                            this.txtValorIcms.Text = nfEntradaItens.valor_icms.ToString();
                            this.txtValorInss.Text = nfEntradaItens.valor_inss.ToString();
                            this.txtValorBonificacao.Text = nfEntradaItens.valor_bonificacao.ToString();
                            this.txtValorDespFinanceira.Text = nfEntradaItens.valor_despesa_financeira.ToString();
                            this.txtValorPautaFiscal.Text = nfEntradaItens.valor_pauta_fiscal.ToString();
                            this.txtValorAntecipacao.Text = nfEntradaItens.valor_antecipacao_parcial.ToString();

                            // The stored "not included in the invoice" flags are kept in the *_ant
                            // fields as well as in the check boxes.
                            this.DespesasNaoNf_ant = nfEntradaItens.despesa_naoincluso_nf;
                            this.FreteNaoNf_ant = nfEntradaItens.frete_naoincluso_nf;
                            this.SeguroNaoNf_ant = nfEntradaItens.seguro_naoincluso_nf;
                            this.SubNaoNf_ant = nfEntradaItens.substituicao_tributacao_nao_incluso_nf;



                            // Only the exact value "S" checks a box; "N", null or any other text
                            // leaves it unchecked.
                            if (DespesasNaoNf_ant == "S")
                            {
                                this.txtDespesasNaoNf.Checked = true;
                            }
                            else
                            {
                                this.txtDespesasNaoNf.Checked = false;
                            }

                            if (FreteNaoNf_ant == "S")
                            {
                                this.txtFreteNaoNf.Checked = true;
                            }
                            else
                            {
                                this.txtFreteNaoNf.Checked = false;
                            }

                            if (SeguroNaoNf_ant == "S")
                            {
                                this.txtSeguroNaoNf.Checked = true;
                            }
                            else
                            {
                                this.txtSeguroNaoNf.Checked = false;
                            }

                            if (SubNaoNf_ant == "S")
                            {
                                this.txtSubNaoNf.Checked = true;
                            }
                            else
                            {
                                this.txtSubNaoNf.Checked = false;
                            }


                            // Must run after the check boxes are set: a checked box shows the
                            // stored "not included" amount, otherwise the regular amount. For
                            // example, with freight flagged "S", txtValorFrete shows
                            // valor_frete_nao_incluso.
                            if (this.txtDespesasNaoNf.Checked)
                            {
                                this.txtValorDespesas.Text = nfEntradaItens.valor_despesas_nao_incluso.ToString();
                            }
                            else
                            {
                                this.txtValorDespesas.Text = nfEntradaItens.valor_despesas.ToString();
                            }

                            if (this.txtFreteNaoNf.Checked)
                            {
                                this.txtValorFrete.Text = nfEntradaItens.valor_frete_nao_incluso.ToString();
                            }
                            else
                            {
                                this.txtValorFrete.Text = nfEntradaItens.valor_frete.ToString();
                            }

                            if (this.txtSeguroNaoNf.Checked)
                            {
                                this.txtValorSeguro.Text = nfEntradaItens.valor_seguro_nao_incluso.ToString();
                            }
                            else
                            {
                                this.txtValorSeguro.Text = nfEntradaItens.valor_seguro.ToString();
                            }

                            this.txtIcmsCredito.Text = nfEntradaItens.aliquota_icms_credito.ToString();
                            this.txtIcmsDebito.Text = nfEntradaItens.aliquota_icms_debito.ToString();
                            this.txtIcmsCredMVA.Text = nfEntradaItens.aliquota_icms_st_credito.ToString();
                            this.txtIcmsDebMVA.Text = nfEntradaItens.aliquota_icms_st_debito.ToString();
                            this.txtSimplesNacional.Text = nfEntradaItens.aliquota_simples_nacional.ToString();
                            this.txtValorPis.Text = nfEntradaItens.valor_pis.ToString();
                            this.txtPisCredito.Text = nfEntradaItens.aliquota_pis.ToString();
                            this.txtValorCofins.Text = nfEntradaItens.valor_cofins.ToString();
                            this.txtCofinsCredito.Text = nfEntradaItens.aliquota_cofins.ToString();
                            this.txtTipoPisCofins.Text = nfEntradaItens.tipo_pis_cofins_id.ToString();
                            this.txtLocalEstoque.SelectedValue = nfEntradaItens.local_estoque_id;
                            this.txtRedBaseCalculo.Text = nfEntradaItens.reducao_base_caulculo.ToString();
                            this.txtLote.Text = nfEntradaItens.lote;
                            this.ConsolidaEstoque = nfEntradaItens.consolida_estoque;

                            this.QuantidadeAnterior = nfEntradaItens.quantidade_anterior;
                            // For a consolidated item with no stored previous quantity, the unit
                            // quantity stands in for it, so later stock updates have a nonzero
                            // previous quantity. For example, consolida_estoque "S",
                            // quantidade_anterior 0 and quantidade_unitaria 12 give
                            // QuantidadeAnterior 12.
                            if (nfEntradaItens.consolida_estoque == "S" && QuantidadeAnterior == 0)
                            {
                                QuantidadeAnterior = nfEntradaItens.quantidade_unitaria;
                            }

                            this.MarcacaoPreco = nfEntradaItens.marcacao_preco;

                            // The margin field follows the configured margin type: "1" uses
                            // margem_lucro, any other value uses margem_lucro2.
                            if (ConfiguracaoSistema.TipoMargemLucro == "1")
                            {
                                this.txtMargemNota.Text = nfEntradaItens.margem_lucro.ToString();
                            }
                            else
                            {
                                this.txtMargemNota.Text = nfEntradaItens.margem_lucro2.ToString();
                            }


                            // Both margins are shown with two decimals whatever the margin type.
                            // The confirmation step later parses these labels back with
                            // Convert.ToDecimal.
                            this.lblMargem1.Text = nfEntradaItens.margem_lucro1.ToString("#,##,##0.00");
                            this.lblMargem2.Text = nfEntradaItens.margem_lucro2.ToString("#,##,##0.00");

                            this.PrecoVendaAtual = nfEntradaItens.preco_venda_atual;

                            this.txtCstPisCofins.Text = nfEntradaItens.cst_pis_cofins;
                            this.txtNaturezaReceita.Text = nfEntradaItens.cod_natureza_receita;
                            this.txtPisDebito.Text = nfEntradaItens.aliquota_pis.ToString();
                            this.txtCofinsDebito.Text = nfEntradaItens.aliquota_cofins.ToString();

                            // For items not marked as imported, the ST base, debit and value are
                            // recomputed from the fields just loaded. The handlers are called
                            // directly with null arguments, and the ones shown here do not use
                            // sender or e.
                            if (_NotaImportada != "S")
                            {
                                this.txtMva_Leave(null, null);
                                this.txtIcmsDebMVA_Leave(null, null);
                                this.txtValorIcmsSt_Leave(null, null);
                            }

                            // Runs after the ST recalculation above, so the stored ST value
                            // (included or not included, by the check box) replaces whatever
                            // txtIcmsDebMVA_Leave wrote to txtValorIcmsSt.
                            if (this.txtSubNaoNf.Checked)
                            {
                                this.txtValorIcmsSt.Text = nfEntradaItens.valor_icms_st_nao_incluso.ToString();
                            }
                            else
                            {
                                this.txtValorIcmsSt.Text = nfEntradaItens.valor_icms_st.ToString();
                            }

                            // The stored net and final costs are written last, so they are what
                            // the screen shows after the recalculations above.
                            this.txtCustoLiquido.Text = nfEntradaItens.preco_custo_liquido.ToString();
                            this.txtCustoFinal.Text = nfEntradaItens.preco_custo_final.ToString();
                        }
                        else
                        {
                            // No saved item with this id, so the product and reference can be
                            // typed in for a new item.
                            this.txtProduto.Enabled = true;
                            this.txtReferencia.Enabled = true;
                        }
                    }
                }
                catch (Exception eRetorno)
                {
                    MessageBox.Show(" Erro :: " + eRetorno.Message);
                }

            }
            else
            {
                // Clearing the code also blanks the product code, which BuscaDadosProdutos treats
                // as nothing to look up.
                limpaDatas();
                txtCodProduto.Text = "";
            }
        }

        /// <summary>
        /// Computes the partial ICMS advance for one item and writes it to txtValorAntecipacao. It
        /// runs only when the company type is "2", the supplier state differs from the company's,
        /// the CFOP starts with "2" and the CST is "000" or "020". If any of these fails, the field
        /// is left unchanged. The CFOP text needs at least four characters, or Substring throws.
        /// </summary>
        private void CalcularAntecipacaoParcial()
        {
            decimal ValorAntecipacao = 0, TotalProduto = 0, ValorDespesaAntecipacao = 0, ValorFreteAntecipacao = 0,
                    TotalProdIpi = 0, Icms = 0, Debito = 0;
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                if (Estado != UteisEmpresa.Estado && txtCfop.Text.Substring(0, 1) == "2")
                {
                    if (txtCst.Text == "000" || txtCst.Text == "020")
                    {
                        // Expenses and freight count toward the base only when flagged "N",
                        // meaning included in the invoice; any other flag leaves them at 0.
                        if (DespesasNaoNf == "N")
                        {
                            ValorDespesaAntecipacao = txtValorDespesas.Value;
                        }

                        if (FreteNaoNf == "N")
                        {
                            ValorFreteAntecipacao = txtValorFrete.Value;
                        }


                        // Worked example: total 1000, included freight 50, expenses 0 and IPI 100
                        // give a base of 1150. A debit rate of 18 gives a debit of 207. With a
                        // credit rate above 0 and an ICMS value of 70, the advance is 137.
                        TotalProdIpi = (txtTotal.Value + ValorFreteAntecipacao + ValorDespesaAntecipacao +
                                        txtValorIpi.Value);
                        // The ICMS value is subtracted only when a credit rate is entered, so a
                        // zero rate gives the full debit as the advance.
                        if (txtIcmsCredito.Value > 0)
                        {
                            Icms = txtValorIcms.Value;
                        }
                        else
                        {
                            Icms = 0;
                        }

                        if (txtIcmsDebito.Value > 0)
                        {
                            Debito = (TotalProdIpi * txtIcmsDebito.Value) / 100;
                        }
                        else
                        {
                            Debito = 0;
                        }

                        ValorAntecipacao = Debito - Icms;

                        // The fourth CFOP character picks the reduction: "1" uses the industry
                        // percentage and anything else uses the retail one. Continuing the
                        // example, an industry percentage of 10 removes 13.7 and leaves 123.3.
                        if (txtCfop.Text.Substring(3, 1) == "1")
                        {
                            // A configured percentage of 0 or less skips the reduction. A
                            // non-numeric setting makes Convert.ToDecimal throw, and nothing here
                            // catches it.
                            if (Convert.ToDecimal(ConfiguracaoSistema.antecipacao_parcial_industria) > 0)
                            {
                                var valorAntecipacao = (ValorAntecipacao *
                                                        Convert.ToDecimal(ConfiguracaoSistema
                                                            .antecipacao_parcial_industria)) / 100;
                                ValorAntecipacao -= valorAntecipacao;
                            }
                        }
                        else
                        {
                            if (Convert.ToDecimal(ConfiguracaoSistema.antecipacao_parcial_varejo) > 0)
                            {
                                var valorAntecipacao = (ValorAntecipacao *
                                                        Convert.ToDecimal(ConfiguracaoSistema
                                                            .antecipacao_parcial_varejo)) / 100;
                                ValorAntecipacao -= valorAntecipacao;
                            }
                        }

                        this.txtValorAntecipacao.Text = ValorAntecipacao.ToString();
                    }
                }
            }
        }

        private void txtCodProduto_Leave(object sender, EventArgs e)
        {
        }

        private void txtProduto_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the M105 validation row for a CFOP on the form's transactional connection,
        /// conn_TRAN with tran, so it must be called while those are open. A found row copies its
        /// PIS/COFINS credit type and base nature into the form fields and returns true. A missing
        /// row blanks both fields, warns and returns false. If the lookup throws, the error is
        /// shown and the method returns true, because Retorno starts as true.
        /// </summary>
        private bool RegistroM105(string Cfop)
        {
            bool Retorno = true;
            try
            {
                ValidaRegistroM105DAO M105DAO = new ValidaRegistroM105DAO(conn_TRAN);
                POJOS.ValidaRegistroM105 pojRegistroM105 = null;

                if ((pojRegistroM105 = M105DAO.LocalizarRegistroCfop(Cfop, tran)) != null)
                {
                    this.tipo_credito_pis_cofins = pojRegistroM105.tipo_credito_pis_cofins;
                    this.natureza_base_calculo_pis_cofins = pojRegistroM105.natureza_base_calculo_pis_cofins;
                    Retorno = true;
                }
                else
                {
                    this.tipo_credito_pis_cofins = "";
                    this.natureza_base_calculo_pis_cofins = "";
                    MessageBox.Show("Item não cadastrado na validação do registro M105", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Retorno = false;
                }
            }
            catch (Exception eRetorno)
            {
                MessageBox.Show(" Erro :: " + eRetorno.Message);
            }

            return Retorno;
        }

        /// <summary>
        /// Returns true only when the CFOP has a PIS/COFINS credit entry, using a connection opened
        /// and closed here. Both a missing entry and an exception give false, the exception after
        /// an error message.
        /// </summary>
        private bool verificaCfop(string Cfop)
        {
            bool Retorno = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CfopCreditoPisCofinsDAO cfopDAO = new CfopCreditoPisCofinsDAO(conn);

                    if (cfopDAO.LocalizarRegistro(Cfop) != null)
                    {
                        Retorno = true;
                    }

                    return Retorno;
                }
            }
            catch (Exception eRetorno)
            {
                MessageBox.Show(" Erro :: " + eRetorno.Message);
            }
            return Retorno;
        }

        private void txtDespesaOperacional_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        /// <summary>
        /// Recomputes the percentage of the sale price taken by the operating expense, the ICMS,
        /// PIS, COFINS, IR, CS, commission and Simples rates, and the margin. The markup is then
        /// derived from that percentage. Each rate field's TextChanged handler calls it, so the
        /// markup follows every keystroke in those fields.
        /// </summary>
        private void calculaMarkup()
        {
            this.txtPercentualCustoVenda.Text = UteisForms.calculaIncidenciaVenda(this.txtDespesaOperacional.Value,
                this.txtIcmsDebito.Value, this.txtPisDebito.Value, this.txtCofinsDebito.Value, this.txtIrDebito.Value,
                this.txtCsDebito.Value, this.txtComissao.Value, this.txtSimplesNacional.Value, 0, this.txtMargemNota.Value, ConfiguracaoSistema.TipoMargemLucro).ToString();
            this.txtMarkup.Text = UteisForms.calculaMarkup(this.txtPercentualCustoVenda.Value).ToString();
        }

        /// <summary>
        /// Refreshes the final cost first, which recomputes the markup, and then derives the
        /// suggested sale price from the markup, the net cost, the final cost and the margin under
        /// the configured margin type.
        /// </summary>
        private void calculaPrecoVenda()
        {
            calculaCustoFinal();
            this.txtPrecoVendaSugerido.Text = UteisForms.calculaPrecoVenda(this.txtMarkup.Value,
                this.txtCustoLiquido.Value, this.txtCustoFinal.Value
                , ConfiguracaoSistema.TipoMargemLucro, txtMargemNota.Value).ToString();
        }

        private void txtIcmsDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtPisDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtCofinsDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtIrDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtCsDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtComissao_TextChanged(object sender, EventArgs e)
        {
            this.calculaMarkup();
        }

        private void txtSimplesNacional_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        /// <summary>
        /// Besides the markup, sets the INSS value by passing the item total and a fixed rate of 0
        /// to calculaValor.
        /// </summary>
        private void txtInss_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
            this.txtValorInss.Text = UteisForms.calculaValor(this.txtTotal.Value, 0).ToString();
        }

        /// <summary>
        /// Recalculates the markup and then the final cost. The final cost also reads the current
        /// suggested price, so it uses the price shown before any later calculaPrecoVenda call
        /// replaces it.
        /// </summary>
        private void calculaCustoFinal()
        {
            calculaMarkup();
            this.txtCustoFinal.Text = UteisForms.calculaCustoFinal(this.txtMarkup.Value, this.txtCustoLiquido.Value,
                                                                    this.txtPrecoVendaSugerido.Value, this.txtPercentualCustoVenda.Value
                                                                    , txtMargemNota.Value, ConfiguracaoSistema.TipoMargemLucro).ToString();
        }

        private void txtMargemNota_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Calls calculaMarkup and then calculaPrecoVenda, which recomputes the markup again
        /// through calculaCustoFinal before setting the new price.
        /// </summary>
        private void txtMargemNota_Leave(object sender, EventArgs e)
        {
            calculaMarkup();
            this.calculaPrecoVenda();
        }

        /// <summary>
        /// Checks a margin against the product's minimum and maximum and shows one message for each
        /// bound it breaks. The configuration value "S" skips both checks and accepts any margin.
        /// Both comparisons always run, so each bound that is broken adds its own message before
        /// false is returned.
        /// </summary>
        private bool verificaMargem(decimal Margem)
        {
            if (ConfiguracaoSistema.NfEntradaPermitirMargemDiferente == "S")
            {
                return true;
            }
            bool Retorno = true;

            if (Margem < this.txtMargemMinima.Value)
            {
                MessageBox.Show(
                    "Margem de Lucro digitada é inferior do que a Margem Mínima do produto\n Margem digitada : " +
                    Margem.ToString("##,##0.00") + "\n Margem Mínima   : " + this.txtMargemMinima.Text, "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Retorno = false;
            }

            if (Margem > this.txtMargemMaxima.Value)
            {
                MessageBox.Show(
                    "Margem de Lucro digitada é superior do que a Margem Mínima do produto\n Margem digitada : " +
                    Margem.ToString("##,##0.00") + "\n Margem Máxima   : " + this.txtMargemMaxima.Text, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Retorno = false;
            }

            return Retorno;
        }

        /// <summary>
        /// On Enter, runs the checks in a fixed order and stops at the first one that fails. Only
        /// when all of them pass and the user confirms does it call salvarNota. Keys other than
        /// Enter do nothing.
        /// </summary>
        private void txtPrecoVendaSugerido_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Looks at the last two CST digits, so the CST text needs at least three
                // characters. In an interstate purchase taxed under x00 or x20, a credit rate
                // equal to or above the internal rate blocks saving. For example, a credit of 18
                // against an internal rate of 18 is rejected.
                if (txtCst.Text.Substring(1, 2) == "00" || txtCst.Text.Substring(1, 2) == "20")
                {
                    if (Convert.ToDecimal(ConfiguracaoSistema.aliquota_icms_interna) <= this.txtIcmsCredito.Value &&
                        Estado != UteisEmpresa.Estado)
                    {
                        MessageBox.Show(
                            "A Aliquota de ICMS de Crédito não pode ser igual ou \nsuperior a Aliquota Interna do Estado de Destino em Operações Interestaduais !"
                            + "\n ICMS Crédito: " + this.txtIcmsCredito.Text + "\nAlíquota Interna:" +
                            ConfiguracaoSistema.aliquota_icms_interna, "Atenção", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                }



                // The sale unit, purchase unit and package quantity must be filled, the price must
                // not be negative, and the sale conversion unit must equal UnVenda without regard
                // to case.
                if (ctl_sigla_saida.Text.ToUpper() == "")
                {
                    MessageBox.Show("Falta informar a  Unidade de Venda!", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                else if (ctl_sigla_entrada.Text.ToUpper() == "")
                {
                    MessageBox.Show("Falta informar a  Unidade de Compra !", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                else if (txtQtdeEmb.Value == 0)
                {
                    MessageBox.Show("Falta informar a  Quantidade de Embalagem !", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                else if (txtPrecoVendaSugerido.Value < 0)
                {
                    MessageBox.Show("O preço de Venda não pode ser negativo !", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                else if (ctl_sigla_saida.Text.ToUpper() != UnVenda.ToUpper())
                {
                    MessageBox.Show(
                        "A Sigla da Unidade de Compra de Conversão está diferente da Unidade de Venda !" +
                        "\nSigla de Conversão de Entrada:" + ctl_sigla_saida.Text + "\nSigla de Venda:" + UnVenda,
                        "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Items flagged for ANVISA control cannot be saved without a lot number.
                    if (_produtoAnvisa == "S" && txtLote.Text == "")
                    {
                        MessageBox.Show("Lote obrigatório p/ Medicamente Controlado  !", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        txtLote.Focus();
                        return;
                    }


                    // The margins are recomputed before the check. The one that is validated,
                    // label 2 or label 1, follows the configured margin type. A rejected margin
                    // puts back the previous sale price, PrecoVendaAtual, and returns focus to the
                    // price field.
                    RecalcularMargens();

                    if (ConfiguracaoSistema.TipoMargemLucro == "2")
                    {
                        if (!verificaMargem(Convert.ToDecimal(this.lblMargem2.Text)))
                        {
                            txtPrecoVendaSugerido.Text = PrecoVendaAtual.ToString();
                            txtPrecoVendaSugerido.Focus();
                            return;
                        }
                    }
                    else
                    {
                        if (!verificaMargem(Convert.ToDecimal(this.lblMargem1.Text)))
                        {
                            txtPrecoVendaSugerido.Text = PrecoVendaAtual.ToString();
                            txtPrecoVendaSugerido.Focus();
                            return;
                        }
                    }


                    calculaMarkup();
                    if (MessageBox.Show("Deseja confirmar as informações? ", "Salvar informações!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        // A grid product must have its size list filled before saving. The check
                        // comes after the confirmation dialog, so the user has already answered
                        // Yes when it stops the save.
                        if (_produtoGrade == true && listaProdutosGrade == null)
                        {
                            MessageBox.Show("Informar quantidade da grade !", "Aviso", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            this.txtQuantidade.Focus();
                            return;
                        }


                        salvarNota();
                    }
                }
            }
        }

        private void txtMva_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes the ST debit value and the ST amount whenever the ST debit rate text changes.
        /// A nonzero ST amount also updates the ST percentage of the item total and the ST value
        /// field, and the net cost is then refreshed. txtIcmsDebMVA_Leave repeats the same steps
        /// when the field loses focus.
        /// </summary>
        private void txtIcmsDebMVA_TextChanged(object sender, EventArgs e)
        {
            this.txtValorDebitoSt.Text = UteisForms.calculaValor(this.txtBaseCalcSt.Value, this.txtIcmsDebMVA.Value).ToString();
            this.txtValorSt.Text = UteisForms.calculaMVA(this.txtIcmsCredMVA.Value, this.txtIcmsDebMVA.Value, this.txtMva.Value, this.txtBaseIcmsSt.Value, this.txtBaseCalcSt.Value).ToString();
            if (this.txtValorSt.Value != 0)
            {
                this.txtSt.Text = UteisForms.calculaPorcentagemMVA(this.txtValorSt.Value, this.txtTotal.Value).ToString();
                this.txtValorIcmsSt.Text = this.txtValorSt.Value.ToString();
            }
            this.custoLiquido();
        }

        private void txtIcmsCredMVA_TextChanged(object sender, EventArgs e)
        {
            this.txtValorCreditoSt.Text = UteisForms.calculaValor(this.txtBaseIcmsSt.Value, this.txtIcmsCredMVA.Value).ToString();
        }

        private void txtIcmsCredMVA_Leave(object sender, EventArgs e)
        {
            this.txtValorCreditoSt.Text = UteisForms.calculaValor(this.txtBaseIcmsSt.Value, this.txtIcmsCredMVA.Value).ToString();
        }

        /// <summary>
        /// Builds the ST base from the ICMS ST base plus IPI, and adds freight, insurance and
        /// expenses only when they are unchecked, meaning included in the invoice. For example, a
        /// base of 1000, included freight of 50, excluded expenses of 20 and IPI of 100 give 1150,
        /// which calculaBaseSt then adjusts by the MVA.
        /// </summary>
        private void txtMva_Leave(object sender, EventArgs e)
        {
            decimal BaseSt = this.txtBaseIcmsSt.Value;

            if (!this.txtFreteNaoNf.Checked)
            {
                BaseSt += this.txtValorFrete.Value;
            }

            if (!this.txtSeguroNaoNf.Checked)
            {
                BaseSt += this.txtValorSeguro.Value;
            }

            if (!this.txtDespesasNaoNf.Checked)
            {
                BaseSt += this.txtValorDespesas.Value;
            }

            BaseSt += this.txtValorIpi.Value;

            this.txtBaseCalcSt.Text = UteisForms.calculaBaseSt(BaseSt, this.txtMva.Value).ToString();
            // Setting the debit rate to the configured internal rate raises
            // txtIcmsDebMVA_TextChanged if the text actually changes, which recomputes the ST
            // values from the new base.
            this.txtIcmsDebMVA.Text = ConfiguracaoSistema.aliquota_icms_interna;
        }

        private void txtIcmsDebMVA_Leave(object sender, EventArgs e)
        {
            this.txtValorDebitoSt.Text = UteisForms.calculaValor(this.txtBaseCalcSt.Value, this.txtIcmsDebMVA.Value).ToString();
            this.txtValorSt.Text = UteisForms.calculaMVA(this.txtIcmsCredMVA.Value, this.txtIcmsDebMVA.Value, this.txtMva.Value, this.txtBaseIcmsSt.Value, this.txtBaseCalcSt.Value).ToString();
            if (this.txtValorSt.Value != 0)
            {
                this.txtSt.Text = UteisForms.calculaPorcentagemMVA(this.txtValorSt.Value, this.txtTotal.Value).ToString();
                this.txtValorIcmsSt.Text = this.txtValorSt.Value.ToString();
            }
            this.custoLiquido();
        }

        /// <summary>
        /// Recomputes the reversed ICMS first. The ICMS value is then rebuilt from base and credit
        /// rate, rounded to 2 decimals, only when the credit field is editable; a read-only field
        /// keeps its loaded ICMS value. The credit total and the net cost follow.
        /// </summary>
        private void txtIcmsCredito_Leave(object sender, EventArgs e)
        {
            CalcularICMSEstornado();

            if (!this.txtIcmsCredito.ReadOnly)
            {
                this.txtValorIcms.Text = UteisForms.ArredonaDecimal(UteisForms.calculaValor(this.txtBaseIcms.Value, this.txtIcmsCredito.Value),2).ToString();
            }

            this.txtTotalCreditos.Text = this.calculaCredito().ToString();
            this.custoLiquido();
        }

        /// <summary>
        /// The PIS value is the credit rate applied to the item total. A positive rate also sets
        /// the PIS base to that total, while a zero rate leaves the previous base in place.
        /// </summary>
        private void txtPisCredito_Leave(object sender, EventArgs e)
        {
            this.txtValorPis.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtPisCredito.Value).ToString();
            this.txtTotalCreditos.Text = this.calculaCredito().ToString();
            this.custoLiquido();
            if (this.txtPisCredito.Value > 0)
            {
                this.txtBasePis.Text = this.txtTotal.Value.ToString();
            }
        }

        private void txtCofinsCredito_Leave(object sender, EventArgs e)
        {
            this.txtValorCofins.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtCofinsCredito.Value).ToString();
            this.txtTotalCreditos.Text = this.calculaCredito().ToString();
            this.custoLiquido();
            if (this.txtCofinsCredito.Value > 0)
            {
                this.txtBaseCofins.Text = this.txtTotal.Value.ToString();
            }
        }

        /// <summary>
        /// Each percentage leave handler from here down turns its rate into a value on the item
        /// total, then recomputes the debit total and the net cost, in that order. For example, a
        /// rate of 5 on a total of 1000 would give 50 if calculaValor applies the rate as a
        /// percentage.
        /// </summary>
        private void txtFrete_Leave(object sender, EventArgs e)
        {
            this.txtValorFrete.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtFrete.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }

        private void txtIpi_Leave(object sender, EventArgs e)
        {
            this.txtValorIpi.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtIpi.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }

        private void txtDespesas_Leave(object sender, EventArgs e)
        {
            this.txtValorDespesas.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtDespesas.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }

        private void txtSeguro_Leave(object sender, EventArgs e)
        {
            this.txtValorSeguro.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtSeguro.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }

        private void txtPerDespFinanceira_Leave(object sender, EventArgs e)
        {
            this.txtValorDespFinanceira.Text = UteisForms.calculaValor(this.txtTotal.Value, this.txtPerDespFinanceira.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }
        /// <summary>
        /// Leaving the cost field runs the same update as typing in it.
        /// </summary>
        private void txtPrecoCusto_Leave(object sender, EventArgs e)
        {
            this.txtPrecoCusto_TextChanged(null, null);
        }

        private void txtUnidade_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the stock location list with this company's locations and selects the configured
        /// default entry location. A setting that is not numeric makes Convert.ToInt32 throw, and
        /// that error and any failure in the query are shown in a message box.
        /// </summary>
        private void carregaLocalEstoque()
        {
            try
            {
                this.txtLocalEstoque =
                    UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(),
                        txtLocalEstoque, "local_estoque_id", "nome");
                this.txtLocalEstoque.SelectedValue = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
            }
            catch (Exception eRetorno)
            {
                MessageBox.Show(eRetorno.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the product data for the typed code in the selected stock location. It does
        /// nothing when the code is empty or no location is selected. During combo data binding,
        /// SelectedValue can be the bound row itself, whose ToString is the type name, so that case
        /// is skipped. In all other cases SelectedValue must hold an int for the cast to succeed.
        /// </summary>
        private void BuscaDadosProdutos()
        {
            if (this.txtCodProduto.Text != "")
            {
                if (this.txtLocalEstoque.SelectedIndex != -1)
                {
                    if (this.txtLocalEstoque.SelectedValue.ToString() != "System.Data.DataRowView")
                    {
                        localizaDadosProduto((int)this.txtLocalEstoque.SelectedValue,
                            this.txtCodProduto.Text);
                    }
                }
            }
        }
    }
}
