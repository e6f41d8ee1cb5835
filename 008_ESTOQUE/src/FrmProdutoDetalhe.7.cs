/*
 * Keeps the product form's pricing and tax fields in step as the user edits them, and loads lookup
 * data for the form. Text-change and leave handlers on the cost and tax inputs call calculaMarkup,
 * calculaImpostoFederal, calculaDebito and custoLiquido, so one edit cascades into the derived
 * totals. calculaPrecoVenda then works out a new sale price and asks before overwriting the
 * current one. The other methods fill the supplier label, two fixed combo lists, the nutrition
 * table fields and the average cost through the database connection or the bll object, and a
 * change of product id reloads the record unless clonarRegistro is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using FORMSPADRAO;
using DB;
using MaskedNumber;
using DAO;
using POJOS;
using UTEIS;
using BLL;
using ESTOQUE.OBJ;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Chooses the margin by the system setting, passes it with markup and costs to
        /// UteisForms.calculaPrecoVenda, and replaces the sale price only if the user confirms.
        /// </summary>
        private void calculaPrecoVenda()
        {
            decimal preco = 0;
            decimal margem = 0;

            // Only the exact value "1" selects ctl_margem_lucro1; any other setting, including an
            // empty one, falls to ctl_margem_lucro2.
            if (ConfiguracaoSistema.TipoMargemLucro == "1")
            {
                margem = ctl_margem_lucro1.Value;
            }
            else
            {
                margem = ctl_margem_lucro2.Value;
            }
            
               
            preco = UteisForms.calculaPrecoVenda(ctl_markup.Value, ctl_custo_liquido.Value,
               ctl_custo_final.Value, ConfiguracaoSistema.TipoMargemLucro, margem);
            // The comparison is on text rounded to two decimals, so a computed 10.004 formats as
            // "10.00" and raises no prompt when the field already shows 10.00.
            if (preco.ToString("#,###,##0.00") != ctl_preco_venda.Text)
            {
                if (MessageBox.Show("Deseja recalcular o preço de venda?\n Preço de Venda Atual : " + ctl_preco_venda.Value.ToString("#,###,##0.00")
                    + "\n Preço de venda Novo : " + preco.ToString("#,###,##0.00"), "Salvar informações!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Writes the unformatted decimal text, not the two-decimal string used in the
                    // comparison and the prompt.
                    ctl_preco_venda.Text = preco.ToString();
                }
            }
        }

        /// <summary>
        /// Operational expense, commission and INSS each feed the markup, so every change to them
        /// triggers a full markup recalculation.
        /// </summary>
        private void txtDespesaOperacional_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void maskedNumber6_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtComissao_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtInss_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void calculaImpostoFederal()
        {
            // Sums the five federal tax debits; for example 4 + 0.65 + 3 + 1.2 + 1.08 gives 9.93,
            // written as text into the federal tax field.
            txtImpFederal.Text = (ctl_simples_nacional.Value + ctl_pis_debito.Value + ctl_cofins_debito.Value + ctl_ir_debito.Value
                + ctl_cs_debito.Value).ToString();
        }

        /// <summary>
        /// Each of the five debit fields calls the same sum on every change, so the federal total
        /// matches whichever field was edited last.
        /// </summary>
        private void txtSimplesNacional_TextChanged(object sender, EventArgs e)
        {
            calculaImpostoFederal();
        }

        private void txtPisDebito_TextChanged(object sender, EventArgs e)
        {
            calculaImpostoFederal();
        }

        private void txtCofinsDebito_TextChanged(object sender, EventArgs e)
        {
            calculaImpostoFederal();
        }

        private void txtIrDebito_TextChanged(object sender, EventArgs e)
        {
            calculaImpostoFederal();
        }

        private void txtCsDebito_TextChanged(object sender, EventArgs e)
        {
            calculaImpostoFederal();
        }

        /// <summary>
        /// Same steps as the TextChanged handler below: the financial expense value comes first,
        /// then total debits, then net cost, so the new value is on the form before the totals are
        /// recomputed.
        /// </summary>
        private void txtDespesaFinanceira_Leave(object sender, EventArgs e)
        {
            // The expense amount is derived from ctl_custo_fornecedor2 and the financial expense
            // rate through UteisForms.calculaValor.
            txtValorDespFinanceira.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_despesa_financeira.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void txtDespesaFinanceira_TextChanged(object sender, EventArgs e)
        {
            txtValorDespFinanceira.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value,ctl_despesa_financeira.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Returns true unless the user rejects a warning; the minimum and maximum checks run one
        /// after the other, so if both fire the answer to the second prompt decides.
        /// </summary>
        private bool verificaMargem(decimal Margem)
        {
            bool aceita = true;
            // The comparison is strict, so a margin exactly equal to the minimum passes without a
            // prompt; the maximum check below works the same way.
            if (Margem < ctl_margem_minima.Value)
            {
                if (MessageBox.Show("Margem de Lucro digitada é inferior do que a Margem Mínima do produto\n Margem digitada : "
                    + Margem.ToString("#,###,##0.00") + "\n Margem Mínima   : " + ctl_margem_minima.Text
                    + "\n\nDeseja continuar? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    aceita = true;
                }
                else
                {
                    aceita = false;
                }
            }

            // Example: with minimum 10 and maximum 20, a margin of 25 skips the first check and
            // shows only this prompt.
            if (Margem > ctl_margem_maxima.Value)
            {
                if (MessageBox.Show("Margem de Lucro digitada é superior do que a Margem Mínima do produto\n Margem digitada : "
                    + Margem.ToString("#,###,##0.00") + "\n Margem Máxima   : " + ctl_margem_maxima.Text
                    + "\n\nDeseja continuar? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    aceita = true;
                }
                else
                {
                    aceita = false;
                }
            }
            return aceita;
        }

        private void txtIcmsDebito_Leave(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        /// <summary>
        /// When the company type is "2" the displayed ICMS is forced to 0.00 whatever the debit
        /// entered; otherwise it mirrors the debit text, and the markup is recalculated in both
        /// cases.
        /// </summary>
        private void txtIcmsDebito_TextChanged(object sender, EventArgs e)
        {
            if (ConfiguracaoSistema.TipoEmpresa != "2")
            {
                txtIcms.Text = ctl_icms_debito.Text;
            }
            else
            {
                txtIcms.Text = "0.00";
            }
            calculaMarkup();
        }

        private void txtIpiDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtIpiDebito_Leave(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtIssDebito_TextChanged(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        private void txtIssDebito_Leave(object sender, EventArgs e)
        {
            calculaMarkup();
        }

        /// <summary>
        /// Looks the id up only among people marked as suppliers and clears the label when none
        /// matches.
        /// </summary>
        private void BuscaFornecedor(string IdPessoa)
        {
            try
            {
                // The using block disposes the connection even when the lookup throws.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PessoaDAO daoPessoa = new PessoaDAO(cn);
                    Pessoa Pessoa = null;
                    // A non-numeric id makes Convert.ToInt32 throw a FormatException, which the
                    // catch below shows in an error dialog; a null string converts to 0.
                    Pessoa = daoPessoa.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa),"tipo_fornecedor");
                    if (Pessoa != null)
                    {
                        lblFornecedor.Text = Pessoa.nome_pessoa;
                    }
                    else
                    {
                        lblFornecedor.Text ="";
                    }
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // An empty id, or a change made while clonarRegistro is set, does not call
            // LocalizarRegistro.
            if (ctl_produto_id.Text != "" && !clonarRegistro)
            {
                LocalizarRegistro();
            }
        }

        private void CarregaComboUnidadeAnvisa()
        {
            // The list holds two fixed entries built in code, with no database read; generico_id
            // is the value and nome_generico the text shown.
            List<Generico> unidades = new List<Generico>();
            // caixa
            Generico unidade = new Generico();
            unidade.generico_id = 1;
            unidade.codigo_generico = "1";
            unidade.nome_generico = "Caixa";
            unidades.Add(unidade);

            // frascos
            unidade = new Generico();
            unidade.codigo_generico = "2";
            unidade.generico_id = 2;
            unidade.nome_generico = "Frascos";
            unidades.Add(unidade);

            txtUnidadeMedidaMed.DataSource = unidades;
            txtUnidadeMedidaMed.DisplayMember = "nome_generico";
            txtUnidadeMedidaMed.ValueMember = "generico_id";
            txtUnidadeMedidaMed.SelectedValue = "1";
        }

        /// <summary>
        /// Fills the therapeutic class combo the same way as the unit combo, with two fixed entries
        /// and the first one preselected.
        /// </summary>
        private void CarregaComboClasseTerapeutica()
        {
            List<Generico> dcbs = new List<Generico>();
            Generico dcb = new Generico();
            dcb.generico_id = 1;
            dcb.codigo_generico = "1";
            dcb.nome_generico = "Antimicrobiano";
            dcbs.Add(dcb);

            dcb = new Generico();
            dcb.codigo_generico = "2";
            dcb.generico_id = 2;
            dcb.nome_generico = "Sujeito a Controle Especial";
            dcbs.Add(dcb);

            ctl_classe_terapeutica.DataSource = dcbs;
            ctl_classe_terapeutica.DisplayMember = "nome_generico";
            ctl_classe_terapeutica.ValueMember = "generico_id";
            ctl_classe_terapeutica.SelectedValue = "1";
        }

        private void LocalizarRegistroTabelaNutricional()
        {
            // Cleared first, so the id stays empty when no nutrition record exists or the lookup
            // fails.
            ctl_produto_tabela_nutricional_id.Text = "";
            try
            {
                ProdutoTabelaNutricional Item = null;
                Item = bll.LocalizarRegistroTabelaNutricional(ctl_produto_id.Text);
                if (Item != null)
                {
                    ctl_produto_tabela_nutricional_id.Text = Item.produto_tabela_nutricional_id.ToString();
                    ctl_quantidade_tabnutri.Text = Item.quantidade.ToString();
                    ctl_valor_energetico_tabnutri.Text = Item.valor_energetico.ToString();
                    ctl_carboidratos.Text = Item.carboidratos.ToString();
                    ctl_proteinas.Text = Item.proteinas.ToString();
                    ctl_gordura_saturada.Text = Item.gorduras_saturadas.ToString();
                    ctl_gordura_total.Text = Item.gorduras_totais.ToString();
                    ctl_gordura_trans.Text = Item.gorduras_trans.ToString();
                    ctl_fibra_alimentar.Text = Item.fibra_alimentar.ToString();
                    ctl_sodio.Text = Item.sodio.ToString();
                    // unidade_porcao is used as a position in the unit combo's items, so the
                    // stored value must be a valid index for that list or setting SelectedIndex
                    // throws, and the error is shown in the dialog below.
                    ctl_unidade_tabnutri.SelectedIndex = Convert.ToInt32(Item.unidade_porcao);
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks bll for the product's recomputed average cost and shows it; nothing happens while
        /// the id field is empty.
        /// </summary>
        private void RecalculaCustoMedio()
        {
            try
            {
                if (ctl_produto_id.Text != "")
                {
                    // A non-numeric id throws here, and the catch below rethrows it unchanged to
                    // the caller.
                    ctl_custo_medio.Text = bll.RecalculaCustoMedio(Convert.ToInt32(ctl_produto_id.Text)).ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
