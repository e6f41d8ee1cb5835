/*
 * Reads and writes rows of nf_saida_itens, each tied to an nf_saida row by nf_saida_id and to
 * produto and unidade_medida, over one SqlConnection that the caller supplies. Writers bind a
 * model's fields as named parameters and attach the caller's SqlTransaction when one is given.
 * Lookups return one model or null. The list methods are iterators: their query runs only on
 * enumeration, and the reader stays open until enumeration ends. Nearly every reader maps columns
 * by ordinal against sSqlPadrao or a local SELECT, so the SELECT text and the GetXxx indexes must
 * change together. Several methods run SQL text built by the caller and expect its columns in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO {
    public partial class NfSaidaItensDAO  {

        /// <summary>
        /// The only connection the class uses; every command comes from CreateCommand on it.
        /// Nothing here opens, closes or disposes it, except that SqlDataAdapter.Fill in
        /// getDataTable opens a closed connection and closes it again. Callers must supply an open
        /// connection and keep it open while any method runs, including a list method that is still
        /// being enumerated. While a transaction is active on the connection, SqlClient makes any
        /// command that does not carry that transaction throw InvalidOperationException. That is
        /// why the writers accept a SqlTransaction.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT NS.nf_saida_itens_id ,    NS.nf_saida_id ,   NS.produto_id ,   NS.unidademedida_id ,   NS.quantidade ,   NS.preco_venda ,   NS.valor_frete ,   NS.valor_ipi ,   NS.valor_despesas ,   NS.valor_seguro ,   NS.valor_desconto ,   NS.valor_icms ,   NS.valor_iss ,   NS.valor_pis ,   NS.valor_cofins ,   NS.valor_icms_st ,   NS.valor_simples_nacional ,   NS.percentual_frete ,   NS.percentual_ipi ,   NS.percentual_despesas ,   NS.percentual_seguro ,   NS.percentual_desconto ,   NS.percentual_mva ,   NS.aliquota_icms_debito ,   NS.aliquota_icms_st_credito ,   NS.aliquota_icms_st_debito ,   NS.aliquota_iss ,   NS.aliquota_pis ,   NS.aliquota_cofins ,   NS.aliquota_simples_nacional ,   NS.base_calc_icms ,   NS.base_calc_icms_st ,   NS.base_pis ,   NS.base_cofins ,   NS.cfop ,   NS.cst ,   NS.cst_pis_cofins ,   NS.tipo_pis_cofins_id ,   NS.cod_natureza_receita ,   NS.reducao_base_caulculo ,   NS.local_estoque_id ,   NS.data_validade ,   NS.consolida_estoque ,   NS.quantidade_anterior ,    NS.valor_total,     p.ean_principal ,  p.nome_produto ,  p.ncm ,     p.cest ,   U.sigla_saida ,  NS.pICMSInterPart  ,  NS.vFCPUFDest  ,  NS.aliquota_FCP ,  NS.aliquota_icms_dest  ,  NS.valor_icms_dest  ,  NS.valor_icms_rem ,   NS.tipo_ipi_id ,   NS.enquadramento_ipi ,   NS.valor_custo ,  NS.natureza_base_calculo_pis_cofins ,  NS.tipo_credito_pis_cofins    ,  NS.numero_item ,   NS.preco_venda_padrao  ,  NS.gerou_nota,   N.data_saida,  NS.mva,  p.ncm_excecao,  NS.base_FCP_ST ,  NS.valor_FCP_ST ,  NS.aliquota_FCP_ST,   NS.custo_final,  NS.orig_N11,   NS.numero_pedido,   NS.valor_fcp ,  NS.percentual_diferimento_icms ,  NS.valor_diferimento_icms,   P.cbenef,   P.cod_ajuste_cbenef,   P.aliquota_icms_desoneracao,   P.motivo_desoneracao,   P.produto_kit_insumos,   NS.promocao_id,  NS.preco_custo_fornecedor FROM nf_saida_itens  NS (NOLOCK)  INNER JOIN nf_saida N (NOLOCK) ON  (NS.nf_saida_id = N.nf_saida_id)  INNER JOIN produto P (NOLOCK) ON  (P.produto_id = NS.produto_id)  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = NS.unidademedida_id)";

        #region CONSTRUTOR DA CLASSE
        /// <summary>
        /// Only stores the reference. No query runs and the connection's state is not checked, so a
        /// closed connection is reported at the first command. A null connection fails with
        /// NullReferenceException at the first CreateCommand.
        /// </summary>
        public NfSaidaItensDAO(SqlConnection connection) {
            _connection = connection;
        }
        #endregion

        #region INSERIR REGISTRO
        public NfSaidaItens InserirRegistro(NfSaidaItens model, SqlTransaction tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    // The column list and the VALUES list must stay in matching positions.
                    // Parameters are bound by name, so the order of the Add calls below does not
                    // matter. A placeholder without a matching Add makes the batch fail with an
                    // undeclared-variable error; an Add that no placeholder uses is simply
                    // ignored.
                    cmd.CommandText = " INSERT INTO nf_saida_itens  (nf_saida_id ,  produto_id ,  unidademedida_id ,  quantidade ,  preco_venda ,  valor_frete ,  valor_ipi ,  valor_despesas ,  valor_seguro ,  valor_desconto ,  valor_icms ,  valor_iss ,  valor_pis ,  valor_cofins ,  valor_icms_st ,  valor_simples_nacional ,  percentual_frete ,  percentual_ipi ,  percentual_despesas ,  percentual_seguro ,  percentual_desconto ,  percentual_mva ,  aliquota_icms_debito ,  aliquota_icms_st_credito ,  aliquota_icms_st_debito ,  aliquota_iss ,  aliquota_pis ,  aliquota_cofins ,  aliquota_simples_nacional ,  base_calc_icms ,  base_calc_icms_st ,  base_pis ,  base_cofins ,  cfop ,  cst ,  cst_pis_cofins ,  tipo_pis_cofins_id ,  cod_natureza_receita ,  reducao_base_caulculo ,  local_estoque_id ,  data_validade ,  consolida_estoque ,  valor_total ,  pICMSInterPart  ,  vFCPUFDest  ,  aliquota_FCP ,  aliquota_icms_dest  ,  valor_icms_dest  ,  valor_icms_rem ,  tipo_ipi_id  ,  enquadramento_ipi ,  valor_custo ,  numero_item ,  natureza_base_calculo_pis_cofins ,  tipo_credito_pis_cofins ,  preco_venda_padrao ,  mva ,  gerou_nota ,  quantidade_anterior ,  base_FCP_ST ,  valor_FCP_ST ,  aliquota_FCP_ST ,  orig_N11,  numero_pedido ,  valor_fcp ,  percentual_diferimento_icms , valor_diferimento_icms ,  promocao_id ,  preco_custo_fornecedor,  custo_final )   VALUES  (@nf_saida_id ,  @produto_id ,  @unidademedida_id ,  @quantidade ,  @preco_venda ,  @valor_frete ,  @valor_ipi ,  @valor_despesas ,  @valor_seguro ,  @valor_desconto ,  @valor_icms ,  @valor_iss ,  @valor_pis ,  @valor_cofins ,  @valor_icms_st ,  @valor_simples_nacional ,  @percentual_frete ,  @percentual_ipi ,  @percentual_despesas ,  @percentual_seguro ,  @percentual_desconto ,  @percentual_mva ,  @aliquota_icms_debito ,  @aliquota_icms_st_credito ,  @aliquota_icms_st_debito ,  @aliquota_iss ,  @aliquota_pis ,  @aliquota_cofins ,  @aliquota_simples_nacional ,  @base_calc_icms ,  @base_calc_icms_st ,  @base_pis ,  @base_cofins ,  @cfop ,  @cst ,  @cst_pis_cofins ,  @tipo_pis_cofins_id ,  @cod_natureza_receita ,  @reducao_base_caulculo ,  @local_estoque_id ,  @data_validade ,  @consolida_estoque ,  @valor_total ,  @pICMSInterPart  ,  @vFCPUFDest  ,  @aliquota_FCP ,  @aliquota_icms_dest  ,  @valor_icms_dest  ,  @valor_icms_rem ,  @tipo_ipi_id  ,  @enquadramento_ipi ,  @valor_custo ,  @numero_item ,  @natureza_base_calculo_pis_cofins ,  @tipo_credito_pis_cofins ,  @preco_venda_padrao ,  @mva ,  @gerou_nota ,  @quantidade_anterior ,  @base_FCP_ST ,  @valor_FCP_ST ,  @aliquota_FCP_ST ,  @orig_N11,  @numero_pedido,  @valor_fcp ,  @percentual_diferimento_icms , @valor_diferimento_icms ,  @promocao_id ,  @preco_custo_fornecedor,  @custo_final )  SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@preco_custo_fornecedor", SqlDbType.Decimal).Value = model.preco_custo_fornecedor;
                    cmd.Parameters.Add("@promocao_id", SqlDbType.Int).Value = model.promocao_id;
                    // A null numero_pedido is stored as an empty string, not NULL. The readers
                    // also turn NULL into "", so after a round trip both cases look the same to
                    // the caller.
                    if (model.numero_pedido != null) {
                        cmd.Parameters.Add("@numero_pedido", SqlDbType.NVarChar).Value = model.numero_pedido;
                    } else {
                        cmd.Parameters.Add("@numero_pedido", SqlDbType.NVarChar).Value = "";
                    }
                    cmd.Parameters.Add("@percentual_diferimento_icms", SqlDbType.Decimal).Value = model.percentual_diferimento_icms;
                    cmd.Parameters.Add("@valor_diferimento_icms", SqlDbType.Decimal).Value = model.valor_diferimento_icms;
                    cmd.Parameters.Add("@valor_fcp", SqlDbType.Decimal).Value = model.valor_fcp;
                    // orig_N11 and gerou_nota are bound exactly as the model holds them. A null
                    // string leaves the parameter's Value null, which SqlClient treats as a
                    // parameter that was never supplied, and the insert then fails. These fields
                    // therefore need a value before the call.
                    cmd.Parameters.Add("@orig_N11", SqlDbType.NVarChar).Value = model.orig_N11;
                    cmd.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    cmd.Parameters.Add("@gerou_nota", SqlDbType.NVarChar).Value = model.gerou_nota;
                    cmd.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.mva;
                    cmd.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    cmd.Parameters.Add("@aliquota_FCP_ST", SqlDbType.Decimal).Value = model.aliquota_FCP_ST;
                    cmd.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    // natureza_base_calculo_pis_cofins and tipo_credito_pis_cofins get the same
                    // null-to-empty-string fallback as numero_pedido, so the insert accepts models
                    // where they were never set.
                    if (model.natureza_base_calculo_pis_cofins != null) {
                        cmd.Parameters.Add("@natureza_base_calculo_pis_cofins", SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    } else {
                        cmd.Parameters.Add("@natureza_base_calculo_pis_cofins", SqlDbType.NVarChar).Value = "";
                    }
                    if (model.tipo_credito_pis_cofins != null) {
                        cmd.Parameters.Add("@tipo_credito_pis_cofins", SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    } else {
                        cmd.Parameters.Add("@tipo_credito_pis_cofins", SqlDbType.NVarChar).Value = "";
                    }
                    cmd.Parameters.Add("@preco_venda_padrao", SqlDbType.Decimal).Value = model.preco_venda_padrao;
                    cmd.Parameters.Add("@numero_item", SqlDbType.Int).Value = model.numero_item;
                    cmd.Parameters.Add("@valor_custo", SqlDbType.Decimal).Value = model.valor_custo;
                    cmd.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = model.tipo_ipi_id;
                    cmd.Parameters.Add("@enquadramento_ipi", SqlDbType.Int).Value = model.enquadramento_ipi;
                    cmd.Parameters.Add("@aliquota_icms_dest", SqlDbType.Decimal).Value = model.aliquota_icms_dest;
                    cmd.Parameters.Add("@valor_icms_dest", SqlDbType.Decimal).Value = model.valor_icms_dest;
                    cmd.Parameters.Add("@valor_icms_rem", SqlDbType.Decimal).Value = model.valor_icms_rem;
                    cmd.Parameters.Add("@pICMSInterPart", SqlDbType.Decimal).Value = model.pICMSInterPart;
                    cmd.Parameters.Add("@vFCPUFDest", SqlDbType.Decimal).Value = model.vFCPUFDest;
                    cmd.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.unidademedida_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmd.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    // PIS and COFINS amounts are rounded to two decimals before binding; the other
                    // amounts go in exactly as the caller computed them. decimal.Round with no
                    // mode uses MidpointRounding.ToEven. For example, 0.125 becomes 0.12, 0.135
                    // becomes 0.14 and 1.23456 becomes 1.23.
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = decimal.Round(model.valor_pis, 2);
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = decimal.Round(model.valor_cofins, 2);
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.valor_simples_nacional;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.percentual_ipi;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.percentual_seguro;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.aliquota_icms_debito;
                    cmd.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.aliquota_icms_st_credito;
                    cmd.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.aliquota_icms_st_debito;
                    cmd.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.aliquota_iss;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.aliquota_simples_nacional;
                    cmd.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.base_calc_icms;
                    cmd.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.base_calc_icms_st;
                    cmd.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmd.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    // cfop, cst, cst_pis_cofins and cod_natureza_receita have no null fallback,
                    // and neither does consolida_estoque further down. Each must hold a string, or
                    // the command fails because SqlClient treats the parameter as missing.
                    cmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    cmd.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.cst;
                    cmd.Parameters.Add("@cst_pis_cofins", SqlDbType.NVarChar).Value = model.cst_pis_cofins;
                    cmd.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.tipo_pis_cofins_id;
                    cmd.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    cmd.Parameters.Add("@reducao_base_caulculo", SqlDbType.Decimal).Value = model.reducao_base_caulculo;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    // data_validade is a nullable DateTime. Without a value it is bound as
                    // DBNull.Value, so the column stores SQL NULL, and every reader turns that
                    // NULL back into a null DateTime.
                    if (model.data_validade != null) {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    } else {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    // consolida_estoque is stored as given. ListarNotas picks only rows holding
                    // 'S' and ItensNaoConsolidado only rows holding 'N', so any other value
                    // appears in neither list.
                    cmd.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = model.consolida_estoque;
                    cmd.Parameters.Add("@quantidade_anterior", SqlDbType.Decimal).Value = model.quantidade_anterior;
                    // The 0 is only a placeholder: AddWithValue infers an Int parameter from it,
                    // and Direction makes it output only. SET @id = SCOPE_IDENTITY() converts the
                    // numeric identity into this int.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // With a null tran the command runs outside any transaction. If the caller has
                    // a transaction open on this connection, a null here makes ExecuteNonQuery
                    // throw InvalidOperationException, so pass the transaction whenever one
                    // exists.
                    if (tran != null) {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // This line is reached only after the INSERT succeeded, because a failed
                    // insert throws from ExecuteNonQuery. The output value written by SET @id
                    // therefore holds the new row's key.
                    model.nf_saida_itens_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            } catch (Exception ex) {
                throw ex;
            }
            return model;
        }
        #endregion INSERIR REGISTRO

        #region ATUALIZAR REGISTRO
        /// <summary>
        /// Overwrites almost every column of the row whose key is model.nf_saida_itens_id, using
        /// the model's current values. Fields the model never loaded are written back as whatever
        /// they hold. Only pass a model read with all columns, not one from a narrow query such as
        /// ListarNotas or GeraNota55. The SET list leaves nf_saida_id, valor_custo, numero_item,
        /// gerou_nota, promocao_id and preco_custo_fornecedor as they were.
        /// </summary>
        public void AtualizarRegistro(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    // Here PIS and COFINS are rounded by T-SQL ROUND, which on exact numerics
                    // rounds halves away from zero: 0.125 becomes 0.13 and -0.125 becomes -0.13. A
                    // key that matches no row updates nothing and raises no error.
                    cmd.CommandText = " UPDATE nf_saida_itens  SET   produto_id = @produto_id,   unidademedida_id = @unidademedida_id,   quantidade = @quantidade,   preco_venda = @preco_venda,   valor_frete = @valor_frete,   valor_ipi = @valor_ipi,   valor_despesas = @valor_despesas,   valor_seguro = @valor_seguro,   valor_desconto = @valor_desconto,   valor_icms = @valor_icms,   valor_iss = @valor_iss,   valor_pis = round(@valor_pis,2),   valor_cofins = round(@valor_cofins,2),   valor_icms_st = @valor_icms_st,   valor_fcp = @valor_fcp,  valor_simples_nacional = @valor_simples_nacional,   percentual_frete = @percentual_frete,   percentual_ipi = @percentual_ipi,   percentual_despesas = @percentual_despesas,   percentual_seguro = @percentual_seguro,   percentual_desconto = @percentual_desconto,   percentual_mva = @percentual_mva,   aliquota_icms_debito = @aliquota_icms_debito,   aliquota_icms_st_credito = @aliquota_icms_st_credito,   aliquota_icms_st_debito = @aliquota_icms_st_debito,   aliquota_iss = @aliquota_iss,   aliquota_pis = @aliquota_pis,   aliquota_cofins = @aliquota_cofins,   aliquota_simples_nacional = @aliquota_simples_nacional,   base_calc_icms = @base_calc_icms,   base_calc_icms_st = @base_calc_icms_st,   base_pis = @base_pis,   base_cofins = @base_cofins,   cfop = @cfop,  cst = @cst,  cst_pis_cofins = @cst_pis_cofins,  tipo_pis_cofins_id = @tipo_pis_cofins_id,   cod_natureza_receita = @cod_natureza_receita,  reducao_base_caulculo = @reducao_base_caulculo,   local_estoque_id = @local_estoque_id,   data_validade = @data_validade,  consolida_estoque = @consolida_estoque,  valor_total = @valor_total,  pICMSInterPart = @pICMSInterPart,  vFCPUFDest = @vFCPUFDest,  aliquota_FCP = @aliquota_FCP,  tipo_ipi_id = @tipo_ipi_id,  enquadramento_ipi = @enquadramento_ipi,  natureza_base_calculo_pis_cofins = @natureza_base_calculo_pis_cofins ,  tipo_credito_pis_cofins = @tipo_credito_pis_cofins ,   preco_venda_padrao = @preco_venda_padrao  , base_FCP_ST = @base_FCP_ST  , aliquota_FCP_ST = @aliquota_FCP_ST  , aliquota_icms_dest = @aliquota_icms_dest  , valor_icms_dest = @valor_icms_dest  , valor_icms_rem = @valor_icms_rem  , percentual_diferimento_icms = @percentual_diferimento_icms  , valor_diferimento_icms = @valor_diferimento_icms  , orig_N11 = @orig_N11  , numero_pedido = @numero_pedido , valor_FCP_ST = @valor_FCP_ST  , mva = @mva  , custo_final = @custo_final  , quantidade_anterior = @quantidade_anterior   WHERE nf_saida_itens_id = @nf_saida_itens_id";

                    if (model.numero_pedido != null) {
                        cmd.Parameters.Add("@numero_pedido", SqlDbType.NVarChar).Value = model.numero_pedido;
                    } else {
                        cmd.Parameters.Add("@numero_pedido", SqlDbType.NVarChar).Value = "";
                    }
                    cmd.Parameters.Add("@percentual_diferimento_icms", SqlDbType.Decimal).Value = model.percentual_diferimento_icms;
                    cmd.Parameters.Add("@valor_diferimento_icms", SqlDbType.Decimal).Value = model.valor_diferimento_icms;
                    cmd.Parameters.Add("@valor_fcp", SqlDbType.Decimal).Value = model.valor_fcp;
                    cmd.Parameters.Add("@aliquota_icms_dest", SqlDbType.Decimal).Value = model.aliquota_icms_dest;
                    cmd.Parameters.Add("@valor_icms_dest", SqlDbType.Decimal).Value = model.valor_icms_dest;
                    cmd.Parameters.Add("@valor_icms_rem", SqlDbType.Decimal).Value = model.valor_icms_rem;
                    cmd.Parameters.Add("@orig_N11", SqlDbType.NVarChar).Value = model.orig_N11;
                    cmd.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    cmd.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.mva;
                    // preco_venda_padrao is bound to the literal 0, not the model's value, so
                    // every call resets that column to 0. AtualizaPrecoVendaPadrao writes the
                    // column on its own and must run after this update for its value to remain.
                    cmd.Parameters.Add("@preco_venda_padrao", SqlDbType.Decimal).Value = 0;
                    cmd.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    cmd.Parameters.Add("@aliquota_FCP_ST", SqlDbType.Decimal).Value = model.aliquota_FCP_ST;
                    cmd.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    // These two strings are bound as they are, with no empty-string fallback. A
                    // null here leaves the parameter unsupplied and the update fails, so they must
                    // hold a value.
                    cmd.Parameters.Add("@natureza_base_calculo_pis_cofins", SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    cmd.Parameters.Add("@tipo_credito_pis_cofins", SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    cmd.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = model.tipo_ipi_id;
                    cmd.Parameters.Add("@enquadramento_ipi", SqlDbType.Int).Value = model.enquadramento_ipi;
                    cmd.Parameters.Add("@pICMSInterPart", SqlDbType.Decimal).Value = model.pICMSInterPart;
                    cmd.Parameters.Add("@vFCPUFDest", SqlDbType.Decimal).Value = model.vFCPUFDest;
                    cmd.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.unidademedida_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmd.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.valor_simples_nacional;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.percentual_ipi;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.percentual_seguro;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.aliquota_icms_debito;
                    cmd.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.aliquota_icms_st_credito;
                    cmd.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.aliquota_icms_st_debito;
                    cmd.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.aliquota_iss;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.aliquota_simples_nacional;
                    cmd.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.base_calc_icms;
                    cmd.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.base_calc_icms_st;
                    cmd.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmd.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    cmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    cmd.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.cst;
                    cmd.Parameters.Add("@cst_pis_cofins", SqlDbType.NVarChar).Value = model.cst_pis_cofins;
                    cmd.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.tipo_pis_cofins_id;
                    cmd.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    cmd.Parameters.Add("@reducao_base_caulculo", SqlDbType.Decimal).Value = model.reducao_base_caulculo;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    // Same nullable handling as in the insert: a missing expiry date clears the
                    // column to NULL instead of keeping the old value.
                    if (model.data_validade != null) {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    } else {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@quantidade_anterior", SqlDbType.Decimal).Value = model.quantidade_anterior;
                    cmd.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = model.consolida_estoque;
                    // The only key in the WHERE clause, so this single value decides which row is
                    // overwritten. A 0 or stale id changes nothing.
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    // The same transaction rule as in InserirRegistro applies. Pass the caller's
                    // open transaction, or the command throws when one is active on the
                    // connection.
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion ATUALIZAR REGISTRO

        #region EXCLUIR REGISTRO
        /// <summary>
        /// Deletes the row whose key is model.nf_saida_itens_id; no other field of the model is
        /// read. This method takes no transaction, so it can only be used while none is active on
        /// the connection. It returns true when a row was removed and false when the key matched
        /// nothing, for example when the row was already deleted.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaItens model) {
            bool result = false;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_itens  WHERE nf_saida_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (cmd.ExecuteNonQuery() > 0) {
                        result = true;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return result;
        }
        #endregion EXCLUIR REGISTRO

        #region EXCLUIR REGISTRO ITEM
        /// <summary>
        /// Same DELETE as ExcluirRegistro, but it takes the key directly and runs inside Tran,
        /// which is assigned without a null check; a null Tran runs the command with no
        /// transaction. For example, deleting id 57 returns true, and repeating the call returns
        /// false.
        /// </summary>
        public bool ExcluirRegistroItem(int IdItemRegistro, SqlTransaction Tran) {
            bool result = false;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_itens  WHERE nf_saida_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdItemRegistro;
                    cmd.Transaction = Tran;
                    if (cmd.ExecuteNonQuery() > 0) {
                        result = true;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return result;
        }
        #endregion EXCLUIR REGISTRO ITEM

        #region LOCALIZAR REGISTRO - PADRÃO
        /// <summary>
        /// Finds one item by key using only Keys[0]; any further keys are ignored. An empty array
        /// throws IndexOutOfRangeException. The object is bound to an Int parameter, and SqlClient
        /// converts it when the command executes, so 42 and "42" both work but a non-numeric string
        /// fails. Returns null when no row matches.
        /// </summary>
        public NfSaidaItens LocalizarRegistro(params object[] Keys) {
            NfSaidaItens obj = null;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // HasRows followed by a single Read maps only the first row. The WHERE
                        // clause on the key keeps it to that one item.
                        if (rs.HasRows) {
                            obj = new NfSaidaItens();
                            rs.Read();

                            // Ordinals 1 to 3 cannot be NULL, because each is an INNER JOIN key
                            // and a NULL key would have dropped the row. Ordinal 0 is the key the
                            // WHERE clause matched.
                            obj.nf_saida_itens_id = rs.GetInt32(0);
                            obj.nf_saida_id = rs.GetInt32(1);
                            obj.produto_id = rs.GetInt32(2);
                            obj.unidademedida_id = rs.GetInt32(3);
                            obj.quantidade = !rs.IsDBNull(4) ? rs.GetDecimal(4) : 0.00m;
                            obj.preco_venda = !rs.IsDBNull(5) ? rs.GetDecimal(5) : 0.00m;
                            obj.valor_frete = !rs.IsDBNull(6) ? rs.GetDecimal(6) : 0.00m;
                            obj.valor_ipi = !rs.IsDBNull(7) ? rs.GetDecimal(7) : 0.00m;
                            obj.valor_despesas = !rs.IsDBNull(8) ? rs.GetDecimal(8) : 0.00m;
                            obj.valor_seguro = !rs.IsDBNull(9) ? rs.GetDecimal(9) : 0.00m;
                            obj.valor_desconto = !rs.IsDBNull(10) ? rs.GetDecimal(10) : 0.00m;
                            obj.valor_icms = !rs.IsDBNull(11) ? rs.GetDecimal(11) : 0.00m;
                            obj.valor_iss = !rs.IsDBNull(12) ? rs.GetDecimal(12) : 0.00m;
                            obj.valor_pis = !rs.IsDBNull(13) ? rs.GetDecimal(13) : 0.00m;
                            obj.valor_cofins = !rs.IsDBNull(14) ? rs.GetDecimal(14) : 0.00m;
                            obj.valor_icms_st = !rs.IsDBNull(15) ? rs.GetDecimal(15) : 0.00m;
                            obj.valor_simples_nacional = !rs.IsDBNull(16) ? rs.GetDecimal(16) : 0.00m;
                            obj.percentual_frete = !rs.IsDBNull(17) ? rs.GetDecimal(17) : 0.00m;
                            obj.percentual_ipi = !rs.IsDBNull(18) ? rs.GetDecimal(18) : 0.00m;
                            obj.percentual_despesas = !rs.IsDBNull(19) ? rs.GetDecimal(19) : 0.00m;
                            obj.percentual_seguro = !rs.IsDBNull(20) ? rs.GetDecimal(20) : 0.00m;
                            obj.percentual_desconto = !rs.IsDBNull(21) ? rs.GetDecimal(21) : 0.00m;
                            obj.percentual_mva = !rs.IsDBNull(22) ? rs.GetDecimal(22) : 0.00m;
                            obj.aliquota_icms_debito = !rs.IsDBNull(23) ? rs.GetDecimal(23) : 0.00m;
                            obj.aliquota_icms_st_credito = !rs.IsDBNull(24) ? rs.GetDecimal(24) : 0.00m;
                            obj.aliquota_icms_st_debito = !rs.IsDBNull(25) ? rs.GetDecimal(25) : 0.00m;
                            obj.aliquota_iss = !rs.IsDBNull(26) ? rs.GetDecimal(26) : 0.00m;
                            obj.aliquota_pis = !rs.IsDBNull(27) ? rs.GetDecimal(27) : 0.00m;
                            obj.aliquota_cofins = !rs.IsDBNull(28) ? rs.GetDecimal(28) : 0.00m;
                            obj.aliquota_simples_nacional = !rs.IsDBNull(29) ? rs.GetDecimal(29) : 0.00m;
                            obj.base_calc_icms = !rs.IsDBNull(30) ? rs.GetDecimal(30) : 0.00m;
                            obj.base_calc_icms_st = !rs.IsDBNull(31) ? rs.GetDecimal(31) : 0.00m;
                            obj.base_pis = !rs.IsDBNull(32) ? rs.GetDecimal(32) : 0.00m;
                            obj.base_cofins = !rs.IsDBNull(33) ? rs.GetDecimal(33) : 0.00m;
                            // The columns at ordinals 34, 35, 37, 38, 40, 42 and 45 to 49 are read
                            // without IsDBNull. A NULL in any of them throws
                            // SqlNullValueException, so the lookup fails instead of returning a
                            // partly filled model. Ordinal 36 is guarded here and becomes "".
                            obj.cfop = rs.GetString(34);
                            obj.cst = rs.GetString(35);
                            obj.cst_pis_cofins = !rs.IsDBNull(36) ? rs.GetString(36) : "";
                            obj.tipo_pis_cofins_id = rs.GetInt32(37);
                            obj.cod_natureza_receita = rs.GetString(38);
                            obj.reducao_base_caulculo = !rs.IsDBNull(39) ? rs.GetDecimal(39) : 0.00m;
                            obj.local_estoque_id = rs.GetInt32(40);
                            // A NULL expiry date stays null rather than becoming
                            // DateTime.MinValue, so callers must check HasValue before using it.
                            obj.data_validade = !rs.IsDBNull(41) ? rs.GetDateTime(41) : (DateTime?)null;
                            obj.consolida_estoque = rs.GetString(42);
                            obj.quantidade_anterior = !rs.IsDBNull(43) ? rs.GetDecimal(43) : 0.00m;
                            obj.valor_total = !rs.IsDBNull(44) ? rs.GetDecimal(44) : 0.00m;
                            obj.EAN = rs.GetString(45);
                            obj.NomeProduto = rs.GetString(46);
                            obj.Ncm = rs.GetString(47);
                            obj.Cest = rs.GetString(48);
                            // This lookup puts sigla_saida into sigla, while the list readers put
                            // the same column into Unidade. Code that takes the unit from a
                            // LocalizarRegistro result must read sigla.
                            obj.sigla = rs.GetString(49);
                            obj.pICMSInterPart = !rs.IsDBNull(50) ? rs.GetDecimal(50) : 0.00m;
                            obj.vFCPUFDest = !rs.IsDBNull(51) ? rs.GetDecimal(51) : 0.00m;
                            obj.aliquota_FCP = !rs.IsDBNull(52) ? rs.GetDecimal(52) : 0.00m;
                            obj.aliquota_icms_dest = !rs.IsDBNull(53) ? rs.GetDecimal(53) : 0.00m;
                            obj.valor_icms_dest = !rs.IsDBNull(54) ? rs.GetDecimal(54) : 0.00m;
                            obj.valor_icms_rem = !rs.IsDBNull(55) ? rs.GetDecimal(55) : 0.00m;
                            obj.tipo_ipi_id = !rs.IsDBNull(56) ? rs.GetInt32(56) : 0;
                            obj.enquadramento_ipi = !rs.IsDBNull(57) ? rs.GetInt32(57) : 0;
                            obj.valor_custo = !rs.IsDBNull(58) ? rs.GetDecimal(58) : 0.00m;
                            obj.natureza_base_calculo_pis_cofins = !rs.IsDBNull(59) ? rs.GetString(59) : "";
                            obj.tipo_credito_pis_cofins = !rs.IsDBNull(60) ? rs.GetString(60) : "";
                            obj.numero_item = !rs.IsDBNull(61) ? rs.GetInt32(61) : 0;
                            obj.preco_venda_padrao = !rs.IsDBNull(62) ? rs.GetDecimal(62) : 0.00m;
                            // A NULL gerou_nota reads as "N", and every full reader uses the same
                            // mapping. After loading, a NULL cannot be told apart from an explicit
                            // "N".
                            obj.gerou_nota = !rs.IsDBNull(63) ? rs.GetString(63) : "N";
                            obj.data_saida = !rs.IsDBNull(64) ? rs.GetDateTime(64) : (DateTime?)null;
                            obj.mva = !rs.IsDBNull(65) ? rs.GetDecimal(65) : 0.00m;
                            obj.ncm_excecao = !rs.IsDBNull(66) ? rs.GetString(66) : "";
                            obj.base_FCP_ST = !rs.IsDBNull(67) ? rs.GetDecimal(67) : 0.00m;
                            obj.valor_FCP_ST = !rs.IsDBNull(68) ? rs.GetDecimal(68) : 0.00m;
                            obj.aliquota_FCP_ST = !rs.IsDBNull(69) ? rs.GetDecimal(69) : 0.00m;
                            obj.custo_final = !rs.IsDBNull(70) ? rs.GetDecimal(70) : 0.00m;
                            // A NULL orig_N11 reads as the string "0", not "", unlike the other
                            // optional strings in this mapping.
                            obj.orig_N11 = !rs.IsDBNull(71) ? rs.GetString(71) : "0";
                            obj.numero_pedido = !rs.IsDBNull(72) ? rs.GetString(72) : "";
                            obj.valor_fcp = !rs.IsDBNull(73) ? rs.GetDecimal(73) : 0.00m;
                            obj.percentual_diferimento_icms = !rs.IsDBNull(74) ? rs.GetDecimal(74) : 0.00m;
                            obj.valor_diferimento_icms = !rs.IsDBNull(75) ? rs.GetDecimal(75) : 0.00m;
                            obj.cbenef = !rs.IsDBNull(76) ? rs.GetString(76) : "";
                            obj.cod_ajuste_cbenef = !rs.IsDBNull(77) ? rs.GetString(77) : "";
                            obj.aliquota_icms_desoneracao = !rs.IsDBNull(78) ? rs.GetDecimal(78) : 0.00m;
                            obj.motivo_desoneracao = !rs.IsDBNull(79) ? rs.GetString(79) : "";
                            obj.produto_kit_insumos = !rs.IsDBNull(80) ? rs.GetString(80) : "N";
                            obj.promocao_id = !rs.IsDBNull(81) ? rs.GetInt32(81) : 0;
                            // The integer literal 0 is converted to decimal, so a NULL supplier
                            // cost reads the same as a stored zero.
                            obj.preco_custo_fornecedor = !rs.IsDBNull(82) ? rs.GetDecimal(82) : 0;
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return obj;
        }
        #endregion LOCALIZAR REGISTRO - PADRÃO

        #region LOCALIZAR REGISTRO - ITENS PRODUTO
        /// <summary>
        /// Same mapping as LocalizarRegistro, but the WHERE clause requires the item to belong to
        /// the given nota as well. Item 57 on nota 12 is found with (57, 12) and returns null with
        /// (57, 13). Like LocalizarRegistro, it takes no transaction.
        /// </summary>
        public NfSaidaItens LocalizarRegistroProduto(int nf_saida_itens_id, int nf_saida_id) {
            NfSaidaItens obj = null;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE NS.nf_saida_id=@nf_saida_id and NS.nf_saida_itens_id =@nf_saida_itens_id";
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = nf_saida_itens_id;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = nf_saida_id;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            obj = new NfSaidaItens();
                            rs.Read();

                            obj.nf_saida_itens_id = rs.GetInt32(0);
                            obj.nf_saida_id = rs.GetInt32(1);
                            obj.produto_id = rs.GetInt32(2);
                            obj.unidademedida_id = rs.GetInt32(3);
                            obj.quantidade = !rs.IsDBNull(4) ? rs.GetDecimal(4) : 0.00m;
                            obj.preco_venda = !rs.IsDBNull(5) ? rs.GetDecimal(5) : 0.00m;
                            obj.valor_frete = !rs.IsDBNull(6) ? rs.GetDecimal(6) : 0.00m;
                            obj.valor_ipi = !rs.IsDBNull(7) ? rs.GetDecimal(7) : 0.00m;
                            obj.valor_despesas = !rs.IsDBNull(8) ? rs.GetDecimal(8) : 0.00m;
                            obj.valor_seguro = !rs.IsDBNull(9) ? rs.GetDecimal(9) : 0.00m;
                            obj.valor_desconto = !rs.IsDBNull(10) ? rs.GetDecimal(10) : 0.00m;
                            obj.valor_icms = !rs.IsDBNull(11) ? rs.GetDecimal(11) : 0.00m;
                            obj.valor_iss = !rs.IsDBNull(12) ? rs.GetDecimal(12) : 0.00m;
                            obj.valor_pis = !rs.IsDBNull(13) ? rs.GetDecimal(13) : 0.00m;
                            obj.valor_cofins = !rs.IsDBNull(14) ? rs.GetDecimal(14) : 0.00m;
                            obj.valor_icms_st = !rs.IsDBNull(15) ? rs.GetDecimal(15) : 0.00m;
                            obj.valor_simples_nacional = !rs.IsDBNull(16) ? rs.GetDecimal(16) : 0.00m;
                            obj.percentual_frete = !rs.IsDBNull(17) ? rs.GetDecimal(17) : 0.00m;
                            obj.percentual_ipi = !rs.IsDBNull(18) ? rs.GetDecimal(18) : 0.00m;
                            obj.percentual_despesas = !rs.IsDBNull(19) ? rs.GetDecimal(19) : 0.00m;
                            obj.percentual_seguro = !rs.IsDBNull(20) ? rs.GetDecimal(20) : 0.00m;
                            obj.percentual_desconto = !rs.IsDBNull(21) ? rs.GetDecimal(21) : 0.00m;
                            obj.percentual_mva = !rs.IsDBNull(22) ? rs.GetDecimal(22) : 0.00m;
                            obj.aliquota_icms_debito = !rs.IsDBNull(23) ? rs.GetDecimal(23) : 0.00m;
                            obj.aliquota_icms_st_credito = !rs.IsDBNull(24) ? rs.GetDecimal(24) : 0.00m;
                            obj.aliquota_icms_st_debito = !rs.IsDBNull(25) ? rs.GetDecimal(25) : 0.00m;
                            obj.aliquota_iss = !rs.IsDBNull(26) ? rs.GetDecimal(26) : 0.00m;
                            obj.aliquota_pis = !rs.IsDBNull(27) ? rs.GetDecimal(27) : 0.00m;
                            obj.aliquota_cofins = !rs.IsDBNull(28) ? rs.GetDecimal(28) : 0.00m;
                            obj.aliquota_simples_nacional = !rs.IsDBNull(29) ? rs.GetDecimal(29) : 0.00m;
                            obj.base_calc_icms = !rs.IsDBNull(30) ? rs.GetDecimal(30) : 0.00m;
                            obj.base_calc_icms_st = !rs.IsDBNull(31) ? rs.GetDecimal(31) : 0.00m;
                            obj.base_pis = !rs.IsDBNull(32) ? rs.GetDecimal(32) : 0.00m;
                            obj.base_cofins = !rs.IsDBNull(33) ? rs.GetDecimal(33) : 0.00m;
                            obj.cfop = rs.GetString(34);
                            obj.cst = rs.GetString(35);
                            // Unlike LocalizarRegistro, cst_pis_cofins is read without an IsDBNull
                            // guard here, so a NULL in that column throws SqlNullValueException.
                            obj.cst_pis_cofins = rs.GetString(36);
                            obj.tipo_pis_cofins_id = rs.GetInt32(37);
                            obj.cod_natureza_receita = rs.GetString(38);
                            obj.reducao_base_caulculo = !rs.IsDBNull(39) ? rs.GetDecimal(39) : 0.00m;
                            obj.local_estoque_id = rs.GetInt32(40);
                            obj.data_validade = !rs.IsDBNull(41) ? rs.GetDateTime(41) : (DateTime?)null;
                            obj.consolida_estoque = rs.GetString(42);
                            obj.quantidade_anterior = !rs.IsDBNull(43) ? rs.GetDecimal(43) : 0.00m;
                            obj.valor_total = !rs.IsDBNull(44) ? rs.GetDecimal(44) : 0.00m;
                            obj.EAN = rs.GetString(45);
                            obj.NomeProduto = rs.GetString(46);
                            obj.Ncm = rs.GetString(47);
                            obj.Cest = rs.GetString(48);
                            obj.sigla = rs.GetString(49);
                            obj.pICMSInterPart = !rs.IsDBNull(50) ? rs.GetDecimal(50) : 0.00m;
                            obj.vFCPUFDest = !rs.IsDBNull(51) ? rs.GetDecimal(51) : 0.00m;
                            obj.aliquota_FCP = !rs.IsDBNull(52) ? rs.GetDecimal(52) : 0.00m;
                            obj.aliquota_icms_dest = !rs.IsDBNull(53) ? rs.GetDecimal(53) : 0.00m;
                            obj.valor_icms_dest = !rs.IsDBNull(54) ? rs.GetDecimal(54) : 0.00m;
                            obj.valor_icms_rem = !rs.IsDBNull(55) ? rs.GetDecimal(55) : 0.00m;
                            obj.tipo_ipi_id = !rs.IsDBNull(56) ? rs.GetInt32(56) : 0;
                            obj.enquadramento_ipi = !rs.IsDBNull(57) ? rs.GetInt32(57) : 0;
                            obj.valor_custo = !rs.IsDBNull(58) ? rs.GetDecimal(58) : 0.00m;
                            obj.natureza_base_calculo_pis_cofins = !rs.IsDBNull(59) ? rs.GetString(59) : "";
                            obj.tipo_credito_pis_cofins = !rs.IsDBNull(60) ? rs.GetString(60) : "";
                            obj.numero_item = !rs.IsDBNull(61) ? rs.GetInt32(61) : 0;
                            obj.preco_venda_padrao = !rs.IsDBNull(62) ? rs.GetDecimal(62) : 0.00m;
                            obj.gerou_nota = !rs.IsDBNull(63) ? rs.GetString(63) : "N";
                            obj.data_saida = !rs.IsDBNull(64) ? rs.GetDateTime(64) : (DateTime?)null;
                            obj.mva = !rs.IsDBNull(65) ? rs.GetDecimal(65) : 0.00m;
                            obj.ncm_excecao = !rs.IsDBNull(66) ? rs.GetString(66) : "";
                            obj.base_FCP_ST = !rs.IsDBNull(67) ? rs.GetDecimal(67) : 0.00m;
                            obj.valor_FCP_ST = !rs.IsDBNull(68) ? rs.GetDecimal(68) : 0.00m;
                            obj.aliquota_FCP_ST = !rs.IsDBNull(69) ? rs.GetDecimal(69) : 0.00m;
                            obj.custo_final = !rs.IsDBNull(70) ? rs.GetDecimal(70) : 0.00m;
                            obj.orig_N11 = !rs.IsDBNull(71) ? rs.GetString(71) : "0";
                            obj.numero_pedido = !rs.IsDBNull(72) ? rs.GetString(72) : "";
                            obj.valor_fcp = !rs.IsDBNull(73) ? rs.GetDecimal(73) : 0.00m;
                            obj.percentual_diferimento_icms = !rs.IsDBNull(74) ? rs.GetDecimal(74) : 0.00m;
                            obj.valor_diferimento_icms = !rs.IsDBNull(75) ? rs.GetDecimal(75) : 0.00m;
                            obj.cbenef = !rs.IsDBNull(76) ? rs.GetString(76) : "";
                            obj.cod_ajuste_cbenef = !rs.IsDBNull(77) ? rs.GetString(77) : "";
                            obj.aliquota_icms_desoneracao = !rs.IsDBNull(78) ? rs.GetDecimal(78) : 0.00m;
                            obj.motivo_desoneracao = !rs.IsDBNull(79) ? rs.GetString(79) : "";
                            obj.produto_kit_insumos = !rs.IsDBNull(80) ? rs.GetString(80) : "N";
                            obj.promocao_id = !rs.IsDBNull(81) ? rs.GetInt32(81) : 0;
                            obj.preco_custo_fornecedor = !rs.IsDBNull(82) ? rs.GetDecimal(82) : 0;
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return obj;
        }
        #endregion LOCALIZAR REGISTRO - ITENS PRODUTO

        #region CONSULTAR DAT A TABLE
        /// <summary>
        /// Runs whatever SQL text the caller passes, with no parameters and no transaction, and
        /// returns every row in a new DataTable. Column names and types come from the query itself.
        /// SqlDataAdapter.Fill opens the connection if it is closed and leaves it in the state it
        /// found it.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
        }
        #endregion CONSULTAR DAT A TABLE

        #region VALIDA ITENS NOTA
        /// <summary>
        /// Checks whether a product is already on a nota. If at least one item row has that
        /// produto_id and nf_saida_id, it returns a model with only produto_id set; otherwise it
        /// returns null. For example, with product 7 on nota 12, (7, 12) returns {produto_id = 7}
        /// and (8, 12) returns null.
        /// </summary>
        public NfSaidaItens verificaDuplidade(int IdProduto, int IdNfSaida) {
            string sqlConsulta = "SELECT produto_id FROM nf_saida_itens  (NOLOCK)  WHERE produto_id = @produto_id AND nf_saida_id = @nf_saida_id ";

            NfSaidaItens obj = null;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sqlConsulta;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    // The int nota id is sent as NVarChar text such as "12", and SQL Server
                    // converts it for the comparison with nf_saida_id. The result is the same as
                    // an Int binding for any int value.
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = IdNfSaida;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            obj = new NfSaidaItens();
                            rs.Read();

                            obj.produto_id = rs.GetInt32(0);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return obj;
        }
        #endregion VALIDA ITENS NOTA

        #region VALIDA ITENS NOTA
        /// <summary>
        /// Returns how many item rows the nota has. COUNT(*) with no GROUP BY always yields exactly
        /// one row, so HasRows is always true and 0 means the nota has no items. The local
        /// variable's name suggests an id, but it holds this count.
        /// </summary>
        public int verificaItensNota(int IdNfSaida) {
            string sqlConsulta = "SELECT count(*) FROM nf_saida_itens (NOLOCK) WHERE nf_saida_id = @nf_saida_id ";

            int IdNotaFiscalSaidaItens = 0;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sqlConsulta;
                    // As in verificaDuplidade, the int id is bound as NVarChar and converted by
                    // SQL Server before the comparison.
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = IdNfSaida;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            rs.Read();
                            IdNotaFiscalSaidaItens = rs.GetInt32(0);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return IdNotaFiscalSaidaItens;
        }
        #endregion VALIDA ITENS NOTA

        #region Lista Estoque conforme data
        /// <summary>
        /// Lists the items of one product at one stock location whose nota has a data_saida equal
        /// to DataInicial; the test is equality, not a range. A DataInicial carrying a time of day
        /// matches only rows stored with that exact time. Like every iterator here, nothing runs
        /// until the first MoveNext. The reader then stays open until enumeration finishes or is
        /// disposed, and until then the connection cannot run another command unless MARS is
        /// enabled.
        /// </summary>
        public IEnumerable<NfSaidaItens> ListarNotas(int local_estoqueid, int idProduto, DateTime DataInicial) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                // Besides product, location and date, the query keeps only rows whose
                // consolida_estoque is 'S' and whose nota's status_sefaz is not one of the two
                // listed values. Items not yet flagged by AtualizaConsolidadaEstoque never appear
                // here.
                command.CommandText = "SELECT a.nf_saida_itens_id, a.nf_saida_id,  a.quantidade , a.local_estoque_id, a.preco_venda, a.cfop, a.consolida_estoque, b.data_saida, b.modelo  from nf_saida_itens (nolock)  a INNER JOIN nf_saida (nolock) b ON a.nf_saida_id = b.nf_saida_id  WHERE b.data_saida = @DataInicial and   b.status_sefaz not in(3,101) and  consolida_estoque = 'S' and local_estoque_id=@IdLocalEstoque and  produto_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = idProduto;
                command.Parameters.Add("@IdLocalEstoque", SqlDbType.Int).Value = local_estoqueid;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;
                // SqlCommand.CommandTimeout is in seconds. Here it comes from
                // ConfiguracaoSistema.timeout_consulta rather than the 30-second default.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                        };
                        model.quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0.00m;
                        model.local_estoque_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                        model.preco_venda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.cfop = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                        model.consolida_estoque = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                        model.data_saida = !reader.IsDBNull(7) ? reader.GetDateTime(7) : (DateTime?)null;
                        // Ordinal 8 is the nota's modelo column, and it is stored in the EAN
                        // property. Consumers of this list find the nota model there, not a
                        // barcode.
                        model.EAN = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                        yield return model;
                    }
                }
            }
        }
        #endregion

        #region Lista custo final
        /// <summary>
        /// Runs the caller's SQL text unchanged and maps each row by position. Columns 0 and 1 must
        /// be non-null ints (item id and product id); columns 2 to 7 must be decimals, in the order
        /// valor_custo, preco_venda, aliquota_pis, aliquota_cofins, aliquota_icms_debito,
        /// reducao_base_caulculo. NULLs in columns 2 to 7 become 0.
        /// </summary>
        public IEnumerable<NfSaidaItens> ListaProdutosCustoFinal(string _csql) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = _csql;
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            valor_custo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0.00m,
                            preco_venda = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0.00m,
                            aliquota_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m,
                            aliquota_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m,
                            aliquota_icms_debito = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m,
                            reducao_base_caulculo = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m
                        };
                    }
                }
            }
        }
        #endregion

        #region LIstar TODOS OS REGISTROS COM FILTRO
        /// <summary>
        /// Appends cWHERE directly after the last JOIN of sSqlPadrao, so it must be a complete
        /// clause such as a WHERE with an optional ORDER BY, written against the aliases NS, N, P
        /// and U. The text is executed as given, and nothing is bound as a parameter. No
        /// transaction is attached.
        /// </summary>
        public IEnumerable<NfSaidaItens> TodosRegistros(string cWHERE) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                // Both branches produce the same text for "", and a null cWHERE reaches the else
                // branch, where concatenating null adds nothing. An empty or null filter therefore
                // returns every item in the table.
                if (cWHERE == "") {
                    command.CommandText = sSqlPadrao;
                } else {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3)
                        };
                        model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m;
                        model.valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m;
                        model.valor_ipi = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m;
                        model.valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0.00m;
                        model.valor_seguro = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0.00m;
                        model.valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0.00m;
                        model.valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0.00m;
                        model.valor_iss = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0.00m;
                        model.valor_pis = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0.00m;
                        model.valor_cofins = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0.00m;
                        model.valor_icms_st = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0.00m;
                        model.valor_simples_nacional = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;
                        model.percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;
                        model.percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;
                        model.percentual_despesas = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;
                        model.percentual_seguro = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;
                        model.percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0.00m;
                        model.percentual_mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0.00m;
                        model.aliquota_icms_debito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0.00m;
                        model.aliquota_icms_st_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0.00m;
                        model.aliquota_icms_st_debito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0.00m;
                        model.aliquota_iss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0.00m;
                        model.aliquota_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0.00m;
                        model.aliquota_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0.00m;
                        model.aliquota_simples_nacional = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0.00m;
                        model.base_calc_icms = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0.00m;
                        model.base_calc_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0.00m;
                        model.base_pis = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0.00m;
                        model.base_cofins = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0.00m;
                        model.cfop = reader.GetString(34);
                        model.cst = reader.GetString(35);
                        model.cst_pis_cofins = !reader.IsDBNull(36) ? reader.GetString(36) : "";
                        model.tipo_pis_cofins_id = reader.GetInt32(37);
                        model.cod_natureza_receita = !reader.IsDBNull(38) ? reader.GetString(38) : "";
                        model.reducao_base_caulculo = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0.00m;
                        model.local_estoque_id = reader.GetInt32(40);
                        model.data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null;
                        model.consolida_estoque = reader.GetString(42);
                        model.quantidade_anterior = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0.00m;
                        model.valor_total = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0.00m;
                        // In this overload ean_principal, ncm and cest may be NULL and become "".
                        // nome_produto and sigla_saida are still read unguarded and throw on NULL.
                        model.EAN = !reader.IsDBNull(45) ? reader.GetString(45) : "";
                        model.NomeProduto = reader.GetString(46);
                        model.Ncm = !reader.IsDBNull(47) ? reader.GetString(47) : "";
                        model.Cest = !reader.IsDBNull(48) ? reader.GetString(48) : "";
                        // The unit abbreviation lands in Unidade here, not in sigla as it does in
                        // LocalizarRegistro.
                        model.Unidade = reader.GetString(49);
                        model.pICMSInterPart = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0.00m;
                        model.vFCPUFDest = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0.00m;
                        model.aliquota_FCP = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0.00m;
                        model.aliquota_icms_dest = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0.00m;
                        model.valor_icms_dest = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0.00m;
                        model.valor_icms_rem = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0.00m;
                        model.tipo_ipi_id = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0;
                        model.enquadramento_ipi = !reader.IsDBNull(57) ? reader.GetInt32(57) : 0;
                        model.valor_custo = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0.00m;
                        model.natureza_base_calculo_pis_cofins = !reader.IsDBNull(59) ? reader.GetString(59) : "";
                        model.tipo_credito_pis_cofins = !reader.IsDBNull(60) ? reader.GetString(60) : "";
                        model.numero_item = !reader.IsDBNull(61) ? reader.GetInt32(61) : 0;
                        model.preco_venda_padrao = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0.00m;
                        model.gerou_nota = !reader.IsDBNull(63) ? reader.GetString(63) : "N";
                        model.data_saida = !reader.IsDBNull(64) ? reader.GetDateTime(64) : (DateTime?)null;
                        model.mva = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0.00m;
                        model.ncm_excecao = !reader.IsDBNull(66) ? reader.GetString(66) : "";
                        model.base_FCP_ST = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0.00m;
                        model.valor_FCP_ST = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0.00m;
                        model.aliquota_FCP_ST = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0.00m;
                        model.custo_final = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0.00m;
                        model.orig_N11 = !reader.IsDBNull(71) ? reader.GetString(71) : "0";
                        model.numero_pedido = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                        model.valor_fcp = !reader.IsDBNull(73) ? reader.GetDecimal(73) : 0.00m;
                        model.percentual_diferimento_icms = !reader.IsDBNull(74) ? reader.GetDecimal(74) : 0.00m;
                        model.valor_diferimento_icms = !reader.IsDBNull(75) ? reader.GetDecimal(75) : 0.00m;
                        model.cbenef = !reader.IsDBNull(76) ? reader.GetString(76) : "";
                        model.cod_ajuste_cbenef = !reader.IsDBNull(77) ? reader.GetString(77) : "";
                        model.aliquota_icms_desoneracao = !reader.IsDBNull(78) ? reader.GetDecimal(78) : 0.00m;
                        model.motivo_desoneracao = !reader.IsDBNull(79) ? reader.GetString(79) : "";
                        model.produto_kit_insumos = !reader.IsDBNull(80) ? reader.GetString(80) : "N";
                        model.promocao_id = !reader.IsDBNull(81) ? reader.GetInt32(81) : 0;
                        model.preco_custo_fornecedor = !reader.IsDBNull(82) ? reader.GetDecimal(82) : 0;
                        yield return model;
                    }
                }
            }
        }
        #endregion LIstar TODOS OS REGISTROS COM FILTRO

        #region LIstar TODOS OS REGISTROS COM FILTRO PARTE TABELA
        public IEnumerable<NfSaidaItens> TodosRegistros_Tabela(string cWHERE) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                if (cWHERE == "") {
                    command.CommandText = sSqlPadrao;
                } else {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3)
                        };
                        model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m;
                        model.valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m;
                        model.valor_ipi = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m;
                        model.valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0.00m;
                        model.valor_seguro = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0.00m;
                        model.valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0.00m;
                        model.valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0.00m;
                        model.valor_iss = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0.00m;
                        model.valor_pis = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0.00m;
                        model.valor_cofins = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0.00m;
                        model.valor_icms_st = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0.00m;
                        model.valor_simples_nacional = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;
                        model.percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;
                        model.percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;
                        model.percentual_despesas = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;
                        model.percentual_seguro = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;
                        model.percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0.00m;
                        model.percentual_mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0.00m;
                        model.aliquota_icms_debito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0.00m;
                        model.aliquota_icms_st_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0.00m;
                        model.aliquota_icms_st_debito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0.00m;
                        model.aliquota_iss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0.00m;
                        model.aliquota_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0.00m;
                        model.aliquota_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0.00m;
                        model.aliquota_simples_nacional = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0.00m;
                        model.base_calc_icms = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0.00m;
                        model.base_calc_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0.00m;
                        model.base_pis = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0.00m;
                        model.base_cofins = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0.00m;
                        model.cfop = reader.GetString(34);
                        model.cst = reader.GetString(35);
                        model.cst_pis_cofins = reader.GetString(36);
                        model.tipo_pis_cofins_id = reader.GetInt32(37);
                        model.cod_natureza_receita = reader.GetString(38);
                        model.reducao_base_caulculo = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0.00m;
                        model.local_estoque_id = reader.GetInt32(40);
                        model.data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null;
                        model.consolida_estoque = reader.GetString(42);
                        model.quantidade_anterior = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0.00m;
                        model.valor_total = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0.00m;
                        model.EAN = reader.GetString(45);
                        model.NomeProduto = reader.GetString(46);
                        model.Ncm = reader.GetString(47);
                        model.Cest = reader.GetString(48);
                        model.Unidade = reader.GetString(49);
                        model.pICMSInterPart = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0.00m;
                        model.vFCPUFDest = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0.00m;
                        model.aliquota_FCP = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0.00m;
                        model.aliquota_icms_dest = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0.00m;
                        model.valor_icms_dest = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0.00m;
                        model.valor_icms_rem = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0.00m;
                        model.tipo_ipi_id = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0;
                        model.enquadramento_ipi = !reader.IsDBNull(57) ? reader.GetInt32(57) : 0;
                        model.valor_custo = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0.00m;
                        model.natureza_base_calculo_pis_cofins = !reader.IsDBNull(59) ? reader.GetString(59) : "";
                        model.tipo_credito_pis_cofins = !reader.IsDBNull(60) ? reader.GetString(60) : "";
                        model.numero_item = !reader.IsDBNull(61) ? reader.GetInt32(61) : 0;
                        model.preco_venda_padrao = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0.00m;
                        model.gerou_nota = !reader.IsDBNull(63) ? reader.GetString(63) : "N";
                        model.data_saida = !reader.IsDBNull(64) ? reader.GetDateTime(64) : (DateTime?)null;
                        model.mva = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0.00m;
                        model.ncm_excecao = !reader.IsDBNull(66) ? reader.GetString(66) : "";
                        model.base_FCP_ST = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0.00m;
                        model.valor_FCP_ST = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0.00m;
                        model.aliquota_FCP_ST = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0.00m;
                        model.custo_final = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0.00m;
                        model.orig_N11 = !reader.IsDBNull(71) ? reader.GetString(71) : "0";
                        model.numero_pedido = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                        model.valor_fcp = !reader.IsDBNull(73) ? reader.GetDecimal(73) : 0.00m;
                        model.percentual_diferimento_icms = !reader.IsDBNull(74) ? reader.GetDecimal(74) : 0.00m;
                        model.valor_diferimento_icms = !reader.IsDBNull(75) ? reader.GetDecimal(75) : 0.00m;
                        model.cbenef = !reader.IsDBNull(76) ? reader.GetString(76) : "";
                        model.cod_ajuste_cbenef = !reader.IsDBNull(77) ? reader.GetString(77) : "";
                        model.aliquota_icms_desoneracao = !reader.IsDBNull(78) ? reader.GetDecimal(78) : 0.00m;
                        model.motivo_desoneracao = !reader.IsDBNull(79) ? reader.GetString(79) : "";
                        model.produto_kit_insumos = !reader.IsDBNull(80) ? reader.GetString(80) : "N";
                        model.promocao_id = !reader.IsDBNull(81) ? reader.GetInt32(81) : 0;
                        model.preco_custo_fornecedor = !reader.IsDBNull(82) ? reader.GetDecimal(82) : 0;
                        yield return model;
                    }
                }
            }
        }
        #endregion LIstar TODOS OS REGISTROS COM FILTRO PARTE TABELA

        #region LIstar TODOS OS REGISTROS COM FILTRO PARA O ESTORNO
        /// <summary>
        /// Lists one nota's items with each quantity reduced by what came back through
        /// devolucao_itens, running inside Tran when one is given. The local sSqlPadrao hides the
        /// class field. Its SELECT has only 73 columns, ending at numero_pedido, so fields from
        /// valor_fcp onward are not set by this method.
        /// </summary>
        public IEnumerable<NfSaidaItens> TodosRegistros_estorno(int IdNfSaida, SqlTransaction Tran) {
            // The LEFT JOIN keeps items with no return row, and ISNULL turns the missing return
            // quantity into 0. For example, an item of 10 units with a return row of 3 reads as 7,
            // and an item with no return reads as 10.
            string sSqlPadrao = " SELECT NS.nf_saida_itens_id ,    NS.nf_saida_id ,   NS.produto_id ,   NS.unidademedida_id ,   NS.quantidade - ISNULL(di.quantidade,0) as quantidade ,   NS.preco_venda ,   NS.valor_frete ,   NS.valor_ipi ,   NS.valor_despesas ,   NS.valor_seguro ,   NS.valor_desconto ,   NS.valor_icms ,   NS.valor_iss ,   NS.valor_pis ,   NS.valor_cofins ,   NS.valor_icms_st ,   NS.valor_simples_nacional ,   NS.percentual_frete ,   NS.percentual_ipi ,   NS.percentual_despesas ,   NS.percentual_seguro ,   NS.percentual_desconto ,   NS.percentual_mva ,   NS.aliquota_icms_debito ,   NS.aliquota_icms_st_credito ,   NS.aliquota_icms_st_debito ,   NS.aliquota_iss ,   NS.aliquota_pis ,   NS.aliquota_cofins ,   NS.aliquota_simples_nacional ,   NS.base_calc_icms ,   NS.base_calc_icms_st ,   NS.base_pis ,   NS.base_cofins ,   NS.cfop ,   NS.cst ,   NS.cst_pis_cofins ,   NS.tipo_pis_cofins_id ,   NS.cod_natureza_receita ,   NS.reducao_base_caulculo ,   NS.local_estoque_id ,   NS.data_validade ,   NS.consolida_estoque ,   NS.quantidade_anterior ,    NS.valor_total,     p.ean_principal ,  p.nome_produto ,  p.ncm ,     p.cest ,   U.sigla_saida ,  NS.pICMSInterPart  ,  NS.vFCPUFDest  ,  NS.aliquota_FCP ,  NS.aliquota_icms_dest  ,  NS.valor_icms_dest  ,  NS.valor_icms_rem ,   NS.tipo_ipi_id ,   NS.enquadramento_ipi ,   NS.valor_custo ,  NS.natureza_base_calculo_pis_cofins ,  NS.tipo_credito_pis_cofins    ,  NS.numero_item ,   NS.preco_venda_padrao  ,  NS.gerou_nota,   N.data_saida,  NS.mva,  p.ncm_excecao,  NS.base_FCP_ST ,  NS.valor_FCP_ST ,  NS.aliquota_FCP_ST,   NS.custo_final,  NS.orig_N11,   NS.numero_pedido    FROM nf_saida_itens  NS (NOLOCK)  INNER JOIN nf_saida N (NOLOCK) ON  (NS.nf_saida_id = N.nf_saida_id)  INNER JOIN produto P (NOLOCK) ON  (P.produto_id = NS.produto_id)  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = NS.unidademedida_id) LEFT JOIN devolucao_itens di (nolock) ON (di.nf_saida_itens_id_origem = NS.nf_saida_itens_id) ";
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;

                command.CommandText = sSqlPadrao + " WHERE  NS.nf_saida_id = @nf_saida_id";
                command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                // Tran is attached only when given. Inside a caller's transaction it must be
                // passed, or ExecuteReader throws InvalidOperationException.
                if (Tran != null) {
                    command.Transaction = Tran;
                }
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3)
                        };
                        model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m;
                        model.valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m;
                        model.valor_ipi = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m;
                        model.valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0.00m;
                        model.valor_seguro = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0.00m;
                        model.valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0.00m;
                        model.valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0.00m;
                        model.valor_iss = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0.00m;
                        model.valor_pis = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0.00m;
                        model.valor_cofins = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0.00m;
                        model.valor_icms_st = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0.00m;
                        model.valor_simples_nacional = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;
                        model.percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;
                        model.percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;
                        model.percentual_despesas = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;
                        model.percentual_seguro = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;
                        model.percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0.00m;
                        model.percentual_mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0.00m;
                        model.aliquota_icms_debito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0.00m;
                        model.aliquota_icms_st_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0.00m;
                        model.aliquota_icms_st_debito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0.00m;
                        model.aliquota_iss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0.00m;
                        model.aliquota_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0.00m;
                        model.aliquota_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0.00m;
                        model.aliquota_simples_nacional = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0.00m;
                        model.base_calc_icms = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0.00m;
                        model.base_calc_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0.00m;
                        model.base_pis = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0.00m;
                        model.base_cofins = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0.00m;
                        model.cfop = reader.GetString(34);
                        model.cst = reader.GetString(35);
                        model.cst_pis_cofins = !reader.IsDBNull(36) ? reader.GetString(36) : "";
                        model.tipo_pis_cofins_id = reader.GetInt32(37);
                        model.cod_natureza_receita = reader.GetString(38);
                        model.reducao_base_caulculo = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0.00m;
                        model.local_estoque_id = reader.GetInt32(40);
                        model.data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null;
                        model.consolida_estoque = reader.GetString(42);
                        model.quantidade_anterior = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0.00m;
                        model.valor_total = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0.00m;
                        model.EAN = reader.GetString(45);
                        model.NomeProduto = reader.GetString(46);
                        model.Ncm = reader.GetString(47);
                        model.Cest = reader.GetString(48);
                        model.Unidade = reader.GetString(49);
                        model.pICMSInterPart = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0.00m;
                        model.vFCPUFDest = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0.00m;
                        model.aliquota_FCP = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0.00m;
                        model.aliquota_icms_dest = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0.00m;
                        model.valor_icms_dest = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0.00m;
                        model.valor_icms_rem = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0.00m;
                        model.tipo_ipi_id = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0;
                        model.enquadramento_ipi = !reader.IsDBNull(57) ? reader.GetInt32(57) : 0;
                        model.valor_custo = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0.00m;
                        model.natureza_base_calculo_pis_cofins = !reader.IsDBNull(59) ? reader.GetString(59) : "";
                        model.tipo_credito_pis_cofins = !reader.IsDBNull(60) ? reader.GetString(60) : "";
                        model.numero_item = !reader.IsDBNull(61) ? reader.GetInt32(61) : 0;
                        model.preco_venda_padrao = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0.00m;
                        model.gerou_nota = !reader.IsDBNull(63) ? reader.GetString(63) : "N";
                        model.data_saida = !reader.IsDBNull(64) ? reader.GetDateTime(64) : (DateTime?)null;
                        model.mva = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0.00m;
                        model.ncm_excecao = !reader.IsDBNull(66) ? reader.GetString(66) : "";
                        model.base_FCP_ST = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0.00m;
                        model.valor_FCP_ST = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0.00m;
                        model.aliquota_FCP_ST = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0.00m;
                        model.custo_final = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0.00m;
                        model.orig_N11 = !reader.IsDBNull(71) ? reader.GetString(71) : "0";
                        model.numero_pedido = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                        yield return model;
                    }
                }
            }
        }
        #endregion LIstar TODOS OS REGISTROS COM FILTRO PARA O ESTORNO

        #region LIstar RECUPERA ITENS PARA EXPORTAR VIA XML
        /// <summary>
        /// Lists every item of one nota using the full sSqlPadrao mapping. Tran defaults to null,
        /// so callers without a transaction can omit it. Ordinals 36, 45, 47 and 48 are guarded
        /// against NULL, but 38, 46 and 49 are not.
        /// </summary>
        public IEnumerable<NfSaidaItens> TodosRegistros(int IdNfSaida, SqlTransaction Tran = null) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;

                command.CommandText = sSqlPadrao + " WHERE  NS.nf_saida_id = @nf_saida_id";
                command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                if (Tran != null) {
                    command.Transaction = Tran;
                }
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3)
                        };
                        model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m;
                        model.valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m;
                        model.valor_ipi = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m;
                        model.valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0.00m;
                        model.valor_seguro = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0.00m;
                        model.valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0.00m;
                        model.valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0.00m;
                        model.valor_iss = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0.00m;
                        model.valor_pis = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0.00m;
                        model.valor_cofins = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0.00m;
                        model.valor_icms_st = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0.00m;
                        model.valor_simples_nacional = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;
                        model.percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;
                        model.percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;
                        model.percentual_despesas = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;
                        model.percentual_seguro = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;
                        model.percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0.00m;
                        model.percentual_mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0.00m;
                        model.aliquota_icms_debito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0.00m;
                        model.aliquota_icms_st_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0.00m;
                        model.aliquota_icms_st_debito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0.00m;
                        model.aliquota_iss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0.00m;
                        model.aliquota_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0.00m;
                        model.aliquota_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0.00m;
                        model.aliquota_simples_nacional = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0.00m;
                        model.base_calc_icms = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0.00m;
                        model.base_calc_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0.00m;
                        model.base_pis = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0.00m;
                        model.base_cofins = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0.00m;
                        model.cfop = reader.GetString(34);
                        model.cst = reader.GetString(35);
                        model.cst_pis_cofins = !reader.IsDBNull(36) ? reader.GetString(36) : "";
                        model.tipo_pis_cofins_id = reader.GetInt32(37);
                        model.cod_natureza_receita = reader.GetString(38);
                        model.reducao_base_caulculo = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0.00m;
                        model.local_estoque_id = reader.GetInt32(40);
                        model.data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null;
                        model.consolida_estoque = reader.GetString(42);
                        model.quantidade_anterior = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0.00m;
                        model.valor_total = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0.00m;
                        model.EAN = !reader.IsDBNull(45) ? reader.GetString(45) : "";
                        model.NomeProduto = reader.GetString(46);
                        model.Ncm = !reader.IsDBNull(47) ? reader.GetString(47) : "";
                        model.Cest = !reader.IsDBNull(48) ? reader.GetString(48) : "";
                        model.Unidade = reader.GetString(49);
                        model.pICMSInterPart = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0.00m;
                        model.vFCPUFDest = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0.00m;
                        model.aliquota_FCP = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0.00m;
                        model.aliquota_icms_dest = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0.00m;
                        model.valor_icms_dest = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0.00m;
                        model.valor_icms_rem = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0.00m;
                        model.tipo_ipi_id = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0;
                        model.enquadramento_ipi = !reader.IsDBNull(57) ? reader.GetInt32(57) : 0;
                        model.valor_custo = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0.00m;
                        model.natureza_base_calculo_pis_cofins = !reader.IsDBNull(59) ? reader.GetString(59) : "";
                        model.tipo_credito_pis_cofins = !reader.IsDBNull(60) ? reader.GetString(60) : "";
                        model.numero_item = !reader.IsDBNull(61) ? reader.GetInt32(61) : 0;
                        model.preco_venda_padrao = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0.00m;
                        model.gerou_nota = !reader.IsDBNull(63) ? reader.GetString(63) : "N";
                        model.data_saida = !reader.IsDBNull(64) ? reader.GetDateTime(64) : (DateTime?)null;
                        model.mva = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0.00m;
                        model.ncm_excecao = !reader.IsDBNull(66) ? reader.GetString(66) : "";
                        model.base_FCP_ST = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0.00m;
                        model.valor_FCP_ST = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0.00m;
                        model.aliquota_FCP_ST = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0.00m;
                        model.custo_final = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0.00m;
                        model.orig_N11 = !reader.IsDBNull(71) ? reader.GetString(71) : "0";
                        model.numero_pedido = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                        model.valor_fcp = !reader.IsDBNull(73) ? reader.GetDecimal(73) : 0.00m;
                        model.percentual_diferimento_icms = !reader.IsDBNull(74) ? reader.GetDecimal(74) : 0.00m;
                        model.valor_diferimento_icms = !reader.IsDBNull(75) ? reader.GetDecimal(75) : 0.00m;
                        model.cbenef = !reader.IsDBNull(76) ? reader.GetString(76) : "";
                        model.cod_ajuste_cbenef = !reader.IsDBNull(77) ? reader.GetString(77) : "";
                        model.aliquota_icms_desoneracao = !reader.IsDBNull(78) ? reader.GetDecimal(78) : 0.00m;
                        model.motivo_desoneracao = !reader.IsDBNull(79) ? reader.GetString(79) : "";
                        model.produto_kit_insumos = !reader.IsDBNull(80) ? reader.GetString(80) : "N";
                        model.promocao_id = !reader.IsDBNull(81) ? reader.GetInt32(81) : 0;
                        model.preco_custo_fornecedor = !reader.IsDBNull(82) ? reader.GetDecimal(82) : 0;
                        yield return model;
                    }
                }
            }
        }
        #endregion LIstar RECUPERA ITENS PARA EXPORTAR VIA XML

        #region RECUPERA ITENS NOTA
        /// <summary>
        /// Finds a nota's items by the combination of numero_nota, serie, modelo and empresa_id
        /// instead of by nf_saida_id, and yields every item of each matching nota. The local SELECT
        /// joins only nf_saida, with no product or unit tables, so EAN, NomeProduto, Ncm, Cest and
        /// Unidade are not set by this method.
        /// </summary>
        public IEnumerable<NfSaidaItens> RecuperaItens(int NumeroNota, string serie, string modelo, int EmpresaId) {
            string sSqlPadrao = " SELECT NS.nf_saida_itens_id ,    NS.nf_saida_id ,   NS.produto_id ,   NS.unidademedida_id ,   NS.quantidade ,   NS.preco_venda ,   NS.valor_frete ,   NS.valor_ipi ,   NS.valor_despesas ,   NS.valor_seguro ,   NS.valor_desconto ,   NS.valor_icms ,   NS.valor_iss ,   NS.valor_pis ,   NS.valor_cofins ,   NS.valor_icms_st ,   NS.valor_simples_nacional ,   NS.percentual_frete ,   NS.percentual_ipi ,   NS.percentual_despesas ,   NS.percentual_seguro ,   NS.percentual_desconto ,   NS.percentual_mva ,   NS.aliquota_icms_debito ,   NS.aliquota_icms_st_credito ,   NS.aliquota_icms_st_debito ,   NS.aliquota_iss ,   NS.aliquota_pis ,   NS.aliquota_cofins ,   NS.aliquota_simples_nacional ,   NS.base_calc_icms ,   NS.base_calc_icms_st ,   NS.base_pis ,   NS.base_cofins ,   NS.cfop ,   NS.cst ,   NS.cst_pis_cofins ,   NS.tipo_pis_cofins_id ,   NS.cod_natureza_receita ,   NS.reducao_base_caulculo ,   NS.local_estoque_id ,   NS.data_validade ,   NS.consolida_estoque ,   NS.quantidade_anterior ,    NS.valor_total,     NS.pICMSInterPart  ,  NS.vFCPUFDest  ,  NS.aliquota_FCP ,  NS.aliquota_icms_dest  ,  NS.valor_icms_dest  ,  NS.valor_icms_rem ,   NS.tipo_ipi_id ,   NS.enquadramento_ipi ,   NS.valor_custo ,  NS.natureza_base_calculo_pis_cofins ,  NS.tipo_credito_pis_cofins ,     NS.numero_item ,  NS.preco_venda_padrao ,  NS.gerou_nota,    NS.custo_final   FROM nf_saida_itens NS (NOLOCK)  INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = NS.nf_saida_id)  WHERE S.numero_nota = @numero_nota and S.serie = @serie  and S.modelo = @modelo and  S.empresa_id = @empresa_id ";

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                // Parameters are added before CommandText is assigned. Binding happens by name at
                // execution, so this order has no effect.
                command.Parameters.Add("@numero_nota", SqlDbType.Int).Value = NumeroNota;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaId;
                command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = serie;
                command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = modelo;
                command.CommandText = sSqlPadrao;

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3)
                        };
                        model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m;
                        model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m;
                        model.valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m;
                        model.valor_ipi = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0.00m;
                        model.valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0.00m;
                        model.valor_seguro = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0.00m;
                        model.valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0.00m;
                        model.valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0.00m;
                        model.valor_iss = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0.00m;
                        model.valor_pis = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0.00m;
                        model.valor_cofins = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0.00m;
                        model.valor_icms_st = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0.00m;
                        model.valor_simples_nacional = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;
                        model.percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;
                        model.percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;
                        model.percentual_despesas = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;
                        model.percentual_seguro = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;
                        model.percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0.00m;
                        model.percentual_mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0.00m;
                        model.aliquota_icms_debito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0.00m;
                        model.aliquota_icms_st_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0.00m;
                        model.aliquota_icms_st_debito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0.00m;
                        model.aliquota_iss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0.00m;
                        model.aliquota_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0.00m;
                        model.aliquota_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0.00m;
                        model.aliquota_simples_nacional = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0.00m;
                        model.base_calc_icms = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0.00m;
                        model.base_calc_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0.00m;
                        model.base_pis = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0.00m;
                        model.base_cofins = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0.00m;
                        model.cfop = reader.GetString(34);
                        model.cst = reader.GetString(35);
                        model.cst_pis_cofins = reader.GetString(36);
                        model.tipo_pis_cofins_id = reader.GetInt32(37);
                        model.cod_natureza_receita = reader.GetString(38);
                        model.reducao_base_caulculo = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0.00m;
                        model.local_estoque_id = reader.GetInt32(40);
                        model.data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null;
                        model.consolida_estoque = reader.GetString(42);
                        model.quantidade_anterior = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0.00m;
                        model.valor_total = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0.00m;
                        // The ordinals shift here: without the five product and unit columns,
                        // pICMSInterPart is at 45 instead of 50, and custo_final ends at 59.
                        // Mapping lines copied from the sSqlPadrao readers must be renumbered.
                        model.pICMSInterPart = !reader.IsDBNull(45) ? reader.GetDecimal(45) : 0.00m;
                        model.vFCPUFDest = !reader.IsDBNull(46) ? reader.GetDecimal(46) : 0.00m;
                        model.aliquota_FCP = !reader.IsDBNull(47) ? reader.GetDecimal(47) : 0.00m;
                        model.aliquota_icms_dest = !reader.IsDBNull(48) ? reader.GetDecimal(48) : 0.00m;
                        model.valor_icms_dest = !reader.IsDBNull(49) ? reader.GetDecimal(49) : 0.00m;
                        model.valor_icms_rem = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0.00m;
                        model.tipo_ipi_id = !reader.IsDBNull(51) ? reader.GetInt32(51) : 0;
                        model.enquadramento_ipi = !reader.IsDBNull(52) ? reader.GetInt32(52) : 0;
                        model.valor_custo = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0.00m;
                        model.natureza_base_calculo_pis_cofins = !reader.IsDBNull(54) ? reader.GetString(54) : "";
                        model.tipo_credito_pis_cofins = !reader.IsDBNull(55) ? reader.GetString(55) : "";
                        model.numero_item = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0;
                        model.preco_venda_padrao = !reader.IsDBNull(57) ? reader.GetDecimal(57) : 0.00m;
                        model.gerou_nota = !reader.IsDBNull(58) ? reader.GetString(58) : "N";
                        model.custo_final = !reader.IsDBNull(59) ? reader.GetDecimal(59) : 0.00m;
                        // numero_pedido and orig_N11 are not selected, so both are set to "". Note
                        // that this differs from the other readers, where a NULL orig_N11 becomes
                        // "0".
                        model.numero_pedido = "";
                        model.orig_N11 = "";
                        yield return model;
                    }
                }
            }
        }
        #endregion RECUPERA ITENS NOTA

        #region Atualiza consolidada de estoque
        /// <summary>
        /// Sets consolida_estoque to 'S' for one item, keyed by model.nf_saida_itens_id; no other
        /// field of the model is read. Once flagged, the row drops out of ItensNaoConsolidado,
        /// which filters on 'N', and becomes visible to ListarNotas, which filters on 'S'.
        /// </summary>
        public void AtualizaConsolidadaEstoque(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  consolida_estoque  =  'S'     WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Atualiza Preco Venda Padrao
        /// <summary>
        /// Writes preco_venda_padrao on every item row of the given product on the given nota. If
        /// product 7 appears twice on nota 12, both rows get the value. AtualizarRegistro resets
        /// this column to 0, so this call must come after any full update. No transaction can be
        /// passed.
        /// </summary>
        public void AtualizaPrecoVendaPadrao(int ProdutoId, decimal PrecoVendaPadrao, int idNota) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  preco_venda_padrao  =  @PrecoVendaPadrao     WHERE nf_saida_id = @idNota and produto_id = @ProdutoId";
                    cmd.Parameters.Add("@ProdutoId", SqlDbType.Int).Value = ProdutoId;
                    cmd.Parameters.Add("@PrecoVendaPadrao", SqlDbType.Decimal).Value = PrecoVendaPadrao;
                    cmd.Parameters.Add("@idNota", SqlDbType.Int).Value = idNota;
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region RECUPERA ITENS COM CONSOLIDADA NAO
        /// <summary>
        /// Lists the items of one nota whose consolida_estoque is 'N'. Almost every column from 4
        /// to 58 is read without IsDBNull, so a NULL amount or rate throws SqlNullValueException.
        /// The mapping stops at ordinal 65, leaving ncm_excecao and the later fields unset. No
        /// transaction is attached.
        /// </summary>
        public IEnumerable<NfSaidaItens> ItensNaoConsolidado(int IdNfSaida) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;

                command.CommandText = sSqlPadrao + " WHERE  consolida_estoque = 'N' and NS.nf_saida_id = @nf_saida_id";
                command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        NfSaidaItens model = new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            nf_saida_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            unidademedida_id = reader.GetInt32(3),
                            quantidade = reader.GetDecimal(4),
                            preco_venda = reader.GetDecimal(5),
                            valor_frete = reader.GetDecimal(6),
                            valor_ipi = reader.GetDecimal(7),
                            valor_despesas = reader.GetDecimal(8),
                            valor_seguro = reader.GetDecimal(9),
                            valor_desconto = reader.GetDecimal(10),
                            valor_icms = reader.GetDecimal(11),
                            valor_iss = reader.GetDecimal(12),
                            valor_pis = reader.GetDecimal(13),
                            valor_cofins = reader.GetDecimal(14),
                            valor_icms_st = reader.GetDecimal(15),
                            valor_simples_nacional = reader.GetDecimal(16),
                            percentual_frete = reader.GetDecimal(17),
                            percentual_ipi = reader.GetDecimal(18),
                            percentual_despesas = reader.GetDecimal(19),
                            percentual_seguro = reader.GetDecimal(20),
                            percentual_desconto = reader.GetDecimal(21),
                            percentual_mva = reader.GetDecimal(22),
                            aliquota_icms_debito = reader.GetDecimal(23),
                            aliquota_icms_st_credito = reader.GetDecimal(24),
                            aliquota_icms_st_debito = reader.GetDecimal(25),
                            aliquota_iss = reader.GetDecimal(26),
                            aliquota_pis = reader.GetDecimal(27),
                            aliquota_cofins = reader.GetDecimal(28),
                            aliquota_simples_nacional = reader.GetDecimal(29),
                            base_calc_icms = reader.GetDecimal(30),
                            base_calc_icms_st = reader.GetDecimal(31),
                            base_pis = reader.GetDecimal(32),
                            base_cofins = reader.GetDecimal(33),
                            cfop = reader.GetString(34),
                            cst = reader.GetString(35),
                            cst_pis_cofins = reader.GetString(36),
                            tipo_pis_cofins_id = reader.GetInt32(37),
                            cod_natureza_receita = reader.GetString(38),
                            reducao_base_caulculo = reader.GetDecimal(39),
                            local_estoque_id = reader.GetInt32(40),
                            data_validade = !reader.IsDBNull(41) ? reader.GetDateTime(41) : (DateTime?)null,
                            consolida_estoque = reader.GetString(42),
                            quantidade_anterior = reader.GetDecimal(43),
                            valor_total = reader.GetDecimal(44),
                            EAN = reader.GetString(45),
                            NomeProduto = reader.GetString(46),
                            Ncm = reader.GetString(47),
                            Cest = reader.GetString(48),
                            Unidade = reader.GetString(49),
                            pICMSInterPart = reader.GetDecimal(50),
                            vFCPUFDest = reader.GetDecimal(51),
                            aliquota_FCP = reader.GetDecimal(52),
                            aliquota_icms_dest = reader.GetDecimal(53),
                            valor_icms_dest = reader.GetDecimal(54),
                            valor_icms_rem = reader.GetDecimal(55),
                            tipo_ipi_id = !reader.IsDBNull(56) ? reader.GetInt32(56) : 0,
                            enquadramento_ipi = !reader.IsDBNull(57) ? reader.GetInt32(57) : 0,
                            valor_custo = reader.GetDecimal(58),
                            natureza_base_calculo_pis_cofins = !reader.IsDBNull(59) ? reader.GetString(59) : "",
                            tipo_credito_pis_cofins = !reader.IsDBNull(60) ? reader.GetString(60) : "",
                            numero_item = !reader.IsDBNull(61) ? reader.GetInt32(61) : 0,
                            preco_venda_padrao = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0.00m,
                            gerou_nota = !reader.IsDBNull(63) ? reader.GetString(63) : "N",
                            data_saida = !reader.IsDBNull(64) ? reader.GetDateTime(64) : (DateTime?)null,
                            mva = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0.00m
                        };
                        yield return model;
                    }
                }
            }
        }
        #endregion RECUPERA ITENS COM CONSOLIDADA NAO

        #region GERAR NOTA 55
        /// <summary>
        /// Consolidates the items of several notas into one row per product, unit, price, cfop,
        /// cst, PIS/COFINS codes, IPI type and framing, valor_custo and custo_final. Amounts and
        /// bases are summed and rates are averaged. Notas is a comma-separated list of nota ids.
        /// Because this is an iterator, the parsing below runs at the first MoveNext, and a bad id
        /// throws there rather than at the call.
        /// </summary>
        public IEnumerable<NfSaidaItens> GeraNota55(string Notas) {
            // Splitting "10, '11',,12" with RemoveEmptyEntries gives "10", " '11'" and "12". The
            // empty piece between the two commas is dropped, and a null Notas is treated as "".
            string[] listaNotas = (Notas ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> nomesParametros = new List<string>();
            for (int i = 0; i < listaNotas.Length; i++) {
                nomesParametros.Add("@nota" + i);
            }
            // One placeholder per id: @nota0, @nota1 and so on, joined with commas. With no ids
            // the list becomes the literal NULL, so IN (NULL) matches no row and the result is
            // empty instead of an "IN ()" syntax error.
            string parametrosNotas = nomesParametros.Count > 0 ? string.Join(",", nomesParametros) : "NULL";

            // The correlated subquery subtracts, for each product, all quantities returned against
            // any of the listed notas. For example, product 7 has 5 units on nota 10 and 3 on nota
            // 11, with 2 returned, and both lines share the grouping keys. The result is one row
            // with quantidade 6, and the final SUM, read as quantidade_anterior, gives 8. AVG is
            // per row and not weighted by quantity: rates of 10 and 20 yield 15.
            string sSqlPadrao = "SELECT                  NS.produto_id ,                  NS.unidademedida_id ,                  SUM(NS.quantidade) -   isnull((select sum(quantidade) from devolucao_itens di (nolock) INNER JOIN devolucao d (NOLOCK)  on di.devolucao_id = d.devolucao_id   where d.nf_saida_id_origem IN ("+parametrosNotas+") AND di.produto_id = NS.produto_id),0) as quantidade,                  NS.preco_venda ,                   SUM(NS.valor_frete) ,                   SUM(NS.valor_ipi) ,                   SUM(NS.valor_despesas) ,                   SUM(NS.valor_seguro) ,                  SUM(NS.valor_desconto) ,                  SUM(NS.valor_icms) ,                  SUM(NS.valor_iss) ,                  SUM(NS.valor_pis) ,                  SUM(NS.valor_cofins) ,                  SUM(NS.valor_icms_st) ,                  SUM(NS.valor_simples_nacional) ,                  AVG(NS.percentual_frete) ,                  AVG(NS.percentual_ipi) ,                  AVG(NS.percentual_despesas) ,                  AVG(NS.percentual_seguro) ,                  AVG(NS.percentual_desconto) ,                  AVG(NS.percentual_mva) ,                  AVG(NS.aliquota_icms_debito) ,                  AVG(NS.aliquota_icms_st_credito) ,                  AVG(NS.aliquota_icms_st_debito) ,                  AVG(NS.aliquota_iss),                  AVG(NS.aliquota_pis) ,                  AVG(NS.aliquota_cofins) ,                  AVG(NS.aliquota_simples_nacional) ,                  SUM(NS.base_calc_icms) ,                  SUM(NS.base_calc_icms_st) ,                  SUM(NS.base_pis) ,                  SUM(NS.base_cofins) ,                  NS.cfop ,                  NS.cst ,                  NS.cst_pis_cofins ,                  NS.tipo_pis_cofins_id ,                  NS.cod_natureza_receita ,                  SUM(NS.reducao_base_caulculo) ,                     SUM(NS.valor_total),                  AVG(NS.pICMSInterPart) ,                 SUM(NS.vFCPUFDest)  ,                      AVG(NS.aliquota_FCP) ,                 AVG(NS.aliquota_icms_dest)  ,                 SUM(NS.valor_icms_dest)  ,                 SUM(NS.valor_icms_rem) ,                  NS.tipo_ipi_id ,                  NS.enquadramento_ipi ,                  NS.valor_custo,                 NS.custo_final,                 SUM(NS.quantidade)                FROM nf_saida_itens  NS(NOLOCK)             WHERE NS.nf_saida_id IN ("+parametrosNotas+") \t\t  GROUP BY             NS.produto_id ,                  NS.unidademedida_id ,  \t\t\t\t     NS.preco_venda ,  \t\t\t\t   NS.cfop ,                  NS.cst ,                  NS.cst_pis_cofins ,                  NS.tipo_pis_cofins_id ,                  NS.cod_natureza_receita ,  \t\t\t\t    NS.tipo_ipi_id ,                  NS.enquadramento_ipi,                 NS.valor_custo ,                 NS.custo_final  ";

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao;
                for (int i = 0; i < listaNotas.Length; i++) {
                    // Trim strips only leading and trailing spaces and single quotes, so " '11'"
                    // becomes "11" and then 11. int.Parse throws FormatException on anything
                    // non-numeric and OverflowException outside the int range.
                    command.Parameters.Add(nomesParametros[i], SqlDbType.Int).Value = int.Parse(listaNotas[i].Trim(' ', '\''));
                }
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        // Most ordinals are read without IsDBNull, so a NULL that survives the
                        // aggregation throws. quantidade is the net quantity after returns;
                        // quantidade_anterior receives the gross sum from ordinal 49. No item or
                        // nota id is set, because the rows are groups, not stored items.
                        yield return new NfSaidaItens {
                            produto_id = reader.GetInt32(0),
                            unidademedida_id = reader.GetInt32(1),
                            quantidade = reader.GetDecimal(2),
                            preco_venda = reader.GetDecimal(3),
                            valor_frete = reader.GetDecimal(4),
                            valor_ipi = reader.GetDecimal(5),
                            valor_despesas = reader.GetDecimal(6),
                            valor_seguro = reader.GetDecimal(7),
                            valor_desconto = reader.GetDecimal(8),
                            valor_icms = reader.GetDecimal(9),
                            valor_iss = reader.GetDecimal(10),
                            valor_pis = reader.GetDecimal(11),
                            valor_cofins = reader.GetDecimal(12),
                            valor_icms_st = reader.GetDecimal(13),
                            valor_simples_nacional = reader.GetDecimal(14),
                            percentual_frete = reader.GetDecimal(15),
                            percentual_ipi = reader.GetDecimal(16),
                            percentual_despesas = reader.GetDecimal(17),
                            percentual_seguro = reader.GetDecimal(18),
                            percentual_desconto = reader.GetDecimal(19),
                            percentual_mva = reader.GetDecimal(20),
                            aliquota_icms_debito = reader.GetDecimal(21),
                            aliquota_icms_st_credito = reader.GetDecimal(22),
                            aliquota_icms_st_debito = reader.GetDecimal(23),
                            aliquota_iss = reader.GetDecimal(24),
                            aliquota_pis = reader.GetDecimal(25),
                            aliquota_cofins = reader.GetDecimal(26),
                            aliquota_simples_nacional = reader.GetDecimal(27),
                            base_calc_icms = reader.GetDecimal(28),
                            base_calc_icms_st = reader.GetDecimal(29),
                            base_pis = reader.GetDecimal(30),
                            base_cofins = reader.GetDecimal(31),
                            cfop = reader.GetString(32),
                            cst = reader.GetString(33),
                            cst_pis_cofins = !reader.IsDBNull(34) ? reader.GetString(34) : "",
                            tipo_pis_cofins_id = reader.GetInt32(35),
                            cod_natureza_receita = reader.GetString(36),
                            reducao_base_caulculo = reader.GetDecimal(37),
                            valor_total = reader.GetDecimal(38),
                            pICMSInterPart = reader.GetDecimal(39),
                            vFCPUFDest = reader.GetDecimal(40),
                            aliquota_FCP = reader.GetDecimal(41),
                            aliquota_icms_dest = reader.GetDecimal(42),
                            valor_icms_dest = reader.GetDecimal(43),
                            valor_icms_rem = reader.GetDecimal(44),
                            tipo_ipi_id = !reader.IsDBNull(45) ? reader.GetInt32(45) : 0,
                            enquadramento_ipi = !reader.IsDBNull(46) ? reader.GetInt32(46) : 0,
                            valor_custo = reader.GetDecimal(47),
                            custo_final = !reader.IsDBNull(48) ? reader.GetDecimal(48) : 0.00m,
                            quantidade_anterior = reader.GetDecimal(49)
                        };
                    }
                }
            }
        }
        #endregion GERAR NOTA 55

        #region CONSULTAR A ALIQUOTA INTERESTADUAL
        /// <summary>
        /// Consultar a aliquota interestadual
        /// </summary>
        public decimal AliquotaInterEstadual(string Estado) {
            // Looks up aliquota_interestadual for a state abbreviation and returns 0.00 when no
            // estado row matches, so a zero may mean either a missing state or a stored zero. Only
            // the first matching row is read, and a NULL rate throws SqlNullValueException.
            string sqlConsulta = "SELECT aliquota_interestadual  FROM estado WHERE sigla_estado = @sigla_estado ";

            decimal AliquotaInterEstadual = 0.00m;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sqlConsulta;
                    cmd.Parameters.Add("@sigla_estado", SqlDbType.NVarChar).Value = Estado;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            rs.Read();
                            AliquotaInterEstadual = rs.GetDecimal(0);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return AliquotaInterEstadual;
        }
        #endregion CONSULTAR A ALIQUOTA INTERESTADUAL

        #region RATEIO DESCONTO PROMOCAO COMBO
        /// <summary>
        /// Runs the caller's SQL inside Tran, which is assigned without a null check, and yields
        /// one model per row. Each row must supply a non-null int item id, a decimal quantity and a
        /// string that is stored in EAN. The caller must enumerate fully, or dispose the
        /// enumerator, before using the connection again.
        /// </summary>
        public IEnumerable<NfSaidaItens> RatearPromocaoCombo(string SQL, SqlTransaction Tran) {
            var cmdRateio = new SqlCommand();
            using (cmdRateio = _connection.CreateCommand()) {
                cmdRateio.CommandType = CommandType.Text;
                cmdRateio.Transaction = Tran;
                cmdRateio.CommandText = SQL;

                using (SqlDataReader reader = cmdRateio.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0),
                            quantidade = reader.GetDecimal(1),
                            EAN = reader.GetString(2)
                        };
                    }
                    reader.Close();
                }
            }
        }
        #endregion

        #region Atualizar Rateio Promocao Combo
        /// <summary>
        /// Adds ValorDesconto to the item's current discount instead of replacing it, so an
        /// existing 1.50 plus 0.75 gives 2.25. Calling it twice for the same share adds the amount
        /// twice. If the stored discount is NULL, NULL plus anything stays NULL in SQL. The command
        /// runs inside Tran, which is assigned as given.
        /// </summary>
        public void AtualizazRateioPromocaoCombo(decimal ValorDesconto, int IdNfSaidaItens, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens SET valor_desconto = valor_desconto + @valor_desconto  WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = ValorDesconto;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = IdNfSaidaItens;

                    cmd.Transaction = Tran;
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region NUMERO ITEM
        public int NumeroItem(int IdNfSaida, SqlTransaction Tran) {
            // MAX ignores NULL numero_item values, and ISNULL makes an empty nota start at 1.
            // Items numbered 1, 2 and 5 give 6, so gaps are not refilled. The query reads with
            // NOLOCK while running inside Tran.
            string sqlConsulta = "SELECT  ISNULL(MAX(numero_item) , 0) + 1 FROM nf_saida_itens (nolock) WHERE nf_saida_id = @nf_saida_id   ";

            int NumeroItem = 0;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sqlConsulta;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    cmd.Transaction = Tran;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            rs.Read();
                            NumeroItem = rs.GetInt32(0);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return NumeroItem;
        }
        #endregion NUMERO ITEM

        #region Consultar peso da nota
        /// <summary>
        /// Returns the nota's total weight, summing produto.peso times quantity over its items.
        /// Each line is rounded to three decimals before summing. For example, 0.3335 × 3 = 1.0005
        /// rounds to 1.001, and 1.2 × 2 = 2.400, for a total of 3.401. A product with NULL peso
        /// adds nothing, and a nota with no items returns 0.
        /// </summary>
        public decimal CalcularPesoNota(int IdNfSaida) {
            string sqlConsulta = "SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade,3)) ,0)  as peso  FROM nf_saida_itens a(nolock)  inner join produto b(nolock) on a.produto_id = b.produto_id  WHERE a.nf_saida_id = @nf_saida_id ";

            decimal peso = 0;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sqlConsulta;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.HasRows) {
                            rs.Read();
                            peso = rs.GetDecimal(0);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return peso;
        }
        #endregion

        #region LIstar TODOS OS REGISTROS COM FILTRO
        /// <summary>
        /// Runs the caller's SQL text unchanged and yields one model per row. Column 0 is cfop
        /// (NULL becomes ""), column 1 is a non-null int item id, and column 2 is
        /// tipo_pis_cofins_id (NULL becomes 0). No transaction is attached.
        /// </summary>
        public IEnumerable<NfSaidaItens> Devolucao(string Sql) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nf_saida_itens_id = reader.GetInt32(1),
                            tipo_pis_cofins_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0
                        };
                    }
                }
            }
        }
        #endregion LIstar TODOS OS REGISTROS COM FILTRO

        #region Listar notas do periodo
        /// <summary>
        /// Despite the name, this only lists the nf_saida_id of every nota whose data_emissao lies
        /// between the two dates, inclusive at both ends; nothing is numbered or written. The dates
        /// travel as NVarChar text, and SQL Server converts them using its own date-format
        /// settings, so the text must be in a format the server reads unambiguously.
        /// </summary>
        public IEnumerable<NfSaida> GeraNumeroItem(string DataInicial, string DataFinal) {
            string sqlConsulta = " SELECT nf_saida_id FROM nf_saida (nolock) WHERE data_emissao BETWEEN @DataInicial AND  @DataFinal";

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                command.Parameters.Add("@DataInicial", SqlDbType.NVarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", SqlDbType.NVarChar).Value = DataFinal ?? "";

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaida {
                            nf_saida_id = reader.GetInt32(0)
                        };
                    }
                }
            }
        }
        #endregion 

        #region Listar notas modelo 65 do periodo
        /// <summary>
        /// Lists the ids of notas whose modelo is '65' and whose data_emissao lies between the two
        /// dates, inclusive; nothing is deleted here. Date strings are sent as text and converted
        /// by SQL Server, as in GeraNumeroItem.
        /// </summary>
        public IEnumerable<NfSaida> ExcluirItemNota65(string DataInicial, string DataFinal) {
            string sqlConsulta = " SELECT nf_saida_id FROM nf_saida (nolock) WHERE modelo = '65' and data_emissao BETWEEN @DataInicial AND  @DataFinal";

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                command.Parameters.Add("@DataInicial", SqlDbType.NVarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", SqlDbType.NVarChar).Value = DataFinal ?? "";

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaida {
                            nf_saida_id = reader.GetInt32(0)
                        };
                    }
                }
            }
        }
        #endregion


        #region Listar itens da nota
        /// <summary>
        /// Lists the item ids of one nota. The int id is written into the SQL text instead of being
        /// bound, and there is no ORDER BY, so the row order is whatever SQL Server returns. A
        /// caller that numbers items in enumeration order must not assume ascending ids.
        /// </summary>
        public IEnumerable<NfSaidaItens> GeraNumeroItemItens(int IdSaida) {
            string sqlConsulta = " SELECT nf_saida_itens_id FROM nf_saida_itens WHERE nf_saida_id = "+ IdSaida.ToString();

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            nf_saida_itens_id = reader.GetInt32(0)
                        };
                    }
                }
            }
        }
        #endregion


        #region Atualizar item 
        /// <summary>
        /// Sets numero_item for the item whose key is model.nf_saida_itens_id, using only those two
        /// fields of the model. Renumbering a nota means calling it once per item. Tran is attached
        /// only when given.
        /// </summary>
        public void AtualizaNumeroItens(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  numero_item =  @numero_item     WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@numero_item", SqlDbType.Int).Value = model.numero_item;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Validar conta contabil
        /// <summary>
        /// Returns the cfop codes, each once, used on items of finalized entry notas or emitted
        /// exit notas of one company within the date range, whose cfop row has no
        /// plano_conta_contabil_id. UNION merges the entry and exit branches and removes
        /// duplicates; the GROUP BY applies only to the exit branch. An empty result means no item
        /// in the period uses such a cfop. The modelo, natureza_operacao_id and status lists are
        /// fixed in the text.
        /// </summary>
        public IEnumerable<NfSaidaItens> ValidaContaContabil(string IdEmpresa, string DataInicial, string DataFinal) {

            string sSqlPad = " SELECT i.cfop  " +
                             " 	FROM nf_entrada E (NOLOCK)   " +
                             " 	   INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id)   " +
                             " 	   INNER JOIN cfop C(NOLOCK) ON(C.cfop = I.cfop)" +
                             " WHERE C.plano_conta_contabil_id IS NULL" +
                                   " AND E.status_nf_entrada = 'F' " +
                                   " AND E.empresaid = @IdEmpresa" +
                                   " AND E.data_entrada BETWEEN @DataInicial "+
                                   " AND @DataFinal " +
                                   " AND E.modelo NOT IN('65', '6', '28', '29') " +
                                   " AND E.natureza_operacao_id in (1 , 2, 5, 11, 13, 14, 16, 24, 26, 27, 34) " +
                             " UNION" +
                             " SELECT i.cfop " +
                             " FROM nf_saida S (NOLOCK) " +
                             " 	INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                             " 	INNER JOIN cfop C(NOLOCK) ON(C.cfop = I.cfop) " +
                             " 	INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)" +
                             " WHERE C.plano_conta_contabil_id IS NULL  " +
                                     " AND S.empresa_id = @IdEmpresa  " +
                                   " AND S.data_emissao BETWEEN  @DataInicial " +
                                   " AND @DataFinal " +
                                   " AND s.modelo in ('01', '1B', '04', '55', '65') "+
                                   " AND S.natureza_operacao_id  in (1 , 2 , 5 , 11 ,  13 , 14 , 16 , 24 , 26 , 27 , 34)" +
                                   " AND S.status_sefaz in (100 , 101 , 102 ) " +
                                   " AND N.tipo = 'S'" +
                             " GROUP BY  i.cfop";

                                    

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPad;
                // IdEmpresa arrives as a string bound to an Int parameter, and SqlClient converts
                // it at execution. "3" works, while a non-numeric value throws during the first
                // MoveNext.
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Convert.ToDateTime parses with the current culture, so the same text can give
                // different dates on machines with different regional settings. Because this is an
                // iterator, a parse error surfaces at enumeration, not at the call.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            cfop = reader.GetString(0)
                        };
                    }
                }
            }
        }
        #endregion Validar conta contabil


        #region Validar unidade de medida saida
        /// <summary>
        /// Returns each unidademedida_id used on qualifying exit items of one company in the date
        /// range that has no matching row in unidade_medida. It uses the same company, model,
        /// natureza_operacao, status and tipo filters as the exit half of ValidaContaContabil. An
        /// empty result means every unit referenced in that period exists.
        /// </summary>
        public IEnumerable<NfSaidaItens> ValidaUnidadeMedidaSaida(string IdEmpresa, string DataInicial, string DataFinal) {

            string sSqlPad = " SELECT I.unidademedida_id " +
                             " 	FROM nf_saida S (NOLOCK) " +
                             " 	INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                             " 	INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)" +
                             " WHERE S.empresa_id = @IdEmpresa  " +
                                   " AND S.data_emissao BETWEEN  @DataInicial" +
                                   " AND @DataFinal " +
                                   " AND s.modelo in ('01', '1B', '04', '55', '65')"+
                                   " AND S.natureza_operacao_id  in (1 , 2 , 5 , 11 ,  13 , 14 , 16 , 24 , 26 , 27 , 34)" +
                                   " AND S.status_sefaz in (100 , 101 , 102 ) " +
                                   " AND N.tipo = 'S'" +
                                   " AND I.unidademedida_id  not IN (SELECT unidade_medida_id FROM unidade_medida (NOLOCK))" +
                             " GROUP BY  I.unidademedida_id";



            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPad;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            unidademedida_id = reader.GetInt32(0)
                        };
                    }
                }
            }
        }
        #endregion Validar unidade de medida saida


        #region Atualizar Desconto
        /// <summary>
        /// Writes the discount and the recalculated ICMS, PIS and COFINS values and bases for one
        /// item, keyed by model.nf_saida_itens_id. The caller must have recalculated these fields
        /// beforehand, since the update only stores them. Unlike the insert and the full update, no
        /// rounding is applied to PIS or COFINS here.
        /// </summary>
        public void AtualizarDesconto(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  valor_desconto =  @valor_desconto ,   valor_pis =  @valor_pis ,   base_pis =  @base_pis,   valor_cofins =  @valor_cofins,   base_cofins =  @base_cofins ,   valor_icms =  @valor_icms,   base_calc_icms =  @base_calc_icms ,     percentual_desconto =  @percentual_desconto     WHERE nf_saida_itens_id = @nf_saida_itens_id";

                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmd.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.base_calc_icms;
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmd.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    cmd.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Atualizar FRETE
        /// <summary>
        /// Stores valor_frete and percentual_frete for one item; every other column keeps its
        /// value. The two values are written independently, so the caller keeps them consistent.
        /// Tran is attached only when given.
        /// </summary>
        public void AtualizarFrete(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  valor_frete =  @valor_frete ,     percentual_frete =  @percentual_frete     WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Atualizar - custo final
        /// <summary>
        /// Stores only custo_final for one item, keyed by model.nf_saida_itens_id. Tran is attached
        /// only when given.
        /// </summary>
        public void AtualizarCustoFinal(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  custo_final =  @custo_final     WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Atualizar DESPESAS
        /// <summary>
        /// Stores valor_despesas and percentual_despesas for one item, following the same pattern
        /// as AtualizarFrete. Tran is attached only when given.
        /// </summary>
        public void AtualizarDespesas(NfSaidaItens model, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  valor_despesas =  @valor_despesas ,     percentual_despesas  =  @percentual_despesas      WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = model.nf_saida_itens_id;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region LIstar TODOS OS REGISTROS COM FILTRO DADOS PARA MERCA FACIL APP
        /// <summary>
        /// Runs the caller's SQL text unchanged and maps ten columns by position: product id, EAN,
        /// name, quantity, price, total, discount, group name, section name and unit abbreviation,
        /// stored in sigla. Every column is NULL-guarded and falls back to 0, 0.00 or "", so a
        /// short or sparse query still maps without throwing. A query with fewer than ten columns,
        /// however, fails on the missing ordinal.
        /// </summary>
        public IEnumerable<NfSaidaItens> ListaItensMercaFacilPDV(string Sql) {

            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            EAN = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            NomeProduto = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0.00m,
                            preco_venda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00m,
                            valor_total = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00m,
                            valor_desconto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0.00m,
                            nome_grupo = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            nome_secao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            sigla = !reader.IsDBNull(9) ? reader.GetString(9) : ""
                        };
                    }
                }
            }
        }

        #endregion


        #region LISTAR PRODUTOS SEM CBENEF
        /// <summary>
        /// Runs the caller's SQL text unchanged and yields only column 0 as produto_id, with NULL
        /// becoming 0. Any further columns the query returns are ignored.
        /// </summary>
        public IEnumerable<NfSaidaItens> ListarProdutosSemCBENEF(string Sql) {
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new NfSaidaItens {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                        };
                    }
                }
            }
        }
        #endregion LISTAR PRODUTOS SEM CBENEF


        #region LIstar CAFOP POS CONTA CONTABIL NAO CADASTRADA
        /// <summary>
        /// Reads the plano_conta_contabil_id of eight fixed cfop codes, with NULL becoming 0. A
        /// listed code with no row in the cfop table is simply absent from the result, so callers
        /// must check both for zero ids and for missing codes.
        /// </summary>
        public IEnumerable<Cfop> ValidaCfopContaContabil() {
            string cSQL = " SELECT plano_conta_contabil_id , cfop FROM cfop WHERE cfop IN ('1102' , '1202' , '2102' , '5102' , '5202' , '6202' , '5405' , '5403') " ;
            using (SqlCommand command = _connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        yield return new Cfop {
                            plano_conta_contabil_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            cfop = reader.GetString(1)
                        };
                    }
                }
            }
        }
        #endregion LIstar CAFOP POS CONTA CONTABIL NAO CADASTRADA

        #region ATUALIZAR GERA NOTA
        /// <summary>
        /// Sets gerou_nota on one item to the given text. Readers turn a NULL gerou_nota into "N",
        /// but this method stores whatever string is passed, and a null string makes the command
        /// fail because the parameter is treated as missing.
        /// </summary>
        public void AtualizaGeraNota(int IdNfSaidaItens, string GerouNota, SqlTransaction Tran) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens  SET  gerou_nota  = @gerou_nota      WHERE nf_saida_itens_id = @nf_saida_itens_id";
                    cmd.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = IdNfSaidaItens;
                    cmd.Parameters.Add("@gerou_nota", SqlDbType.NVarChar).Value = GerouNota;
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

    }
}
