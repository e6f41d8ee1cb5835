/*
 * Handlers on the item-entry form recompute dependent fields when a source field changes or loses
 * focus. Tax amounts come from UteisForms helpers, subtotal and total come from quantity and
 * price, and the transfer sale price comes from net cost. Lookups check CST and CFOP codes and
 * turn an EAN into a product id. Kit saving loads each component into the shared form fields and
 * saves it, so those fields are overwritten on every pass. Grade saving uses the form's conn_TRAN
 * and tran, which must already hold an open connection and transaction; it deletes the item's
 * grade rows before inserting the current list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using DB;
using DAO;
using POJOS;
using FORMSPADRAO;
using UTEIS;
using System.Linq;

namespace ESTOQUE
{
    public partial class FrmNfSaidaItens : Form
    {
        /// <summary>
        /// First recomputes the ST debit value from the ST base and the debit rate, then the ST
        /// value through calculaMVA. The ST percentage, relative to the item total, and the copy
        /// into txtValorIcmsSt are refreshed only when the ST value is non-zero and the ICMS ST
        /// base is positive. Otherwise those two fields keep their earlier contents.
        /// </summary>
        private void txtIcmsDebMVA_TextChanged(object sender, EventArgs e)
        {
            txtValorDebitoSt.Text = UteisForms.calculaValor(txtBaseCalcSt.Value, txtIcmsDebMVA.Value).ToString();
            txtValorSt.Text = UteisForms.calculaMVA(txtIcmsCredMVA.Value, txtIcmsDebMVA.Value, txtMva.Value, txtBaseIcmsSt.Value, txtBaseCalcSt.Value).ToString();

            if (txtValorSt.Value != 0 && txtBaseIcmsSt.Value > 0)
            {
                txtSt.Text = UteisForms.calculaPorcentagemMVA(txtValorSt.Value, txtTotal.Value).ToString();

                txtValorIcmsSt.Text = txtValorSt.Value.ToString();
            }
        }

        /// <summary>
        /// SalvarRegistroItemKit also calls this directly with null arguments. On an exception the
        /// error is logged and shown, and txtValorIcms keeps its previous value.
        /// </summary>
        private void txtIcmsDebito_Leave(object sender, EventArgs e)
        {
            try
            {
                txtValorIcms.Text = UteisForms.calculaValor(txtBaseIcms.Value, txtIcmsDebito.Value).ToString();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "IcmsDebito  ", erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtCst_Leave(object sender, EventArgs e)
        {
            // A blank CST is accepted without a lookup.
            if (txtCst.Text != "")
            {
                // An unknown CST keeps its text but sends focus back, so the user must correct it.
                if(!UteisForms.BuscaCst(txtCst.Text))
                {
                    txtCst.Focus();
                    MessageBox.Show("CST Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void txtCfop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaCfop();
            }
        }

        /// <summary>
        /// Builds the search grid columns and a query limited to CFOPs linked to the current
        /// IdNaturezaOperacao, then opens the shared search dialog. The hashtable maps column
        /// captions to database column names. After the dialog closes, whatever
        /// ConfiguracaoSistema.CodigoSelecionado holds is written into txtCfop.
        /// </summary>
        private void CarregaCfop()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("CFOP", "cfop");
            ht.Add("Descrição", "nome_cfop");

            // formataColunaDataGridPesquisa is reused as a scratch object; each column gets a new
            // instance before it is added to al_colunasPesquisa.
            this.formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "CFOP";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "60";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";

            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "500";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";

            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            string sSql = "SELECT cfop , nome_cfop " +
                          "FROM cfop (NOLOCK) " +
                          "WHERE natureza_operacao_id = " + IdNaturezaOperacao.ToString();

            FrmPesquisaPadrao oForm = new FrmPesquisaPadrao("FrmNfSaidaItens", "detalhe", ht, txtCfop.Text, "CFOP", "cfop", al_colunasPesquisa, sSql, "Descrição", "cfop", 0, "R", "", true);
            oForm.ShowDialog();

            txtCfop.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtCfop.Focus();
        }

        private void txtCfop_Leave(object sender, EventArgs e)
        {
            if (txtCfop.Text != "")
            {
                // A CFOP not linked to the current nature of operation is cleared, and focus
                // returns to it.
                if (!UteisForms.BuscaCfop_Natureza(this.txtCfop.Text, this.IdNaturezaOperacao))
                {
                    this.txtCfop.Text = "";
                    MessageBox.Show("Este CFOP não está vinculado a esta Natureza de Operação !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtCfop.Focus();
                }
                else if (_OperacaoPresencial == "1" && txtCfop.Text.Substring(0, 1) == "6")
                {
                    MessageBox.Show("CFOP para operações presencias não podem iniciar com 6 !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Keeps characters two to four after forcing the leading 5, so 6102 becomes
                    // 5102.
                    txtCfop.Text = "5" + txtCfop.Text.Substring(1, 3);
                    this.txtCfop.Focus();
                }

                // For transfer natures the sale price comes from net cost. The ICMS is embedded
                // only when the setting is "S", the company type is not "2" and the debit rate is
                // positive. Example: cost 100 at 18% gives 100 / 0.82 ≈ 121.95. Every other case
                // copies the cost unchanged.
                if(NomeNaturezaOperacao.ToUpper().Contains("TRANSF"))
                {
                    decimal valorCustoLiquido = ctl_custo_liquido.Value;

                    if(ConfiguracaoSistema.embutir_icms_transferencia == "S")
                    {
                        if(ConfiguracaoSistema.TipoEmpresa != "2")
                        {
                            if(txtIcmsDebito.Value > 0)
                            {
                                valorCustoLiquido = valorCustoLiquido / ((100 - txtIcmsDebito.Value) / 100);

                                txtPrecoVenda.Text = valorCustoLiquido.ToString();
                            }
                            else
                            {
                                txtPrecoVenda.Text = valorCustoLiquido.ToString();
                            }
                        }
                        else
                        {
                            txtPrecoVenda.Text = valorCustoLiquido.ToString();
                        }
                    }
                    else
                    {
                        txtPrecoVenda.Text = ctl_custo_liquido.Text;
                    }
                }
            }
        }

        private void txtTipoPisCofins_TextChanged(object sender, EventArgs e)
        {
            if (txtTipoPisCofins.Text != "")
            {
                TipoPisCofins oTipoPisCofins = new TipoPisCofins();
                // Convert.ToInt32 throws on non-numeric text, and this handler does not catch it.
                oTipoPisCofins = UteisForms.BuscaTipoPisCofins(Convert.ToInt32(txtTipoPisCofins.Text));
                if (oTipoPisCofins != null)
                {
                    lblPisCofins.Text = oTipoPisCofins.nome_tipo;
                    // The PIS/COFINS CST is pre-filled only when txtCodigo is "0". _Tipo "S" picks
                    // the outgoing CST and "E" picks the incoming one; any other value leaves the
                    // field as it is.
                    if (txtCodigo.Text == "0")
                    {
                        if (_Tipo == "S")
                        { 
                            txtCstPisCofins.Text = oTipoPisCofins.NomeCstSaida;
                        }

                        if (_Tipo == "E")
                        {
                            txtCstPisCofins.Text = oTipoPisCofins.NomeCstEntrada;
                        }
                    }
                }
            }
        }

        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While a data-bound combo is still binding, SelectedValue can be the DataRowView
                // itself, and its text is the type name; stock is not looked up in that state.
                if (txtLocalEstoque.SelectedValue != null && txtLocalEstoque.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    if (txtCodProduto.Text != "")
                    {
                        txtEstoqueAtual.Text = UteisForms.EstoqueAtual(Convert.ToInt32(txtCodProduto.Text), (int)txtLocalEstoque.SelectedValue).ToString();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtLocalEstoque_Leave(object sender, EventArgs e)
        {

        }

        private void FrmNfSaidaItens_LocationChanged(object sender, EventArgs e)
        {

        }

        private void txtPrecoVenda_TextChanged(object sender, EventArgs e)
        {
            // The "0,00" checks compare formatted text in comma-decimal form. The total is set
            // equal to the subtotal, which replaces any discount applied earlier by
            // txtPercentualDesconto_Leave.
            if (txtQuantidade.Text != "0,00" && txtPrecoVenda.Text != "0,00")
            {
                txtSubTotal.Text = UteisForms.CalculaSubTotal(txtQuantidade.Value, txtPrecoVenda.Value).ToString();
                txtTotal.Text = txtSubTotal.Value.ToString();
            }
        }

        private void txtPrecoVenda_Leave(object sender, EventArgs e)
        {
            // Same recomputation as the TextChanged handler, repeated when the field loses focus.
            if (txtQuantidade.Text != "0,00" && txtPrecoVenda.Text != "0,00")
            {
                txtSubTotal.Text = UteisForms.CalculaSubTotal(txtQuantidade.Value, txtPrecoVenda.Value).ToString();
                txtTotal.Text = txtSubTotal.Value.ToString();
            }
        }

        private void txtCfop_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits, comma and backspace.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
        }

        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {
                // Left-pads to 14 digits, e.g. "7891000" becomes "00000007891000", before the
                // product lookup.
                ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                try
                {
                    var codigo = UteisForms.RetornaProdutoId(ctl_ean.Text.PadLeft(14, '0')).ToString();
                    // RetornaProdutoId's result of -1, compared here as text, marks an
                    // unregistered EAN.
                    if (codigo!="-1")
                    {
                        txtCodProduto.Text = codigo;
                    }
                    else
                    {
                        MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ctl_ean.Focus();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// For each kit component, loads the component's product, kit price and scaled quantity
        /// into the form, then saves it as its own item. Example: 3 kits with quantity_kit 2 give
        /// 6. The freight and ICMS leave handlers run first so the derived fields match the new
        /// values. Any exception is rethrown, so a failure reaches the caller as an exception, not
        /// as a false result.
        /// </summary>
        private bool SalvarRegistroItemKit(int IdProdutoKit, decimal Quantidade)
        {
            bool bRetorno = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoKitDAO daoProdutoKit = new ProdutoKitDAO(conn);
                    foreach (var registro in daoProdutoKit.TodosRegistros(" WHERE pk.produto_id = " + IdProdutoKit.ToString()))
                    {
                        txtCodProduto.Text = registro.produto_id_2.ToString();
                        txtPrecoVenda.Text = registro.preco_venda_kit.ToString();
                        txtQuantidade.Text = (Quantidade * registro.quantidade_kit).ToString();
                        txtFrete_Leave(null, null);

                        // A zero debit rate zeroes the ICMS base, so the ICMS value recomputed
                        // next comes out as zero.
                        if (this.txtIcmsDebito.Value == 0)
                        {
                            this.txtBaseIcms.Text = "0";
                        }
                        
                        txtIcmsDebito_Leave(null, null);

                        SalvarRegistroItem();
                    }
                }

            }
            catch (Exception)
            {
                bRetorno = false;
                throw;
            }
            return bRetorno;
        }

        private bool SalvarProdutoGrade(int idNfsaidaItens)
        {
            bool _bRetorno = false;
            // With no grade selection there is no database work at all.
            if (listaProdutosGrade == null)
            {
                return false;
            }
            GradeMovimentoDAO gradeDao = new GradeMovimentoDAO(conn_TRAN);
            try
            {
                // Removes this item's existing grade rows on the note before reinserting, so
                // saving again does not duplicate them.
                gradeDao.ExcluirItem(IdNota, idNfsaidaItens, "S", tran);
                GradeMovimento item = null;
                foreach (var grade in listaProdutosGrade)
                {
                    item = new GradeMovimento();
                    item.item_id = idNfsaidaItens;
                    item.nf_entrada_id = 0;
                    item.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);

                    string sOperacao = "S";
                    // A CFOP starting with 1, 2 or 3 counts as an entry and keeps a positive
                    // quantity. Every other CFOP stores a negative quantity, e.g. 5 becomes -5.
                    if (txtCfop.Text.Substring(0, 1) == "1" || txtCfop.Text.Substring(0, 1) == "2" || txtCfop.Text.Substring(0, 1) == "3")
                    {
                        sOperacao = "E";
                    }

                    if (sOperacao == "E")
                    {
                        item.quantidade = grade.quantidade;
                    }
                    else
                    {
                        item.quantidade = grade.quantidade * -1;
                    }

                    item.consolida_estoque = "N";
                    item.produto_grade_id = grade.produto_grade_id;
                    item.pre_venda_id = 0;
                    item.nf_saida_id = IdNota;
                    gradeDao.InserirRegistro(item, tran);
                }

                _bRetorno = true;
            }
            catch (Exception)
            {
                // Rethrown so the caller, which owns tran, can decide about the transaction.
                throw;
            }
            return _bRetorno;
        }

        private void txtRedBaseCalculo_Leave(object sender, EventArgs e)
        {
            if (txtBaseIcms.Value > 0)
            {
                // Applies the reduction percentage to the current base, e.g. 1000 with 20% gives
                // 800.
                decimal valor_base_icms = txtBaseIcms.Value, valor_base;
                valor_base = 0;
                if (txtRedBaseCalculo.Value > 0)
                {
                    valor_base = valor_base_icms - (valor_base_icms) * txtRedBaseCalculo.Value / 100;
                    txtBaseIcms.Text = valor_base.ToString();
                }
                else
                {
                    txtBaseIcms.Text = valor_base_icms.ToString();
                }
            }
            // Runs whether or not the base was positive.
            button10_Click(null, null);
        }

        private void txtPercentualDesconto_Leave(object sender, EventArgs e)
        {
            // The discount is the percentage of the subtotal, and the total is rebuilt from
            // subtotal and discount with 0 for the third term.
            txtValorDesconto.Text = UteisForms.calculaValor(txtSubTotal.Value, txtPercentualDesconto.Value).ToString();
            txtTotal.Text = UteisForms.calculaTotalItens(txtSubTotal.Value, txtValorDesconto.Value, 0).ToString();
        }

        private void txtQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Only grade products open the grade dialog on Enter. A non-empty selection
                // replaces the list and the quantity; an empty one clears the list, so
                // SalvarProdutoGrade later returns false.
                if (_produtoGrade)
                {
                    FrmProdutoGrade nf = new FrmProdutoGrade(this.txtCodProduto.Text, "V");

                    nf.ShowDialog();

                    if (nf.lista.Count > 0)
                    {
                        listaProdutosGrade = nf.lista;
                        txtQuantidade.Text = nf.ctl_quantidade.Text;
                    }
                    else
                    {
                        listaProdutosGrade = null;
                    }
                }
            }
        }

        private bool validaEstoque(decimal Quantidade)
        {
            // Stock is checked only for nature of operation 13 and only when the pre-sale setting
            // forbids selling without stock. Kit products skip the check.
            if (IdNaturezaOperacao == 13)
            {
                if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N")
                {
                    if (this.txtEstoqueAtual.Value < Quantidade && !produto_kit)
                    {
                        MessageBox.Show("Estoque Insuficiente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            return true;
        }

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the product search only when the EAN is empty and ConsolidaEstoque is "N".
            if (e.KeyCode == Keys.F2 && this.ctl_ean.Text == "" && ConsolidaEstoque == "N")
            {
                carregaPesquisaProduto();
            }
        }

        private void ctl_aliquota_fcp_st_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            // Only when FinalidadeNfe is 2 is the subtotal made editable.
            if (FinalidadeNfe == 2)
            {
                txtSubTotal.Enabled = true;
                txtSubTotal.Focus();
            }
        }

        private void ctl_percentual_diferimento_icms_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Deferral value is the percentage of txtValorIcms, recomputed here before the
                // item is posted.
                if (ctl_percentual_diferimento_icms.Value > 0)
                {
                    ctl_valor_diferimento_icms.Text = UteisForms.calculaValor(txtValorIcms.Value, ctl_percentual_diferimento_icms.Value).ToString();
                }
                else
                {
                    ctl_valor_diferimento_icms.Text = "0,00";
                }

                LancarProduto();
            }
        }

        private void ctl_percentual_diferimento_icms_TextChanged(object sender, EventArgs e)
        {
            if (ctl_percentual_diferimento_icms.Value > 0)
            {
                ctl_valor_diferimento_icms.Text = UteisForms.calculaValor(txtValorIcms.Value, ctl_percentual_diferimento_icms.Value).ToString();
            }
            else
            {
                ctl_valor_diferimento_icms.Text = "0,00";
            }
        }

        private void txtValorIcms_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // CST "051" sends focus to the deferral percentage instead, and Enter there posts
                // the item.
                if (txtCst.Text != "051")
                {
                    LancarProduto();
                }
                else
                {
                    ctl_percentual_diferimento_icms.Focus();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
