/*
 * Saves one line item of an outgoing invoice, creating the invoice header first when needed, and
 * handles the item form's keys and product lookup. salvarNota runs the whole save. It validates
 * the fields and opens one connection with a ReadCommitted transaction. If IdNota is 0 it inserts
 * the header, then it inserts or updates the item (or hands kits to SalvarRegistroItemKit),
 * re-totals the header when it already existed, commits, and resets the form. It keeps conn_TRAN,
 * tran and the rm* DAOs in fields, and SalvarRegistro, SalvarRegistroItem, AtualizaCabecalho,
 * RegistroM105 and SalvarRegistroSaidaItemInsumo read them. Those methods work only while
 * salvarNota has that transaction open.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
using DB;
using POJOS;
using DAO;
using BLL;

namespace ESTOQUE
{
    public partial class FrmNfSaidaItens : Form
    {
        #region _
        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one, wrapping and
        /// entering nested containers. Escape closes the form. F4 opens the product detail form
        /// modally and passes the current product code text through Tag.
        /// </summary>
        private void FrmNfSaidaItens_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.F4)
            {
                Form FrmDetalheProduto = new FrmProdutoDetalhe
                {
                    Tag = txtCodProduto.Text,
                    ControlBox = false,
                    StartPosition = FormStartPosition.CenterScreen
                };
                FrmDetalheProduto.ShowDialog();
            }
        }
        #region
        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its message and returns false,
        /// so only one problem is reported per attempt. The last check goes to the database, so it
        /// runs only after every field check has passed.
        /// </summary>
        private bool validaItens()
        {
            if (txtCodProduto.Text == "")
            {
                MessageBox.Show("Produto é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtLocalEstoque.SelectedValue == null)
            {
                MessageBox.Show("Local de Estoque é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtCfop.Text == "")
            {
                MessageBox.Show("CFOP é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtCst.Text == "")
            {
                MessageBox.Show("CST é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtUnidade.Text == "")
            {
                MessageBox.Show("Unidade é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A positive quantity is enforced only when FinalidadeNfe is 1 or 4; for any other
            // value a zero or negative quantity passes this check.
            if (FinalidadeNfe == 1 || FinalidadeNfe == 4)
            {
                if(txtQuantidade.Value <= 0)
                {
                    MessageBox.Show("Quantidade tem que ser maior que 0(zero)!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (!ValidaCstCfop(txtCst.Text, txtCfop.Text))
            {
                MessageBox.Show("CFOP :" + txtCfop.Text + " não é válido para o CST:" + txtCst.Text+ "!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks ValidaCstCfopDAO whether the CST/CFOP pair is allowed, using its own connection
        /// outside the save transaction. Any exception is logged and shown, and result stays false.
        /// validaItens then also shows its "not valid" message, so a database error blocks the save
        /// with two messages.
        /// </summary>
        private bool ValidaCstCfop(string Cst, string Cfop)
        {
            bool result = false;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {
                    ValidaCstCfopDAO ValidaCstCfopDAO = new ValidaCstCfopDAO(conn);
                    result = ValidaCstCfopDAO.validaCstCfop(Cst, Cfop, null);
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "ValidaCstCfop  ", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Each save needs a fresh connection and transaction. If any helper throws, the catch
        /// below shows the message, and disposing the connection rolls back the uncommitted
        /// transaction, so the header, item and audit rows are all discarded together.
        /// </summary>
        private void salvarNota()
        {
            if (validaItens())
            {
                try
                {
                    bool fecharTela = false;
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (SqlConnection conn = conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                        rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                        rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn_TRAN);
                        rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                        // A non-zero txtCodigo means an existing item is being edited, so the form
                        // closes after the commit. A new item ("" or "0") keeps the form open for
                        // the next entry.
                        if (txtCodigo.Text == "0" || txtCodigo.Text == "")
                        { fecharTela = false; }
                        else
                        { fecharTela = true; }
                        // The DAOs above were built on the same connection before the transaction
                        // began, and every later call passes tran explicitly so each write joins
                        // it.
                        tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                        // IdNota 0 means the invoice has no header row yet. The header is inserted
                        // first, and its new id, read back from nfSaida after the insert, becomes
                        // the parent id for the item.
                        if (IdNota == 0)
                        {

                            if (SalvarRegistro())
                            {
                                IdNota = nfSaida.nf_saida_id;
                                // Only a kit without insumos goes to SalvarRegistroItemKit. A kit
                                // with insumos takes the normal item path, which later writes its
                                // component rows.
                                if (produto_kit && !produto_kit_insumos)
                                {
                                    SalvarRegistroItemKit(Convert.ToInt32(txtCodProduto.Text), txtQuantidade.Value);
                                    LimparDados();
                                }
                                else
                                    if (SalvarRegistroItem())
                                {
                                    LimparDados();
                                }
                            }

                        }
                        else
                        {
                            // The header already exists, so after the item is written
                            // AtualizaCabecalho recomputes its totals from the stored items inside
                            // the same transaction.
                            if (produto_kit && !produto_kit_insumos)
                            {
                                SalvarRegistroItemKit(Convert.ToInt32(txtCodProduto.Text), txtQuantidade.Value);
                                AtualizaCabecalho();
                                LimparDados();
                            }
                            else
                                if (SalvarRegistroItem())
                            {
                                AtualizaCabecalho();
                                LimparDados();
                            }
                        }
                        // The commit runs whenever no exception escaped, including when
                        // SalvarRegistro or SalvarRegistroItem returned false without writing.
                        tran.Commit();
                        EdicaoItem = "S";
                        if (fecharTela)
                        {

                            this.Close();

                        }
                    }
                }
                catch (Exception Erro)
                {
                    MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// TotaisNfSaida is read with tran, so the totals include the item written moments earlier
        /// in the same uncommitted transaction. The result is an ArrayList read by fixed position,
        /// so the index-to-field mapping below must match the order the DAO returns.
        /// </summary>
        public void AtualizaCabecalho()
        {
            try
            {
                ArrayList reader = new ArrayList();
                reader = rmNfSaidaDAO.TotaisNfSaida(tran, IdNota);
                // This is a fresh local object, separate from the nfSaida filled by
                // SalvarRegistro. Only the totals, id, date, operator and observation set here are
                // passed to AtualizaTotaisSaida.
                NfSaida nfSaida = new NfSaida();
                nfSaida.valor_produtos = Convert.ToDecimal(reader[0].ToString());
                nfSaida.valor_desconto = Convert.ToDecimal(reader[1].ToString());
                nfSaida.base_icms = Convert.ToDecimal(reader[8].ToString());
                nfSaida.valor_icms = Convert.ToDecimal(reader[2].ToString());
                nfSaida.valor_despesas = Convert.ToDecimal(reader[7].ToString());
                nfSaida.valor_frete = Convert.ToDecimal(reader[11].ToString());
                nfSaida.valor_ipi = Convert.ToDecimal(reader[12].ToString());
                nfSaida.valor_seguro = Convert.ToDecimal(reader[6].ToString());
                nfSaida.base_icms_st = Convert.ToDecimal(reader[14].ToString());
                nfSaida.valor_icms_st = Convert.ToDecimal(reader[13].ToString());
                nfSaida.base_cofins = Convert.ToDecimal(reader[10].ToString());
                nfSaida.valor_cofins = Convert.ToDecimal(reader[4].ToString());
                nfSaida.base_pis = Convert.ToDecimal(reader[9].ToString());
                nfSaida.valor_pis = Convert.ToDecimal(reader[3].ToString());
                Decimal ValorTotalDescontos = nfSaida.valor_produtos - nfSaida.valor_desconto;
                Decimal ValorTotalAcrescimos = nfSaida.valor_frete + nfSaida.valor_ipi + nfSaida.valor_despesas + nfSaida.valor_seguro + nfSaida.valor_icms_st;
                nfSaida.ICMSUFDest = Convert.ToDecimal(reader[16].ToString());
                nfSaida.ICMSUFRemet = Convert.ToDecimal(reader[15].ToString());
                nfSaida.FCPUFDest = Convert.ToDecimal(reader[17].ToString());
                nfSaida.valor_fcp_st = Convert.ToDecimal(reader[18].ToString());
                nfSaida.valor_fcp = Convert.ToDecimal(reader[19].ToString());
                // The invoice total is products minus discount plus freight, IPI, expenses,
                // insurance and ICMS ST. For example, products 100, discount 10, freight 5, IPI 3
                // and the rest 0 give 90 + 8 = 98.
                nfSaida.valor_nf = ValorTotalDescontos + ValorTotalAcrescimos;
                nfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                nfSaida.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                nfSaida.nf_saida_id = IdNota;
                nfSaida.observacao = Obs;
                // When TipoEmpresa is "2", PIS and COFINS bases and values are always written as
                // zero. ICMS is zeroed as well only when IdNaturezaOperacao is 13.
                if (ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    if (IdNaturezaOperacao == 13)
                    {
                        nfSaida.valor_icms = 0;
                        nfSaida.base_icms = 0;
                    }
                    nfSaida.base_pis = 0;
                    nfSaida.valor_pis = 0;
                    nfSaida.base_cofins = 0;
                    nfSaida.valor_cofins = 0;
                }
                rmNfSaidaDAO.AtualizaTotaisSaida(nfSaida, tran);
            }
            catch(Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", ex.Message);
                // Rethrowing makes the failure reach salvarNota, so the transaction is not
                // committed.
                throw ex;
            }
        }

        /// <summary>
        /// The order matters. carregaNfSaida first makes the detail form reload the invoice, then
        /// the text boxes are cleared, and carregaDadosNf repopulates this form's defaults before
        /// the per-item running values are zeroed.
        /// </summary>
        private void LimparDados()
        {
            carregaNfSaida(IdNota);
            UteisForms.limparTextBoxes(this);
            carregaDadosNf();
            gbTriPisCofins.Visible = false;
            SubTotalItens = 0;
            CustoLiquido = 0;
            CustoFinal = 0;
            lblPisCofins.Text = "";
            txtCstPisCofins.Text = "";
            txtNaturezaReceita.Text = "";
            // Setting "0" marks the next save as an insert of a new item rather than an update.
            txtCodigo.Text = "0";
            preco_venda_padrao = 0;
            txtLocalEstoque.Enabled = true;
            ctl_ean.Focus();
        }

        /// <summary>
        /// Builds the header from the invoice-level values held by the form plus the first item's
        /// values on screen, so the header starts out with that item's amounts. Any exception is
        /// logged and shown and makes it return false instead of throwing.
        /// </summary>
        private bool SalvarRegistro()
        {
            int numeroNota = 0;
            try
            {
                nfSaida.vendedor_id = IdVendedor;
                nfSaida.pessoa_id = IdPessoa;
                nfSaida.natureza_operacao_id = IdNaturezaOperacao;
                nfSaida.modelo = Modelo;
                nfSaida.serie = Serie;
                nfSaida.subserie = SubSerie;
                // A returned number of 1 is treated as the first invoice for this series,
                // subseries and model. Model "55" then requires a configured NumeroInicial, and
                // any other model takes NumeroInicial as it is.
                numeroNota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, Serie, SubSerie, Modelo, tran);
                if (numeroNota == 1)
                {
                    if (Modelo == "55" && UteisEmpresa.NumeroInicial == 0)
                    {
                        MessageBox.Show("Favor configurar o número inicial da NFe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    numeroNota = UteisEmpresa.NumeroInicial;
                }

                nfSaida.modelo_importado = "";
                nfSaida.lista_notas_importada = "";
                nfSaida.numero_nota = numeroNota;
                nfSaida.data_saida = DataSaida;
                nfSaida.data_emissao = DataEmissao;
                nfSaida.observacao = Obs;
                nfSaida.chavenfe = "";
                nfSaida.base_icms = BaseIcms + txtBaseIcms.Value;
                nfSaida.base_icms_st = BaseIcmsSt + txtBaseCalcSt.Value;
                nfSaida.base_cofins = BaseCofins + txtBaseCofins.Value;
                nfSaida.base_pis = BasePis + txtBasePis.Value;
                nfSaida.valor_icms = Icms + txtValorIcms.Value;
                nfSaida.valor_icms_st = IcmsSt + txtValorIcmsSt.Value;
                nfSaida.valor_cofins = Cofins + txtValorCofins.Value;
                nfSaida.valor_pis = Pis + txtValorPis.Value;
                nfSaida.valor_iss = Iss;
                nfSaida.valor_frete = Frete + txtValorFrete.Value;
                nfSaida.valor_despesas = Despesas + txtValorDespesas.Value;
                nfSaida.valor_ipi = Ipi + txtValorIpi.Value;
                nfSaida.valor_seguro = Seguro + txtValorSeguro.Value;
                nfSaida.valor_desconto = Desconto + txtValorDesconto.Value;
                // Only the products value is rounded to 2 decimals; the other sums are stored
                // exactly as added.
                nfSaida.valor_produtos = decimal.Round(SubTotal + txtSubTotal.Value, 2);
                Decimal ValorTotalDescontos = txtSubTotal.Value - txtValorDesconto.Value;
                Decimal ValorTotalAcrescimos = txtValorFrete.Value + txtValorIpi.Value + txtValorDespesas.Value + txtValorSeguro.Value + txtValorIcmsSt.Value;
                // The total is the previous TotalNota plus this item's net value. For example,
                // TotalNota 0, subtotal 50, discount 5 and freight 2 give 0 + 45 + 2 = 47.
                nfSaida.valor_nf = TotalNota + (ValorTotalDescontos + ValorTotalAcrescimos);
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = IpiNaoBc;
                nfSaida.frete_naoincluso_baseicms = FreteNaoBc;
                nfSaida.despesa_naoincluso_baseicms = DespesaNaoBc;
                nfSaida.seguro_naoincluso_baseicms = SeguroNaoBC;
                nfSaida.status_sefaz = 2;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                nfSaida.observacao = Obs;
                nfSaida.indFinal = IndFinal.ToString();
                nfSaida.finNFe = FinalidadeNfe.ToString();
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.indPres = _OperacaoPresencial;
                nfSaida.nf_importada = "N";
                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                nfSaida.valor_desconto_digitado = _DescontoDigitado;
                nfSaida.valor_seguro_digitado = _SeguroDigitado;
                nfSaida.valor_frete_digitado = _FreteDigitado;
                nfSaida.valor_despesas_digitado = _DespesaDigitado;
                nfSaida.FCPUFDest = TOTvFCPUFDest + FundoCombatePobreza;
                nfSaida.ICMSUFDest = TOTvICMSUFDest + vValorICMSDest;
                nfSaida.ICMSUFRemet = TOTvICMSUFRemet + vValorICMSRemet;
                nfSaida.terminal_id = 0;
                // A CPF of all zeros is stored as an empty document.
                if (_CpfCnpj == "00000000000") { _CpfCnpj = ""; }
                nfSaida.cpfcnpj = _CpfCnpj;
                nfSaida.tipo_frete = TipoFrete;
                nfSaida.nome_pessoa = NomeCliente;
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_envio = "";
                nfSaida.xml_retorno = "";
                // The header insert and its audit entry both use tran, so neither persists unless
                // salvarNota commits.
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
                rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Saida", "Inseriu a Nota de Saida :" + nfSaida.numero_nota.ToString() + " série : " + nfSaida.serie, "FrmNfSaidaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "SalvarRegistro  ", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the item controls into nfSaidaItens, applies the PIS/COFINS rules, then inserts
        /// or updates the item with its audit row. Database errors are rethrown, while a missing
        /// M105 setup returns false, so nothing is written for the item and salvarNota skips
        /// LimparDados.
        /// </summary>
        private bool SalvarRegistroItem()
        {
            try
            {
                    // With no origin chosen, index 0 is selected. The origin is stored as the
                    // selected index converted to text.
                    if (ctl_origem_11.SelectedIndex == -1)
                {
                    ctl_origem_11.SelectedIndex = 0;
                }
                nfSaidaItens.percentual_diferimento_icms = ctl_percentual_diferimento_icms.Value;
                nfSaidaItens.valor_diferimento_icms = ctl_valor_diferimento_icms.Value;
                nfSaidaItens.numero_pedido = ctl_numero_pedido.Text;
                nfSaidaItens.orig_N11 = ctl_origem_11.SelectedIndex.ToString();
                nfSaidaItens.base_FCP_ST = ctl_base_fcp_st.Value;
                nfSaidaItens.valor_FCP_ST = ctl_valor_fcp_st.Value;
                nfSaidaItens.aliquota_FCP_ST = ctl_aliquota_fcp_st.Value;
                nfSaidaItens.tipo_credito_pis_cofins = "";
                nfSaidaItens.natureza_base_calculo_pis_cofins = "";
                nfSaidaItens.nf_saida_id = IdNota;
                nfSaidaItens.produto_id = Convert.ToInt32(txtCodProduto.Text);
                nfSaidaItens.unidademedida_id = (int)txtUnidade.SelectedValue;
                nfSaidaItens.quantidade = txtQuantidade.Value;
                // A changed quantity saves consolida_estoque "N" together with the old quantity.
                // An unchanged one keeps ConsolidaEstoque and stores 0 as the previous quantity.
                if (QuantidadeAnterior != txtQuantidade.Value)
                {
                    nfSaidaItens.consolida_estoque = "N";
                    nfSaidaItens.quantidade_anterior = QuantidadeAnterior;
                }
                else
                    if (QuantidadeAnterior == txtQuantidade.Value)
                    {
                        nfSaidaItens.consolida_estoque = ConsolidaEstoque;
                        nfSaidaItens.quantidade_anterior = 0;
                    }
                if (GerouNota == null) { GerouNota = "N"; }
                nfSaidaItens.gerou_nota = GerouNota;
                nfSaidaItens.preco_venda = txtPrecoVenda.Value;
                nfSaidaItens.valor_frete = txtValorFrete.Value;
                nfSaidaItens.valor_ipi = txtValorIpi.Value;
                nfSaidaItens.valor_despesas = txtValorDespesas.Value;
                nfSaidaItens.valor_seguro = txtValorSeguro.Value;
                nfSaidaItens.valor_desconto = txtValorDesconto.Value;
                // The stored ICMS value is the on-screen ICMS minus the deferred amount. For
                // example, ICMS 18 with 6 deferred is saved as 12.
                nfSaidaItens.valor_icms = txtValorIcms.Value - ctl_valor_diferimento_icms.Value;
                nfSaidaItens.valor_iss = 0;
                nfSaidaItens.valor_icms_st = txtValorIcmsSt.Value;
                // percentual_mva is set again further down from txtSt, and that later value is the
                // one saved.
                nfSaidaItens.percentual_mva = txtMva.Value; 
                nfSaidaItens.valor_simples_nacional = 0;
                nfSaidaItens.percentual_frete = txtFrete.Value;
                nfSaidaItens.percentual_ipi = txtIpi.Value;
                nfSaidaItens.percentual_seguro = txtSeguro.Value;
                nfSaidaItens.percentual_desconto = txtPercentualDesconto.Value;
                nfSaidaItens.percentual_despesas = txtDespesas.Value;
                nfSaidaItens.valor_despesas = txtValorDespesas.Value;
                nfSaidaItens.percentual_mva = txtSt.Value;
                nfSaidaItens.aliquota_icms_debito = txtIcmsDebito.Value;
                nfSaidaItens.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                nfSaidaItens.aliquota_icms_st_debito = txtIcmsDebMVA.Value;
                nfSaidaItens.aliquota_iss = 0;
                nfSaidaItens.aliquota_simples_nacional = 0;
                nfSaidaItens.base_calc_icms = txtBaseIcms.Value;
                nfSaidaItens.reducao_base_caulculo = txtRedBaseCalculo.Value;
                nfSaidaItens.base_calc_icms_st = txtBaseCalcSt.Value;
                nfSaidaItens.base_pis = txtBasePis.Value;
                nfSaidaItens.base_cofins = txtBaseCofins.Value;
                nfSaidaItens.cfop = txtCfop.Text;
                nfSaidaItens.cst = txtCst.Text;
                nfSaidaItens.valor_pis = txtValorPis.Value;
                nfSaidaItens.aliquota_pis = txtPisDebito.Value;
                nfSaidaItens.valor_cofins = txtValorCofins.Value;
                nfSaidaItens.aliquota_cofins = txtCofinsDebito.Value;
                if (ctl_tipo_ipi_id.SelectedValue == null)
                { nfSaidaItens.tipo_ipi_id = 0; }
                else
                { nfSaidaItens.tipo_ipi_id = (int)ctl_tipo_ipi_id.SelectedValue; }
                if (ctl_enquadramento_ipi.SelectedValue == null)
                { nfSaidaItens.enquadramento_ipi = 0; }
                else
                { nfSaidaItens.enquadramento_ipi = (int)ctl_enquadramento_ipi.SelectedValue; }

                // Convert.ToInt32 throws on empty or non-numeric text, and the exception
                // propagates to salvarNota.
                nfSaidaItens.tipo_pis_cofins_id = Convert.ToInt32(txtTipoPisCofins.Text);
                nfSaidaItens.cst_pis_cofins = txtCstPisCofins.Text;
                nfSaidaItens.cod_natureza_receita = txtNaturezaReceita.Text;
                if (txtLocalEstoque.SelectedValue == null)
                { nfSaidaItens.local_estoque_id = 0; }
                else
                { nfSaidaItens.local_estoque_id = (int)txtLocalEstoque.SelectedValue; }
                // A blank validity date is saved as null; otherwise the text must parse as a date,
                // or the conversion throws.
                if (txtValidade.Text.Trim() == "")
                {
                    nfSaidaItens.data_validade = null;
                }
                else
                { nfSaidaItens.data_validade = Convert.ToDateTime(txtValidade.Text); }
                // PIS/COFINS values are cleared only when the PIS/COFINS type is neither 1 nor 10
                // and txtCodigo is exactly empty. After LimparDados txtCodigo holds "0", which
                // does not match.
                if (IdTipoPisCofins != 1 && IdTipoPisCofins != 10 && txtCodigo.Text == "")
                {
                    nfSaidaItens.aliquota_pis = 0;
                    nfSaidaItens.aliquota_cofins = 0;
                    nfSaidaItens.base_pis = 0;
                    nfSaidaItens.base_cofins = 0;
                    nfSaidaItens.valor_pis = 0;
                    nfSaidaItens.valor_cofins =0;
                }


                nfSaidaItens.valor_total = txtSubTotal.Value;
                // Only with _Partilha "S" are the destination-state ICMS sharing and FCP fields
                // filled; otherwise all six are stored as zero.
                if (_Partilha == "S")
                {
                    nfSaidaItens.pICMSInterPart = _Aliquota_UfDestino;
                    nfSaidaItens.vFCPUFDest = FundoCombatePobreza;
                    nfSaidaItens.aliquota_FCP = AliquotaFCP;
                    nfSaidaItens.aliquota_icms_dest = _AliquotaEstado;
                    nfSaidaItens.valor_icms_dest = vValorICMSDest;
                    nfSaidaItens.valor_icms_rem = vValorICMSRemet;
                }
                else
                {
                    nfSaidaItens.pICMSInterPart = 0;
                    nfSaidaItens.vFCPUFDest = 0;
                    nfSaidaItens.aliquota_FCP = 0;
                    nfSaidaItens.aliquota_icms_dest = 0;
                    nfSaidaItens.valor_icms_dest = 0;
                    nfSaidaItens.valor_icms_rem = 0;
                }
                // A positive FCP value sets aliquota_FCP from ctl_aliquota_fcp, replacing any
                // value assigned in the sharing block above.
                if (ctl_valor_fcp.Value > 0)
                {
                    nfSaidaItens.aliquota_FCP = ctl_aliquota_fcp.Value;
                    nfSaidaItens.valor_fcp = ctl_valor_fcp.Value;
                }
                nfSaidaItens.valor_custo = ctl_custo_liquido.Value;
                nfSaidaItens.custo_final = ctl_custo_final.Value;
                nfSaidaItens.preco_custo_fornecedor = ctl_preco_custo.Value;
                // These rules apply only to CFOPs starting with 1, 2 or 3. validaItens has already
                // ensured the CFOP is not empty, so Substring is safe to call here.
                if (txtCfop.Text.Substring(0, 1) == "1" || txtCfop.Text.Substring(0, 1) == "2" || txtCfop.Text.Substring(0, 1) == "3")
                {
                    // A CFOP with no row in the PIS/COFINS credit table gets zeroed PIS/COFINS and
                    // CST "70". The checks below can apply the same reset again.
                    if (!verificaCfop(nfSaidaItens.cfop))
                    {
                        nfSaidaItens.valor_pis = 0;
                        nfSaidaItens.aliquota_pis = 0;
                        nfSaidaItens.valor_cofins = 0;
                        nfSaidaItens.aliquota_cofins = 0;
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.cst_pis_cofins = "70";
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        txtCstPisCofins.Text = "70";
                    }
                    // For a non-contributor, every CFOP except "1202" gets the same reset to CST
                    // "70".
                    if (nfSaidaItens.cfop != "1202" && _Contribuiente == "N")
                    {
                        nfSaidaItens.valor_pis = 0;
                        nfSaidaItens.aliquota_pis = 0;
                        nfSaidaItens.valor_cofins = 0;
                        nfSaidaItens.aliquota_cofins = 0;
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.cst_pis_cofins = "70";
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        txtCstPisCofins.Text = "70";
                    }
                    // TipoEmpresa "0" or "2" always forces the reset and clears the
                    // calculation-base nature. Otherwise CST "50" needs an M105 setup for the CFOP
                    // to supply the credit type and base nature.
                    if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "2")
                    {
                        nfSaidaItens.valor_pis = 0;
                        nfSaidaItens.aliquota_pis = 0;
                        nfSaidaItens.valor_cofins = 0;
                        nfSaidaItens.aliquota_cofins = 0;
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.cst_pis_cofins = "70";
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        nfSaidaItens.natureza_base_calculo_pis_cofins = "";
                        txtCstPisCofins.Text = "70";
                    }
                    else
                    {
                        if (txtCstPisCofins.Text == "50")
                        {
                            if (RegistroM105(nfSaidaItens.cfop))
                            {
                                nfSaidaItens.tipo_credito_pis_cofins = tipo_credito_pis_cofins;
                                nfSaidaItens.natureza_base_calculo_pis_cofins = natureza_base_calculo_pis_cofins;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                nfSaidaItens.preco_venda_padrao = preco_venda_padrao;
                // For a new item, the next item number is read inside the transaction before the
                // insert. nf_saida_itens_id is then read from nfSaidaItens after InserirRegistro,
                // to link insumo and grade rows.
                if (txtCodigo.Text == "0" || txtCodigo.Text == "")
                {
                    int numeroItem = rmNfSaidaItensDAO.NumeroItem(IdNota, tran);
                    nfSaidaItens.numero_item = numeroItem;

                    rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);

                    if (produto_kit_insumos)
                    {
                        SalvarRegistroSaidaItemInsumo(nfSaidaItens.nf_saida_itens_id, nfSaidaItens.produto_id, nfSaidaItens.quantidade);
                    }
                    SalvarProdutoGrade(nfSaidaItens.nf_saida_itens_id);
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Saida", "Inseriu o produto  :" + nfSaidaItens.produto_id.ToString() + " na nota  : " + nfSaida.numero_nota.ToString() + " série : " + nfSaida.serie , "FrmNfSaidaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
                }
                else
                {
                      
                    // For an edit, txtCodigo holds the item id to update. The audit row carries
                    // "1" here where an insert carries "0".
                    nfSaidaItens.nf_saida_itens_id = Convert.ToInt32(txtCodigo.Text);
                    rmNfSaidaItensDAO.AtualizarRegistro(nfSaidaItens, tran);
                    SalvarProdutoGrade(nfSaidaItens.nf_saida_itens_id);
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Saida", "Alterou o produto  :" + nfSaidaItens.produto_id.ToString() + " na nota  : " + nfSaida.numero_nota.ToString() + " série : " + nfSaida.serie, "FrmNfSaidaDetalhe", "1", UteisEmpresa.IdEmpresa, tran);
                }
            }
            catch (Exception ex)
            {
                throw ex;

               
            }

            return true;
        }

        /// <summary>
        /// Reads the kit's components on a separate connection, then writes one production row per
        /// component through rmNfSaidaItensProducaoDAO inside the save transaction. Each row takes
        /// the component quantity times the item quantity, e.g. 2 per kit × 3 kits = 6, and uses
        /// the configured outgoing stock location.
        /// </summary>
        private void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaProdutos = new ArrayList(new ProdutoKitDAO(conn).TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id=" + produtoId.ToString()).ToList());
                    foreach (ProdutoKit ProdutoKit in listaProdutos)
                    {
                        NfSaidaItensProducao NfSaidaItensProducao = new NfSaidaItensProducao();
                        NfSaidaItensProducao.consolida_estoque = "N";
                        NfSaidaItensProducao.nf_saida_itens_id = idNFSaidaItens;
                        NfSaidaItensProducao.quantidade = ProdutoKit.quantidade_kit * quantidade;
                        NfSaidaItensProducao.produto_id = ProdutoKit.produto_id_2;
                        NfSaidaItensProducao.local_estoque_Id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        rmNfSaidaItensProducaoDAO.InserirRegistro(NfSaidaItensProducao, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Uses conn_TRAN and tran, so it can run only during salvarNota. On a match it stores the
        /// credit type and base nature in the form fields that SalvarRegistroItem copies. With no
        /// match it clears them, warns and returns false. An exception is only shown, and result
        /// stays at its initial true.
        /// </summary>
        private bool RegistroM105(string Cfop)
        {
            bool result = true;
            try
            {
                ValidaRegistroM105DAO MetodoBLL = new ValidaRegistroM105DAO(conn_TRAN);
                ValidaRegistroM105 ValidaRegistroM105 = null;
                ValidaRegistroM105 = MetodoBLL.LocalizarRegistroCfop(Cfop, tran);
                if (ValidaRegistroM105 != null)
                {
                    tipo_credito_pis_cofins = ValidaRegistroM105.tipo_credito_pis_cofins;
                    natureza_base_calculo_pis_cofins = ValidaRegistroM105.natureza_base_calculo_pis_cofins;
                    result = true;
                }
                else
                {
                    tipo_credito_pis_cofins = "";
                    natureza_base_calculo_pis_cofins = "";
                    MessageBox.Show("Item não cadastrado na validação do registro M105", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when CfopCreditoPisCofinsDAO finds a row for the CFOP. The lookup uses
        /// a separate connection outside the save transaction, and any error is logged, shown and
        /// yields false.
        /// </summary>
        private bool verificaCfop(string Cfop)
        {
            bool result = false;

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CfopCreditoPisCofinsDAO objCfopCredPisCofins = new CfopCreditoPisCofinsDAO(conn);
                    object CfopCredPisCofins = objCfopCredPisCofins.LocalizarRegistro(new object[] { Cfop });
                    if (CfopCredPisCofins != null)
                    {
                        result = true;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "verificaCfop  ", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return result;
        }
        #endregion
        #endregion
        /// <summary>
        /// Expects FrmNfSaidaDetalhe to be open with gbCabecalho holding the TextBox
        /// ctl_nf_saida_id. The text is cleared before the id is written because assigning the same
        /// value again does not raise TextChanged. The clear guarantees the detail form reacts even
        /// when the id has not changed.
        /// </summary>
        private void carregaNfSaida(int IdNfSaida)
        {
            if(Application.OpenForms.Count > 0)
            {
                Form FrmNfSaidaDetalhe = Application.OpenForms["FrmNfSaidaDetalhe"];
                ((TextBox)FrmNfSaidaDetalhe.Controls["gbCabecalho"]
                    .Controls["ctl_nf_saida_id"]).Text = "";
                ((TextBox)FrmNfSaidaDetalhe.Controls["gbCabecalho"]
                    .Controls["ctl_nf_saida_id"]).Text = IdNfSaida.ToString();
            }
        }

        #region ---------Funções de Operador de Logica--------
        private void txtTotalDebitos_KeyDown(object sender, KeyEventArgs e)
        {

        }


        #endregion




        /// <summary>
        /// Any non-empty change, typed or set in code, triggers a product lookup with the current
        /// text.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text);
            }
        }


        /// <summary>
        /// The rates are reset to 0 before the lookup, so an unknown type or a failed lookup leaves
        /// both PIS and COFINS rates at zero. A failure is also shown in a message.
        /// </summary>
        private void CarredaDadosTipoPisCofins(int IdTipoPisCofins)
        {
            AliquotaPis = 0;
            AliquotaCofins = 0;
            try
            {
                TipoPisCofins TipoPisCofins = new TipoPisCofins();
                TipoPisCofins = produtoBll.LocalizarRegistroTipoPisCofins(IdTipoPisCofins.ToString());
                if (TipoPisCofins != null)
                {
                    AliquotaPis = TipoPisCofins.aliq_pis;
                    AliquotaCofins = TipoPisCofins.aliq_cofins;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }
    }
}
