/*
 * Saves one item of an entry note ("Nota de Entrada") inside the form's open transaction and then
 * resets the form for the next item. SalvarRegistroItem copies the item controls into the shared
 * nfEntradaItens object and applies PIS/COFINS and ICMS rules chosen by company type, CST and
 * CFOP. It then inserts or updates the row with an audit record, and saves grade and validity data
 * for the resulting item id. carregaNfEntrada and atualizaTotais reach into the open
 * FrmNfEntradaDetalhe form by control name to reload it and push totals. LimpaItensNfEntrada
 * clears the item controls and restores the note-level defaults.
 */
using System;
using System.Windows.Forms;
using MaskedNumber;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json;
using System.Data.Common;
using MERCAFACIL;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmNfEntradaItens : Form
    {
        /// <summary>
        /// Resets the item screen after a save. It reloads the parent detail form, clears the text
        /// boxes and reloads the note data, then rebuilds the item defaults. Each of the four "not
        /// included in the note" boxes is unchecked and then checked again only when its note-level
        /// flag equals "S". Any other value, including null, leaves the box unchecked.
        /// </summary>
        void LimpaItensNfEntrada()
        {

            //CARREGA NOTA CASO TENHA ALTERADO PRODUTO
            carregaNfEntrada(IdNota);

            //LIMPAR COMPONENTES ITENS NOTA
            UteisForms.limparTextBoxes(this);
            // carregaDadosNf is called after the clear, so whatever it loads is not wiped by
            // limparTextBoxes.
            carregaDadosNf();

            //NOVO ITEM
            ctl_ean.Focus();
            txtLocalEstoque.Enabled = true;
            this.MargemNota = 0;
            lblMargem1.Text = "0";
            lblMargem2.Text = "0";
            tipo_credito_pis_cofins = "";
            natureza_base_calculo_pis_cofins = "";
            lblPisCofins.Text = "";
            txtCstPisCofins.Text = "";
            txtNaturezaReceita.Text = "";
            // "0" marks the screen as a new item. SalvarRegistroItem inserts when txtCodigo is "0"
            // or empty, and otherwise parses it as the id of an existing item to update.
            txtCodigo.Text = "0";
            this.txtDespesasNaoNf.Checked = false;
            this.txtFreteNaoNf.Checked = false;
            this.txtSeguroNaoNf.Checked = false;
            this.txtSubNaoNf.Checked = false;
            this.txtLocalEstoque.Enabled = true;

            if (DespesasNaoNf == "S")
            {
                this.txtDespesasNaoNf.Checked = true;
            }
            if (FreteNaoNf == "S")
            {
                this.txtFreteNaoNf.Checked = true;
            }
            if (SeguroNaoNf == "S")
            {
                this.txtSeguroNaoNf.Checked = true;
            }
            if (SubNaoNf == "S")
            {
                this.txtSubNaoNf.Checked = true;
            }
        }

        /// <summary>
        /// Makes the detail form reload by rewriting its header code box. The text is cleared
        /// before the id is written, so the box's TextChanged event fires even when the id is the
        /// same as before. WinForms raises that event only when the text actually changes.
        /// </summary>
        void carregaNfEntrada(int IdNfEntrada)
        {
            //NfEntrada
            if (Application.OpenForms.Count > 0)
            {
                // The form is found by its Name and the box through the gbCabecalho group box.
                // Renaming either control on that form breaks this lookup.
                Form f = Application.OpenForms["FrmNfEntradaDetalhe"];
                ((TextBox)f.Controls["gbCabecalho"].Controls["txtCodigo"]).Text = "";
                ((TextBox)f.Controls["gbCabecalho"].Controls["txtCodigo"]).Text = IdNfEntrada.ToString();
            }
        }


        /// <summary>
        /// Builds nfEntradaItens from the controls, validates it and writes it. The result is false
        /// when a rule fails, after a message is shown and nothing is written, and true after the
        /// insert or update. Every database call uses the form's tran, so commit and rollback
        /// happen outside this method. A parse error (int.Parse, Convert.ToInt32) or a database
        /// error escapes as an exception.
        /// </summary>
        bool SalvarRegistroItem()
        {
            bool retorno = false;
            NfEntradaItensDAO DAO = new NfEntradaItensDAO(conn_TRAN);
            try
            {
                //Id Nota de entrada
                nfEntradaItens.nf_entrada_id = IdNota;
                //Produto
                nfEntradaItens.produto_id = int.Parse(txtCodProduto.Text);
                //Fornecedor
                nfEntradaItens.ref_fornecedor = txtReferencia.Text;
                //Unidade
                nfEntradaItens.unidademedida_id = Convert.ToInt32(txtUnidade.Text);
                //quantidade
                nfEntradaItens.quantidade = txtQuantidade.Value;

                //Consolidar estoque se for um novo prod ou habilitar o consolidar para dar entrada no produto
                if (QuantidadeAnterior != txtQtdeUnitaria.Value)
                {
                    // A changed unit quantity stores the item as not consolidated and records the
                    // old quantity. For example, a previous 10 and a new 12 give consolida_estoque
                    // "N" and quantidade_anterior 10. An equal quantity keeps the form's
                    // ConsolidaEstoque and stores 0.
                    nfEntradaItens.consolida_estoque = "N";
                    nfEntradaItens.quantidade_anterior = QuantidadeAnterior;
                }
                else if(QuantidadeAnterior == txtQtdeUnitaria.Value)
                {
                    nfEntradaItens.consolida_estoque = ConsolidaEstoque;
                    nfEntradaItens.quantidade_anterior = 0;
                }


                //Verifica Frete Não Incluso na NF
                string CkFrete = "N";
                // Freight, accessory expenses, ICMS ST and insurance follow the same pattern. When
                // the box is checked, the typed value goes to the *_nao_incluso field and the
                // regular field is 0. When it is unchecked, the reverse happens. For example, a
                // checked freight of 15,00 gives valor_frete_nao_incluso 15 and valor_frete 0.
                if (this.txtFreteNaoNf.Checked == true)
                {
                    CkFrete = "S";
                    nfEntradaItens.valor_frete_nao_incluso = txtValorFrete.Value;
                    nfEntradaItens.valor_frete = 0;
                }
                else
                {
                    nfEntradaItens.valor_frete = txtValorFrete.Value;
                    nfEntradaItens.valor_frete_nao_incluso = 0;
                }

                //Verifica Despesas Acessorias Não Incluso na NF
                string CkDespesas = "N";
                if (this.txtDespesasNaoNf.Checked == true)
                {
                    CkDespesas = "S";
                    nfEntradaItens.valor_despesas_nao_incluso = txtValorDespesas.Value;
                    nfEntradaItens.valor_despesas = 0;
                }
                else
                {
                    nfEntradaItens.valor_despesas = txtValorDespesas.Value;
                    nfEntradaItens.valor_despesas_nao_incluso = 0;

                }

                //Verifica Substituição Tributaria Não Incluso na NF
                string CkIcmsSt = "N";
                if (this.txtSubNaoNf.Checked == true)
                {
                    CkIcmsSt = "S";
                    nfEntradaItens.valor_icms_st_nao_incluso = txtValorIcmsSt.Value;
                    nfEntradaItens.valor_icms_st = 0;
                }
                else
                {
                    nfEntradaItens.valor_icms_st_nao_incluso = 0;
                    nfEntradaItens.valor_icms_st = txtValorIcmsSt.Value;
                }

                //Verifica o Valor do Seguro Não Incluso na NF
                string CkSeguro = "N";
                if (this.txtSeguroNaoNf.Checked == true)
                {
                    CkSeguro = "S";
                    nfEntradaItens.valor_seguro_nao_incluso = txtValorSeguro.Value;
                    nfEntradaItens.valor_seguro = 0;
                }
                else
                {
                    nfEntradaItens.valor_seguro = txtValorSeguro.Value;
                    nfEntradaItens.valor_seguro_nao_incluso = 0;
                }

                // The four "S"/"N" flags are stored with the amounts, so a reader can tell which
                // of the two fields holds each value.
                nfEntradaItens.substituicao_tributacao_nao_incluso_nf = CkIcmsSt;
                nfEntradaItens.frete_naoincluso_nf = CkFrete;
                nfEntradaItens.despesa_naoincluso_nf = CkDespesas;
                nfEntradaItens.seguro_naoincluso_nf = CkSeguro;

                //Quantidade Embalagem Fornecedor
                nfEntradaItens.quantidade_embalagem = txtQtdeEmb.Value;
                //Quantidade Unitária
                nfEntradaItens.quantidade_unitaria = txtQtdeUnitaria.Value;
                nfEntradaItens.preco_custo_fornecedor = txtPrecoCusto.Value;
                nfEntradaItens.preco_custo_descontado = txtCustoDesconto.Value;
                nfEntradaItens.preco_custo_liquido = txtCustoLiquido.Value;
                nfEntradaItens.preco_custo_final = txtCustoFinal.Value;
                nfEntradaItens.preco_venda_atual = txtValorVenda.Value;
                nfEntradaItens.preco_venda_sugerido = txtPrecoVendaSugerido.Value;

                //Margem de Lucro
                nfEntradaItens.margem_padrao = txtMargemPadrao.Value;
                nfEntradaItens.margem_lucro = txtMargemNota.Value;
                nfEntradaItens.margem_lucro1 = lblMargem1.Value;
                nfEntradaItens.margem_lucro2 = lblMargem2.Value;
                nfEntradaItens.markup = txtMarkup.Value;

                //Valores de Despesas e taxas do produtos
                nfEntradaItens.valor_ipi = txtValorIpi.Value;
                nfEntradaItens.valor_desconto = txtValorDesconto.Value;
                nfEntradaItens.valor_icms = txtValorIcms.Value;
                // ISS value and rate (aliquota_iss below) are always stored as zero by this form.
                nfEntradaItens.valor_iss = 0;
                nfEntradaItens.valor_inss = txtValorInss.Value;
                nfEntradaItens.valor_bonificacao = txtValorBonificacao.Value;
                nfEntradaItens.valor_despesa_financeira = txtValorDespFinanceira.Value;
                nfEntradaItens.valor_pauta_fiscal = txtValorPautaFiscal.Value;
                nfEntradaItens.valor_antecipacao_parcial = txtValorAntecipacao.Value;
                nfEntradaItens.valor_simples_nacional = txtSimplesNacional.Value;

                //Percentuais de Despesas acessórias
                nfEntradaItens.percentual_frete = txtFrete.Value;
                nfEntradaItens.percentual_ipi = txtIpi.Value;
                nfEntradaItens.percentual_despesas = txtDespesas.Value;
                nfEntradaItens.percentual_seguro = txtSeguro.Value;
                nfEntradaItens.percentual_desconto = txtPercentualDesconto.Value;

                //MVA
                nfEntradaItens.percentual_mva = txtSt.Value;
                nfEntradaItens.MVA = txtMva.Value;
                nfEntradaItens.base_icms_MVA = txtBaseIcmsSt.Value;


                //Percentuais
                nfEntradaItens.percentual_inss = 0;
                nfEntradaItens.percentual_antecipacao_parcial = 0;
                nfEntradaItens.percentual_despesa_financeira = txtPerDespFinanceira.Value;
                nfEntradaItens.aliquota_icms_credito = txtIcmsCredito.Value;
                nfEntradaItens.aliquota_icms_debito = txtIcmsDebito.Value;
                nfEntradaItens.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                nfEntradaItens.aliquota_icms_st_debito = txtIcmsDebMVA.Value;
                nfEntradaItens.aliquota_iss = 0;
                nfEntradaItens.aliquota_simples_nacional = txtSimplesNacional.Value;
                nfEntradaItens.base_calc_simples_nacional = 0;
                nfEntradaItens.base_calc_icms = txtBaseIcms.Value;
                nfEntradaItens.base_calc_icms_st = txtBaseCalcSt.Value;
                nfEntradaItens.base_pis = txtBasePis.Value;
                nfEntradaItens.base_cofins = txtBaseCofins.Value;


                //CfopEntrada
                nfEntradaItens.cfop = txtCfop.Text;
                //Cst
                nfEntradaItens.cst = txtCst.Text;
                //Pis
                nfEntradaItens.valor_pis = txtValorPis.Value;
                nfEntradaItens.aliquota_pis = txtPisCredito.Value;
                //Cofins
                nfEntradaItens.valor_cofins = txtValorCofins.Value;
                nfEntradaItens.aliquota_cofins = txtCofinsCredito.Value;

                //Valores de Despesas ST
                nfEntradaItens.base_FCP = ctl_base_fcp.Value;
                nfEntradaItens.base_FCP_ST = ctl_base_fcp_st.Value;
                nfEntradaItens.valor_FCP = ctl_valor_fcp.Value;
                nfEntradaItens.valor_FCP_ST = ctl_valor_fcp_st.Value;
                nfEntradaItens.aliquota_FCP = ctl_aliquota_fcp.Value;
                nfEntradaItens.aliquota_FCP_ST = ctl_aliquota_fcp_st.Value;
                nfEntradaItens.valor_icms_desonerado = ctl_valor_icms_desonerado.Value;

                //Aliquotas ICMS ESTORNADO
                nfEntradaItens.aliquota_icms_estornado = ctl_aliquota_icms_estornado.Value;
                nfEntradaItens.valor_icms_estornado = ctl_valor_icms_estornado.Value;

                // Convert.ToInt32 throws on an empty or non-numeric type box, and the exception
                // leaves this method.
                nfEntradaItens.tipo_pis_cofins_id = Convert.ToInt32(txtTipoPisCofins.Text);
                nfEntradaItens.cst_pis_cofins = txtCstPisCofins.Text;
                nfEntradaItens.cod_natureza_receita = txtNaturezaReceita.Text;


                //Valor total do itém
                nfEntradaItens.valor_total = txtQuantidade.Value * txtPrecoCusto.Value;

                //Porcentagem de redução da base de calculo
                nfEntradaItens.reducao_base_caulculo = txtRedBaseCalculo.Value;

                ///Local de Estoque em que o item deu entrada
                if (txtLocalEstoque.SelectedValue == null)
                {
                    // With nothing selected, the configured default entry stock location is used.
                    nfEntradaItens.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                }
                else
                {
                    // SelectedValue is unboxed directly to int, so the combo's value member must
                    // hold int values.
                    nfEntradaItens.local_estoque_id = (int)txtLocalEstoque.SelectedValue;
                }

                //Marcação de preço
                if ((txtCodigo.Text != "0") && (MarcacaoPreco == "S"))
                {
                    nfEntradaItens.marcacao_preco = "N";  // Isso deve ficar N para nao aparecer no inventario a marcacao de preço
                }
                else
                {
                    nfEntradaItens.marcacao_preco = "N";
                }

                //Data de validade do produto
                if (!UteisForms.IsDate(txtValidade.Text))
                {
                    // A blank or invalid date is stored as null instead of failing the save.
                    nfEntradaItens.data_validade = null;
                }
                else
                {
                    nfEntradaItens.data_validade = Convert.ToDateTime(txtValidade.Text);
                }

                nfEntradaItens.lote = txtLote.Text;

                //Verifica Total dos Campos da Nota
                atualizaTotais();

                // The credit type and base-nature fields start empty. Only the CST 50 branch below
                // can fill them.
                nfEntradaItens.tipo_credito_pis_cofins = "";
                nfEntradaItens.natureza_base_calculo_pis_cofins = "";


                //Verificando cst de pis e cofins
                if (txtTipoPisCofins.Text == "1")
                {
                    if (txtCstPisCofins.Text == "70")
                    {
                        if (txtPisCredito.Value > 0)
                        {
                            txtPisCredito.Text = "0";
                        }

                        if (txtCofinsCredito.Value > 0)
                        {
                            txtCofinsCredito.Text = "0";
                        }
                    }
                    if (txtNaturezaReceita.Text != "")
                    {
                        txtNaturezaReceita.Text = "";
                    }
                }
                else
                {
                    if (txtNaturezaReceita.Text == "" && ConfiguracaoSistema.TipoEmpresa == "1")
                    {
                        MessageBox.Show("Necessário existir natureza da receita!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Types other than 1 and 10 carry no PIS/COFINS. Rates, bases, values and credit
                // fields are all zeroed.
                if ((txtTipoPisCofins.Text != "1") && (txtTipoPisCofins.Text != "10"))
                {
                    nfEntradaItens.aliquota_pis = 0;
                    nfEntradaItens.aliquota_cofins = 0;
                    nfEntradaItens.base_pis = 0;
                    nfEntradaItens.base_cofins = 0;
                    nfEntradaItens.valor_pis = 0;
                    nfEntradaItens.valor_cofins = 0;
                    nfEntradaItens.tipo_credito_pis_cofins = "";
                    nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                }

                // TipoEmpresa "0" or "2" forces CST 70 and zero PIS/COFINS on both the object and
                // the screen. Because the screen CST becomes "70", the CST 50 block below never
                // runs for these companies.
                if ((ConfiguracaoSistema.TipoEmpresa == "0") || (ConfiguracaoSistema.TipoEmpresa == "2"))
                {
                    nfEntradaItens.valor_pis = 0;
                    nfEntradaItens.aliquota_pis = 0;
                    nfEntradaItens.valor_cofins = 0;
                    nfEntradaItens.aliquota_cofins = 0;
                    nfEntradaItens.base_cofins = 0;
                    nfEntradaItens.base_pis = 0;
                    nfEntradaItens.cst_pis_cofins = "70";
                    nfEntradaItens.tipo_credito_pis_cofins = "";
                    nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                    txtCstPisCofins.Text = "70";
                }

                // CST 50 requires nonzero PIS and COFINS credit rates, read from the screen. When
                // verificaCfop accepts the CFOP, RegistroM105 must also succeed. The form-level
                // credit type and base nature are then copied into the item, and a false result
                // aborts the save.
                if (txtCstPisCofins.Text == "50")
                {
                    if (txtPisCredito.Value == 0)
                    {
                        MessageBox.Show("Necessário existir alíquota de PIS!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (txtCofinsCredito.Value == 0)
                    {
                        MessageBox.Show("Necessário existir alíquota de COFINS!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (verificaCfop(nfEntradaItens.cfop))
                    {
                        if (RegistroM105(nfEntradaItens.cfop))
                        {
                            nfEntradaItens.tipo_credito_pis_cofins = tipo_credito_pis_cofins;
                            nfEntradaItens.natureza_base_calculo_pis_cofins = natureza_base_calculo_pis_cofins;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                //Marca como já conferido
                nfEntradaItens.conferido = "S";

                #region validaEntradas
                // ValidaIcms may zero ICMS boxes on screen and return false. Stopping here lets
                // the user review the corrected values before saving again.
                if (!ValidaIcms())
                {
                    return false;
                }

                #endregion validaEntradas

                // A CFOP rejected by verificaCfop, or a non-contributor supplier, gets the same
                // zero PIS/COFINS and CST 70. This runs after the CST 50 block, so it also clears
                // credit fields set there when _Contribuiente is "N".
                if ((!verificaCfop(nfEntradaItens.cfop))
                     || (_Contribuiente == "N"))
                {
                    nfEntradaItens.valor_pis = 0;
                    nfEntradaItens.aliquota_pis = 0;
                    nfEntradaItens.valor_cofins = 0;
                    nfEntradaItens.aliquota_cofins = 0;
                    nfEntradaItens.base_cofins = 0;
                    nfEntradaItens.base_pis = 0;
                    nfEntradaItens.cst_pis_cofins = "70";
                    nfEntradaItens.tipo_credito_pis_cofins = "";
                    nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                    txtCstPisCofins.Text = "70";
                }

                //Verifica se existe uma alteração ou um inserção
                if ((txtCodigo.Text == "0") || (txtCodigo.Text == ""))
                {
                    // Insert path: the audit entry with operation code "0" is written first, then
                    // the next item number is fetched from the DAO for this note, and then the row
                    // is inserted, all on tran.
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu o produto  :" + nfEntradaItens.produto_id + " na nota" +
                        "  : " + nfEntrada.numero_nota + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);

                    int numeroitem = DAO.NumeroItem(IdNota, tran);
                    nfEntradaItens.numero_item = numeroitem;
                    DAO.InserirRegistro(nfEntradaItens, tran);

                    //Salvar Produtos Grades
                    SalvarProdutoGrade(nfEntradaItens.nf_entrada_itens_id);
                }
                else
                {
                    // Update path: the audit entry uses operation code "1", and the item id comes
                    // from txtCodigo.
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Alterou o produto  :" + nfEntradaItens.produto_id + " na nota" +
                        "  : " + nfEntrada.numero_nota + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "1", UteisEmpresa.IdEmpresa, tran);

                    nfEntradaItens.nf_entrada_itens_id = int.Parse(txtCodigo.Text);
                    DAO.AtualizarRegistro(nfEntradaItens, tran);

                    //Atualizar ou inserir Produtos Grades
                    SalvarProdutoGrade(nfEntradaItens.nf_entrada_itens_id);
                }

                //Salvar validade do produto
                SalvarProdutoValidade(nfEntradaItens.nf_entrada_itens_id);

                //Retorno
                retorno = true;

            }
            catch (Exception)
            {
                // Only rethrows, so the original exception and stack trace reach the caller.
                throw;
            }

            return retorno;
        }


        /// <summary>
        /// Replaces the grade movement rows of one item. A null list returns false without touching
        /// the database. Otherwise the item's existing "E" rows for this note are deleted, and one
        /// new row is inserted per list entry. An empty list therefore deletes the old rows and
        /// inserts none, still returning true.
        /// </summary>
        bool SalvarProdutoGrade(int idNfsaidaItens)
        {
            bool retorno = false;
            if (listaProdutosGrade == null)
            {
                return false;
            }
            GradeMovimentoDAO DAO = new GradeMovimentoDAO(conn_TRAN);
            try
            {
                //Excluir itens antigos para gravar os novos
                DAO.ExcluirItem(IdNota, idNfsaidaItens, "E", tran);
                //Salvar itens novamente
                GradeMovimento registro = null;
                foreach (GradeMovimento p in listaProdutosGrade)
                {
                    registro = new GradeMovimento();
                    registro.item_id = idNfsaidaItens;
                    registro.nf_entrada_id = IdNota;
                    // Grade rows always use the configured entry stock location, not the location
                    // chosen in txtLocalEstoque.
                    registro.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    registro.produto_grade_id = p.produto_grade_id;
                    registro.quantidade = p.quantidade;
                    registro.pre_venda_id = 0;//Sempre zero por ser entrada
                    registro.nf_saida_id = 0;//Sempre zero por ser entrada
                    // Grade rows are written with consolida_estoque "N" whatever the item itself
                    // stores.
                    registro.consolida_estoque = "N";
                    DAO.InserirRegistro(registro, tran);
                }
                retorno = true;
            }
            catch (Exception)
            {
                throw;
            }
            return retorno;
        }

        /// <summary>
        /// Runs three independent ICMS checks against the screen values. A check that trips zeroes
        /// the ICMS base, credit rate and value boxes, shows a message and makes the result false.
        /// The first check zeroes txtIcmsCredito, so the CFOP check that follows cannot trip again
        /// in the same call.
        /// </summary>
        bool ValidaIcms()
        {
            bool retorno = true;

            // CSTs 040, 041, 060 and 070 may not carry an ICMS credit rate above zero.
            if (txtCst.Text == "040" || txtCst.Text == "041" || txtCst.Text == "060" || txtCst.Text == "070")
            {
                if (this.txtIcmsCredito.Value > 0)
                {
                    MessageBox.Show("O CST " + txtCst.Text + " não aproveita crédito de ICMS ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtBaseIcms.Text = "0";
                    txtIcmsCredito.Text = "0";
                    txtValorIcms.Text = "0";
                    retorno = false;
                }
            }

            // CFOPs 1403, 1411, 2403 and 2411 get the same treatment, with the same message text.
            if (txtCfop.Text == "1403" || txtCfop.Text == "1411" || txtCfop.Text == "2403" || txtCfop.Text == "2411")
            {
                if (this.txtIcmsCredito.Value > 0)
                {
                    MessageBox.Show("O CST " + txtCst.Text + " não aproveita crédito de ICMS ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtBaseIcms.Text = "0";
                    txtIcmsCredito.Text = "0";
                    txtValorIcms.Text = "0";
                    retorno = false;
                }
            }

            // For TipoEmpresa "2", which the message calls Simples Nacional, a supplier in the
            // company's own state always gets a zero debit rate. Any positive credit rate is also
            // removed, with a warning.
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                if (Estado == UteisEmpresa.Estado)
                {
                    // "0,00" uses a comma decimal separator, matching the text format of the other
                    // masked boxes here.
                    txtIcmsDebito.Text = "0,00";
                    if (this.txtIcmsCredito.Value > 0)
                    {
                        txtIcmsCredito.Text = "0";
                        txtBaseIcms.Text = "0";
                        txtValorIcms.Text = "0";
                        MessageBox.Show("Empresa do Simples Nacional não aproveita crédito de ICMS em operações realizadas dentro do estado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        retorno = false;
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Writes running totals into the detail form's totals tab, reached by name through
        /// pgNotaEntrada and tabTotais. The subtotal is SubTotal plus this item's subtotal, so 100
        /// plus 42 shows 142. Discounts are Desconto plus this item's discount value.
        /// </summary>
        void atualizaTotais()
        {
            if (Application.OpenForms.Count > 0)
            {
                //Calcular Subtotal
                Form f = Application.OpenForms["FrmNfEntradaDetalhe"];
                ((MaskedNumber.MaskedNumber)f.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtSubTotal"]).Text = (SubTotal + this.txtSubTotal.Value).ToString();
                ((MaskedNumber.MaskedNumber)f.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtDescontos"]).Text = (Desconto + this.txtValorDesconto.Value).ToString();
            }
        }
    }
}
