/*
 * Turns a pre-sale into outgoing invoice item rows and installment invoices, and checks the
 * customer's CPF/CNPJ on the same form. SalvarRegistroSaidaItem runs once per pre-sale: for each
 * item it derives the CFOP and CST and computes ICMS, PIS and COFINS plus the final cost. It
 * writes the row and the destination link through the shared `tran`, then hands kit products to
 * SalvarRegistroSaidaItemInsumo. Per-item tax state (rmProduto, CstProduto, AliquotaIcmDebito,
 * AliquotaPis, AliquotaCofins) lives in form fields that each pass overwrites, so the order of the
 * calls inside the loop matters. The invoice section clears listaFatura, fills it through
 * GeraPreVendaReceber by either manual installments or a payment condition, then binds and formats
 * gridFatura.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FORMSPADRAO;
using BLL;
using System.Data.SqlClient;
using POJOS;
using System.Drawing;
using System.Net.Mail;
using UTEIS;
using System.Net.NetworkInformation;
using DAO;
using DB;
using MaskedTextBoxAvalidation;
using ACBrLib.NFe;
using System.Xml.Schema;
using ACBrLib.Core;
using BALNFe;
using ACBrLib.Core.Config;
using ACBrLib.Core.Cte;
using ACBrLib.Core.DFe;
using FORMS;
namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        #region "Metodos Gerar NF Saida"

        /// <summary>
        /// Builds one NfSaidaItens per item of the pre-sale in ctl_pre_venda_id and inserts it
        /// under the invoice IdNota. It returns true when the loop finishes. Any failure reaches
        /// the caller as an exception, so partial inserts depend on how the caller handles `tran`.
        /// </summary>
        private bool SalvarRegistroSaidaItem()
        {
            bool resultado = true;
            string CFOP = "";
            try
            {
                // Sale type 1 is used when the sale-type combo is empty; otherwise its
                // SelectedValue must be an int or the cast throws.
                int tipovenda = 1;

                if (ctl_tipo_venda_id.Text != "")
                {
                    tipovenda = (int)ctl_tipo_venda_id.SelectedValue;
                }

                // Runs once with the chosen or default sale type, before any item is processed.
                CarregaDadosTipoVenda(tipovenda);
                // This connection is only used to read the pre-sale items; every insert and update
                // below goes through `tran` instead.
                using (SqlConnection conexao = new ConexaoSql().Open())
                {

                    PreVendaItemDAO objpreVendaItem = new PreVendaItemDAO(conexao);
                    int contOrdemItem = 1;
                    //Localizar itens da pre venda
                    foreach (PreVendaItem itemPreVenda in objpreVendaItem.TodosRegistros(Convert.ToInt32(ctl_pre_venda_id.Text)))
                    {
                        // rmProduto and CstProduto are form fields replaced on every pass, so
                        // later steps for this item read this item's product and CST.
                        rmProduto = UteisForms.LocalizaDadosProduto(itemPreVenda.produto_id);
                        //Carrega CST do ICMS quando tiver
                        CstProduto = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);
                        // Sets the shared AliquotaPis and AliquotaCofins used below. If the lookup
                        // returns null or fails, the rates from the previous item (or earlier
                        // state) stay in place, because errors there are only shown and not
                        // thrown.
                        CarredaDadosTipoPisCofins(rmProduto.ProdutoCusto.tipo_piscofins_id);
                        nfSaidaItens = new NfSaidaItens();
                        decimal valorCofins = 0.00M, valorPis = 0.00M;
                        // ICMS debit rate for the product's ECF rate id; later steps may zero it
                        // or replace it with 12.
                        AliquotaIcmDebito = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                        // The base CFOP comes from the product's rate id. Each nature-of-operation
                        // keyword below keeps its first digit and replaces the last three: for
                        // example "5102" with a nature containing "CONSUMO" becomes "5949". An
                        // empty CFOP would make Substring(0, 1) throw.
                        CFOP = UteisForms.LocalizaCfopNFe(rmProduto.ProdutoCusto.aliquota_ecf_id);
                        // The four keyword checks are independent, so if the nature text contains
                        // several keywords the last matching one wins (BONIFIC over TRANSF over
                        // PERDA over CONSUMO).
                        if (ctl_natureza_operacao.Text.ToUpper().Contains("CONSUMO"))
                        {
                            CFOP = CFOP.Substring(0, 1) + "949";
                        }
                        if (ctl_natureza_operacao.Text.ToUpper().Contains("PERDA"))
                        {
                            CFOP = CFOP.Substring(0, 1) + "927";
                        }
                        if (ctl_natureza_operacao.Text.ToUpper().Contains("TRANSF"))
                        {
                            // Transfers use 409 for CST 060 items and 152 for every other CST, so
                            // the CST must already be loaded at this point.
                            if (CstProduto == "060")
                            {
                                CFOP = CFOP.Substring(0, 1) + "409";
                            }
                            else
                            {
                                CFOP = CFOP.Substring(0, 1) + "152";
                            }
                        }
                        if (ctl_natureza_operacao.Text.ToUpper().Contains("BONIFIC"))
                        {
                            CFOP = CFOP.Substring(0, 1) + "910";
                        }

                        // Only the "5" codes 5405/5403 are tested, so this runs on the in-state
                        // CFOP before the interstate rewrite. It forces a zero ICMS rate and CST
                        // 060, which later also makes the ICMS clearing step zero the ICMS fields.
                        if (CFOP == "5405" || CFOP == "5403")
                        {
                            AliquotaIcmDebito = 0;//Icms ST devera estar destacado na nota
                            CstProduto = "060";
                        }
                        // The product's output base reduction is the default; the interstate
                        // branch below resets it to zero.
                        nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                        nfSaidaItens.orig_N11 = "0";

                        //CFOP interestadual quando venda
                        if (ctl_natureza_operacao.Text.ToUpper().Contains("VENDA"))
                        {
                            // Interstate case: the company state differs from the customer state
                            // in txtEstado. Only applies when the nature contains "VENDA". A
                            // positive rate becomes 12 and CST 020 becomes 000.
                            if (UTEIS.UteisEmpresa.Estado != txtEstado.Text)
                            {
                                if (AliquotaIcmDebito > 0)
                                {
                                    AliquotaIcmDebito = 12.00M;
                                    if (CstProduto == "020")
                                    {
                                        CstProduto ="000";
                                    }
                                }

                                // The base reduction is cleared for every interstate sale,
                                // whatever the rate.
                                nfSaidaItens.reducao_base_caulculo = 0.00M;
                                // The CFOP is rebuilt from the product's cfop_saida_nfe, not from
                                // the value derived above: "5102" becomes "6102", and 6405 is then
                                // mapped to 6403. cfop_saida_nfe needs at least four characters or
                                // Substring(1, 3) throws.
                                CFOP = "6" + rmProduto.cfop_saida_nfe.Substring(1, 3);
                                if (CFOP == "6405")
                                {
                                    CFOP = "6403";
                                }
                            }
                        }

                        // New rows start with gerou_nota "N".
                        nfSaidaItens.gerou_nota = "N";
                        nfSaidaItens.cfop = CFOP;
                        nfSaidaItens.cst = CstProduto;
                        nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                        // Tax bases start at zero and are only filled below when the matching rate
                        // is positive.
                        nfSaidaItens.base_cofins = 0.00M; nfSaidaItens.base_calc_icms = 0.00M;
                        nfSaidaItens.base_pis = 0.00M;
                        // IdNota must hold the id of an already saved invoice header;
                        // Convert.ToInt32 throws if it is not numeric.
                        nfSaidaItens.nf_saida_id = Convert.ToInt32(IdNota);
                        nfSaidaItens.produto_id = itemPreVenda.produto_id;

                        nfSaidaItens.unidademedida_id = rmProduto.unidade_medida_id;
                        nfSaidaItens.quantidade = itemPreVenda.quantidade;
                        nfSaidaItens.preco_venda = itemPreVenda.preco_vendido;
                        // Default reference price, kept when TipoPreco matches none of the cases
                        // below. "1" to "5" pick preco_venda to preco_venda5, "6" the wholesale
                        // price, "7" the special price, and "" the default again.
                        nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda;
                        if (TipoPreco == "1")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda;
                        }
                        if (TipoPreco == "2")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda2;
                        }
                        if (TipoPreco == "3")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda3;
                        }
                        if (TipoPreco == "4")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda4;
                        }
                        if (TipoPreco == "5")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda5;
                        }
                        if (TipoPreco == "6")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_atacado;
                        }
                        if (TipoPreco == "7")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_especial;
                        }
                        if (TipoPreco == "")
                        {
                            nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda;
                        }
                        
                        // Freight, IPI, insurance, ISS, ST and Simples values are not carried from
                        // the pre-sale and are always zero here.
                        nfSaidaItens.valor_frete = 0.00M;
                        nfSaidaItens.valor_ipi = 0.00M; nfSaidaItens.valor_seguro = 0.00M;
                        nfSaidaItens.valor_iss = 0.00M; nfSaidaItens.valor_icms_st = 0.00M;
                        nfSaidaItens.valor_simples_nacional = 0.00M;
                        nfSaidaItens.percentual_frete = 0.00M; nfSaidaItens.percentual_ipi = 0.00M;
                        nfSaidaItens.percentual_seguro = 0.00M;

                        // Pre-sale discount and surcharge are copied as is; the surcharge goes
                        // into the "despesas" fields.
                        nfSaidaItens.percentual_desconto = itemPreVenda.percentual_desconto;
                        nfSaidaItens.valor_desconto = itemPreVenda.descontos;

                        nfSaidaItens.percentual_despesas = itemPreVenda.percentual_acrescimo;
                        nfSaidaItens.valor_despesas = itemPreVenda.acrescimos;

                        // ICMS base is total_item minus descontos plus acrescimos: total 100,
                        // discount 10 and surcharge 5 give a base of 95. When there is a
                        // reduction, the base is cut by calculaValor(base, reduction) before the
                        // tax is computed on it.
                        decimal valorICMS = 0.00M;
                        if (AliquotaIcmDebito > 0)
                        {
                            nfSaidaItens.base_calc_icms = (itemPreVenda.total_item - itemPreVenda.descontos) + itemPreVenda.acrescimos;
                            if (nfSaidaItens.reducao_base_caulculo > 0)
                            {
                                decimal valorDesconto = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, nfSaidaItens.reducao_base_caulculo);
                                nfSaidaItens.base_calc_icms = nfSaidaItens.base_calc_icms - valorDesconto;
                            }
                            valorICMS = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, AliquotaIcmDebito);
                            // Any item with a positive rate leaves here with CST 020 on the row.
                            // This includes interstate items whose CstProduto was set to 000
                            // above. CstProduto itself is unchanged.
                            nfSaidaItens.cst = "020";
                        }
                        nfSaidaItens.valor_icms = valorICMS;

                        // PIS and COFINS use the same net base as ICMS, with the rates loaded by
                        // CarredaDadosTipoPisCofins for this item (or left over from an earlier
                        // one).
                        if (AliquotaCofins > 0)
                        {
                            nfSaidaItens.base_cofins = (itemPreVenda.total_item - itemPreVenda.descontos) + itemPreVenda.acrescimos;
                            valorCofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins);
                        }
                        if (AliquotaPis > 0)
                        {
                            nfSaidaItens.base_pis = (itemPreVenda.total_item - itemPreVenda.descontos) + itemPreVenda.acrescimos;
                            valorPis = UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis);
                        }
                        // ST, ISS and Simples rates are never filled from the product and stay
                        // zero; only the PIS and COFINS rates are written to the row.
                        nfSaidaItens.percentual_mva = 0.00M;
                        nfSaidaItens.aliquota_icms_st_credito = 0.00M;
                        nfSaidaItens.aliquota_icms_st_debito = 0.00M;
                        nfSaidaItens.aliquota_iss = 0.00M; nfSaidaItens.aliquota_simples_nacional = 0.00M;
                        nfSaidaItens.base_calc_icms_st = 0.00M;
                        nfSaidaItens.aliquota_pis = AliquotaPis;
                        nfSaidaItens.valor_pis = valorPis;
                        nfSaidaItens.aliquota_cofins = AliquotaCofins;
                        nfSaidaItens.valor_cofins = valorCofins;
                        nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        // cod_natureza_receita is always written as an empty string.
                        nfSaidaItens.cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(rmProduto.ProdutoCusto.tipo_piscofins_id);
                        nfSaidaItens.cod_natureza_receita = "";
                        // Every row, and every kit component below, uses the configured output
                        // stock location.
                        nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        nfSaidaItens.data_validade = null;
                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0.00M;
                        // valor_total is total_item rounded to two places. It is gross: discounts
                        // and surcharges are kept in their own fields.
                        nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(itemPreVenda.total_item, 2);
                        nfSaidaItens.tipo_ipi_id = rmProduto.tipo_ipi_id;
                        nfSaidaItens.enquadramento_ipi = rmProduto.enquadramento_ipi;
                        //Verifica se empresa é simples ou CST 060
                        if (ConfigFrenteCaixa.CRT == "1" || CstProduto == "060" || CstProduto == "040" || CstProduto == "041")
                        {
                            nfSaidaItens.valor_icms = 0.00M;
                            nfSaidaItens.base_calc_icms = 0.00M;
                            nfSaidaItens.aliquota_icms_debito = 0.00M;
                        }

                        // Only PIS/COFINS type 1 keeps its bases and values. Other types are
                        // zeroed here, but aliquota_pis and aliquota_cofins keep the loaded rates.
                        if (rmProduto.ProdutoCusto.tipo_piscofins_id != 1)
                        {
                            nfSaidaItens.base_cofins = 0.00M;
                            nfSaidaItens.base_pis = 0.00M;
                            nfSaidaItens.valor_cofins = 0.00M;
                            nfSaidaItens.valor_pis = 0.00M;
                        }

                        nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                        nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                        nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;
                        decimal retornocustoFinal = 0.00M;
                        //1Margem de Lucro Por Item / 2 - Margem de lucro Geral
                        if (ConfiguracaoSistema.TipoMargemLucro == "1")
                        {
                            retornocustoFinal = rmProduto.ProdutoCusto.custo_final;
                        }
                        else
                        {
                            retornocustoFinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto/nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas/ nfSaidaItens.quantidade), nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                        }
                        // A computed final cost of exactly zero falls back to the net cost
                        // custo_liquido.
                        if (retornocustoFinal == 0.00M)
                        {
                            nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                        }
                        else
                        {
                            nfSaidaItens.custo_final = retornocustoFinal;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes InserirRegistro (nf_saida_itens)");
                        nfSaidaItens.numero_item = contOrdemItem;
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        nfSaidaItens.natureza_base_calculo_pis_cofins="";
                        // nf_saida_itens_id is read right after this call, both to link the
                        // pre-sale item to its invoice row through AtualizarDestino and to attach
                        // kit components. The insert must therefore come first, and both use the
                        // same `tran`.
                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);

                        //Atualiza status de geração das notas fiscais de saida
                        rmNfSaidaNotaGeradaDAO.AtualizarDestino(itemPreVenda.pre_venda_id,itemPreVenda.pre_venda_item_id,nfSaidaItens.nf_saida_id,nfSaidaItens.nf_saida_itens_id, tran);

                        //Verifica se o item da NF lançada tem kit insumo
                        if (rmProduto.produto_kit_insumos == "S")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes SalvarRegistroSaidaItemInsumo()");
                            // Kit components are written per invoice row, scaled by this row's
                            // quantity.
                            SalvarRegistroSaidaItemInsumo(nfSaidaItens.nf_saida_itens_id, nfSaidaItens.produto_id, nfSaidaItens.quantidade);
                            UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois SalvarRegistroSaidaItemInsumo()");
                        }


                        // The counter only advances after a successful insert, so item numbers
                        // stay contiguous.
                        contOrdemItem++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The false assignment is overwritten by the rethrow; callers never see a false
                // return from this path.
                resultado = false;
                throw ex;
            }

            return resultado;
        }

        /// <summary>
        /// Writes one production row per kit component of produtoId for the current company, linked
        /// to invoice row idNFSaidaItens. Components are read on a separate connection, while
        /// inserts go through the shared `tran`. It does nothing when the product has no
        /// components.
        /// </summary>
        private void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ProdutoKitDAO objpreVendaItem = new ProdutoKitDAO(conexao);
                    //Localizar itens do kit do produto
                    foreach (ProdutoKit itemkitInsumo in objpreVendaItem.TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id=" + produtoId.ToString()))
                    {
                        NfSaidaItensProducao itemInsumoSaida = new NfSaidaItensProducao();
                        itemInsumoSaida.consolida_estoque = "N";
                        itemInsumoSaida.nf_saida_itens_id = idNFSaidaItens;
                        // Component quantity scales with the sold quantity: 2 units per kit times
                        // 3 kits sold gives 6.
                        itemInsumoSaida.quantidade = itemkitInsumo.quantidade_kit * quantidade;
                        // produto_id_2 is the component product; produto_id on the kit row is the
                        // kit itself and is only used in the filter.
                        itemInsumoSaida.produto_id = itemkitInsumo.produto_id_2;
                        itemInsumoSaida.local_estoque_Id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        rmNfSaidaItensProducaoDAO.InserirRegistro(itemInsumoSaida, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are passed up to SalvarRegistroSaidaItem, which passes them on as well.
                throw ex;
            }
        }

        /// <summary>
        /// Loads the company row for idEmpresa. It returns null when the lookup finds nothing or
        /// fails, because the error is only shown in a message box.
        /// </summary>
        private Empresa LocalizaEmpresa(int idEmpresa)
        {
            Empresa objEmpresa = null;
            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection conexao = objConexao.Open())
                {
                    EmpresaDAO objTurnoDao = new EmpresaDAO(conexao);
                    objEmpresa = objTurnoDao.LocalizarRegistro(idEmpresa);
                }
                // The `using` block has already disposed the SqlConnection; this Close is on the
                // ConexaoSql wrapper.
                objConexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return objEmpresa;
        }

        /// <summary>
        /// Loads the PIS and COFINS rates for a PIS/COFINS type into the shared fields used by
        /// SalvarRegistroSaidaItem. A null result changes nothing, and exceptions are shown rather
        /// than thrown, so the item loop keeps running with whatever rates were set before.
        /// </summary>
        private void CarredaDadosTipoPisCofins(int IdTipoPisCofins)
        {
            try
            {
                TipoPisCofins objPisCofins = new TipoPisCofins();

                objPisCofins = produtoBll.LocalizarRegistroTipoPisCofins(IdTipoPisCofins.ToString());

                if (objPisCofins != null)
                {
                    AliquotaPis = objPisCofins.aliq_pis;
                    AliquotaCofins = objPisCofins.aliq_cofins;
                }
            }
            catch (Exception excecao)
            {
                MessageBox.Show(excecao.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        #endregion

        #region "Eventos"

        /// <summary>
        /// Clears the CPF/CNPJ box when it fails validation. Otherwise it looks up the person,
        /// which also happens for an empty box, because validarCPF_CNPJ accepts empty text.
        /// </summary>
        private void ctl_cpfcnpj_Leave(object sender, EventArgs e)
        {
            if (!validarCPF_CNPJ())
            {
                ctl_cpfcnpj.Text = "";
                return;
            }
            else
            {
                LocalizarCPFCNPJ();
            }
        }
        private void LocalizarCPFCNPJ()
        {
            TipoPessoa objTipoPessoa = new TipoPessoa();
            try
            {
                // Looks the person up by document number only; the second argument is always
                // empty.
                objTipoPessoa = bllPessoa.LocalizaRegistroTipoPessoa(ctl_cpfcnpj.Text, "");
                if (objTipoPessoa != null)
                {
                    // When no person is found, ctl_pessoa_id keeps whatever it held before.
                    ctl_pessoa_id.Text = objTipoPessoa.PessoaId.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Strips formatting from the box and writes the digits back before checking. 11 characters
        /// are checked as a CPF, 14 as a CNPJ, and any other non-empty length is rejected and
        /// refocused. Empty text returns true.
        /// </summary>
        private bool validarCPF_CNPJ()
        {
            ctl_cpfcnpj.Text = UteisForms.removeCaracteresEspeciais(ctl_cpfcnpj.Text);
            string cpfCnpjResultado = ctl_cpfcnpj.Text;
            // Resets any highlight colour on every check, valid or not.
            ctl_cpfcnpj.BackColor = System.Drawing.Color.White;
            if (ctl_cpfcnpj.Text != "")
            {
                if (cpfCnpjResultado.Length == 11)
                {
                    if (!UteisForms.validaCpf(ctl_cpfcnpj.Text))
                    {
                        MessageBox.Show("CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else if (cpfCnpjResultado.Length == 14)
                {
                    if (!UteisForms.validaCnpj(ctl_cpfcnpj.Text))
                    {
                        MessageBox.Show("CNPJ inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("CNPJ|CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_cpfcnpj.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lets through only digits, comma and backspace (character 8). This also blocks pasted
        /// dots and dashes typed as keys, which validarCPF_CNPJ would strip anyway.
        /// </summary>
        private void ctl_cpfcnpj_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A non-empty, non-zero id with no name shown in txtPessoa is treated as not found; the id
        /// is cleared and focus returns to it.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "" && ctl_pessoa_id.Text != "0")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }
        }

        /// <summary>
        /// The secondary pre-sale box copies its value into ctl_pre_venda_id only when non-empty.
        /// It is then emptied and hidden either way.
        /// </summary>
        private void ctl_pre_venda_id2_Leave(object sender, EventArgs e)
        {
            if (ctl_pre_venda_id2.Text != "")
            {
                ctl_pre_venda_id.Text = ctl_pre_venda_id2.Text;
            }
            ctl_pre_venda_id2.Text = "";
            ctl_pre_venda_id2.Visible = false;
        }



        #endregion


        #region "Fatura"
        /// <summary>
        /// A revenue centre is required because every installment receives its SelectedValue.
        /// Customers with their own payment condition (IdCondicaoPagamentoCliente &gt; 0) skip the
        /// confirmation prompt.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (ctl_centro_receita.SelectedIndex == -1)
            {
                MessageBox.Show("Informe o Centro de Receita !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (IdCondicaoPagamentoCliente > 0)
            {
                GerarFaturas();
            }
            else
            {
                if (MessageBox.Show("Deseja realmente gerar fatura? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GerarFaturas();
                }
            }
        }
        /// <summary>
        /// Starts from an empty listaFatura and unbound grid, so each run replaces earlier
        /// installments instead of adding to them. A zero or negative value stops here.
        /// </summary>
        private void GerarFaturas()
        {
            listaFatura.Clear();
            gridFatura.DataSource = null;
            if (txtValorFatura.Value <= 0)
            {
                MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int CpId = 0;
            if (txtCondicaoPagamento.Text != "")
            {
                // A chosen payment condition takes precedence; its installment count comes from
                // the condition, so the manual count is reset first.
                CpId = (int)txtCondicaoPagamento.SelectedValue;
                txtQuantidadeParcelas.Text = "0";
                gerarFaturaCondicaoPagamento(CpId);
            }
            else
            {
                // Clears the condition combo so the manual path is visibly in use.
                txtCondicaoPagamento.SelectedValue = -1;
                gerarFatura();
            }
            // The count is reset after every run, so the next manual generation needs the count
            // entered again.
            txtQuantidadeParcelas.Text = "0";
        }
        /// <summary>
        /// Manual installments: the count comes from txtQuantidadeParcelas and the interval in days
        /// from ctl_prazo. Invalid input is reported, and any exception, such as a non-numeric
        /// prazo, is shown with its full text.
        /// </summary>
        private void gerarFatura()
        {
            try
            {
                if (UteisForms.IsInteiro(txtQuantidadeParcelas.Text) == false)
                {
                    MessageBox.Show("Informe a Quantidade de Parcelas !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Convert.ToInt32(txtQuantidadeParcelas.Text) == 0)
                {
                    MessageBox.Show("Informe a Quantidade de Parcelas !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Repeating on the same day requires a valid first due date and forces a 30-day
                // step.
                if (ctl_repetir_dia.Checked == true)
                {
                    if (UteisForms.IsDate(ctl_data_vencimento.Text) == false)
                    {
                        MessageBox.Show("Data Inicial inválida !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    ctl_prazo.Text = "30";
                }
                

                // contprazo is cumulative: with prazo 30 and 3 installments the offsets passed are
                // 30, 60 and 90.
                int contparcela = 1;
                int contprazo = Convert.ToInt32(ctl_prazo.Text);

                decimal valorParcela = 0.00M;
                decimal salvaValorParcela = 0.00M;

                // valorParcela is only used to work out the rounding remainder. If ArredonaDecimal
                // gives 33.33 for 100 / 3, salvaValorParcela is 100 − 3 × 33.33 = 0.01, and
                // GeraPreVendaReceber receives the full total, the count and this remainder.
                valorParcela = txtValorFatura.Value / int.Parse(txtQuantidadeParcelas.Text);
                salvaValorParcela = txtValorFatura.Value - (Convert.ToDecimal(txtQuantidadeParcelas.Text) * UteisForms.ArredonaDecimal(valorParcela, 2));//Calcula valor das parcelas
                while (contparcela <= int.Parse(txtQuantidadeParcelas.Text))
                {
                    string datainicial = "";
                    
                    // The first due date is used when valid; otherwise offsets count from the
                    // emission date, which must then parse or Convert.ToDateTime throws.
                    if (UteisForms.IsDate(ctl_data_vencimento.Text) == true)
                    {
                        datainicial = ctl_data_vencimento.Text;
                    }
                    else
                    {
                        datainicial = ctl_data_emissao.Text;
                    }

                    // Nothing else in this method fills listaFatura between the clear and the grid
                    // binding, so the rows shown are whatever GeraPreVendaReceber produces for
                    // each installment.
                    GeraPreVendaReceber(Convert.ToDateTime(datainicial), txtValorFatura.Value, int.Parse(txtQuantidadeParcelas.Text), contprazo, contparcela, ctl_pessoa_id.Text, ctl_pre_venda_id.Text, salvaValorParcela, (int)ctl_centro_receita.SelectedValue);

                    contparcela++;
                    contprazo = contprazo + Convert.ToInt32(ctl_prazo.Text);
                }
                gridFatura.DataSource = listaFatura;
                formataFaturaNova();
                gridFatura.Refresh();


            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }
        }

        /// <summary>
        /// Installments from a payment condition. Each prazo row becomes one installment with that
        /// row's own offset (not accumulated), always counted from the emission date. The remainder
        /// is computed from QuatidadeParcelas, not from the rows LocalizaPrazo returns.
        /// </summary>
        private void gerarFaturaCondicaoPagamento(int IdCondicaoPagamento)
        {
            try
            {
                // An empty count box is set to "0" here.
                if (txtQuantidadeParcelas.Text == "")
                { txtQuantidadeParcelas.Text = "0"; }
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conect = conexao.Open())
                {


                    CondicaoPagamentoPrazoDAO objCpDao = new CondicaoPagamentoPrazoDAO(conect);
                    int QuatidadeParcelas = objCpDao.QuatidadeParcelas(IdCondicaoPagamento);
                    int contparcela = 1;

                    decimal valorParcela = 0.00M;
                    decimal salvaValorParcela = 0.00M; 

                    // A condition with zero installments makes this decimal division throw; the
                    // error is caught and shown.
                    valorParcela = txtValorFatura.Value / QuatidadeParcelas;
                    salvaValorParcela = txtValorFatura.Value - (QuatidadeParcelas * UteisForms.ArredonaDecimal(valorParcela,2));//Calcula valor das parcelas

                    foreach (CondicaoPagamentoPrazo objCpp in objCpDao.LocalizaPrazo(IdCondicaoPagamento))
                    {

                        GeraPreVendaReceber(Convert.ToDateTime(ctl_data_emissao.Text), txtValorFatura.Value, QuatidadeParcelas, objCpp.prazo, contparcela, ctl_pessoa_id.Text, ctl_pre_venda_id.Text, salvaValorParcela, (int)ctl_centro_receita.SelectedValue);
                        contparcela++;
                    }

                }
                // Closes the ConexaoSql wrapper after the `using` block has disposed the
                // connection itself.
                conexao.Close();
                gridFatura.DataSource = listaFatura;
                formataFaturaNova();


            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }
        }
        /// <summary>
        /// Builds a column spec list for gridFatura and hands it to formataGrade1. Each entry sets
        /// the caption, a width of 100 and an optional format. An "x" in InvisivelColuna,
        /// TravarColuna or AlinharColuna sets that flag.
        /// </summary>
        private void formataFaturaNova()
        {
            List<FormataColunaDataGrid> listaFormatacaoColunaDataGrid = new List<FormataColunaDataGrid>();
            // formataColunaDataGrid is a shared field, but every block assigns a new instance
            // before adding, so each list entry is distinct.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Fatura";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pré Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Plano Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            // Due date, document number and value are the only columns left visible and unlocked.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            // "N2" shows the installment value with two decimal places, and the "x" aligns it.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta Bancaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agencia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Banco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Emitente";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta Emitente";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Departamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emitente";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacaoColunaDataGrid.Add(formataColunaDataGrid);

            // The list is cleared after formataGrade1 uses it, so the formatting has to be applied
            // during that call and the list is not kept between runs.
            UteisForms.formataGrade1(gridFatura, listaFormatacaoColunaDataGrid);
            listaFormatacaoColunaDataGrid.Clear();

        }
        #endregion
    }
}
