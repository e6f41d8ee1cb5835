/*
 * Loads a product into an incoming-invoice item form, recalculates the item's taxes and costs as
 * fields change, and saves the item inside a SQL transaction. buscaProduto fills the product, tax,
 * margin and price fields, calling CarregaMargensGrupo, CarregaAliquotaICMSDebito and
 * CarregaAliquotasPisCofins; each opens its own connection and writes to text boxes or to form
 * state (PisCredito, CofinsCredito, PisDebito, CofinsDebito) that buscaProduto then copies into
 * fields. The TextChanged handlers chain the arithmetic: price and quantities give subtotal,
 * discount, total, credits (calculaCredito) and debits (calculaDebito), and custoLiquido turns
 * these into a net cost per unit. salvarNota validates with validaItens, then stores the
 * connection and transaction in the shared fields conn_TRAN and tran, which SalvarProdutoValidade
 * and CustoMedio also use. Most errors are shown in a message box and not passed on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using DAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfEntradaItens : Form
    {

        /// <summary>
        /// Tipo "0" on an item whose txtCodigo is not "0" refreshes only the name, cost, margin and
        /// sale-price fields. Any other combination, such as F3 passing "1", also overwrites CST,
        /// CFOP, unit, PIS/COFINS type and rates, and the note margin.
        /// </summary>
        private void buscaProduto(string IdProduto, string Tipo)
        {
            // These resets run before the code is checked, so an empty or non-numeric code still
            // clears the grade, ANVISA and unit state.
            txtQuantidade.ReadOnly = false;
            listaProdutosGrade = null;
            _produtoGrade = false;
            _produtoAnvisa = "N";
            UnVenda = "";
            if (!String.IsNullOrEmpty(IdProduto))
            {
                // A non-numeric code returns silently and shows no message.
                if (!UteisForms.IsNumeric(IdProduto))
                    return;
                try
                {
                    ConexaoSql obj = new ConexaoSql();

                    using (SqlConnection conn = obj.Open())
                    {
                        ProdutoDAO objDAO = new ProdutoDAO(conn);
                        Produto obj_produto = null;

                        obj_produto = objDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);

                        //Verifica se o produto esta cadastrado
                        if (obj_produto != null)
                        {
                            // Falls back to the configured entry stock location when none is
                            // chosen, so the cast below always has a value to read.
                            if (txtLocalEstoque.SelectedValue == null)
                                txtLocalEstoque.SelectedValue = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);

                            int tr = (int)txtLocalEstoque.SelectedValue;
                            txtEstoque.Text = UteisForms.BuscaEstoque(Convert.ToInt32(txtCodProduto.Text), tr).ToString();
                            UnVenda = obj_produto.UnidadeMedida;


                            // Products stocked by grade ("S") lock the quantity box, and
                            // _produtoGrade flags this for other code on the form.
                            if (obj_produto.estoque_grade == "S")
                            {
                                _produtoGrade = true;
                                txtQuantidade.ReadOnly = true;
                            }


                            // This branch keeps the CST, CFOP, unit and credit fields already on
                            // the item and reloads only the descriptive, cost and margin data.
                            if (txtCodigo.Text != "0" && Tipo == "0")
                            {
                                txtProduto.Text = obj_produto.nome_produto;
                                _produtoAnvisa = obj_produto.produto_anvisa;
                                txtDespesaOperacional.Text = obj_produto.ProdutoCusto.despesa_operacional.ToString();
                                txtIrDebito.Text = obj_produto.ProdutoCusto.ir_debito.ToString();
                                txtCsDebito.Text = obj_produto.ProdutoCusto.cs_debito.ToString();
                                txtComissao.Text = obj_produto.ProdutoCusto.comissao_debito.ToString();
                                txtSimplesNacional.Text = obj_produto.ProdutoCusto.simples_nacional.ToString();
                                ctl_ean.Text = obj_produto.ean_principal;

                                // The margin source follows the setting: "S" subgroup, "C"
                                // category, "P" the product's own default margin, and anything
                                // else the group. CarregaMargensGrupo reads the same setting to
                                // pick its table, so the id passed here must match it.
                                if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                                    CarregaMargensGrupo(obj_produto.subgrupo_id);
                                else if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                                    CarregaMargensGrupo(obj_produto.categoria_id);
                                else if (ConfiguracaoSistema.margem_grupo_subgrupo == "P")
                                    txtMargemPadrao.Text = obj_produto.margem_padrao.ToString();
                                else
                                    CarregaMargensGrupo(obj_produto.grupo_id);


                                // CarregaAliquotasPisCofins sets PisDebito and CofinsDebito as
                                // form state, so it must run before those values are copied into
                                // the text boxes.
                                CarregaAliquotaICMSDebito(obj_produto.ProdutoCusto.aliquota_ecf_id);
                                CarregaAliquotasPisCofins(obj_produto.ProdutoCusto.tipo_piscofins_id);
                                txtPisDebito.Text = PisDebito.ToString();
                                txtCofinsDebito.Text = CofinsDebito.ToString();

                                txtValorVenda.Text = obj_produto.ProdutoCusto.preco_venda.ToString();
                                // PrecoVendaAtual keeps the sale price as it was loaded from the
                                // product.
                                PrecoVendaAtual = txtValorVenda.Value;
                            }
                            else
                            {
                                _produtoAnvisa = obj_produto.produto_anvisa;
                                txtProduto.Text = obj_produto.nome_produto;
                                txtCst.Text = UteisForms.LocalizaCST_ICMS(obj_produto.ProdutoCusto.aliquota_ecf_id);
                                txtTipoPisCofins.Text = obj_produto.ProdutoCusto.tipo_piscofins_id.ToString();
                                txtNaturezaReceita.Text = obj_produto.ProdutoCusto.cod_natureza_receita;
                                ctl_ean.Text = obj_produto.ean_principal;
                                CarregaAliquotaICMSDebito(obj_produto.ProdutoCusto.aliquota_ecf_id);

                                txtUnidade.Text = obj_produto.unidade_medida_ult_compra_id.ToString();
                                txtCst.Text = obj_produto.cst_saida;
                                // Keeps the last three digits of the product's entry CFOP and sets
                                // the first digit by origin: 2 when the note's state differs from
                                // the company's state, 1 otherwise. For example, 5102 from another
                                // state becomes 2102. Substring(1, 3) needs at least four digits.
                                if (Estado != UteisEmpresa.Estado)
                                    txtCfop.Text = "2" + obj_produto.cfop_entrada.ToString().Substring(1, 3);
                                else
                                    txtCfop.Text = "1" + obj_produto.cfop_entrada.ToString().Substring(1, 3);


                                txtDespesaOperacional.Text = obj_produto.ProdutoCusto.despesa_operacional.ToString();
                                txtIrDebito.Text = obj_produto.ProdutoCusto.ir_debito.ToString();
                                txtCsDebito.Text = obj_produto.ProdutoCusto.cs_debito.ToString();
                                txtComissao.Text = obj_produto.ProdutoCusto.comissao_debito.ToString();
                                txtSimplesNacional.Text = obj_produto.ProdutoCusto.simples_nacional.ToString();

                                if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                                    CarregaMargensGrupo(obj_produto.subgrupo_id);
                                else if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                                    CarregaMargensGrupo(obj_produto.categoria_id);
                                else if (ConfiguracaoSistema.margem_grupo_subgrupo == "P")
                                    txtMargemPadrao.Text = obj_produto.margem_padrao.ToString();
                                else
                                    CarregaMargensGrupo(obj_produto.grupo_id);

                                // Must run before the credit and debit rates below are copied,
                                // because it sets the form fields that hold them.
                                CarregaAliquotasPisCofins(obj_produto.ProdutoCusto.tipo_piscofins_id);

                                LocalizaCST_PISCOFINS();

                                txtPisCredito.Text = PisCredito.ToString();
                                txtCofinsCredito.Text = CofinsCredito.ToString();
                                txtPisDebito.Text = PisDebito.ToString();
                                txtCofinsDebito.Text = CofinsDebito.ToString();


                                // TipoMargemLucro "1" selects margem_lucro1; any other value
                                // selects margem_lucro2.
                                if (ConfiguracaoSistema.TipoMargemLucro == "1")
                                    txtMargemLucro.Text = obj_produto.ProdutoCusto.margem_lucro1.ToString();
                                else
                                    txtMargemLucro.Text = obj_produto.ProdutoCusto.margem_lucro2.ToString();

                                // A product margin of zero falls back to the default margin
                                // already in txtMargemPadrao, from the group table or the product
                                // depending on the setting. If CarregaMargensGrupo found no
                                // record, txtMargemPadrao keeps its earlier text.
                                if (txtMargemLucro.Value == 0)
                                    txtMargemNota.Text = txtMargemPadrao.Text;
                                else
                                    txtMargemNota.Text = txtMargemLucro.Text;

                                // With fixar_margem_padrao "S", the product's default margin
                                // replaces whichever margin was chosen above.
                                if (ConfiguracaoSistema.fixar_margem_padrao == "S")
                                    txtMargemNota.Text = obj_produto.margem_padrao.ToString();

                                txtValorVenda.Text = obj_produto.ProdutoCusto.preco_venda.ToString();
                                PrecoVendaAtual = txtValorVenda.Value;
                            }

                        }
                        else
                        {
                            // An unknown code clears only the name and PrecoVendaAtual, and the
                            // other fields keep their earlier values.
                            txtProduto.Text = "";
                            PrecoVendaAtual = 0;
                        }

                        obj.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a connection error, is shown and swallowed. Fields
                    // filled before the failure stay filled.
                    MessageBox.Show(" Erro :: " + ex.Message);

                }
            }
        }

        /// <summary>
        /// Loads the PIS/COFINS credit and debit rates for a type into form state. When no record
        /// is found, the four rate fields keep their earlier values and the product name is
        /// cleared.
        /// </summary>
        private void CarregaAliquotasPisCofins(int IdTipoPisCofins)
        {
            try
            {
                ConexaoSql obj = new ConexaoSql();

                using (SqlConnection conn = obj.Open())
                {
                    TipoPisCofinsDAO objDAO = new TipoPisCofinsDAO(conn);
                    TipoPisCofins objItens = null;

                    objItens = objDAO.LocalizarRegistro(IdTipoPisCofins);
                    if (objItens != null)
                    {
                        // Type 1 takes its rates from the system configuration instead of from the
                        // record.
                        if (IdTipoPisCofins == 1)
                        {
                            // Any company type other than "1" forces entry CST "70" for type 1.
                            if (ConfiguracaoSistema.TipoEmpresa != "1")
                                objItens.NomeCstEntrada = "70";
                            objItens.aliq_cofins = ConfiguracaoSistema.AliquotaCofins;
                            objItens.aliq_cofins_credito = Convert.ToDecimal(ConfiguracaoSistema.AliquotaCofinsCredito);
                            objItens.aliq_pis = ConfiguracaoSistema.AliquotaPis;
                            objItens.aliq_pis_credito = Convert.ToDecimal(ConfiguracaoSistema.AliquotaPisCredito);
                            // A nature of operation containing "TRANSF" in any letter case zeroes
                            // both credits and forces CST "70". A null NomeNaturezaOperacao throws
                            // here, and the catch below reports it.
                            if (NomeNaturezaOperacao.ToUpper().Contains("TRANSF"))
                            {
                                objItens.aliq_cofins_credito = 0;
                                objItens.aliq_pis_credito = 0;
                                objItens.NomeCstEntrada = "70";
                            }
                        }
                        // The changes above are made only on the loaded object and are not written
                        // back to the database in this method.
                        PisCredito = objItens.aliq_pis_credito;
                        CofinsCredito = objItens.aliq_cofins_credito;
                        PisDebito = objItens.aliq_pis;
                        CofinsDebito = objItens.aliq_cofins;
                    }
                    else
                    {
                        txtProduto.Text = "";
                    }

                    obj.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);

            }
        }

        /// <summary>
        /// Reads the minimum, maximum, default and gross margins from the subgroup ("S"), category
        /// ("C") or group (any other setting) table, using the same setting as buscaProduto. The
        /// margin fields are left unchanged when the id is not found.
        /// </summary>
        private void CarregaMargensGrupo(int grupo_id)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {


                    if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                    {
                        SubGrupoDAO objDAO = new SubGrupoDAO(conn);
                        SubGrupo objItens = null;


                        objItens = objDAO.LocalizarRegistro(grupo_id);
                        if (objItens != null)
                        {
                            txtMargemMinima.Text = objItens.margem_minima.ToString();
                            txtMargemMaxima.Text = objItens.margem_maxima.ToString();
                            txtMargemPadrao.Text = objItens.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = objItens.margem_bruta.ToString();

                        }

                    }
                    else if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                    {
                        CategoriaDAO objDAO = new CategoriaDAO(conn);
                        Categoria objItens = null;


                        objItens = objDAO.LocalizarRegistro(grupo_id);
                        if (objItens != null)
                        {
                            txtMargemMinima.Text = objItens.margem_minima.ToString();
                            txtMargemMaxima.Text = objItens.margem_maxima.ToString();
                            txtMargemPadrao.Text = objItens.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = objItens.margem_bruta.ToString();
                        }
                    }
                    else
                    {
                        GrupoDAO objDAO = new GrupoDAO(conn);
                        Grupo objItens = null;


                        objItens = objDAO.LocalizarRegistro(grupo_id);
                        if (objItens != null)
                        {
                            txtMargemMinima.Text = objItens.margem_minima.ToString();
                            txtMargemMaxima.Text = objItens.margem_maxima.ToString();
                            txtMargemPadrao.Text = objItens.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = objItens.margem_bruta.ToString();
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);

            }
        }
        /// <summary>
        /// Shows the rate's icms_reduzido value as the debit ICMS rate. An unknown rate id clears
        /// the product name.
        /// </summary>
        private void CarregaAliquotaICMSDebito(int AliquotaECFid)
        {
            try
            {
                ConexaoSql obj = new ConexaoSql();

                using (SqlConnection conn = obj.Open())
                {
                    AliquotaEcfDAO objDAO = new AliquotaEcfDAO(conn);
                    AliquotaEcf objItens = null;


                    objItens = objDAO.LocalizarRegistro(AliquotaECFid);
                    if (objItens != null)
                    {
                        txtIcmsDebito.Text = objItens.icms_reduzido.ToString();
                    }
                    else
                    {
                        txtProduto.Text = "";
                    }

                    obj.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);

            }
        }

        /// <summary>
        /// Fills the last purchase date, the supplier cost (custo_fornecedor2) and the stock for
        /// the given stock location. Empty or non-numeric codes do nothing.
        /// </summary>
        private void localizaDadosProduto(int LocalEstoque, string IdProduto)
        {
            if (!String.IsNullOrEmpty(IdProduto))
            {
                if (!UteisForms.IsNumeric(IdProduto))
                    return;
                try
                {
                    ConexaoSql obj = new ConexaoSql();

                    using (SqlConnection conn = obj.Open())
                    {
                        ProdutoDAO objDAO = new ProdutoDAO(conn);
                        ProdutoCusto objItens = null;
                        objItens = objDAO.LocalizarDadosProduto(LocalEstoque, int.Parse(IdProduto), UteisEmpresa.IdEmpresa);
                        if (objItens != null)
                        {
                            // Keeps only the first ten characters of the date text, which is the
                            // date part in a culture whose short date is ten characters long.
                            if (UteisForms.IsDate(objItens.data_compra.ToString()))
                                txtDataUltimaCompra.Text = objItens.data_compra.ToString().Substring(0, 10);
                            txtValorCusto.Text = objItens.custo_fornecedor2.ToString();
                            txtEstoque.Text = objItens.Estoque.ToString();
                        }
                        obj.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);

                }
            }
        }




        /// <summary>
        /// Enter moves focus to the next control, or to the previous one with Shift, and wraps
        /// around. Escape closes the form.
        /// </summary>
        private void FrmNfEntradaItens_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if ((e.KeyCode == Keys.Escape))
                Close();

            // F3 reloads the product with Tipo "1", so every tax and margin field is overwritten.
            // It then enables the name field and calls BloqueiaBaseCalculo with false.
            if ((e.KeyCode == Keys.F3) && (txtCodProduto.Text != ""))
            {
                buscaProduto(txtCodProduto.Text, "1");
                txtProduto.Enabled = true;
                BloqueiaBaseCalculo(false);
            }

            // F4 opens the product detail form modally, passing the current code in Tag.
            if ((e.KeyCode == Keys.F4))
            {
                FrmProdutoDetalhe MyChildForm = new FrmProdutoDetalhe();
                MyChildForm.Tag = txtCodProduto.Text;
                MyChildForm.ControlBox = false;
                MyChildForm.StartPosition = FormStartPosition.CenterScreen;
                MyChildForm.EdicaoProdutoF4 = true;
                MyChildForm.ShowDialog();
            }



        }

        /// <summary>
        /// Recalculates the chain that starts at the purchase price. The unit cost comes from the
        /// package quantity and _Operador, then the subtotal, apportionment, net cost and total
        /// follow. The cost after discount is total divided by unit quantity, for example 120 over
        /// 24 units gives 5. It is skipped when the unit quantity is zero.
        /// </summary>
        private void txtPrecoCusto_TextChanged(object sender, EventArgs e)
        {
            txtCustoUnitario.Text = UteisForms.calculaValorUnitario(txtQtdeEmb.Value, txtPrecoCusto.Value, _Operador).ToString();
            // The check is on the displayed text in the comma-decimal form "0,00". While either
            // value reads that way, the subtotal keeps its earlier value.
            if (txtQuantidade.Text != "0,00" && txtPrecoCusto.Text != "0,00")
                txtSubTotal.Text = UteisForms.CalculaSubTotal(txtQuantidade.Value, txtPrecoCusto.Value).ToString();
            calculaRateio();
            custoLiquido();
            txtTotal.Text = UteisForms.Total(txtSubTotal.Value, txtValorDesconto.Value).ToString();
            if (txtQtdeUnitaria.Value > 0)
                txtCustoDesconto.Text = (txtTotal.Value / txtQtdeUnitaria.Value).ToString();

        }

        /// <summary>
        /// Turns the discount percentage into a value and recalculates the total and the discounted
        /// unit cost. With a unit quantity of zero the division throws, and the catch shows the
        /// message.
        /// </summary>
        private void txtDesconto_Leave(object sender, EventArgs e)
        {
            try
            {
                txtValorDesconto.Text = UteisForms.calculaValor(txtSubTotal.Value, txtPercentualDesconto.Value).ToString();
                txtTotal.Text = UteisForms.Total(txtSubTotal.Value, txtValorDesconto.Value).ToString();
                txtCustoDesconto.Text = (txtTotal.Value / txtQtdeUnitaria.Value).ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Reverses the calculation and derives the percentage from the discount value typed by the
        /// user.
        /// </summary>
        private void txtResDesconto_Leave(object sender, EventArgs e)
        {
            txtPercentualDesconto.Text = UteisForms.calculaPercentual(txtSubTotal.Value, txtValorDesconto.Value).ToString();
        }

        /// <summary>
        /// Recalculates the total and the discounted unit cost whenever the discount value changes,
        /// guarding against a zero unit quantity.
        /// </summary>
        private void txtValorDesconto_TextChanged(object sender, EventArgs e)
        {
            txtTotal.Text = UteisForms.Total(txtSubTotal.Value, txtValorDesconto.Value).ToString();
            if (txtQtdeUnitaria.Value > 0)
                txtCustoDesconto.Text = (txtTotal.Value / txtQtdeUnitaria.Value).ToString();
        }

        /// <summary>
        /// Computes the ICMS rate to reverse: the part of the credit rate, after base reduction,
        /// that exceeds the debit rate. For example, a credit of 18 with a 33.33 reduction gives 18
        /// − 5.9994, rounded to 12.00; against a debit of 7 this leaves 5. Company type "2" always
        /// gets 0.
        /// </summary>
        private void CalcularICMSEstornado()
        {
            // Reset first, so a debit rate equal to or above the effective credit leaves the rate
            // at 0.
            ctl_aliquota_icms_estornado.Text = "0";
            if (ConfiguracaoSistema.TipoEmpresa != "2")
            {
                decimal icmsOperacao = 0;
                if (txtRedBaseCalculo.Value > 0)
                {
                    icmsOperacao = UteisForms.ArredonaDecimal(txtIcmsCredito.Value - ((txtIcmsCredito.Value * txtRedBaseCalculo.Value) / 100), 2);
                }
                else
                {
                    icmsOperacao = txtIcmsCredito.Value;
                }

                if (icmsOperacao > txtIcmsDebito.Value)
                    ctl_aliquota_icms_estornado.Text = (icmsOperacao - txtIcmsDebito.Value).ToString();
            }

        }
        /// <summary>
        /// The ICMS value is recalculated from base and rate only while the credit field is
        /// read-only. Otherwise the typed value is kept, and the total credits and net cost are
        /// refreshed.
        /// </summary>
        private void txtIcmsCredito_TextChanged(object sender, EventArgs e)
        {
            CalcularICMSEstornado();
            if (txtIcmsCredito.ReadOnly)
                txtValorIcms.Text = UteisForms.calculaValor(txtBaseIcms.Value, txtIcmsCredito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Unit quantity depends on both package quantity and quantity, so this handler and the
        /// next compute it in the same way.
        /// </summary>
        private void txtQtdeEmb_TextChanged(object sender, EventArgs e)
        {
            txtQtdeUnitaria.Text = UteisForms.calculaQtdeUnitario(txtQtdeEmb.Value, txtQuantidade.Value, _Operador).ToString();
        }

        private void txtQuantidade_TextChanged(object sender, EventArgs e)
        {
            txtQtdeUnitaria.Text = UteisForms.calculaQtdeUnitario(txtQtdeEmb.Value, txtQuantidade.Value, _Operador).ToString();
        }

        /// <summary>
        /// The PIS value is computed from the item total. The base is copied from the total only
        /// when the rate is above zero, so a zero rate leaves the earlier base in place.
        /// </summary>
        private void txtPisCredito_TextChanged(object sender, EventArgs e)
        {
            txtValorPis.Text = UteisForms.calculaValor(txtTotal.Value, txtPisCredito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();

            if (txtPisCredito.Value > 0)
            {
                txtBasePis.Text = txtTotal.Value.ToString();
            }
        }

        /// <summary>
        /// Same steps as the PIS handler, for COFINS.
        /// </summary>
        private void txtCofinsCredito_TextChanged(object sender, EventArgs e)
        {
            txtValorCofins.Text = UteisForms.calculaValor(txtTotal.Value, txtCofinsCredito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();

            if (txtCofinsCredito.Value > 0)
            {
                txtBaseCofins.Text = txtTotal.Value.ToString();
            }
        }

        /// <summary>
        /// Adds the ICMS, PIS and COFINS values as recoverable credit. For example, 18 + 1.65 +
        /// 7.60 gives 27.25, or 9.25 for company type "2", which drops ICMS. The whole credit is 0
        /// unless calc_pv_nao_aproveitar_cred_piscofins_icms is "N".
        /// </summary>
        private decimal calculaCredito()
        {
            decimal ValorIcms = txtValorIcms.Value;
            //EMPRESA SIMPLES NACIONAL ----------------------------------------------
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                ValorIcms = 0;
            }

            decimal Credito = 0;
            if (ConfiguracaoSistema.calc_pv_nao_aproveitar_cred_piscofins_icms == "N")
            {
                Credito = ValorIcms + txtValorPis.Value + txtValorCofins.Value;
            }
            return Credito;

        }

        /// <summary>
        /// Adds the nine extra charges on the item: reversed ICMS, FCP-ST, freight, IPI, expenses,
        /// advance payment, insurance, ICMS-ST and financial expenses. These are passed to
        /// calculaCustoLiquido as debits.
        /// </summary>
        private decimal calculaDebito()
        {
            return ctl_valor_icms_estornado.Value + ctl_valor_fcp_st.Value + txtValorFrete.Value + txtValorIpi.Value
                + txtValorDespesas.Value + txtValorAntecipacao.Value + txtValorSeguro.Value + txtValorIcmsSt.Value + txtValorDespFinanceira.Value;
        }

        /// <summary>
        /// Refreshes the total debits and then the net cost, which reads txtTotalDebitos.
        /// </summary>
        private void txtSt_TextChanged(object sender, EventArgs e)
        {
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Gets the average cost from NfEntradaItensDAO.CalculaMedia, using the product, item
        /// total, unit quantity, current note and the shared transaction tran. The setting
        /// calcular_custo_medio_com_base_ultimas_compras must hold numeric text. An empty product
        /// code returns 0, and exceptions reach the caller.
        /// </summary>
        private decimal CustoMedio()
        {
            if (txtCodProduto.Text == "") return 0;

            decimal custoMedio = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    custoMedio = new NfEntradaItensDAO(conn).CalculaMedia(Convert.ToInt32(txtCodProduto.Text), txtTotal.Value, txtQtdeUnitaria.Value,
                        IdNota, Convert.ToInt32(ConfiguracaoSistema.calcular_custo_medio_com_base_ultimas_compras), tran);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return custoMedio;
        }

        /// <summary>
        /// Computes the net cost per unit only when the unit quantity is positive.
        /// calculaCustoFinal runs in every case, even when the unit quantity is zero.
        /// </summary>
        private void custoLiquido()
        {
            if (txtQtdeUnitaria.Value > 0)
            {
                decimal total_nota = txtTotal.Value;
                // In average-cost mode, the total becomes unit quantity times the average cost,
                // for example 20 units at 4.50 gives 90, and panel5 shows that average.
                if (ConfiguracaoSistema.calcular_preco_venda_com_base_custo_medio == "S")
                {
                    panel5.Visible = true;
                    ctl_custo_medio.Text = CustoMedio().ToString(); //ve valor do custo medio

                    total_nota = txtQtdeUnitaria.Value * ctl_custo_medio.Value;
                }
                else
                {
                    panel5.Visible = false;
                }

                txtCustoLiquido.Text = (UteisForms.calculaCustoLiquido(total_nota, txtTotalCreditos.Value, txtTotalDebitos.Value, txtValorBonificacao.Value) / txtQtdeUnitaria.Value).ToString();
            }
            calculaCustoFinal();
        }

        /// <summary>
        /// Keeps the discount value in step with the percentage, using the current subtotal.
        /// </summary>
        private void txtPercentualDesconto_TextChanged(object sender, EventArgs e)
        {
            txtValorDesconto.Text = UteisForms.calculaValor(txtSubTotal.Value, txtPercentualDesconto.Value).ToString();
        }

        /// <summary>
        /// A change of ICMS base only refreshes the net cost and does not recompute the ICMS value.
        /// </summary>
        private void txtBaseIcms_TextChanged(object sender, EventArgs e)
        {
            custoLiquido();
        }

        /// <summary>
        /// Runs the checks in order. The first failure shows its message and returns false, and
        /// later checks do not run.
        /// </summary>
        private bool validaItens()
        {

            if (txtCodProduto.Text == "")
            {
                MessageBox.Show("Atenção!Produto é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtLocalEstoque.SelectedValue == null)
            {
                MessageBox.Show("Atenção!Local de Estoque é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtCfop.Text == "")
            {
                MessageBox.Show("Atenção!CFOP é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtCst.Text == "")
            {
                MessageBox.Show("Atenção!CST é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtUnidade.Text == "")
            {
                MessageBox.Show("Atenção!Unidade é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Only negative quantities and prices are rejected here; zero passes.
            if (txtQuantidade.Value < 0)
            {
                MessageBox.Show("Atenção!Quantidade tem que ser maior que 0(zero)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (txtPrecoCusto.Value < 0)
            {
                MessageBox.Show("Atenção!Preço de Custo tem que ser maior que 0(zero)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // The CST/CFOP pair is checked against the database. A database error also gives
            // false, so the save is refused.
            if (!ValidaCstCfop(txtCst.Text, txtCfop.Text))
            {
                MessageBox.Show("CFOP :" + txtCfop.Text + " não é válido para o CST:" + txtCst.Text + "!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            if (txtCst.Text == "000" && txtRedBaseCalculo.Value > 0)
            {
                MessageBox.Show("CST 000 não pode ter valor de Redução de Base de Cálculo!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;

            }

            // Compares the two characters after the origin digit, so "070" gives "70". CSTs ending
            // in 20 or 70 need a reduction above zero. The CST text needs at least three
            // characters.
            if ((txtCst.Text.Substring(1, 2) == "20") || (txtCst.Text.Substring(1, 2) == "70"))
            {
                if (this.txtRedBaseCalculo.Value <= 0)
                {
                    MessageBox.Show("Campo obrigatório de Redução de Base de Cálculo para CST 020 ou 070!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // CSTs other than those ending in 60, 70 or 90 have their ST fields zeroed. This
            // happens during validation, even if a later check then fails.
            if ((txtCst.Text.Substring(1, 2) != "60") && (txtCst.Text.Substring(1, 2) != "70") && (txtCst.Text.Substring(1, 2) != "90"))
            {
                txtSt.Text = "0";
                txtValorIcmsSt.Text = "0";
            }

            // The PIS/COFINS type comes from the product record filled by buscaProduto.
            if (txtTipoPisCofins.Text == "")
            {
                MessageBox.Show("Tipo de PIS|COFINS não definido no cadastro do produto!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Returns the DAO result. Any exception is shown and gives false.
        /// </summary>
        private bool ValidaCstCfop(string Cst, string Cfop)
        {
            bool retorno = false;
            try
            {
                ConexaoSql obj = new ConexaoSql();

                using (SqlConnection conn = obj.Open())
                {
                    ValidaCstCfopDAO objDAO = new ValidaCstCfopDAO(conn);
                    retorno = objDAO.validaCstCfop(Cst, Cfop, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);

            }
            return retorno;
        }

        /// <summary>
        /// An item is being edited when txtCodigo is neither empty nor "0". After a successful
        /// commit an edited item closes the form, while a new item leaves it open for the next
        /// entry.
        /// </summary>
        private void salvarNota()
        {
            if (validaItens())
            {
                try
                {
                    bool edicao = false;

                    conexaoSQL_TRAN = new DB.ConexaoSql();

                    // The connection is kept in conn_TRAN and the transaction in tran, so
                    // SalvarRegistro, SalvarRegistroItem, SalvarProdutoValidade and CustoMedio can
                    // work inside the same ReadCommitted transaction.
                    using (SqlConnection conn = conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        if ((txtCodigo.Text == "0") || (txtCodigo.Text == ""))
                            edicao = false;
                        else
                            edicao = true;

                        rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                        if (SalvarRegistro())
                        {
                            // IdNota must be set from the saved header before the item is saved,
                            // because the item and validity records refer to it.
                            IdNota = nfEntrada.nf_entrada_id;
                            if (SalvarRegistroItem())
                            {

                                LimpaItensNfEntrada();
                            }
                        }
                        LimpaItensNfEntrada();
                        tran.Commit();
                        EdicaoItem = "S";
                        if (edicao)
                            Close();
                    }
                }
                catch (Exception ex)
                {
                    // An exception skips the commit. Disposing the connection then ends the open
                    // transaction without applying it.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // On a failed validation, focus moves to the suggested sale price field.
                txtPrecoVendaSugerido.Focus();
            }
        }

        /// <summary>
        /// Replaces the validity record for this note and item: the "E" entry is deleted first, and
        /// a new one is inserted only if txtValidade holds a date, so clearing the date removes the
        /// record. It relies on conn_TRAN and tran already being set by salvarNota.
        /// </summary>
        private bool SalvarProdutoValidade(int idItem)
        {
            bool retorno = true;
            try
            {
                ProdutoValidadeDAO objDAO = new ProdutoValidadeDAO(conn_TRAN);

                objDAO.ExcluirItem(IdNota, idItem, "E", tran);

                if (UteisForms.IsDate(txtValidade.Text))
                {
                    ProdutoValidade objItens = new ProdutoValidade();
                    objItens.item_id = idItem;
                    objItens.produto_id = Convert.ToInt32(txtCodProduto.Text);
                    objItens.nf_entrada_id = IdNota;
                    objItens.nf_saida_id = 0;

                    // The stored entry quantity is the unit quantity, not the package quantity,
                    // and the exit fields start at zero with consolidado "N".
                    objItens.quantidade_entrada = txtQtdeUnitaria.Value;
                    objItens.quantidade_saida = 0;
                    objItens.data_validade = Convert.ToDateTime(txtValidade.Text);
                    objItens.lote = txtLote.Text;
                    objItens.consolidado = "N";
                    // Uses the same fallback to the configured entry location as buscaProduto when
                    // no location is chosen.
                    if (txtLocalEstoque.SelectedValue == null)
                        objItens.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    else
                        objItens.local_estoque_id = (int)txtLocalEstoque.SelectedValue;
                    objItens.empresa_id = UteisEmpresa.IdEmpresa;

                    objDAO.InserirRegistro(objItens, tran);
                }

            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }
    }
}
