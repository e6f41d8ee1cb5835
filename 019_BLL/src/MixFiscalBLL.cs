/*
 * Moves tax data between the local SQL Server database and a remote fiscal REST service whose base
 * address is ConfiguracaoSistema.url_base_mix_fiscal. On the outbound side, SQL queries run
 * through the DAO classes and fill SPED-style records: C100 documents with their items, 0200
 * products with one detail row per scenario, and scenario rows. ConverteObjectParaJSon serializes
 * these records and EnviaRequisicaoPOST sends them with an x-api-key header. On the inbound side,
 * the HttpClient GET methods return either the raw body or a Portuguese error text instead of
 * throwing, and the two divergence parsers turn that JSON into ValviRiaProdutoTributacao lists.
 * Every database method opens and disposes its own connection, and the ICMS divergence query
 * writes the page count into the static ConfigRetaguarda.TotalPageMixFiscal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DAO;
using DB;
using POJOS;
using System.Net;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using POJOS.Enumeracoes;
using UTEIS;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Collections;
using System.IO.Compression;

namespace BLL
{
	public class MixFiscalBLL
    {
        public static int codigoHttpStatus;
       /// <summary>
       /// Turns the PIS/COFINS divergence JSON into ValviRiaProdutoTributacao records. The result is
       /// null, not an empty list, when the JSON array is empty, so callers must check for null
       /// before iterating.
       /// </summary>
       public ArrayList ListaProdutosDivergenciaPisCofins(string listaProdutos)
        {
            // The input must be the JSON array body; the error texts returned by
            // ConsultarDivergenciaPisCofinsAPI are not JSON, so passing one here makes
            // DeserializeObject throw before any item is read.
            var ListaProdutos = JsonConvert.DeserializeObject<MixFiscalDivergenciaPisCofinsRetorno[]>(listaProdutos);
            
            ArrayList lista = null;
            foreach (var item in ListaProdutos)
            {
                ValviRiaProdutoTributacao produto = new ValviRiaProdutoTributacao();
                if (lista == null)
                {
                    lista = new ArrayList();
                }

                produto.cnpj = item.cenario.cnpj_empresa;
                // Int32.Parse throws FormatException for a non-numeric code and OverflowException
                // for one beyond the int range, which aborts the whole list.
                produto.produto_id = Int32.Parse(item.cod_item);
                // A missing nat_rec is stored as an empty string, so the nature-of-revenue column
                // is never null in the result.
                if (item.nat_rec != null)
                {
                    produto.cod_natureza_receita = item.nat_rec;
                }
                else
                {
                    produto.cod_natureza_receita = "";
                }
                // This response carries only PIS/COFINS data, so the ICMS, benefit and barcode
                // fields get empty strings or zero rather than real values.
                produto.cbenef = "";
                produto.cest = item.cest;
                produto.ncm = item.cod_ncm;
                produto.ean = "";
                produto.motivo_cbenef = "";
                produto.nome_produto = item.descr_item;
                produto.percentual_icms = 0;
                produto.reducao_base_icms = 0;
                produto.tipo_aliquota_icms = "";

                // The rate wins over the CST: a positive output rate means TRIBUTADO whatever the
                // CST is, so rate 1.65 with CST "04" still gives TRIBUTADO. Only a rate of zero
                // falls through to the CST tests, and a CST other than 04, 05 or 06 leaves
                // tipo_pis_cofins at its default.
                if (Convert.ToDecimal(item.aliq_pis_saida) > 0)
                {
                    if (Convert.ToDecimal(item.aliq_pis_saida) > 0)
                    {
                        produto.tipo_pis_cofins = "TRIBUTADO";
                    }
                }else
                if(item.cst_pis_saida == "06" || item.cst_pis_saida == "05")
                {
                    produto.tipo_pis_cofins = "ALIQUOTA ZERO";
                }else if (item.cst_pis_saida == "04")
                {
                    produto.tipo_pis_cofins = "MONOFASICA-UN";
                }

                lista.Add(produto);
            }
            return lista;
        }

        /// <summary>
        /// Turns the ICMS divergence JSON into ValviRiaProdutoTributacao records. Like the
        /// PIS/COFINS version, it returns null when the array is empty and throws when an item
        /// lacks a cenario or has a non-numeric cod_item.
        /// </summary>
        public ArrayList ListaProdutosDivergenciaIcms(string listaProdutos)
        {
            // The same contract applies as for the PIS/COFINS parser: the argument must be the
            // JSON body, not the failure text of ConsultarDivergenciaIcmsAPI.
            var ListaProdutos = JsonConvert.DeserializeObject<MixFiscalDivergenciaICMSRetorno[]>(listaProdutos);
            
            ArrayList lista = null;
            foreach (var item in ListaProdutos)
            {
                ValviRiaProdutoTributacao produto = new ValviRiaProdutoTributacao();

                if (lista == null)
                {
                    lista = new ArrayList();
                }

                produto.cnpj = item.cenario.cnpj_empresa;
                produto.produto_id = Int32.Parse(item.cod_item);
                // The FCP rate falls back to zero when the field is absent.
                if (item.fecp != null)
                {
                    produto.aliquota_fcp = Convert.ToDecimal(item.fecp);
                }
                else
                {
                    produto.aliquota_fcp = 0;
                }
                if (item.cst_saida != null)
                {
                    // The stored CST is left-padded to three characters, so "40" becomes "040" and
                    // "0" becomes "000". The classification below still compares the raw
                    // two-character value.
                    produto.cst_icms = item.cst_saida.PadLeft(3,'0');
                }
                else
                {
                    produto.cst_icms = "";
                }
                if (item.cBenef != null)
                {
                    produto.cbenef = item.cBenef;
                }
                else
                {
                    produto.cbenef = "";
                }
                if (item.aliq_benef > 0)
                {
                    produto.motivo_cbenef = "";
                }
                else
                {
                    produto.motivo_cbenef = "";
                }
                if (item.cest != null)
                {
                    produto.cest = item.cest;
                }
                else
                {
                    produto.cest = "";
                }
                produto.ncm = item.cod_ncm;
                // The barcode is copied as received, with no EAN check here, unlike the 0200
                // product export.
                produto.ean = item.codigo_de_barras;
                // The rate and base reduction are copied first, and the exempt, ST and non-taxed
                // branches below reset them to zero.
                produto.percentual_icms = item.aliq_saida;
                produto.reducao_base_icms = item.redbase_saida;
                string s = "";

                // Example: CST "20" with rate 18 and reduction 33.33 becomes TRIB and keeps both
                // numbers, while CST "60" becomes ST with both forced to 0. Any CST not listed,
                // including a null one, falls to DESCONHECIDO with its numbers kept.
                if (item.cst_saida == "40")
                {
                    s = "ISENTO";
                    produto.percentual_icms = 0;
                    produto.reducao_base_icms = 0;
                }
                else if (item.cst_saida == "60")
                {
                    s = "ST";
                    produto.percentual_icms = 0;
                    produto.reducao_base_icms = 0;
                }
                else if (item.cst_saida == "41")
                {
                    s = "NÃO TRIB";
                    produto.percentual_icms = 0;
                    produto.reducao_base_icms = 0;
                }
                else if (item.cst_saida == "20" || item.cst_saida == "00")
                {
                    s = "TRIB";
                }
                else if (item.cst_saida == "61")
                {
                    // MONOFASICO keeps the received rate and reduction, as TRIB does.
                    s = "MONOFASICO";
                }
                else
                {
                    s = "DESCONHECIDO";
                }

                produto.tipo_aliquota_icms = s;

                lista.Add(produto);
            }
            return lista;
        }

        /// <summary>
        /// Builds the C100 payload for registrarDocumentoFiscalC100API. Each NfSaida row from
        /// RegistroC100 becomes one document, and its items are attached from
        /// ListaDocumentosFiscaisItens.
        /// </summary>
        public List<MixFiscalDocumentoFiscal> ListaDocumentosFiscais()
        {
            List<MixFiscalDocumentoFiscal> listaMixFiscalDoc = null;
            // Errors from the connection or the DAO reach the caller. The list is returned only
            // after the loop has finished.
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    SpedFiscalDAO spedDAO = new SpedFiscalDAO(conn);

                    string dataInicial = "2023-01-31";
                    string dataFinal = "2023-01-31";

                    MixFiscalDocumentoFiscal objReg = null;

                    listaMixFiscalDoc = new List<MixFiscalDocumentoFiscal>();

                    foreach (NfSaida item in spedDAO.RegistroC100("1",dataInicial, dataFinal, ""))
                    {
                        objReg = new MixFiscalDocumentoFiscal();
                        objReg.base_icms = item.base_icms;
                        objReg.ind_oper = item.tipo_operacao;
                        objReg.cod_participante = item.pessoa_id.ToString();
                        objReg.cod_modelo = item.modelo;
                        // The situation code is always "00", and the abatement, other-value and
                        // PIS/COFINS ST amounts are always zero; none of them are read from the
                        // note.
                        objReg.cod_situacao = "00";
                        objReg.serie = item.serie;
                        objReg.num_doc = item.numero_nota.ToString();
                        objReg.chave_nfe = item.chavenfe;
                        objReg.data_doc = item.data_saida.ToString();
                        objReg.data_ent_sai = item.data_emissao.ToString();
                        objReg.valor_doc = item.valor_nf;
                        objReg.ind_pagto = item.tipo_operacao.ToString();
                        objReg.valor_desc = item.valor_desconto;
                        objReg.valor_abat_nt = 0;
                        objReg.valor_merc = item.valor_produtos;
                        objReg.ind_frete = item.tipo_frete;
                        objReg.valor_frete = item.valor_frete;
                        objReg.valor_seguro = item.valor_seguro;
                        objReg.valor_outros = 0;
                        objReg.base_icms = item.base_icms;
                        objReg.valor_icms = item.valor_icms;
                        objReg.base_icms_st = item.base_icms_st;
                        objReg.valor_icms_st = item.valor_icms_st;
                        objReg.valor_ipi = item.valor_ipi;
                        objReg.valor_pis = item.valor_pis;
                        objReg.valor_cofins = item.valor_cofins;
                        objReg.valor_pis_st = 0;
                        objReg.valor_cofins_st = 0;
                        // The item lookup opens a second connection while this one is still open
                        // inside the using block, so every document costs one more open and close.
                        objReg.itens = ListaDocumentosFiscaisItens(item.tipo_operacao,item.nf_saida_id);

                        listaMixFiscalDoc.Add(objReg);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return listaMixFiscalDoc;
        }
        /// <summary>
        /// Maps the items of one note, chosen by Tipo and IdNota, to C170-style records. It returns
        /// an empty list when the note has no items.
        /// </summary>
        public List<MixFiscalDocumentoFiscalItems> ListaDocumentosFiscaisItens(string Tipo, int IdNota)
        {
            List<MixFiscalDocumentoFiscalItems> listaMixFiscalDoc = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    SpedFiscalDAO spedDAO = new SpedFiscalDAO(conn);

                    MixFiscalDocumentoFiscalItems objReg = null;

                    listaMixFiscalDoc = new List<MixFiscalDocumentoFiscalItems>();

                    foreach (NfSaidaItens item in spedDAO.RegistroC170_PIS_COFINS(Tipo, IdNota))
                    {
                        objReg = new MixFiscalDocumentoFiscalItems();
                        objReg.num_item = item.numero_item.ToString();
                        objReg.cod_item = item.produto_id.ToString();
                        objReg.cprod = item.EAN;
                        // The ToString call on NomeProduto throws if the name is null, and the
                        // exception goes to the caller.
                        objReg.descr_compl = item.NomeProduto.ToString();
                        objReg.qtd = item.quantidade;
                        objReg.unid = item.sigla;
                        objReg.valor_item = item.valor_total;
                        objReg.valor_desc = item.valor_desconto;
                        objReg.ind_mov = item.tipo_operacao;
                        objReg.cst_icms = item.cst;
                        objReg.cfop = item.cfop;
                        objReg.cod_nat = item.cod_natureza_receita;
                        objReg.base_icms = item.base_calc_icms;
                        objReg.aliq_icms = item.aliquota_icms_debito;
                        objReg.valor_icms = item.valor_icms;
                        objReg.base_icms_st = item.base_calc_icms_st;
                        objReg.aliq_icms_st = item.aliquota_icms_st_debito;
                        objReg.valor_icms_st = item.valor_icms_st;
                        // The IPI calculation indicator is fixed at "0". The IPI base and rate
                        // below are fixed at zero while the IPI value is copied, so base times
                        // rate will not reproduce valor_ipi.
                        objReg.ind_apur = "0";
                        objReg.cst_ipi = item.cst_ipi;
                        objReg.cod_enq = item.enquadramento_ipi.ToString();
                        objReg.base_ipi = 0;
                        objReg.aliq_ipi = 0;
                        objReg.valor_ipi = item.valor_ipi;
                        // A single source column, cst_pis_cofins, feeds both the PIS CST and the
                        // COFINS CST.
                        objReg.cst_pis = item.cst_pis_cofins;
                        objReg.base_pis = item.base_pis;
                        objReg.aliq_pis = item.aliquota_pis;
                        objReg.qtd_base_pis = item.quant_bc_pis;
                        objReg.aliq_reais_pis = 0;
                        objReg.valor_pis = item.valor_pis;
                        objReg.cst_cofins = item.cst_pis_cofins;
                        objReg.base_cofins = item.base_cofins;
                        objReg.aliq_cofins = item.aliquota_cofins;
                        // The quantity base and per-unit amount are zero for COFINS, while for PIS
                        // the quantity base comes from quant_bc_pis.
                        objReg.qtd_base_cofins = 0;
                        objReg.aliq_reais_cofins = 0;
                        objReg.valor_cofins = item.valor_cofins;
                        objReg.cod_conta = item.cod_cta;
                        objReg.valor_abat_nt = 0;
                        objReg.reducao_base = item.reducao_base_caulculo;
                        // The same CFOP is sent both as the item CFOP and as the issuer CFOP.
                        objReg.cfop_emitente = item.cfop;
                        objReg.cod_benef = item.cbenef;
                        listaMixFiscalDoc.Add(objReg);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return listaMixFiscalDoc;
        }
        /// <summary>
        /// Builds the 0200 product list: each product once, with the details of every scenario (each
        /// tagged with its scenario id). An empty scenario list yields an empty result.
        /// </summary>
        public List<MixFiscalProdutoServico> ListaProdutosServico(List<MixFiscalCenarioRetorno> listaCenario,bool filtrar_status_envio)
        {
            List<MixFiscalProdutoServico> listaMixFiscalProdutoServico = new List<MixFiscalProdutoServico>();

            try
            {

                // Column aliases must match what listaProdutosMixFiscal reads into
                // MixFiscalProdutoServico. tipo_item also takes the unit abbreviation, and stock
                // quantity, cod_lst and status are constants.
                string produtoSql = @"select  P.produto_id as cod_tem, P.nome_produto  as descr_item,P.nome_produto  as descr_curta,
                                P.ean_principal as cod_barra,'' as cod_anterior_item, U.sigla_saida as unid_inv,  
                                U.sigla_saida as tipo_item,   P.fornecedor_id as cod_participante,   p.ncm as ncm,  
                                p.ncm_excecao as ncm_ex,   p.cest,   pc.custo_fornecedor2 as valor_custo,  
                                pc.preco_venda as valor_venda,   0.00 as qtde_estoque,   p.cod_genero_sped as cod_genero,   
                                '' as cod_lst,   p.departamento_id as cod_depto,   p.secao_id as secao,   p.grupo_id as grupo,  
                                p.subgrupo_id as subgrupo, '' as status,   p.cod_natureza_receita as nat_rec 
                                from produto (nolock) p
                                INNER JOIN unidade_medida (nolock) U on p.unidade_medida_id = U.unidade_medida_id
                                INNER JOIN produto_custo (NOLOCK) pc on p.produto_id = pc.produto_id";
                // Only active products that have a cost row for the current company
                // UteisEmpresa.IdEmpresa are selected. The id is concatenated into the SQL text,
                // not passed as a parameter.
                produtoSql += " WHERE P.inativo = 'N' AND pc.empresa_id = " + UteisEmpresa.IdEmpresa;

                // With the filter on, only products whose envio_mixfiscal is 'N' are selected.
                if(filtrar_status_envio)
                { produtoSql += " AND P.envio_mixfiscal = 'N' "; }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);

                    foreach (var itemProdutoServico in produtoDAO.listaProdutosMixFiscal(produtoSql))
                    {
                        // Every product is stamped with the current company CNPJ, whatever company
                        // its row came from.
                        itemProdutoServico.cnpj_empresa = UteisEmpresa.Cnpj;

                        // A barcode that is no valid EAN/GTIN (8, 12, 13 or 14 digits) goes empty.
                        if (!UteisNfe.ValidaEAN(itemProdutoServico.cod_barra))
                            itemProdutoServico.cod_barra = "";

                        // Scenario details are loaded per product and per scenario, and each
                        // lookup opens its own connection. For example, 500 products and 3
                        // scenarios mean 1,500 queries.
                        itemProdutoServico.cenarios = new List<MixFiscalCenarioDetalhes>();
                        foreach (var itemCenario in listaCenario)
                        {
                            // Company id 1 is passed literally here, not UteisEmpresa.IdEmpresa.
                            // The details SQL does not use the scenario id, so every scenario gets
                            // the same rows for a product, differing only in the cenario tag.
                            itemProdutoServico.cenarios.AddRange(ListaCenarioDetalhes(itemCenario.id, Convert.ToInt32(itemProdutoServico.cod_item), 1));
                        }
                        if (listaCenario.Count > 0)
                            listaMixFiscalProdutoServico.Add(itemProdutoServico);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listaMixFiscalProdutoServico;

        }
        /// <summary>
        /// Reads the tax parameters of one product for one company from produto, produto_custo and
        /// aliquota_ecf. It returns one MixFiscalCenarioDetalhes per matching row, or an empty list
        /// when there is none.
        /// </summary>
        public List<MixFiscalCenarioDetalhes> ListaCenarioDetalhes(string cenario_id, int produtoId, int empresaId)
        {
            List<MixFiscalCenarioDetalhes> listaMixFiscalCenarioDetalhes = new List<MixFiscalCenarioDetalhes>();
            try
            {
                // The SQL returns cenario as blank and fills several columns with constants
                // (ex_ipi, tipo_mva, the ST rates and csosns_sn_nf_entrada). The ids are
                // concatenated into the text, and both are ints, so the text holds only digits.
                string cenarioDetalhesSQL = @"select '' as cenario, '110' as ex_ipi,
                                al.cod_cst as cst_icms,
                                al.icms as aliq_icms,
                                al.reducao_base_calculo as red_base_icms,
                                0.00 as aliq_st,
                                0.00 as red_base_st,
                                'IVA' as tipo_mva,
                                pc.mva,
                                p.cst_entrada as cst_icms_entrada,
                                pc.icms_credito as aliq_nf_entrada,
                                pc.reducao_base_calculo as red_base_icms_entrada,
                                pc.Icms_Credito_Mva as aliq_st_entrada,
                                pc.reducao_base_calculo as red_base_st_entrada,
                                pc.icms_credito as aliq_nf_entrada,
                                p.cst_entrada as cst_nfe_entrada,
                                '000' as csosns_sn_nf_entrada,
                                '' as ID_figura_vinculada,
                                pc.cst_pis_cofins_entrada as cst_entrada_pis,
                                pc.pis_credito as aliq_entrada_pis,
                                pc.cst_pis_cofins_entrada as cst_entrada_cofins,
                                pc.cofins_credito as aliq_entrada_cofins,
                                pc.cst_pis_cofins_saida as cst_saida_pis,
                                pc.pis_debito as aliq_saida_pis,
                                pc.cst_pis_cofins_saida as cst_saida_cofins,
                                pc.cofins_debito as aliq_saida_cofins,
                                p.cbenef as cBenef
                                --0 as re29560

                                from produto p (nolock)
                                INNER JOIN produto_custo pc(nolock) on(p.produto_id = pc.produto_id)
                                INNER JOIN aliquota_ecf al(nolock) on(pc.aliquota_ecf_id = al.aliquota_ecf_id) 
                                WHERE pc.produto_id = " + produtoId + " and pc.empresa_id=" + empresaId;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CenarioDAO cenarioDAO = new CenarioDAO(conn);

                    foreach (var item in cenarioDAO.listaCenariosDetalhesMixFiscal(cenarioDetalhesSQL))
                    {
                        // The blank cenario column is replaced by the caller's scenario id, which
                        // is the only way the id enters these rows.
                        item.cenario = cenario_id;
                        listaMixFiscalCenarioDetalhes.Add(item);
                    }
                }
            }catch (Exception ex)
            {
                throw ex;
            }
            return listaMixFiscalCenarioDetalhes;

        }
        /// <summary>
        /// Returns every row of the local cenario table when CenarioId is null, otherwise only the
        /// row with that id. The result is an empty list when nothing matches.
        /// </summary>
        public List<MixFiscalCenarioRetorno> ListaCenarios(string CenarioId = null)
        {
            List<MixFiscalCenarioRetorno> listaMixFiscalCenario = new List<MixFiscalCenarioRetorno>();
            try
            {
                string cenarioSql = "";
                if(CenarioId == null)
                {
                    cenarioSql = @"SELECT id, nome, referencia, cnpj_empresa, origem, saida, uf_entrada, uf_saida, outros, tipo_empresa_origem 
                            FROM cenario (nolock)";
                }
                else
                {
                    // Single quotes are doubled so the id stays inside the SQL string literal; for
                    // example, a'b becomes 'a''b'.
                    cenarioSql = @"SELECT id, nome, referencia, cnpj_empresa, origem, saida, uf_entrada, uf_saida, outros, tipo_empresa_origem 
                            FROM cenario (nolock) 
                            WHERE id = '" + CenarioId.Replace("'", "''") + "'";
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CenarioDAO cenarioDAO = new CenarioDAO(conn);

                    foreach (var item in cenarioDAO.listaCenariosMixFiscal(cenarioSql))
                    {
                        listaMixFiscalCenario.Add(item);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listaMixFiscalCenario;
        }
        /// <summary>
        /// Fetches one page of ICMS divergences for a scenario. The method never throws: a
        /// non-success status or any exception is turned into a Portuguese message returned in
        /// place of the JSON body.
        /// </summary>
        public string ConsultarDivergenciaIcmsAPI(string cenario,int limit, string tokenAPI, int page)
        {
            string responseBody = "";
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-API-Key", tokenAPI);
                    HttpResponseMessage response = null;

                    // The call blocks on .Result. The scenario and paging values are concatenated
                    // without URL encoding.
                    response = client.GetAsync(ConfiguracaoSistema.url_base_mix_fiscal + "/divergencia/icms?cenario=" + cenario + "&responseVersion=v1&limit=" + limit + "&page=" + page).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        // Only the first X-Total-Pages value is used, and it is written to the
                        // shared static ConfigRetaguarda.TotalPageMixFiscal. If the header is
                        // absent, GetValues throws, the catch returns an error text, and the
                        // previous page count stays in place.
                        foreach (string values in response.Headers.GetValues("X-Total-Pages"))
                        {
                            ConfigRetaguarda.TotalPageMixFiscal = Convert.ToInt32(values);
                            break;
                        }
                        responseBody = response.Content.ReadAsStringAsync().Result;
                    }
                    else
                    {
                        responseBody = "A solicitação falhou com o código de status: " + response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    responseBody = "Ocorreu um erro: " + ex.Message;
                }
            }
            return responseBody;

        }
        /// <summary>
        /// Same request and error handling as the ICMS divergence query, against the pis_cofins
        /// path. It does not read X-Total-Pages, so ConfigRetaguarda.TotalPageMixFiscal keeps
        /// whatever value the last ICMS query left there.
        /// </summary>
        public string ConsultarDivergenciaPisCofinsAPI(string cenario, int limit, string tokenAPI, int page)
        {
            string responseBody = "";
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-API-Key", tokenAPI);
                    HttpResponseMessage response = null;

                    string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/divergencia/pis_cofins?cenario=" + cenario + "&responseVersion=v1&limit=" + limit + "&page=" + page;

                    response = client.GetAsync(endPoint).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        responseBody = response.Content.ReadAsStringAsync().Result;
                    }
                    else
                    {
                        responseBody = "A solicitação falhou com o código de status: " + response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    responseBody = "Ocorreu um erro: " + ex.Message;
                }
            }
            return responseBody;

        }
        /// <summary>
        /// Sends the whole entity list as one JSON array. Any failure, including a non-success HTTP
        /// status raised by EnviaRequisicaoPOST, is written to the console and gives an empty
        /// string, so "" cannot be told apart from an empty reply.
        /// </summary>
        public string CadastrarIdentificacaoEntidadeAPI(List<MixFiscalEntidade> entidade, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/0000_identificacaoEntidade";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalEntidade>>(entidade);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "POST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;
        }
        public string CadastrarParticipanteAPI(List<MixFiscalParticipante> participante, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/0150_cadastroParticipante";
            string resposta = "";
            try
            {
                // Only the first participant is serialized, as a single JSON object, and the
                // others are not sent. An empty list throws ArgumentOutOfRangeException, which the
                // catch turns into an empty result.
                string msg = ConverteObjectParaJSon<MixFiscalParticipante>(participante[0]);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "POST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        public string CadastrarUnidadeMedidaAPI(List<MixFiscalUnidadeMedida> unidadeMedida, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/0190_identificacaoUnidadesMedidas";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalUnidadeMedida>>(unidadeMedida);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        /// <summary>
        /// All products go in one POST body, so the request grows with the size of
        /// ListaProdutosServico's result.
        /// </summary>
        public string EnviarProdutoServicoAPI(List<MixFiscalProdutoServico> produtoServico, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/0200_tabelaIdentificacaoItens";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalProdutoServico>>(produtoServico);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "POST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        public string informarFatorConversaoUnidadeAPI(List<MixFiscalConversaoUnidade> conversao, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/0220_fatoresConversaoUnidades";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalConversaoUnidade>>(conversao);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;
        }
        /// <summary>
        /// Sends all documents in one request, each with its nested items list from
        /// ListaDocumentosFiscaisItens. Failures give an empty string, as with the other senders.
        /// </summary>
        public string registrarDocumentoFiscalC100API(List<MixFiscalDocumentoFiscal> documentoFiscal, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/C100_documentoFiscal";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalDocumentoFiscal>>(documentoFiscal);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "POST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        /// <summary>
        /// Serializes the complementary NFC-e list and posts it in one request. Errors are printed
        /// to the console and give an empty string.
        /// </summary>
        public string registrarDadosComplementaresNFCEAPI(List<MixFiscalDadosComplementaresNFCE> dadosNFCE, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/sped/DadosComplementaresNFCE";
            string resposta = "";
            try
            {
                string msg = ConverteObjectParaJSon<List<MixFiscalDadosComplementaresNFCE>>(dadosNFCE);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "POST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        /// <summary>
        /// Queries the remote scenario list. It follows the same contract as the divergence
        /// queries: either the body or an error text, never an exception.
        /// </summary>
        public string ConsultarCenarios(string cenario, string tokenAPI)
        {
            string responseBody = "";
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-API-Key", tokenAPI);
                    HttpResponseMessage response = null;

                    response = client.GetAsync(ConfiguracaoSistema.url_base_mix_fiscal + "/cenarios?cenario=" + cenario).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        responseBody = response.Content.ReadAsStringAsync().Result;

                    }
                    else
                    {
                        responseBody = "A solicitação falhou com o código de status: " + response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    responseBody = "Ocorreu um erro: " + ex.Message;
                }
            }
            return responseBody;

        }
        /// <summary>
        /// Queries the remote product base by states, origin, output, EAN and description. Each
        /// value is appended to the URL exactly as given, without encoding.
        /// </summary>
        public string ConsultarProdutoMix_Icms(string tokenAPI, string ufEntrada, string ufSaida, string origem, string saida, string ean, string descricao)
        {
            string responseBody = "";
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-API-Key", tokenAPI);
                    HttpResponseMessage response = null;

                    response = client.GetAsync(ConfiguracaoSistema.url_base_mix_fiscal + "/consultas/produto_mix/ufEntrada=" + ufEntrada + "&ufSaida=" + ufSaida + "&orgiem=" + origem + "&saida=" + saida + "&ean=" + ean + "&descricao=" + descricao).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        responseBody = response.Content.ReadAsStringAsync().Result;

                    }
                    else
                    {
                        responseBody = "A solicitação falhou com o código de status: " + response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    responseBody = "Ocorreu um erro: " + ex.Message;
                }
            }
            return responseBody;

        }
        /// <summary>
        /// Deletes a remote scenario by id. The DELETE request carries a JSON body with the company
        /// CNPJ and remove0200 set to "S", which is why it goes through EnviaRequisicaoPOST, the
        /// sender that writes a body for any method.
        /// </summary>
        public string DeletaCenarios(MixFiscalCenarioRetorno cenario, string tokenAPI)
        {
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/cenarios/" + cenario.id;
            string resposta = "";
            try
            {
                CenarioExcluir objReg = new CenarioExcluir();
                objReg.cnpj_empresa = cenario.cnpj_empresa;
                objReg.remove0200 = "S";
                string msg = ConverteObjectParaJSon<CenarioExcluir>(objReg);
                resposta = EnviaRequisicaoPOST(msg, endPoint, tokenAPI, "DELETE");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resposta;

        }
        /// <summary>
        /// Posts the scenario JSON as received and returns the created scenario, or null if sending
        /// or parsing fails. A caller must check for null before passing the result to
        /// CadastrarCenarioDB.
        /// </summary>
        public MixFiscalCenarioRetorno CadastrarCenarioAPI(string cenario, string tokenAPI)
        {
            MixFiscalCenarioRetorno registro = null;
            string endPoint = ConfiguracaoSistema.url_base_mix_fiscal + "/cenarios";
            try
            {
                var settings = new JsonSerializerSettings();
                settings.MetadataPropertyHandling = MetadataPropertyHandling.Ignore;
                // The reply is reshaped before deserializing. Every square bracket is removed, so
                // a one-element array becomes a plain object, and "ref" is renamed to match the
                // referencia property. For example, [{"id":"7","ref":"A"}] becomes
                // {"id":"7","referencia":"A"}. MetadataPropertyHandling.Ignore makes Json.NET
                // treat properties such as $id or $type as ordinary data.
                registro = JsonConvert.DeserializeObject<MixFiscalCenarioRetorno>(JObject.Parse(EnviaRequisicaoPOST(cenario, endPoint, tokenAPI, "POST").Replace("[", "").Replace("]", "").Replace(@"""ref""", @"""referencia""")).ToString(), settings);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return registro;
        }
        /// <summary>
        /// Updates the send-status record of one product through ProdutoDAO, on a connection of its
        /// own. Exceptions go to the caller.
        /// </summary>
        public void AtualizaEnvioMixFiscal(int IdProduto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                    produtoDAO.AtualizaEnvioMixFiscal(IdProduto, null);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads one company by id through EmpresaDAO. Whatever LocalizarRegistro returns for an
        /// unknown id is passed back unchanged.
        /// </summary>
        public Empresa LocalizarEmpresa(int IdEmpresa)
        {
            Empresa registro = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    EmpresaDAO dao = new EmpresaDAO(conn);

                    //Pesquisando registro
                    registro = dao.LocalizarRegistro(IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return registro;
        }
        /// <summary>
        /// Inserts a scenario into the local cenario table. The method returns true on success and
        /// throws on failure, so false never occurs.
        /// </summary>
        public Boolean CadastrarCenarioDB(MixFiscalCenarioRetorno model)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CenarioDAO cenarioDAO = new CenarioDAO(conn);
                    cenarioDAO.InserirRegistro(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Despite the name, it sends with whichever HTTP method is passed in, and it always writes
        /// the JSON as the request body. A non-success status makes GetResponse throw WebException,
        /// which is rethrown, so the caller receives the exception and not the error body.
        /// </summary>
        public string EnviaRequisicaoPOST(string dadosJSON, string endPoint, string tokenAPI, string metodo)
        {
            string respostaJSON = "";

            try
            {
                byte[] enviarDados = Encoding.UTF8.GetBytes(dadosJSON);



                var request = (HttpWebRequest)WebRequest.Create(endPoint);
                request.Method = metodo;
                request.ContentType = "application/json";

                request.UserAgent = "RequisicaoWebDemo";
                // ContentLength must be the UTF-8 byte count, not the character count; for
                // example, "é" is one character but two bytes.
                request.ContentLength = enviarDados.Length;
                request.Headers.Add("x-api-key", tokenAPI);

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(enviarDados, 0, enviarDados.Length);
                    stream.Close();
                }

                // recebendo a resposta do WS
                using (var resp = (HttpWebResponse)request.GetResponse())
                {
                    Stream dataStream = resp.GetResponseStream();
                    // The response is read as text with StreamReader's default UTF-8 decoding.
                    respostaJSON = new StreamReader(dataStream).ReadToEnd().ToString();
                    dataStream.Close();
                    resp.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return respostaJSON;
        }
        /// <summary>
        /// Uses DataContractJsonSerializer, not Json.NET, so the output follows any DataContract
        /// and DataMember attributes on T, and a DateTime member would be written in the
        /// \/Date(...)\/ form. The bytes are decoded as UTF-8, the encoding the serializer writes.
        /// </summary>
        public string ConverteObjectParaJSon<T>(T obj)
        {
            try
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                var stream = new MemoryStream();
                serializer.WriteObject(stream, obj);
                var json = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return json;
            }
            catch
            {
                throw;
            }
        }

    }
}
