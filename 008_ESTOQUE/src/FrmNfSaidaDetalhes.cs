/*
 * Builds an outgoing note (NfSaida) and its item rows inside one SQL transaction kept in the form
 * field tran. gerarNotaModelo55 opens a connection, binds the DAOs to it, starts tran and asks
 * FrmNfSaidaGeraNota55 for source documents. It then saves the header, the items and, for type
 * "A", referenced documents before committing, and rolls back on any false result. SalvarRegistro
 * inserts a zero-total header and stores its id in IdNota, which GeraItens writes into each item
 * it prices, taxes and inserts on the same tran.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FORMSPADRAO;
using DAO;
using DB;
using POJOS;
using System.Data.SqlClient;
using Newtonsoft.Json;
using BLL;
using Newtonsoft.Json.Linq;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        #region metodos

        /// <summary>
        /// Builds one NfSaidaItens row for IdProduto and inserts it under tran, linked to IdNota,
        /// so both must be set before calling. The form fields rmProduto, nfSaidaItens and
        /// AliquotaIcmDebito are overwritten on each call. A missing CFOP or NCM is appended to
        /// MensagemErroProdutos, but the row is still inserted. Exceptions go back to the caller,
        /// which decides whether to roll back.
        /// </summary>
        private void GeraItens(int IdProduto, decimal Quantidade, decimal ValorDesconto,
                               decimal ValorDespesa, decimal PrecoVenda, int NumItem)
        {
            try
            {
                string Cfop = "";

                // rmProduto is a form field; every product, cost and tax value read below comes
                // from this lookup.
                rmProduto = UteisForms.LocalizaDadosProduto(IdProduto);

                string sCst = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);

                // AliquotaPis and AliquotaCofins are form fields read further down, only after
                // this call for the product's PIS/COFINS type.
                CarredaDadosTipoPisCofins(rmProduto.ProdutoCusto.tipo_piscofins_id);

                nfSaidaItens = new NfSaidaItens();

                decimal ValorPis = 0;
                decimal ValorCofins = 0;
                decimal ValorIcms = 0;

                decimal PrecoCalc = 0;
                decimal PrecoCusto = 0;

                // A positive PrecoVenda from the caller wins. Zero or negative falls back to the
                // product's registered prices: natures whose label contains PERDA or PERCA use
                // custo_fornecedor2, all others preco_venda.
                if (PrecoVenda > 0)
                {
                    PrecoCusto = PrecoVenda;
                }
                else
                {
                    if (lblNatureza.Text.ToUpper().Contains("PERDA") ||
                        lblNatureza.Text.ToUpper().Contains("PERCA"))
                    {
                        PrecoCusto = rmProduto.ProdutoCusto.custo_fornecedor2;
                    }
                    else
                    {
                        PrecoCusto = rmProduto.ProdutoCusto.preco_venda;
                    }
                }

                // Gross line value before discount and expenses, e.g. quantity 2 at price 50 gives
                // 100.
                PrecoCalc = Quantidade * PrecoCusto;

                // This rate is stored on the item just below but may be replaced for an
                // out-of-state destination.
                AliquotaIcmDebito = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                nfSaidaItens.orig_N11 = "0";
                nfSaidaItens.cst = sCst;

                nfSaidaItens.base_cofins = 0;
                nfSaidaItens.base_calc_icms = 0;
                nfSaidaItens.base_pis = 0;
                nfSaidaItens.natureza_base_calculo_pis_cofins = "";

                nfSaidaItens.numero_item = NumItem;
                nfSaidaItens.nf_saida_id = IdNota;
                nfSaidaItens.produto_id = IdProduto;
                nfSaidaItens.unidademedida_id = rmProduto.unidade_medida_id;
                nfSaidaItens.quantidade = Quantidade;
                nfSaidaItens.preco_venda = PrecoCusto;
                nfSaidaItens.valor_frete = 0;
                nfSaidaItens.valor_ipi = 0;
                nfSaidaItens.valor_seguro = 0;
                nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                nfSaidaItens.valor_iss = 0;
                nfSaidaItens.valor_icms_st = 0;
                nfSaidaItens.valor_simples_nacional = 0;
                nfSaidaItens.percentual_frete = 0;
                nfSaidaItens.percentual_ipi = 0;
                nfSaidaItens.percentual_despesas = 0;
                nfSaidaItens.percentual_seguro = 0;
                nfSaidaItens.percentual_desconto = 0;
                nfSaidaItens.percentual_despesas = 0;

                nfSaidaItens.valor_desconto = ValorDesconto;
                nfSaidaItens.valor_despesas = ValorDespesa;

                // The CFOP lookup depends on the model: "55" uses LocalizaCfopNFe and any other
                // model uses LocalizaCfop, both keyed by the product's aliquota_ecf_id.
                if (ctl_modelo.Text == "55")
                {                                                                                       
                    Cfop = UTEIS.UteisForms.LocalizaCfopNFe(rmProduto.ProdutoCusto.aliquota_ecf_id);
                }
                else
                {
                    Cfop = UTEIS.UteisForms.LocalizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                }
                nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                // Destination state differs from the company's: a taxed item gets a fixed rate of
                // 12, CST "020" becomes "000" and the base reduction is dropped. The CFOP keeps
                // its last three characters behind a leading "6", e.g. "5102" becomes "6102".
                // Substring(1, 3) throws unless the looked-up code has at least four characters.
                if (UteisEmpresa.Estado != this.txtEstado.Text)
                {
                    if (AliquotaIcmDebito > 0)
                    {
                        AliquotaIcmDebito = 12;

                        if (nfSaidaItens.cst == "020")
                        {
                            nfSaidaItens.cst = "000";
                        }

                        nfSaidaItens.reducao_base_caulculo = 0;
                        nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                    }

                    Cfop = "6" + Cfop.Substring(1, 3);

                    // Interstate remaps: "6405" is sent as "6403", and nature id "17" replaces
                    // whatever the lookup gave with "6152".
                    if (Cfop == "6405")
                    {
                        Cfop = "6403";
                    }
                    if (ctl_natureza_operacao_id.Text == "17")
                    {
                        Cfop = "6152";
                    }
                }
                else
                {
                    // Same state: the first character becomes "5", e.g. "6102" becomes "5102".
                    Cfop = "5" + Cfop.Substring(1, 3);

                    // For a taxed item whose document is longer than 11 characters, a positive
                    // system-wide reduction replaces the product's own and forces CST "020".
                    // Otherwise the product's reducao_base_saida is kept.
                    if (AliquotaIcmDebito > 0)
                    {
                        if (txtCpfCnpj.Text.Length > 11)
                        {
                            if (Convert.ToDecimal(ConfiguracaoSistema.reducao_base_calculo_icms) > 0)
                            {
                                nfSaidaItens.reducao_base_caulculo = Convert.ToDecimal(ConfiguracaoSistema.reducao_base_calculo_icms);
                                nfSaidaItens.cst = "020";
                            }
                            else
                            {
                                nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                            }
                        }
                        else
                        {
                            nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                        }
                    }
                    // Nature id "17" forces "5152" on the same-state side, matching "6152" above.
                    if (ctl_natureza_operacao_id.Text == "17")
                    {
                        Cfop = "5152";
                    }
                }

                // The nature text replaces the last three digits and keeps the state prefix.
                // CONSUMO turns "5102" into "5949", and PERDA or PERCA gives "5927". Loss is
                // checked last, so a label matching both ends in "927".
                if (lblNatureza.Text.ToUpper().Contains("CONSUMO"))
                {
                    Cfop = Cfop.Substring(0, 1) + "949";
                }

                if (lblNatureza.Text.ToUpper().Contains("PERDA") ||
                    lblNatureza.Text.ToUpper().Contains("PERCA"))
                {
                    Cfop = Cfop.Substring(0, 1) + "927";
                }

                if (Cfop == "")
                {
                    MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // ICMS is computed only for a positive debit rate. Example: PrecoCalc 100,
                // discount 10 and expenses 5 give a base of 95. A 20 percent reduction removes 19,
                // leaving 76, which calculaValor gets together with the rate.
                if (AliquotaIcmDebito > 0)
                {
                    nfSaidaItens.base_calc_icms = PrecoCalc - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                    if (nfSaidaItens.reducao_base_caulculo > 0)
                    {
                        nfSaidaItens.base_calc_icms = nfSaidaItens.base_calc_icms - ((nfSaidaItens.base_calc_icms * nfSaidaItens.reducao_base_caulculo) / 100);
                    }

                    ValorIcms = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, AliquotaIcmDebito);
                }
                nfSaidaItens.valor_icms = ValorIcms;

                #region Calculo de Cofins e Pis
                //Cofins
                if (AliquotaCofins > 0)
                {
                    // PIS and COFINS use the same discounted base as ICMS but never the ICMS
                    // reduction. Each is computed only when its own rate is positive; otherwise
                    // base and value stay 0.
                    nfSaidaItens.base_cofins = PrecoCalc - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                    ValorCofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins);
                }

                if (AliquotaPis > 0)
                {
                    nfSaidaItens.base_pis = PrecoCalc - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                    ValorPis = UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis);
                }
                #endregion

                // Items built here carry no ICMS-ST, ISS or Simples Nacional amounts, so those
                // rates and bases are zeroed.
                nfSaidaItens.percentual_mva = 0;
                nfSaidaItens.aliquota_icms_st_credito = 0;
                nfSaidaItens.aliquota_icms_st_debito = 0;
                nfSaidaItens.aliquota_iss = 0;
                nfSaidaItens.aliquota_simples_nacional = 0;
                nfSaidaItens.base_calc_icms_st = 0;

                if (Cfop == "")
                {
                    MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                nfSaidaItens.cfop = Cfop;

                nfSaidaItens.aliquota_pis = this.AliquotaPis;
                nfSaidaItens.valor_pis = ValorPis;

                nfSaidaItens.aliquota_cofins = AliquotaCofins;
                nfSaidaItens.valor_cofins = ValorCofins;
                nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;

                nfSaidaItens.cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(rmProduto.ProdutoCusto.tipo_piscofins_id);
                nfSaidaItens.cod_natureza_receita = "";
                // Each item is booked to the configured exit stock location, and consolida_estoque
                // and gerou_nota both start as "N".
                nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                nfSaidaItens.data_validade = null;
                nfSaidaItens.consolida_estoque = "N";
                nfSaidaItens.quantidade_anterior = 0;

                // valor_total stays gross quantity times price; discount and expenses are kept
                // only in their own fields.
                nfSaidaItens.valor_total = Quantidade * PrecoCusto;

                nfSaidaItens.tipo_ipi_id = rmProduto.tipo_ipi_id;

                nfSaidaItens.enquadramento_ipi = rmProduto.enquadramento_ipi;
                nfSaidaItens.gerou_nota = "N";
                // MensagemErroProdutos grows across calls and is not cleared here, so it can
                // collect messages for several products of the same note.
                if (nfSaidaItens.cfop == "")
                {
                    if (MensagemErroProdutos == "")
                    {
                        MensagemErroProdutos = " O produto: " + nfSaidaItens.produto_id.ToString() + " sem CFOP!  \n";
                    }
                    else
                    {
                        MensagemErroProdutos = MensagemErroProdutos + " O produto: " + nfSaidaItens.produto_id.ToString() + " sem CFOP!  \n";
                    }
                }
                
                if (nfSaidaItens.Ncm == "")
                {
                    if (MensagemErroProdutos == "")
                    {
                        MensagemErroProdutos = " O produto: " + nfSaidaItens.produto_id.ToString() + " sem NCM!  \n";
                    }
                    else
                    {
                        MensagemErroProdutos = MensagemErroProdutos + " O produto: " + nfSaidaItens.produto_id.ToString() + " sem NCM!  \n";
                    }
                }

                ValidaProdutos(nfSaidaItens.produto_id);

                // Overrides run after all calculations. Listed CSTs clear ICMS; the check uses
                // sCst as looked up, not nfSaidaItens.cst changed above. CRT "1" clears ICMS and
                // PIS/COFINS, and a PIS/COFINS type other than 1 clears PIS/COFINS. Each step only
                // zeroes fields, so their order does not change the result.
                if ((sCst == "060") || (sCst == "040") || (sCst == "041"))
                {
                    nfSaidaItens.valor_icms = 0;
                    nfSaidaItens.base_calc_icms = 0;
                    nfSaidaItens.aliquota_icms_debito = 0;
                }

                if (ConfigFrenteCaixa.CRT == "1") //Simples nacional
                {
                    nfSaidaItens.valor_icms = 0;
                    nfSaidaItens.base_calc_icms = 0;
                    nfSaidaItens.aliquota_icms_debito = 0;
                    nfSaidaItens.base_cofins = 0;
                    nfSaidaItens.base_pis = 0;
                    nfSaidaItens.valor_cofins = 0;
                    nfSaidaItens.valor_pis = 0;
                    nfSaidaItens.aliquota_pis = 0;
                    nfSaidaItens.aliquota_cofins = 0;
                }

                #region Cstpiscofins
                if (rmProduto.ProdutoCusto.tipo_piscofins_id != 1)
                {
                    nfSaidaItens.base_cofins = 0;
                    nfSaidaItens.base_pis = 0;
                    nfSaidaItens.valor_cofins = 0;
                    nfSaidaItens.valor_pis = 0;
                    nfSaidaItens.aliquota_pis = 0;
                    nfSaidaItens.aliquota_cofins = 0;
                }

                #endregion

                // Cost fields are copied from the product; custo_final is provisional and is
                // replaced below.
                nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;

                decimal Custo_Final = 0;
                // TipoMargemLucro "1" keeps the stored final cost. Any other value recomputes it
                // from the net unit price. Example: price 50, quantity 2, discount 10 and expenses
                // 4 give 50 − 5 + 2 = 47 per unit. The divisions need a non-zero quantidade.
                if (ConfiguracaoSistema.TipoMargemLucro == "1")
                {
                    Custo_Final = rmProduto.ProdutoCusto.custo_final;
                }
                else
                {
                    Custo_Final = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, (nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade)), nfSaidaItens.aliquota_pis,
                                                        nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                }

                // A zero result falls back to custo_liquido instead of being stored.
                if (Custo_Final == 0)
                {
                    nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                }
                else
                {
                    nfSaidaItens.custo_final = Custo_Final;
                }
                // The insert uses rmNfSaidaItensDAO and tran as prepared by the caller, as
                // gerarNotaModelo55 does, so the row lasts only if that transaction commits.
                rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the note header from the form fields through rmNfSaidaDAO under tran and keeps
        /// the new id in IdNota for the item and reference steps. All totals start at zero. Any
        /// failure, such as an unparsable id or date, is rethrown, so the method never returns
        /// false.
        /// </summary>
        bool SalvarRegistro()
        {
            int VendedorId = 0;
            int PessoaId = 0;
            int NaturezaId = 0;
            string sFreteFinal = "";
            string Cpf_Cnpj = "";
            try
            {
                // An empty id field is stored as 0, and non-numeric text makes Convert.ToInt32
                // throw.
                if (ctl_vendedor_id.Text != "")
                {
                    VendedorId = Convert.ToInt32(ctl_vendedor_id.Text);
                }

                if (ctl_pessoa_id.Text != "")
                {
                    PessoaId = Convert.ToInt32(ctl_pessoa_id.Text);
                }

                if (ctl_natureza_operacao_id.Text != "")
                {
                    NaturezaId = Convert.ToInt32(ctl_natureza_operacao_id.Text);
                }

                NfSaida n = new NfSaida();
                {
                    n.vendedor_id = VendedorId;
                    n.pessoa_id = PessoaId;
                    n.natureza_operacao_id = NaturezaId;
                    n.modelo = ctl_modelo.Text;
                    n.serie = ctl_serie.Text;
                    n.subserie = ctl_subserie.Text;

                    // The note number comes from retornaNumeroNota for the company, series,
                    // subseries and model, read inside tran.
                    if (ctl_modelo.Text == "55")
                    {
                        n.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, ctl_serie.Text, ctl_subserie.Text, ctl_modelo.Text, tran);
                    }
                    else
                    {
                        if (ctl_numero_nota.Text == "")
                        {
                            n.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, ctl_serie.Text, ctl_subserie.Text, ctl_modelo.Text, tran);
                        }
                        else
                        {
                            n.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, ctl_serie.Text, ctl_subserie.Text, ctl_modelo.Text, tran);
                        }
                    }
                    n.lista_notas_importada = "";
                    n.modelo_importado = "";
                    // Both dates must parse as DateTime; empty or malformed text throws and aborts
                    // the save.
                    n.data_saida = Convert.ToDateTime(ctl_data_saida.Text);
                    n.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                    n.observacao = ctl_observacao.Text;
                    n.chavenfe = "";
                    n.base_icms = 0;
                    n.base_pis = 0;
                    n.base_cofins = 0;
                    n.base_pis = 0;
                    n.valor_icms = 0;
                    n.valor_icms_st = 0;
                    n.valor_cofins = 0;
                    n.valor_pis = 0;
                    n.valor_iss = 0;
                    n.valor_frete = 0;
                    n.valor_despesas = 0;
                    n.valor_ipi = 0;
                    n.valor_seguro = 0;
                    n.valor_desconto = 0;
                    n.valor_produtos = 0;
                    n.valor_nf = 0;
                    n.valor_diferenca = 0;
                    n.ipi_naoincluso_baseicms = "N";
                    n.frete_naoincluso_baseicms = "N";
                    n.despesa_naoincluso_baseicms = "N";
                    n.seguro_naoincluso_baseicms = "N";
                    n.status_sefaz = 2;
                    n.recibo_sefaz = "";
                    n.protocolo_sefaz = "";
                    n.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                    // finNFe and indFinal store the combo boxes' selected positions as text, so
                    // the order of the list items must match the codes stored.
                    n.finNFe = ctl_finNFe.SelectedIndex.ToString();
                    n.observacao = "";
                    n.indFinal = ctl_indFinal.SelectedIndex.ToString();
                    n.dhCont = "";
                    n.xJust = "";
                    // A presential operation is stored as indPres "1", anything else as "9".
                    if (ctl_operacao_presencial.Checked)
                    {
                        n.indPres = "1";
                    }
                    else
                    {
                        n.indPres = "9";
                    }
                    n.nf_importada = "N";
                    n.status_nf_saida = "A";
                    n.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    n.empresa_id = UteisEmpresa.IdEmpresa;
                    n.valor_desconto_digitado = 0;
                    n.valor_seguro_digitado = 0;
                    n.valor_frete_digitado = 0;
                    n.valor_despesas_digitado = 0;
                    n.FCPUFDest = 0;
                    n.ICMSUFDest = 0;
                    n.ICMSUFRemet = 0;
                    n.terminal_id = 0;

                    // A CPF of eleven zeros is saved as an empty cpfcnpj; any other text is kept
                    // as typed.
                    if (txtCpfCnpj.Text == "00000000000")
                    {
                        Cpf_Cnpj = "";
                    }
                    else
                    {
                        Cpf_Cnpj = txtCpfCnpj.Text;
                    }
                    n.cpfcnpj = Cpf_Cnpj;

                    // Freight combo positions 0 to 3 map to "0", "1", "2" and "9"; any other
                    // position leaves tipo_frete empty.
                    if (ctl_tipo_frete.SelectedIndex == 0)
                    {
                        sFreteFinal = "0";//EMITENTE
                    }
                    if (ctl_tipo_frete.SelectedIndex == 1)
                    {
                        sFreteFinal = "1";//DESTINATARIO
                    }
                    if (ctl_tipo_frete.SelectedIndex == 2)
                    {
                        sFreteFinal = "2";//TERCEIROS
                    }
                    if (ctl_tipo_frete.SelectedIndex == 3)
                    {
                        sFreteFinal = "9";//SEM FRETE
                    }

                    n.tipo_frete = sFreteFinal;
                    n.nome_pessoa = txtPessoa.Text;
                    n.xml_cancelamento = "";
                    n.xml_retorno = "";
                    n.xml_envio = "";

                    // IdNota is read back from n after the insert, so it holds whatever id
                    // InserirRegistro set on the object. GeraItens and NotasReferenciadas link
                    // their rows to it.
                    rmNfSaidaDAO.InserirRegistro(n, tran);
                    IdNota = n.nf_saida_id;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Stops when either validation fails or when the nature id is "13". Otherwise it starts
        /// generation with model "65".
        /// </summary>
        private void gerarNotaModelo55ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (validaEdicaoNotaEletronica() == false)
            {
                return;
            }

            if (validaImportacao() == false)
            {
                return;
            }
            if (ctl_natureza_operacao_id.Text == "13")
            {
                MessageBox.Show("Natureza da Operação inválida p/ esta operação !\nDeverá existir uma natureza p/ Subst. de Doc. Fiscais.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            gerarNotaModelo55("65");
        }

        /// <summary>
        /// Shows FrmNfSaidaGeraNota55 modally for model Modelo, then writes the header, items and
        /// optional references in one transaction. ModeloOrigem is set first because
        /// NotasReferenciadas reads it.
        /// </summary>
        private void gerarNotaModelo55(string Modelo)
        {
            if (ValidacoesNota() == false)
            {
                return;
            }
            string IdProdutos = "";
            string Chaves = "";

            ModeloImportado = Modelo;
            ModeloOrigem = Modelo;

            bool bCupom = false;

            // A label text of "S" is passed to the dialog as bCupom = true.
            if (lblsubstituicaocupom.Text == "S") { bCupom = true; }

            FrmNfSaidaGeraNota55 frmNfSaidaGeraNota55 = new FrmNfSaidaGeraNota55(Modelo, bCupom);
            frmNfSaidaGeraNota55.ShowDialog();
            // Results are read from the dialog's controls after it closes. An empty ctl_resultado
            // ends the method without touching the database.
            IdProdutos = frmNfSaidaGeraNota55.ctl_resultado.Text;
            Chaves = frmNfSaidaGeraNota55.ctl_chaves.Text;

            if (IdProdutos != "")
            {
                try
                {
                    // The connection and every DAO are bound to conn_TRAN, and tran is kept in a
                    // form field so the save methods can pass it to their inserts. The using block
                    // disposes the connection on every exit path.
                    conexaoSQL_TRAN = new ConexaoSql();
                    conn_TRAN = conexaoSQL_TRAN.Open();

                    using (conn_TRAN)
                    {
                        rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                        rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                        rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn_TRAN);
                        rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                        rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        string NotasRef;

                        NotasRef = IdProdutos;
                        // The same selection string feeds the items and, unless the dialog's
                        // static Tipo is empty, the header's referenced-notes value.
                        if (FrmNfSaidaGeraNota55.Tipo == "")
                        {
                            NotasRef = "";
                        }
                        // The header must succeed before items are saved. A false from either
                        // rolls back everything and returns without a message.
                        if (SalvarRegistroSaida(Chaves, Modelo, NotasRef) == true)
                        {
                            if (SalvarRegistroSaidaItem(IdProdutos) == false)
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

                        // Referenced-document rows are written only for Tipo "A". ModeloOrigem is
                        // cleared afterwards so a later call does not reuse it.
                        if (FrmNfSaidaGeraNota55.Tipo == "A")
                        {
                            NotasReferenciadas(IdProdutos);
                            ModeloOrigem = "";
                        }

                        // Clearing first ensures the next assignment changes the text even when
                        // the id is the same. AtualizaCabecalho runs before the commit.
                        ctl_nf_saida_id.Text = "";
                        ctl_nf_saida_id.Text = IdNota.ToString();
                        AtualizaCabecalho();

                        // IdNota is reset to 0 only after a successful commit and after the new id
                        // is shown.
                        tran.Commit();
                        MessageBox.Show("Nota gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ctl_nf_saida_id.Text = "";
                        ctl_nf_saida_id.Text = IdNota.ToString();
                        IdNota = 0;
                    }
                }
                catch (SqlException ex)
                {
                    // Database and other errors are both shown only as their message text.
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Adds one referenced-document row per note that NotasReferenciadasModelo55 returns for
        /// Notas. The lookup uses its own short-lived connection, but the inserts go through
        /// rmDocumentosReferenciadosDAO on tran, so they commit or roll back with the note in
        /// IdNota.
        /// </summary>
        private void NotasReferenciadas(string Notas)
        {
            bool Sucesso = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    IList<NfSaida> modelos55 = new NfSaidaDAO(conn).NotasReferenciadasModelo55(Notas);

                    foreach (var item in modelos55)
                    {

                        NfSaidaDocumentosReferenciados rmNfSaidaDocumentosReferenciados = new NfSaidaDocumentosReferenciados();
                        {
                            rmNfSaidaDocumentosReferenciados.nf_saida_id = IdNota;
                            // Source model "55" references the key in ctl_chavenfe, the same for
                            // every row. "65" and "59" reference each returned note's own
                            // chavenfe. Any other model clears Sucesso, which skips the insert.
                            if (ModeloOrigem == "55")
                            {
                                rmNfSaidaDocumentosReferenciados.nREF = "";
                                rmNfSaidaDocumentosReferenciados.mod = "55";
                                rmNfSaidaDocumentosReferenciados.nECF = "";
                                rmNfSaidaDocumentosReferenciados.nCOO = "";
                                rmNfSaidaDocumentosReferenciados.refNFe = ctl_chavenfe.Text;
                                rmNfSaidaDocumentosReferenciados.AAMM = "";
                                rmNfSaidaDocumentosReferenciados.CNPJ = "";
                                rmNfSaidaDocumentosReferenciados.serie = "";
                                rmNfSaidaDocumentosReferenciados.nNF = 0;
                                rmNfSaidaDocumentosReferenciados.UF = "";
                                rmNfSaidaDocumentosReferenciados.ie = "";
                            }
                            else if (ModeloOrigem == "65" || ModeloOrigem == "59")
                            {
                                rmNfSaidaDocumentosReferenciados.nREF = "";
                                rmNfSaidaDocumentosReferenciados.mod = ModeloOrigem;
                                rmNfSaidaDocumentosReferenciados.nECF = "";
                                rmNfSaidaDocumentosReferenciados.nCOO = "";
                                rmNfSaidaDocumentosReferenciados.refNFe = item.chavenfe;
                                rmNfSaidaDocumentosReferenciados.AAMM = "";
                                rmNfSaidaDocumentosReferenciados.CNPJ = "";
                                rmNfSaidaDocumentosReferenciados.serie = "";
                                rmNfSaidaDocumentosReferenciados.nNF = 0;
                                rmNfSaidaDocumentosReferenciados.UF = "";
                                rmNfSaidaDocumentosReferenciados.ie = "";
                            }
                            else
                            {
                                Sucesso = false;
                            }
                        }
                        // An insert failure is logged and shown, but the loop continues and the
                        // error is not passed to the caller.
                        try
                        {
                            if (Sucesso)
                            {
                                rmDocumentosReferenciadosDAO.InserirRegistro(rmNfSaidaDocumentosReferenciados, tran);
                            }
                        }
                        catch (Exception ex)
                        {
                            UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "salvaDocRef", ex.Message);
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
    }
}
