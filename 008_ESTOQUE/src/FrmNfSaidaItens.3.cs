/*
 * Handles item entry for an outgoing invoice form. It loads a product or a saved invoice item into
 * the controls, keeps dependent amounts in step as fields change, and validates the item before
 * saving. buscaProduto reads a product through ProdutoDAO and fills its tax, price, cost and CFOP
 * fields, deriving CFOP and CST from the operation nature, the model and the destination state.
 * txtCodigo_TextChanged instead reloads a stored item through NfSaidaItensDAO. Change and leave
 * handlers pair percentages with values and rebuild the ICMS base, and LancarProduto runs its
 * checks in order before ending in salvarNota, using form fields shared across the partial class.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using DB;
using POJOS;
using Relatorios;
using UteisForms = UTEIS.UteisForms;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmNfSaidaItens : Form
    {

        /// <summary>
        /// Loads the product whose id is given and fills the item controls. It first resets the
        /// grade and kit flags so nothing carries over from a previously chosen product. A
        /// non-numeric id returns with only that reset applied, and any exception is logged and
        /// shown rather than thrown.
        /// </summary>
        private void buscaProduto(string IdProduto)
        {            
            // Nulling the grade list means LancarProduto asks for grade quantities again whenever
            // a grade product is picked anew.
            listaProdutosGrade = null;
            _produtoGrade = false;
            produto_kit = false;
            produto_kit_insumos = false;

            // Quantity is unlocked unless the item already generated an invoice; a grade product
            // locks it again below.
            if (GerouNota == "N") { txtQuantidade.ReadOnly = false; }
            
            if (!String.IsNullOrEmpty(IdProduto))
            {
                // Non-numeric text is ignored without a message, leaving the previous product's
                // name and values on screen.
                if (!UteisForms.IsNumeric(IdProduto)) return;                
                try
                {
                    ConexaoSql GerenciaConexao = new ConexaoSql();
                    using (SqlConnection ConexaoAtiva = GerenciaConexao.Open())
                    {                        
                        DAO.ProdutoDAO DadosDAO = new DAO.ProdutoDAO(ConexaoAtiva);
                        POJOS.Produto Dados = null;
                        // The product is looked up by id in the produto_id column, scoped to the
                        // current company id. A null result blanks only the product name.
                        Dados = (POJOS.Produto)DadosDAO.LocalizarRegistro(IdProduto, "produto_id", null, UTEIS.UteisEmpresa.IdEmpresa, false);

                        if (Dados != null)
                        {
                            if (Dados.estoque_grade == "S")
                            {
                                _produtoGrade = true;
                                txtQuantidade.ReadOnly = true;
                            }
                            if (Dados.produto_kit == "S")
                            {
                                produto_kit = true;                                
                            }
                            if (Dados.produto_kit_insumos == "S")
                            {
                                produto_kit_insumos = true;
                            }
                            // With no stock location chosen, the configured default outgoing
                            // location is selected so the int cast below has a value.
                            if (txtLocalEstoque.SelectedValue == null) {
                                txtLocalEstoque.SelectedValue = POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida;
                            }
                            int vIDEstoque = (int)txtLocalEstoque.SelectedValue;
                            // Stock is read for the id in txtCodProduto, not the IdProduto
                            // argument. Convert.ToInt32 throws on non-numeric text, which lands in
                            // the catch below.
                            txtEstoqueAtual.Text = UTEIS.UteisForms.BuscaEstoque(System.Convert.ToInt32(txtCodProduto.Text), vIDEstoque).ToString();                            
                            txtProduto.Text = Dados.nome_produto;
                            ctl_ean.Text = Dados.ean_principal;
                            // Tax, price and cost defaults are copied from the product only while
                            // txtCodigo is "0", meaning an item not yet saved; a saved item keeps
                            // what txtCodigo_TextChanged loaded.
                            if (txtCodigo.Text == "0")
                            {
                                txtCst.Text = UteisForms.LocalizaCST_ICMS(Dados.ProdutoCusto.aliquota_ecf_id);
                                txtTipoPisCofins.Text = Dados.ProdutoCusto.tipo_piscofins_id.ToString();
                                txtNaturezaReceita.Text = Dados.ProdutoCusto.cod_natureza_receita;
                                ctl_tipo_ipi_id.SelectedValue = Dados.tipo_ipi_id;
                                ctl_enquadramento_ipi.SelectedValue = Dados.enquadramento_ipi;
                                IdTipoPisCofins = Dados.ProdutoCusto.tipo_piscofins_id;
                                txtPrecoVenda.Text = Dados.ProdutoCusto.preco_venda.ToString();
                                preco_venda_padrao = Dados.ProdutoCusto.preco_venda;
                                // carregaUnidadeMedida rebinds the unit combo and clears its
                                // selection for a new item, so the product's unit has to be
                                // selected after it.
                                carregaUnidadeMedida();
                                txtUnidade.SelectedValue = Dados.unidade_medida_id;
                                // Runs before AliquotaPis and AliquotaCofins are copied into the
                                // debit fields on the next two lines.
                                CarredaDadosTipoPisCofins(Dados.ProdutoCusto.tipo_piscofins_id);
                                txtPisDebito.Text = AliquotaPis.ToString();
                                txtCofinsDebito.Text = AliquotaCofins.ToString();
                                AliquotaIcmDebito = 0;
                                AliquotaIcmDebito = Dados.aliquota_icms_saida;
                                txtIcmsDebito.Text = AliquotaIcmDebito.ToString();
                                // Base reduction is only considered when the product has an ICMS
                                // rate and the nature id is 13 or 17. The product's own reduction
                                // sets CST "020". If the customer document has more than 11
                                // characters and the configured reduction is positive, that
                                // configured reduction overrides the product's. Example: product
                                // reduction 0, a 14-digit document and a configured "33,33" give
                                // CST "020" and reduction "33,33".
                                if (AliquotaIcmDebito > 0 )
                                {
                                    if (IdNaturezaOperacao == 13 | IdNaturezaOperacao == 17)
                                    {
                                        txtRedBaseCalculo.Text = Dados.reducao_base_saida.ToString();
                                        if (Dados.reducao_base_saida > 0)
                                        {
                                            txtCst.Text = "020";
                                        }
                                        if (_CpfCnpj.Length > 11 && Convert.ToDecimal(POJOS.ConfiguracaoSistema.reducao_base_calculo_icms) > 0)
                                        {                                            
                                            txtCst.Text = "020";
                                            txtRedBaseCalculo.Text = POJOS.ConfiguracaoSistema.reducao_base_calculo_icms;
                                        }
                                    }
                                }
                                // With partilha on, the shown debit rate becomes the interstate
                                // rate, and the product's FCP rate is stored for calculaPartilha.
                                if (_Partilha == "S")
                                {
                                    txtIcmsDebito.Text = _AliquotaInterEstadual.ToString();
                                    AliquotaFCP = Dados.aliquota_FCP;
                                }

                                ctl_ean.Text = Dados.ean_principal;
                                CustoLiquido = Dados.ProdutoCusto.custo_liquido;
                                CustoFinal = Dados.ProdutoCusto.custo_final;
                                ctl_preco_custo.Text = Dados.ProdutoCusto.custo_fornecedor2.ToString();
                                ctl_custo_liquido.Text = CustoLiquido.ToString();
                                ctl_custo_final.Text = CustoFinal.ToString();
                                
                                // The base CFOP comes from the product's NFC-e CFOP when Modelo is
                                // "65", and from its NF-e CFOP otherwise.
                                string Cfop = "";
                                if (Modelo == "65")
                                { Cfop = Dados.cfop_saida_nfce; }
                                else
                                { Cfop = Dados.cfop_saida_nfe; }

                                // Each keyword found in the nature name keeps the CFOP's first
                                // digit and replaces the other three. The checks run in sequence,
                                // so with several matches the last one wins; a name with both
                                // "PERDA" and "BONIFIC" ends in first digit + "910". For "TRANSF"
                                // the suffix depends on whether CST is "060". Substring throws on
                                // an empty CFOP, and the catch reports it.
                                if (NomeNaturezaOperacao.ToUpper().Contains("CONSUMO"))
                                {
                                    Cfop = Cfop.Substring(0, 1) + "949";
                                }
                                if (NomeNaturezaOperacao.ToUpper().Contains("PERDA"))
                                {
                                    Cfop = Cfop.Substring(0, 1) + "927";
                                }
                                if (NomeNaturezaOperacao.ToUpper().Contains("TRANSF"))
                                {
                                    if (txtCst.Text == "060")
                                    {
                                        Cfop = Cfop.Substring(0, 1) + "409";
                                    }
                                    else
                                    {
                                        Cfop = Cfop.Substring(0, 1) + "152";
                                    }
                                }
                                if (NomeNaturezaOperacao.ToUpper().Contains("BONIFIC"))
                                {
                                    Cfop = Cfop.Substring(0, 1) + "910";
                                }

                                txtCfop.Text = Cfop;

                                // For operation type "9" to another state under nature 13, the
                                // first digit is forced to "6" and the last three are kept, so
                                // "5102" becomes "6102". "6405" is then replaced by "6403". A
                                // product with base reduction has it cleared here and CST set to
                                // "000", undoing what the reduction block above set.
                                if (_OperacaoPresencial == "9" && UTEIS.UteisEmpresa.Estado != _UfDestino && IdNaturezaOperacao == 13)
                                {
                                    string CfopInterEst = "6" + txtCfop.Text.Substring(1, 3);
                                    if (CfopInterEst == "6405") { CfopInterEst = "6403"; }
                                    txtCfop.Text = CfopInterEst;
                                    if (Dados.reducao_base_saida > 0)
                                    {
                                        txtRedBaseCalculo.Text = "0";
                                        txtCst.Text = "000";
                                    }
                                }
                            }
                        }
                        else
                        {
                            txtProduto.Text = "";
                        }
                        GerenciaConexao.Close();
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaItens", "buscaProduto  ", ex.Message);
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }           
        }

        /// <summary>
        /// Rebinds txtUnidade to every row of unidade_medida; the field is replaced by the combo
        /// that carregaCombo returns. For a new item the selection is cleared so the caller's
        /// SelectedValue decides it, and errors are logged and shown.
        /// </summary>
        private void carregaUnidadeMedida()
        {

            try
            {
                txtUnidade = UteisForms.carregaCombo(" SELECT unidade_medida_id , sigla_saida   FROM unidade_medida (NOLOCK) ",txtUnidade,"unidade_medida_id","sigla_saida");

                if (txtCodigo.Text == "0")
                {
                    txtUnidade.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "carregaCombo  ", ex.Message); MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        private void txtPercentualDesconto_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the discount value from subtotal and percentage, then the total from
            // subtotal and that discount. Writing txtValorDesconto.Text raises its own TextChanged
            // handler, which writes a percentage back from the same subtotal.
            txtValorDesconto.Text = UteisForms.calculaValor(txtSubTotal.Value, txtPercentualDesconto.Value).ToString();
            txtTotal.Text = UteisForms.calculaTotalItens(txtSubTotal.Value, txtValorDesconto.Value, 0).ToString();
        }

        private void txtIcmsCredito_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves the item, except for CST "051", where focus moves to the deferral
            // percentage so it can be filled first.
            if (e.KeyCode == Keys.Return)
            {
                if (txtCst.Text != "051")
                {
                    LancarProduto();
                }
                //-------------------------------------
                else
                {
                    ctl_percentual_diferimento_icms.Focus();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then runs the checks in a fixed order. Any failing check shows a
        /// message and returns without saving. Fields rewritten before a later check fails, such as
        /// the PIS/COFINS bases and values and the ICMS zeros, stay changed on screen. salvarNota
        /// is reached only after every check has passed.
        /// </summary>
        private void LancarProduto()
        {
            DialogResult Opcao;
            Opcao = MessageBox.Show("Deseja confirmar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Opcao == DialogResult.Yes)
            {
                //--------------------------------------
                if (FinalidadeNfe == 1 && IdNaturezaOperacao == 13 && txtPrecoVenda.Value==0) {
                    // A sale (finalidade 1) under nature 13 cannot be saved with a zero sale
                    // price.
                    MessageBox.Show("Preço de Venda Inválido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                //------------------------------------
                if (txtPisDebito.Value > 0) { txtBasePis.Text = (txtTotal.Value - txtValorIcms.Value).ToString(); }
                // The PIS and COFINS bases are the item total minus its ICMS value, set only when
                // the matching rate is positive; otherwise the base keeps its old content.
                // Example: total 100, ICMS 18 gives base 82.
                if (txtCofinsDebito.Value > 0) { txtBaseCofins.Text = (txtTotal.Value - txtValorIcms.Value).ToString(); }
                
                txtValorCofins.Text = UteisForms.calculaValor(txtBaseCofins.Value, txtCofinsDebito.Value).ToString();
                txtValorPis.Text = UteisForms.calculaValor(txtBasePis.Value, txtPisDebito.Value).ToString();
                //------------------------------------               
                if (!validaEstoque(txtQuantidade.Value))
                {                    
                    // If validaEstoque rejects the quantity, focus moves to the ICMS field and
                    // nothing is saved.
                    txtIcmsDebito.Focus();
                    return;
                }
                //------------------------------------
                if (txtCfop.Text == "5929" || txtCfop.Text == "6929") 
                {
                    // CFOP 5929 or 6929 is accepted only when the operation nature is flagged for
                    // document substitution.
                    if (SubstituicaoDocumentoFiscal != "S") {
                        MessageBox.Show("Natureza da Operação inválida p/ esta operação !\nDeverá existir uma natureza p/ Subst. de Doc. Fiscais.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                //---------------------------                
                if (_produtoGrade)
                {
                    // A grade product cannot be saved while listaProdutosGrade is null, and
                    // buscaProduto nulls it each time a product loads.
                    if (listaProdutosGrade == null)
                    {
                        MessageBox.Show("Informar quantidade da grade !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtQuantidade.Focus();
                        return;
                    }
                }
                //----------------------------------                
                if (txtCst.Text != "010")
                {
                    // Any FCP ST value, base or rate blocks the save unless CST is "010".
                    if (ctl_valor_fcp_st.Value > 0 || ctl_base_fcp_st.Value > 0 || ctl_aliquota_fcp_st.Value > 0)
                    {
                        MessageBox.Show("Informar O Valor FCP ST somente para CST 010 !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCst.Focus();
                        return;
                    }
                }
                //----------------------------------
                if (!ValidaBaseCalculo()) return;
                //----------------------------------
                /*verifica o percentual de icms*/
                if (txtIcmsDebito.Value == 0) {txtBaseIcms.Text = "0";}

                /*Em caso de regime tributário diferente de 2 e CST sendo 000 ,
                 * deve aparecer a mensagem abaixo  */
                if (_TipoEmpresa != "2" && txtCst.Text=="000" &&  txtCfop.Text != "5929" && txtCfop.Text != "6929") {
                    // For companies whose type is not "2", CST "000" outside CFOP 5929/6929 needs
                    // both an ICMS rate and an ICMS base. The line above zeroes the base when the
                    // rate is zero, so a zero rate always fails here.
                    if (txtIcmsDebito.Value == 0 || txtBaseIcms.Value == 0 ) {
                        MessageBox.Show("Alíquota de ICMS obrigatória para produtos com cst 000!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                //----------------------------------
                if (_Partilha == "S") {
                    // Partilha amounts are computed from the current total before the ICMS value
                    // checks below.
                    calculaPartilha();
                }
                
                /*Validar os valores dos icms abaixo*/
                if (txtIcmsDebito.Value > 0) {
                    // The ICMS value is filled from base and rate only when it is still zero, so a
                    // typed or loaded value is kept.
                    if (txtValorIcms.Value == 0) {
                        txtValorIcms.Text = UteisForms.calculaValor(txtBaseIcms.Value, txtIcmsDebito.Value).ToString();    
                    }                    
                }
                
                // For CST 060, 040 or 041 on a sale, the ICMS value, base and rate are zeroed
                // after the calculation above, so such items save no ICMS.
                if (txtCst.Text == "060" || txtCst.Text=="040" || txtCst.Text=="041") {
                    if (FinalidadeNfe==1) {
                        //Deverá zerar os valores e alquota caso seja nota de venda                                                
                        txtValorIcms.Text = "0";
                        txtBaseIcms.Text = "0";
                        txtIcmsDebito.Text = "0";
                    }
                }

                // Companies of type "2" save with every PIS/COFINS field zeroed. On a sale under
                // nature 13 without partilha, their ICMS fields are zeroed too. This runs after
                // the CST "000" check, which that type skips.
                if (_TipoEmpresa=="2") {
                    txtPisDebito.Text="0";
                    txtCofinsDebito.Text="0";
                    txtBaseCofins.Text="0";
                    txtBasePis.Text="0";
                    txtValorCofins.Text="0";
                    txtValorPis.Text="0";
                    //-----------------------------------
                    if (FinalidadeNfe == 1 && _Partilha == "N" && IdNaturezaOperacao == 13)
                    {
                        txtValorIcms.Text = "0";
                        txtBaseIcms.Text = "0";
                        txtIcmsDebito.Text = "0";
                    }
                }
                //--------------------------------                
                if (_OperacaoPresencial == "9" && UTEIS.UteisEmpresa.Estado != _UfDestino)
                {                    
                    // For operation type "9" to another state, a CFOP starting with "5" or "1"
                    // blocks the save. buscaProduto already switches the first digit to "6" under
                    // nature 13.
                    if (txtCfop.Text.Substring(0, 1) == "5" || txtCfop.Text.Substring(0, 1) == "1")
                    {
                        MessageBox.Show("CFOP inválido p/ Operação Interestadual !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                //----------------------------------
                if (!ValidaNaturezaOperacao(txtCfop.Text))
                { return; }
                //----------------------------------
                salvarNota();                               
            }
        }

        /// <summary>
        /// Applies only to finalidade 1 or 4. If the ICMS base exceeds total + freight + expenses +
        /// IPI, with insurance left out of the sum, the user must confirm. Answering No focuses the
        /// base and returns false. Example: total 100, freight 10, base 120 prompts.
        /// </summary>
        private bool ValidaBaseCalculo() {
            
            if (FinalidadeNfe == 1 || FinalidadeNfe == 4) { 
                if (txtBaseIcms.Value > (txtTotal.Value + txtValorFrete.Value + txtValorDespesas.Value + txtValorIpi.Value))
                {
                    if (MessageBox.Show("A Base de Cálculo está maior que O Total do Item ! \nAs informações estão corretas ? ", "A V I S O !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        txtBaseIcms.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidaNaturezaOperacao(String Cfop)
        {            
            // An empty CFOP returns false; checked first so the Substring calls below have a
            // character to read.
            if (Cfop == "") return false;

            string Msg = "";
            // The CFOP's first digit is compared with the nature's _Tipo. Digits 1 to 3 clash with
            // "S", any other digit clashes with "E", and a clash shows the correction message.
            if (Cfop.Substring(0, 1) == "1" || Cfop.Substring(0, 1) == "2" || Cfop.Substring(0, 1) == "3")
            {
                if (_Tipo == "S")
                {
                    Msg = "Favor corrigir o tipo no cadastro de Natureza da Operação!\n  O CFOP: "+Cfop+" é inválido para este tipo de operação!";
                    MessageBox.Show(Msg, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            else
            {
                if (_Tipo == "E")
                {
                    Msg = "Favor corrigir o tipo no cadastro de Natureza da Operação!\n  O CFOP: "+Cfop+" é inválido para este tipo de operação!";
                    MessageBox.Show(Msg, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the ICMS rate difference for partilha. vPercDIF is _AliquotaEstado minus the
        /// configured interstate rate and is applied to the item total. The result is shared by the
        /// origin and destination percentages, and FCP is the total times AliquotaFCP. Example: 18
        /// and 12 on a total of 1000 give a difference of 60; with 20 and 80 that is 12 and 48.
        /// </summary>
        private void calculaPartilha() {
              
            /*Formula do Valor da Partilha*/
            decimal AliquotaInterEstadual = Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaInterEstadual);
            vPercDIF = _AliquotaEstado - AliquotaInterEstadual;
            vValorICMSDif = ((vPercDIF * txtTotal.Value) / 100);
            vValorICMSRemet = ((vValorICMSDif * _Aliquota_UfOrigem) / 100);
            vValorICMSDest = ((vValorICMSDif * _Aliquota_UfDestino) / 100);
            // A zero FCP rate is replaced by 2 in the shared field, so the default stays for later
            // calls; a total of 1000 then gives FCP 20.
            if (AliquotaFCP == 0) { AliquotaFCP = 2; }
            FundoCombatePobreza = ((txtTotal.Value * AliquotaFCP) / 100);
        }

        private void txtValorDesconto_TextChanged(object sender, EventArgs e)
        {
            // The inverse of the percentage handler. Writing the percentage raises
            // txtPercentualDesconto_TextChanged, which recalculates the discount value and the
            // total.
            txtPercentualDesconto.Text = UteisForms.calculaPercentual(txtSubTotal.Value, txtValorDesconto.Value).ToString();
        }

        private void txtFrete_TextChanged(object sender, EventArgs e)
        {
            // The freight value is derived from the item total and the percentage. The ICMS base
            // is only rebuilt when the field is left.
            txtValorFrete.Text = UteisForms.calculaValor(txtTotal.Value, txtFrete.Value).ToString();
        }

        private void txtFrete_Leave(object sender, EventArgs e)
        {
            CalculaBaseIcms();
        }

        private void txtValorFrete_TextChanged(object sender, EventArgs e)
        {
                        
        }

        private void txtValorFrete_Leave(object sender, EventArgs e)
        {
                        
        }

        private void txtIpi_Leave(object sender, EventArgs e)
        {
            CalculaBaseIcms();
        }

        private void txtIpi_TextChanged(object sender, EventArgs e)
        {
            // The IPI value follows the percentage and the item total on every change.
            txtValorIpi.Text = UteisForms.calculaValor(txtTotal.Value, txtIpi.Value).ToString();
        }

        private void txtValorIpi_Leave(object sender, EventArgs e)
        {
            // Except for finalidade 2, leaving the IPI value rewrites the percentage. That raises
            // txtIpi_TextChanged, which derives the value again from it.
            if (FinalidadeNfe!=2) {
                txtIpi.Text = UteisForms.calculaPercentual(txtTotal.Value, txtValorIpi.Value).ToString();
            }
        }

        private void txtValorIpi_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtValorDespesas_Leave(object sender, EventArgs e)
        {
            
        }

        private void txtValorDespesas_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtDespesas_TextChanged(object sender, EventArgs e)
        {
            // The expenses value is derived from the total and the percentage, as for freight and
            // insurance.
            txtValorDespesas.Text = UteisForms.calculaValor(txtTotal.Value, txtDespesas.Value).ToString();
        }

        private void txtDespesas_Leave(object sender, EventArgs e)
        {
            CalculaBaseIcms();         
        }

        private void txtSeguro_TextChanged(object sender, EventArgs e)
        {
            txtValorSeguro.Text = UteisForms.calculaValor(txtTotal.Value, txtSeguro.Value).ToString();
        }

        private void txtSeguro_Leave(object sender, EventArgs e)
        {
            CalculaBaseIcms();
        }

        private void txtValorSeguro_Leave(object sender, EventArgs e)
        {
                    
        }

        private void txtValorSeguro_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtValorIcms_Leave(object sender, EventArgs e)
        {
            
        }

        private void txtIcmsCredito_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the ICMS value from the ICMS base and the debit rate on every change of
            // the rate.
            txtValorIcms.Text = UteisForms.calculaValor(txtBaseIcms.Value, txtIcmsDebito.Value).ToString();
        }

        private void txtValorIcms_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtIcmsCredito_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds the ICMS base as item total plus freight, IPI, expenses and insurance, leaving
        /// out each one whose flag (_Frete, _Ipi, _Despesa, _Seguro) is "S". Example: total 100,
        /// freight 10, IPI 5 with _Ipi "S" gives 110. It overwrites any base typed or loaded
        /// before.
        /// </summary>
        private void CalculaBaseIcms()
        {
            decimal totalProdutos;
            totalProdutos = 0;

            decimal _TotalProdutos = txtTotal.Value;
            decimal _Fretes = txtValorFrete.Value;
            decimal _Ipis = txtValorIpi.Value;
            decimal _Despesas = txtValorDespesas.Value;
            decimal _Seguros = txtValorSeguro.Value;

            if (_Frete == "S") { _Fretes = 0; }
            if (_Ipi == "S") { _Ipis = 0; }
            if (_Despesa == "S") { _Despesas = 0; }
            if (_Seguro == "S") { _Seguros = 0; }
                        
            totalProdutos = _TotalProdutos + (_Fretes + _Ipis + _Despesas + _Seguros);

            txtBaseIcms.Text = totalProdutos.ToString();
        }

        private void txtSt_Leave(object sender, EventArgs e)
        {
            CalculaBaseIcms();
            // Also toggles the MVA panel, so each time the field is left the panel flips between
            // shown and hidden.
            button10_Click(null,null);
        }

        private void txtQuantidade_TextChanged(object sender, EventArgs e)
        {                        
            // The texts are compared with "0,00", the zero shown with a comma decimal separator.
            // With both nonzero, subtotal and total are set from quantity and price. The discount
            // is not reapplied, so the total equals the subtotal until the discount is edited.
            if(txtQuantidade.Text != "0,00" & txtPrecoVenda.Text != "0,00")
            {
                txtSubTotal.Text = UteisForms.CalculaSubTotal(txtQuantidade.Value, txtPrecoVenda.Value).ToString();                
                txtTotal.Text = txtSubTotal.Value.ToString();
            }
        }

        private void txtQuantidade_Leave(object sender, EventArgs e)
        {
            // Same subtotal step as on change, but the total is left untouched.
            if (txtQuantidade.Text != "0,00" & txtPrecoVenda.Text != "0,00")
            {
                txtSubTotal.Text = UteisForms.CalculaSubTotal(txtQuantidade.Value, txtPrecoVenda.Value).ToString();                
            }
        }

        private void txtValorDesconto_Leave(object sender, EventArgs e)
        {
            // Leaving the discount value refreshes the percentage from the subtotal, matching the
            // change handler.
            txtPercentualDesconto.Text = UteisForms.calculaPercentual(txtSubTotal.Value, txtValorDesconto.Value).ToString();                        
        }

        /// <summary>
        /// Reloads a saved item when txtCodigo holds a numeric id, filling the controls from its
        /// NfSaidaItens record. An id with no record changes nothing, and an empty code clears the
        /// product code. Exceptions are logged and shown.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtCodigo.Text))
            {
                if (!UteisForms.IsNumeric(txtCodigo.Text)) return;
                try
                {
                    ConexaoSql GerenciaConexao = new ConexaoSql();
                    using (SqlConnection ConexaoAtiva = GerenciaConexao.Open())
                    {
                        DAO.NfSaidaItensDAO DadosDAO = new DAO.NfSaidaItensDAO(ConexaoAtiva);
                        POJOS.NfSaidaItens Dados = null;
                        Dados = (POJOS.NfSaidaItens)DadosDAO.LocalizarRegistro((int.Parse(txtCodigo.Text)));

                        if (Dados != null)
                        {
                            carregaCombo();
                            GerouNota = Dados.gerou_nota;
                            ctl_base_fcp_st.Text = Dados.base_FCP_ST.ToString();
                            ctl_aliquota_fcp_st.Text = Dados.aliquota_FCP_ST.ToString();
                            ctl_valor_fcp_st.Text = Dados.valor_FCP_ST.ToString();

                            // An item that already generated an invoice keeps its quantity locked,
                            // and consolidated items lock the stock location.
                            if (GerouNota == "S") { txtQuantidade.ReadOnly = true; } else { txtQuantidade.ReadOnly = false; }
                            if (Dados.consolida_estoque == "S") {
                                txtLocalEstoque.Enabled = false;
                            }
                            // A missing date prints as an empty string. The picker is then blanked
                            // with a custom format of a single space instead of showing a date.
                            if (Dados.data_validade.ToString().Trim() != "") 
                            {
                                txtValidade.Format = System.Windows.Forms.DateTimePickerFormat.Long;                                
                                txtValidade.CustomFormat = "dd/MM/yyyy";
                                txtValidade.Value = (DateTime)Dados.data_validade;
                                txtValidade.Text = Dados.data_validade.ToString();
                            }
                            else
                            {
                                txtValidade.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                                txtValidade.CustomFormat = " ";
                            }                            
                            txtCodProduto.Text = Dados.produto_id.ToString();
                            txtLocalEstoque.SelectedValue = Dados.local_estoque_id;
                            txtCfop.Text = Dados.cfop;
                            txtCst.Text = Dados.cst;
                            txtPrecoVenda.Text = Dados.preco_venda.ToString();
                            preco_venda_padrao = Dados.preco_venda_padrao;
                            txtQuantidade.Text = Dados.quantidade.ToString();
                            carregaUnidadeMedida();
                            txtUnidade.SelectedValue = Dados.unidademedida_id;
                            txtBaseIcms.Text = Dados.base_calc_icms.ToString();
                            txtRedBaseCalculo.Text = Dados.reducao_base_caulculo.ToString();
                            txtBaseCalcSt.Text = Dados.base_calc_icms_st.ToString();
                            // When an ST base is stored, the ICMS ST base field is copied from the
                            // ICMS base, not from a stored value.
                            if (Dados.base_calc_icms_st > 0)
                            {
                                txtBaseIcmsSt.Text = txtBaseIcms.Text;
                            }

                            txtBasePis.Text = Dados.base_pis.ToString();
                            txtBaseCofins.Text = Dados.base_cofins.ToString();
                            /*Valor do Diferido*/
                            ctl_percentual_diferimento_icms.Text = Dados.percentual_diferimento_icms.ToString();
                            ctl_valor_diferimento_icms.Text = Dados.valor_diferimento_icms.ToString();
                            /*Valor do Diferido*/
                            txtValorIpi.Text = Dados.valor_ipi.ToString();
                            txtValorDespesas.Text = Dados.valor_despesas.ToString();
                            txtValorSeguro.Text = Dados.valor_seguro.ToString();
                            txtValorDesconto.Text = Dados.valor_desconto.ToString();
                            txtValorIcms.Text = Dados.valor_icms.ToString();
                            txtValorIcmsSt.Text = Dados.valor_icms_st.ToString();
                            txtMva.Text = Dados.percentual_mva.ToString();
                            txtIpi.Text = Dados.percentual_ipi.ToString();
                            txtDespesas.Text = Dados.percentual_despesas.ToString();                            
                            txtSeguro.Text = Dados.percentual_seguro.ToString();
                            txtPercentualDesconto.Text = Dados.percentual_desconto.ToString();
                            txtSt.Text = Dados.percentual_mva.ToString();
                            txtIcmsDebito.Text = Dados.aliquota_icms_debito.ToString();
                            txtIcmsCredMVA.Text = Dados.aliquota_icms_st_credito.ToString();
                            txtIcmsDebMVA.Text = Dados.aliquota_icms_st_debito.ToString();
                            txtDespesas.Text = Dados.percentual_despesas.ToString();
                            txtValorDespesas.Text = Dados.valor_despesas.ToString();
                            txtPisDebito.Text = Dados.aliquota_pis.ToString();
                            txtValorPis.Text = Dados.valor_pis.ToString();
                            txtCofinsDebito.Text = Dados.aliquota_cofins.ToString();
                            txtValorCofins.Text = Dados.valor_cofins.ToString();
                            txtTipoPisCofins.Text = Dados.tipo_pis_cofins_id.ToString();
                            txtCstPisCofins.Text = Dados.cst_pis_cofins;
                            txtNaturezaReceita.Text = Dados.cod_natureza_receita;
                            txtLocalEstoque.SelectedValue = Dados.local_estoque_id;
                            ConsolidaEstoque = Dados.consolida_estoque;
                            QuantidadeAnterior = Dados.quantidade_anterior;                            
                            // A consolidated item with no stored previous quantity uses its
                            // current quantity as the previous one.
                            if (Dados.consolida_estoque == "S" && QuantidadeAnterior == 0) { 
                                QuantidadeAnterior = Dados.quantidade;                      
                            }
                            ctl_valor_fcp.Text = Dados.valor_fcp.ToString();
                            ctl_aliquota_fcp.Text = Dados.aliquota_FCP.ToString();
                            txtFrete.Text = Dados.percentual_frete.ToString();
                            txtValorFrete.Text = Dados.valor_frete.ToString();
                            // SubTotalItens takes whatever total the form shows at this point of
                            // the load.
                            SubTotalItens = txtTotal.Value;

                            ctl_enquadramento_ipi.SelectedValue = Dados.enquadramento_ipi;
                            ctl_tipo_ipi_id.SelectedValue = Dados.tipo_ipi_id;
                            // The stored origin is converted to an int and used directly as the
                            // combo's item index.
                            ctl_origem_11.SelectedIndex = Convert.ToInt32(Dados.orig_N11);                            
                            ctl_numero_pedido.Text = Dados.numero_pedido;
                            ctl_preco_custo.Text = Dados.preco_custo_fornecedor.ToString();
                            ctl_custo_liquido.Text = Dados.valor_custo.ToString();
                            ctl_custo_final.Text = Dados.custo_final.ToString();
                            
                        }
                        GerenciaConexao.Close();
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaItens", "buscaCodigo  ", ex.Message);
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
            else
            {
                txtCodProduto.Text = "";
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {

            // Toggles the MVA panel. The inner visibility check is true whenever it is reached, so
            // the else branch always shows the panel.
            if (pnlMVA.Visible == true)
            {
                pnlMVA.Visible = false;
            }
            else
            {
                if (pnlMVA.Visible == false)
                {
                    pnlMVA.Visible = true;
                }
            }
        }

        private void txtIcmsCredMVA_Leave(object sender, EventArgs e)
        {
            // The ST credit value comes from the ICMS ST base and the credit rate; the change
            // handler below does the same.
            txtValorCreditoSt.Text = UteisForms.calculaValor(txtBaseIcmsSt.Value, txtIcmsCredMVA.Value).ToString();
        }

        private void txtIcmsCredMVA_TextChanged(object sender, EventArgs e)
        {
            txtValorCreditoSt.Text = UteisForms.calculaValor(txtBaseIcmsSt.Value, txtIcmsCredMVA.Value).ToString();
        }

        private void txtMva_Leave(object sender, EventArgs e)
        {            
            // The ST base is derived from the ICMS ST base and the MVA only when the MVA field is
            // left.
            txtBaseCalcSt.Text = UteisForms.calculaBaseSt(txtBaseIcmsSt.Value, txtMva.Value).ToString();
        }

        private void txtMva_TextChanged(object sender, EventArgs e)
        {

        }
        
        private void txtIcmsDebMVA_Leave(object sender, EventArgs e)
        {                                        
            // Computes the ST debit value and the net ST value with calculaMVA. When the ST value
            // is nonzero and the ICMS ST base positive, it writes the ST percentage of the item
            // total into txtSt, copies the value into txtValorIcmsSt and moves focus there.
            txtValorDebitoSt.Text = UteisForms.calculaValor(txtBaseCalcSt.Value, txtIcmsDebMVA.Value).ToString();
            txtValorSt.Text = UteisForms.calculaMVA(txtIcmsCredMVA.Value, txtIcmsDebMVA.Value, txtMva.Value, txtBaseIcmsSt.Value, txtBaseCalcSt.Value).ToString();
            //---------------------------------------
            if (txtValorSt.Value != 0 && txtBaseIcmsSt.Value > 0)
            {
                txtSt.Text = UteisForms.calculaPorcentagemMVA(txtValorSt.Value, txtTotal.Value).ToString();
                txtValorIcmsSt.Text = txtValorSt.Value.ToString();
                txtValorIcmsSt.Focus();
            }            
        }
        
    }
}
