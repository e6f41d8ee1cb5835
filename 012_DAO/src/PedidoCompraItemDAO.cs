/*
 * Reads and writes rows of the pedido_compra_itens table in SQL Server through ADO.NET, mapping
 * each row to and from a PedidoCompraItem, and runs a few lookups against nf_entrada,
 * nf_entrada_itens and pedido_compra. Each query method builds its own SqlCommand on the one
 * connection given to the constructor, so the caller owns that connection and decides whether
 * writes share a transaction by passing a SqlTransaction or null. Apart from getDataTable, whose
 * adapter can open a closed connection itself, the methods need the connection already open. The
 * single-row lookup and the per-order iterator both start from the shared sSqlPadrao SELECT and
 * read its columns by ordinal position, so that column list and the readers must change together.
 * Database errors are not handled here; they reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Data;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    /// <summary>
    /// Holds no state besides the connection, so one instance can serve many calls in turn; the
    /// calls share that one SqlConnection, which runs one command at a time and has only one open
    /// reader unless MARS is enabled.
    /// </summary>
    public class PedidoCompraItemDAO
    {
        /// <summary>
        /// Supplied by the caller and never opened, closed or disposed here; its lifetime and its
        /// open state belong to whoever built this DAO.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT pedido_compra_itens_id "
                + "\n " +   "  , pedido_compra_id "
                  + "\n " +   "  , produto_id "
                  + "\n " +   "  , ref_fornecedor "
                  + "\n " +   "  , unidademedida_id "
                  + "\n " +   "  , quantidade "
                  + "\n " +   "  , quantidade_embalagem "
                  + "\n " +   "  , preco_custo_fornecedor "
                  + "\n " +   "  , preco_custo_descontado "
                  + "\n " +   "  , preco_custo_liquido "
                  + "\n " +   "  , preco_custo_final "
                  + "\n " +   "  , preco_venda_atual "
                  + "\n " +   "  , preco_venda_sugerido "
                  + "\n " +   "  , margem_padrao "
                  + "\n " +   "  , margem_lucro "
                  + "\n " +   "  , markup "
                  + "\n " +   "  , valor_frete "
                  + "\n " +   "  , valor_ipi "
                  + "\n " +   "  , valor_despesas "
                  + "\n " +   "  , valor_seguro "
                  + "\n " +   "  , valor_desconto "
                  + "\n " +   "  , valor_icms "
                  + "\n " +   "  , valor_iss "
                  + "\n " +   "  , valor_pis "
                  + "\n " +   "  , valor_cofins "
                  + "\n " +   "  , valor_inss "
                  + "\n " +   "  , valor_bonificacao "
                  + "\n " +   "  , valor_despesa_financeira "
                  + "\n " +   "  , valor_icms_st "
                  + "\n " +   "  , valor_pauta_fiscal "
                  + "\n " +   "  , valor_antecipacao_parcial "
                  + "\n " +   "  , valor_simples_nacional "
                  + "\n " +   "  , percentual_frete "
                  + "\n " +   "  , percentual_ipi "
                  + "\n " +   "  , percentual_despesas "
                  + "\n " +   "  , percentual_seguro "
                  + "\n " +   "  , percentual_desconto "
                  + "\n " +   "  , percentual_mva "
                  + "\n " +   "  , percentual_inss "
                  + "\n " +   "  , percentual_antecipacao_parcial "
                  + "\n " +   "  , percentual_despesa_financeira "
                  + "\n " +   "  , aliquota_icms_credito "
                  + "\n " +   "  , aliquota_icms_debito "
                  + "\n " +   "  , aliquota_icms_st_credito "
                  + "\n " +   "  , aliquota_icms_st_debito "
                  + "\n " +   "  , aliquota_iss "
                  + "\n " +   "  , aliquota_pis "
                  + "\n " +   "  , aliquota_cofins "
                  + "\n " +   "  , aliquota_simples_nacional "
                  + "\n " +   "  , base_calc_simples_nacional "
                  + "\n " +   "  , base_calc_icms "
                  + "\n " +   "  , base_calc_icms_st "
                  + "\n " +   "  , base_pis "
                  + "\n " +   "  , base_cofins "
                  + "\n " +   "  , cfop "
                  + "\n " +   "  , cst "
                  + "\n " +   "  , cst_pis_cofins "
                  + "\n " +   "  , tipo_pis_cofins_id "
                  + "\n " +   "  , cod_natureza_receita "
                  + "\n " +   "  , reducao_base_caulculo "
                  + "\n " +   "  , local_estoque_id "
                  + "\n " +   "  , marcacao_preco "
                  + "\n " +   "  , data_validade "
                  + "\n " +   "  , lote "
                  + "\n " +   "  , consolida_estoque "
                  + "\n " +   "  , quantidade_anterior "
                  + "\n " +   "  , valor_total "
                  + "\n " + "  , reservar_estoque "                 
                  + "\n " + "  FROM pedido_compra_itens (NOLOCK) " ;

        /// <summary>
        /// Only stores the connection; no query runs until a method is called.
        /// </summary>
        public PedidoCompraItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one item and writes the new identity into model.IdPedidoCompraItem, then returns
        /// the same instance it was given rather than a copy. Pass the caller's transaction when
        /// one is open on the connection, or null to run the insert on its own.
        /// </summary>
        public PedidoCompraItem InserirRegistro(PedidoCompraItem model, SqlTransaction tran)
        {
            try
            {
                // The command is disposed at the end of the block, while the connection it came
                // from stays open for the caller.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The column list and the VALUES list must stay in the same order, since SQL
                    // Server pairs them by position, not by name. quantidade_anterior and
                    // consolida_estoque are not in this list, so a new row gets whatever the table
                    // provides for them; they are written later by AtualizarRegistro and
                    // ConsolidaEstoque. The trailing SET runs in the same batch, and
                    // SCOPE_IDENTITY returns the identity made by this INSERT in this scope, not
                    // one made by a trigger on another table.
                    command.CommandText = " INSERT INTO pedido_compra_itens "
                   + "\n " + "  (pedido_compra_id "
                     + "\n " + "  , produto_id "
                     + "\n " + "  , ref_fornecedor "
                     + "\n " + "  , unidademedida_id "
                     + "\n " + "  , quantidade "
                     + "\n " + "  , quantidade_embalagem "
                     + "\n " + "  , preco_custo_fornecedor "
                     + "\n " + "  , preco_custo_descontado "
                     + "\n " + "  , preco_custo_liquido "
                     + "\n " + "  , preco_custo_final "
                     + "\n " + "  , preco_venda_atual "
                     + "\n " + "  , preco_venda_sugerido "
                     + "\n " + "  , margem_padrao "
                     + "\n " + "  , margem_lucro "
                     + "\n " + "  , markup "
                     + "\n " + "  , valor_frete "
                     + "\n " + "  , valor_ipi "
                     + "\n " + "  , valor_despesas "
                     + "\n " + "  , valor_seguro "
                     + "\n " + "  , valor_desconto "
                     + "\n " + "  , valor_icms "
                     + "\n " + "  , valor_iss "
                     + "\n " + "  , valor_pis "
                     + "\n " + "  , valor_cofins "
                     + "\n " + "  , valor_inss "
                     + "\n " + "  , valor_bonificacao "
                     + "\n " + "  , valor_despesa_financeira "
                     + "\n " + "  , valor_icms_st "
                     + "\n " + "  , valor_pauta_fiscal "
                     + "\n " + "  , valor_antecipacao_parcial "
                     + "\n " + "  , valor_simples_nacional "
                     + "\n " + "  , percentual_frete "
                     + "\n " + "  , percentual_ipi "
                     + "\n " + "  , percentual_despesas "
                     + "\n " + "  , percentual_seguro "
                     + "\n " + "  , percentual_desconto "
                     + "\n " + "  , percentual_mva "
                     + "\n " + "  , percentual_inss "
                     + "\n " + "  , percentual_antecipacao_parcial "
                     + "\n " + "  , percentual_despesa_financeira "
                     + "\n " + "  , aliquota_icms_credito "
                     + "\n " + "  , aliquota_icms_debito "
                     + "\n " + "  , aliquota_icms_st_credito "
                     + "\n " + "  , aliquota_icms_st_debito "
                     + "\n " + "  , aliquota_iss "
                     + "\n " + "  , aliquota_pis "
                     + "\n " + "  , aliquota_cofins "
                     + "\n " + "  , aliquota_simples_nacional "
                     + "\n " + "  , base_calc_simples_nacional "
                     + "\n " + "  , base_calc_icms "
                     + "\n " + "  , base_calc_icms_st "
                     + "\n " + "  , base_pis "
                     + "\n " + "  , base_cofins "
                     + "\n " + "  , cfop "
                     + "\n " + "  , cst "
                     + "\n " + "  , cst_pis_cofins "
                     + "\n " + "  , tipo_pis_cofins_id "
                     + "\n " + "  , cod_natureza_receita "
                     + "\n " + "  , reducao_base_caulculo "
                     + "\n " + "  , local_estoque_id "
                     + "\n " + "  , marcacao_preco "
                     + "\n " + "  , data_validade "
                     + "\n " + "  , valor_total "
                     + "\n " + "  , reservar_estoque "
                     + "\n " + "  , lote ) "
                  + "\n " + " VALUES "
                     + "\n " + "  (@pedido_compra_id "
                  + "\n " + "  , @produto_id "
                  + "\n " + "  , @ref_fornecedor "
                  + "\n " + "  , @unidademedida_id "
                  + "\n " + "  , @quantidade "
                  + "\n " + "  , @quantidade_embalagem "
                  + "\n " + "  , @preco_custo_fornecedor "
                  + "\n " + "  , @preco_custo_descontado "
                  + "\n " + "  , @preco_custo_liquido "
                  + "\n " + "  , @preco_custo_final "
                  + "\n " + "  , @preco_venda_atual "
                  + "\n " + "  , @preco_venda_sugerido "
                  + "\n " + "  , @margem_padrao "
                  + "\n " + "  , @margem_lucro "
                  + "\n " + "  , @markup "
                  + "\n " + "  , @valor_frete "
                  + "\n " + "  , @valor_ipi "
                  + "\n " + "  , @valor_despesas "
                  + "\n " + "  , @valor_seguro "
                  + "\n " + "  , @valor_desconto "
                  + "\n " + "  , @valor_icms "
                  + "\n " + "  , @valor_iss "
                  + "\n " + "  , @valor_pis "
                  + "\n " + "  , @valor_cofins "
                  + "\n " + "  , @valor_inss "
                  + "\n " + "  , @valor_bonificacao "
                  + "\n " + "  , @valor_despesa_financeira "
                  + "\n " + "  , @valor_icms_st "
                  + "\n " + "  , @valor_pauta_fiscal "
                  + "\n " + "  , @valor_antecipacao_parcial "
                  + "\n " + "  , @valor_simples_nacional "
                  + "\n " + "  , @percentual_frete "
                  + "\n " + "  , @percentual_ipi "
                  + "\n " + "  , @percentual_despesas "
                  + "\n " + "  , @percentual_seguro "
                  + "\n " + "  , @percentual_desconto "
                  + "\n " + "  , @percentual_mva "
                  + "\n " + "  , @percentual_inss "
                  + "\n " + "  , @percentual_antecipacao_parcial "
                  + "\n " + "  , @percentual_despesa_financeira "
                  + "\n " + "  , @aliquota_icms_credito "
                  + "\n " + "  , @aliquota_icms_debito "
                  + "\n " + "  , @aliquota_icms_st_credito "
                  + "\n " + "  , @aliquota_icms_st_debito "
                  + "\n " + "  , @aliquota_iss "
                  + "\n " + "  , @aliquota_pis "
                  + "\n " + "  , @aliquota_cofins "
                  + "\n " + "  , @aliquota_simples_nacional "
                  + "\n " + "  , @base_calc_simples_nacional "
                  + "\n " + "  , @base_calc_icms "
                  + "\n " + "  , @base_calc_icms_st "
                  + "\n " + "  , @base_pis "
                  + "\n " + "  , @base_cofins "
                  + "\n " + "  , @cfop "
                  + "\n " + "  , @cst "
                  + "\n " + "  , @cst_pis_cofins "
                  + "\n " + "  , @tipo_pis_cofins_id "
                  + "\n " + "  , @cod_natureza_receita "
                  + "\n " + "  , @reducao_base_caulculo "
                  + "\n " + "  , @local_estoque_id "
                  + "\n " + "  , @marcacao_preco "
                  + "\n " + "  , @data_validade "
                  + "\n " + "  , @valor_total "
                  + "\n " + "  , @reservar_estoque "
                  + "\n " + "  , @lote ) "
                  + "\n " + "  SET @id = SCOPE_IDENTITY()";

                    // Parameters are matched to the SQL placeholders by name, so their order here
                    // need not follow the column order; each placeholder in the text needs exactly
                    // one parameter with the same name.
                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = model.IdPedidoCompra;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    command.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = model.RefFornecedor;
                    command.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.IdUnidadeMedida;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.Quantidade;
                    command.Parameters.Add("@quantidade_embalagem", SqlDbType.Decimal).Value = model.QuantidadeEmb;
                    command.Parameters.Add("@preco_custo_fornecedor", SqlDbType.Decimal).Value = model.PrecoCustoFornecedor;
                    // valor_total is bound here even though it sits near the end of the INSERT
                    // column list; the name match is what links it.
                    command.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.ValorTotal;
                    command.Parameters.Add("@preco_custo_descontado", SqlDbType.Decimal).Value = model.PrecoCustoDescontado;
                    command.Parameters.Add("@preco_custo_liquido", SqlDbType.Decimal).Value = model.PrecoCustoLiquido;
                    command.Parameters.Add("@preco_custo_final", SqlDbType.Decimal).Value = model.PrecoCustoFinal;
                    command.Parameters.Add("@preco_venda_atual", SqlDbType.Decimal).Value = model.PrecoVendaAtual;
                    command.Parameters.Add("@preco_venda_sugerido", SqlDbType.Decimal).Value = model.PrecoVendaSugerido;
                    command.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.MargemPadrao;
                    command.Parameters.Add("@margem_lucro", SqlDbType.Decimal).Value = model.MargemLucro;
                    command.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.Markup;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.ValorFrete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.ValorIpi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.ValorDespesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.ValorSeguro;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.ValorDesconto;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.ValorIcms;
                    command.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.ValorIss;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.ValorPis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.ValorCofins;
                    command.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.ValorInss;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.ValorBonificacao;
                    command.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.ValorDespesaFinanceira;
                    command.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.ValorIcmsSt;
                    command.Parameters.Add("@valor_pauta_fiscal", SqlDbType.Decimal).Value = model.ValorPautaFiscal;
                    command.Parameters.Add("@valor_antecipacao_parcial", SqlDbType.Decimal).Value = model.ValorAntecipacaoParcial;
                    command.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.ValorSimplesNacional;
                    command.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.PercentualFrete;
                    command.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.PercentualIpi;
                    command.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.PercentualDespesas;
                    command.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.PercentualSeguro;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.PercentualDesconto;
                    command.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.PercentualMva;
                    command.Parameters.Add("@percentual_inss", SqlDbType.Decimal).Value = model.PercentualInss;
                    command.Parameters.Add("@percentual_antecipacao_parcial", SqlDbType.Decimal).Value = model.PercentualAntecipacaoParcial;
                    command.Parameters.Add("@percentual_despesa_financeira", SqlDbType.Decimal).Value = model.PercentualDespesaFinanceira;
                    command.Parameters.Add("@aliquota_icms_credito", SqlDbType.Decimal).Value = model.AliquotaIcmCredito;
                    command.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.AliquotaIcmDebito;
                    command.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.AliquotaIcmStCredito;
                    command.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.AliquotaIcmStDebito;
                    command.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.AliquotaIss;
                    command.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.AliquotaPis;
                    command.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.AliquotaCofins;
                    command.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.AliquotaSimplesNacional;
                    command.Parameters.Add("@base_calc_simples_nacional", SqlDbType.Decimal).Value = model.BaseCalcIcmsSimplesNacional;
                    command.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.BaseCalcIcms;
                    command.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.BaseCalcIcmsSt;
                    command.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.BasePis;
                    command.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.BaseCofins;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.Cfop;
                    command.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.Cst;
                    command.Parameters.Add("@cst_pis_cofins", SqlDbType.NVarChar).Value = model.CstPisCofins;
                    command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.IdTipoPisCofins;
                    command.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.CodNaturezaReceita;
                    // The placeholder and the column keep the spelling reducao_base_caulculo, so
                    // renaming one side breaks the match with the table or with the SQL text.
                    command.Parameters.Add("@reducao_base_caulculo", SqlDbType.Decimal).Value = model.ReducaoBaseCalculo;
                    command.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.IdLocalEstoque;
                    command.Parameters.Add("@marcacao_preco", SqlDbType.NVarChar).Value = model.MarcacaoPreco;
                    // A missing expiry date is sent as DBNull.Value so the column is stored as
                    // NULL; a nullable DateTime cannot be assigned directly as a NULL parameter
                    // value.
                    command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.DataValidade.HasValue ? (object)model.DataValidade.Value : System.DBNull.Value;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.Lote;
                    // reservar_estoque is sent as NVarChar from model.ReservarEstoque, alongside
                    // lote, both at the end of the column list.
                    command.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.ReservarEstoque;
                    // AddWithValue with 0 makes this an Int parameter, and Direction Output lets
                    // the batch's SET @id assign the new identity back to it after execution.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // When the caller has a local transaction pending on this connection,
                    // SqlClient refuses to run a command that is not enlisted in it, so the
                    // transaction must be passed in; null runs the statement under autocommit.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    // Runs the INSERT and the SET as one batch; the output parameter is filled
                    // only after this call returns.
                    command.ExecuteNonQuery();
                    // Convert.ToInt32 turns the output value into the model's key, e.g. an
                    // identity of 1532 becomes IdPedidoCompraItem = 1532 on the returned model.
                    model.IdPedidoCompraItem = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Nothing is rolled back here; when a transaction was passed in, the caller
                // decides whether to roll it back after catching this.
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Overwrites every listed column of the row whose key is model.IdPedidoCompraItem with the
        /// model's current values, optionally inside the caller's transaction.
        /// </summary>
        public void AtualizarRegistro(PedidoCompraItem model, SqlTransaction tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Every column in the SET list is written from the model, so a property left
                    // at its default is stored as that default. Unlike the INSERT, this also
                    // writes quantidade_anterior and consolida_estoque.
                    command.CommandText = " UPDATE pedido_compra_itens "
                    + "\n " + "  SET "
                    + "\n " + "       pedido_compra_id = @pedido_compra_id "
                    + "\n " + "  , produto_id =  @produto_id  "
                    + "\n " + "  , ref_fornecedor =  @ref_fornecedor  "
                    + "\n " + "  , unidademedida_id =  @unidademedida_id  "
                    + "\n " + "  , quantidade =  @quantidade  "
                    + "\n " + "  , quantidade_embalagem =  @quantidade_embalagem  "
                    + "\n " + "  , preco_custo_fornecedor =  @preco_custo_fornecedor  "
                    + "\n " + "  , preco_custo_descontado =  @preco_custo_descontado  "
                    + "\n " + "  , preco_custo_liquido =  @preco_custo_liquido  "
                    + "\n " + "  , preco_custo_final =  @preco_custo_final  "
                    + "\n " + "  , preco_venda_atual =  @preco_venda_atual  "
                    + "\n " + "  , preco_venda_sugerido =  @preco_venda_sugerido  "
                    + "\n " + "  , margem_padrao =  @margem_padrao  "
                    + "\n " + "  , margem_lucro =  @margem_lucro  "
                    + "\n " + "  , markup =  @markup  "
                    + "\n " + "  , valor_frete =  @valor_frete  "
                    + "\n " + "  , valor_ipi =  @valor_ipi  "
                    + "\n " + "  , valor_despesas =  @valor_despesas  "
                    + "\n " + "  , valor_seguro =  @valor_seguro  "
                    + "\n " + "  , valor_desconto =  @valor_desconto  "
                    + "\n " + "  , valor_icms =  @valor_icms  "
                    + "\n " + "  , valor_iss =  @valor_iss  "
                    + "\n " + "  , valor_pis =  @valor_pis  "
                    + "\n " + "  , valor_cofins =  @valor_cofins  "
                    + "\n " + "  , valor_inss =  @valor_inss  "
                    + "\n " + "  , valor_bonificacao =  @valor_bonificacao  "
                    + "\n " + "  , valor_despesa_financeira =  @valor_despesa_financeira  "
                    + "\n " + "  , valor_icms_st =  @valor_icms_st  "
                    + "\n " + "  , valor_pauta_fiscal =  @valor_pauta_fiscal  "
                    + "\n " + "  , valor_antecipacao_parcial =  @valor_antecipacao_parcial  "
                    + "\n " + "  , valor_simples_nacional =  @valor_simples_nacional  "
                    + "\n " + "  , percentual_frete =  @percentual_frete  "
                    + "\n " + "  , percentual_ipi =  @percentual_ipi  "
                    + "\n " + "  , percentual_despesas =  @percentual_despesas  "
                    + "\n " + "  , percentual_seguro =  @percentual_seguro  "
                    + "\n " + "  , percentual_desconto =  @percentual_desconto  "
                    + "\n " + "  , percentual_mva =  @percentual_mva  "
                    + "\n " + "  , percentual_inss =  @percentual_inss  "
                    + "\n " + "  , percentual_antecipacao_parcial =  @percentual_antecipacao_parcial  "
                    + "\n " + "  , percentual_despesa_financeira =  @percentual_despesa_financeira  "
                    + "\n " + "  , aliquota_icms_credito =  @aliquota_icms_credito  "
                    + "\n " + "  , aliquota_icms_debito =  @aliquota_icms_debito  "
                    + "\n " + "  , aliquota_icms_st_credito =  @aliquota_icms_st_credito  "
                    + "\n " + "  , aliquota_icms_st_debito =  @aliquota_icms_st_debito  "
                    + "\n " + "  , aliquota_iss =  @aliquota_iss  "
                    + "\n " + "  , aliquota_pis =  @aliquota_pis  "
                    + "\n " + "  , aliquota_cofins =  @aliquota_cofins  "
                    + "\n " + "  , aliquota_simples_nacional =  @aliquota_simples_nacional  "
                    + "\n " + "  , base_calc_simples_nacional =  @base_calc_simples_nacional  "
                    + "\n " + "  , base_calc_icms =  @base_calc_icms  "
                    + "\n " + "  , base_calc_icms_st =  @base_calc_icms_st  "
                    + "\n " + "  , base_pis =  @base_pis  "
                    + "\n " + "  , base_cofins =  @base_cofins  "
                    + "\n " + "  , cfop =  @cfop  "
                    + "\n " + "  , cst =  @cst  "
                    + "\n " + "  , cst_pis_cofins =  @cst_pis_cofins  "
                    + "\n " + "  , tipo_pis_cofins_id =  @tipo_pis_cofins_id  "
                    + "\n " + "  , cod_natureza_receita =  @cod_natureza_receita  "
                    + "\n " + "  , reducao_base_caulculo =  @reducao_base_caulculo  "
                    + "\n " + "  , local_estoque_id =  @local_estoque_id  "
                    + "\n " + "  , marcacao_preco =  @marcacao_preco  "
                    + "\n " + "  , data_validade =  @data_validade  "
                    + "\n " + "  , lote  = @lote "
                    + "\n " + "  , quantidade_anterior = @quantidade_anterior"
                    + "\n " + "  , valor_total = @valor_total"
                    + "\n " + "  , consolida_estoque = @consolida_estoque "
                    + "\n " + "  , reservar_estoque = @reservar_estoque "
                    + "\n " + "  WHERE pedido_compra_itens_id = @pedido_compra_itens_id";

                    // As in the insert, binding is by placeholder name, so the order of these
                    // lines does not matter.
                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = model.IdPedidoCompra;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    command.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = model.RefFornecedor;
                    command.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.IdUnidadeMedida;
                    // quantidade_anterior and consolida_estoque are bound only in the update,
                    // matching the two extra columns in its SET list.
                    command.Parameters.Add("@quantidade_anterior", SqlDbType.Decimal).Value = model.QuantidadeAnterior;
                    command.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = model.ConsolidaEstoque;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.Quantidade;
                    command.Parameters.Add("@quantidade_embalagem", SqlDbType.Decimal).Value = model.QuantidadeEmb;
                    command.Parameters.Add("@preco_custo_fornecedor", SqlDbType.Decimal).Value = model.PrecoCustoFornecedor;
                    command.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.ValorTotal;
                    command.Parameters.Add("@preco_custo_descontado", SqlDbType.Decimal).Value = model.PrecoCustoDescontado;
                    command.Parameters.Add("@preco_custo_liquido", SqlDbType.Decimal).Value = model.PrecoCustoLiquido;
                    command.Parameters.Add("@preco_custo_final", SqlDbType.Decimal).Value = model.PrecoCustoFinal;
                    command.Parameters.Add("@preco_venda_atual", SqlDbType.Decimal).Value = model.PrecoVendaAtual;
                    command.Parameters.Add("@preco_venda_sugerido", SqlDbType.Decimal).Value = model.PrecoVendaSugerido;
                    command.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.MargemPadrao;
                    command.Parameters.Add("@margem_lucro", SqlDbType.Decimal).Value = model.MargemLucro;
                    command.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.Markup;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.ValorFrete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.ValorIpi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.ValorDespesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.ValorSeguro;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.ValorDesconto;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.ValorIcms;
                    command.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.ValorIss;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.ValorPis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.ValorCofins;
                    command.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.ValorInss;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.ValorBonificacao;
                    command.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.ValorDespesaFinanceira;
                    command.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.ValorIcmsSt;
                    command.Parameters.Add("@valor_pauta_fiscal", SqlDbType.Decimal).Value = model.ValorPautaFiscal;
                    command.Parameters.Add("@valor_antecipacao_parcial", SqlDbType.Decimal).Value = model.ValorAntecipacaoParcial;
                    command.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.ValorSimplesNacional;
                    command.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.PercentualFrete;
                    command.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.PercentualIpi;
                    command.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.PercentualDespesas;
                    command.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.PercentualSeguro;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.PercentualDesconto;
                    command.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.PercentualMva;
                    command.Parameters.Add("@percentual_inss", SqlDbType.Decimal).Value = model.PercentualInss;
                    command.Parameters.Add("@percentual_antecipacao_parcial", SqlDbType.Decimal).Value = model.PercentualAntecipacaoParcial;
                    command.Parameters.Add("@percentual_despesa_financeira", SqlDbType.Decimal).Value = model.PercentualDespesaFinanceira;
                    command.Parameters.Add("@aliquota_icms_credito", SqlDbType.Decimal).Value = model.AliquotaIcmCredito;
                    command.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.AliquotaIcmDebito;
                    command.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.AliquotaIcmStCredito;
                    command.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.AliquotaIcmStDebito;
                    command.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.AliquotaIss;
                    command.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.AliquotaPis;
                    command.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.AliquotaCofins;
                    command.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.AliquotaSimplesNacional;
                    command.Parameters.Add("@base_calc_simples_nacional", SqlDbType.Decimal).Value = model.BaseCalcIcmsSimplesNacional;
                    command.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.BaseCalcIcms;
                    command.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.BaseCalcIcmsSt;
                    command.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.BasePis;
                    command.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.BaseCofins;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.Cfop;
                    command.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.Cst;
                    command.Parameters.Add("@cst_pis_cofins", SqlDbType.NVarChar).Value = model.CstPisCofins;
                    command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.IdTipoPisCofins;
                    command.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.CodNaturezaReceita;
                    command.Parameters.Add("@reducao_base_caulculo", SqlDbType.Decimal).Value = model.ReducaoBaseCalculo;
                    command.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.IdLocalEstoque;
                    command.Parameters.Add("@marcacao_preco", SqlDbType.NVarChar).Value = model.MarcacaoPreco;
                    // Same NULL handling as the insert: no expiry date clears data_validade to
                    // NULL in the stored row.
                    command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.DataValidade.HasValue ?  (object)model.DataValidade.Value : System.DBNull.Value;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.Lote;
                    command.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.ReservarEstoque;
                    // The key goes only into the WHERE clause, so the row's identity is never
                    // changed by an update.
                    command.Parameters.Add("@pedido_compra_itens_id", SqlDbType.Int).Value = model.IdPedidoCompraItem;

                    // Same rule as the insert: the caller's open transaction must be attached or
                    // the command will not run on that connection.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    // The affected-row count is not checked, so a key that matches no row leaves
                    // the table unchanged and raises no error.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the single item identified by model.IdPedidoCompraItem; no other property of the
        /// model is used. Returns true when the DELETE removed at least one row and false when none
        /// matched, e.g. an item already deleted.
        /// </summary>
        public bool ExcluirRegistro(PedidoCompraItem model, SqlTransaction tran)
        {
            var success = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pedido_compra_itens " +
                                          " WHERE pedido_compra_itens_id=@Id";

                    // Only the key is read from the model; a model built with just
                    // IdPedidoCompraItem is enough to delete.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdPedidoCompraItem;

                    // As in the other writes, pass the caller's transaction so the delete commits
                    // or rolls back with the rest of its work.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    // ExecuteNonQuery returns the number of rows deleted; any positive count is
                    // success.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return success;
        }

        /// <summary>
        /// Marks one item as consolidated by setting consolida_estoque to 'S' and returns whether a
        /// row with that id exists.
        /// </summary>
        public bool ConsolidaEstoque(int idItem, SqlTransaction tran)
        {
            var success = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The value 'S' is a fixed literal in the SQL, so nothing from the caller
                    // reaches that column.
                    command.CommandText = "UPDATE pedido_compra_itens " +
                                          "  SET consolida_estoque = 'S'" +
                                          " WHERE pedido_compra_itens_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = idItem;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    // SQL Server counts rows matched by the WHERE, so calling this twice for item
                    // 40 returns true both times even though the second call changes nothing;
                    // false only means no row has that id.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return success;
        }

        /// <summary>
        /// Loads one item by key and returns null when no row matches. Only Keys[0] is used, as the
        /// pedido_compra_itens_id value; an empty Keys array throws IndexOutOfRangeException before
        /// any query runs.
        /// </summary>
        public PedidoCompraItem LocalizarRegistro(params object[] Keys)
        {
            PedidoCompraItem model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The filter is appended to the shared SELECT, whose text ends with the table
                    // name and hint, so the leading space before WHERE keeps the two parts apart.
                    command.CommandText = sSqlPadrao + " WHERE pedido_compra_itens_id=@Id";
                    // Keys[0] is an object and is assigned as the Int parameter's value, so it
                    // must convert to an int when the command runs.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    // No transaction is attached to this command, so it runs only while no local
                    // transaction is pending on the connection; the reader is closed when the
                    // block ends.
                    using (var dr = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so at most the first matching row is
                        // mapped and an empty result leaves model as null.
                        if (dr.HasRows)
                        {
                            model = new PedidoCompraItem();
                            dr.Read();

                            // Values are read by ordinal, following the order of sSqlPadrao. The
                            // typed getters throw on a database NULL, so every column read here
                            // except data_validade must hold a value.
                            model.IdPedidoCompraItem = dr.GetInt32(0);
                            model.IdPedidoCompra = dr.GetInt32(1);
                            model.IdProduto = dr.GetInt32(2);
                            model.RefFornecedor = dr.GetString(3);
                            model.IdUnidadeMedida = dr.GetInt32(4);
                            model.Quantidade = dr.GetDecimal(5);
                            model.QuantidadeEmb = dr.GetDecimal(6);
                            model.PrecoCustoFornecedor = dr.GetDecimal(7);
                            model.PrecoCustoDescontado = dr.GetDecimal(8);
                            model.PrecoCustoLiquido = dr.GetDecimal(9);
                            model.PrecoCustoFinal = dr.GetDecimal(10);
                            model.PrecoVendaAtual = dr.GetDecimal(11);
                            model.PrecoVendaSugerido = dr.GetDecimal(12);
                            model.MargemPadrao = dr.GetDecimal(13);
                            model.MargemLucro = dr.GetDecimal(14);
                            model.Markup = dr.GetDecimal(15);
                            model.ValorFrete = dr.GetDecimal(16);
                            model.ValorIpi = dr.GetDecimal(17);
                            model.ValorDespesas = dr.GetDecimal(18);
                            model.ValorSeguro = dr.GetDecimal(19);
                            model.ValorDesconto = dr.GetDecimal(20);
                            model.ValorIcms = dr.GetDecimal(21);
                            model.ValorIss = dr.GetDecimal(22);
                            model.ValorPis = dr.GetDecimal(23);
                            model.ValorCofins = dr.GetDecimal(24);
                            model.ValorInss = dr.GetDecimal(25);
                            model.ValorBonificacao = dr.GetDecimal(26);
                            model.ValorDespesaFinanceira = dr.GetDecimal(27);
                            model.ValorIcmsSt = dr.GetDecimal(28);
                            model.ValorPautaFiscal = dr.GetDecimal(29);
                            model.ValorAntecipacaoParcial = dr.GetDecimal(30);
                            model.ValorSimplesNacional = dr.GetDecimal(31);
                            model.PercentualFrete = dr.GetDecimal(32);
                            model.PercentualIpi = dr.GetDecimal(33);
                            model.PercentualDespesas = dr.GetDecimal(34);
                            model.PercentualSeguro = dr.GetDecimal(35);
                            model.PercentualDesconto = dr.GetDecimal(36);
                            model.PercentualMva = dr.GetDecimal(37);
                            model.PercentualInss = dr.GetDecimal(38);
                            model.PercentualAntecipacaoParcial = dr.GetDecimal(39);
                            model.PercentualDespesaFinanceira = dr.GetDecimal(40);
                            model.AliquotaIcmCredito = dr.GetDecimal(41);
                            model.AliquotaIcmDebito = dr.GetDecimal(42);
                            model.AliquotaIcmStCredito = dr.GetDecimal(43);
                            model.AliquotaIcmStDebito = dr.GetDecimal(44);
                            model.AliquotaIss = dr.GetDecimal(45);
                            model.AliquotaPis = dr.GetDecimal(46);
                            model.AliquotaCofins = dr.GetDecimal(47);
                            model.AliquotaSimplesNacional = dr.GetDecimal(48);
                            model.BaseCalcIcmsSimplesNacional = dr.GetDecimal(49);
                            model.BaseCalcIcms = dr.GetDecimal(50);
                            model.BaseCalcIcmsSt = dr.GetDecimal(51);
                            model.BasePis = dr.GetDecimal(52);
                            model.BaseCofins = dr.GetDecimal(53);
                            model.Cfop = dr.GetString(54);
                            model.Cst = dr.GetString(55);
                            model.IdTipoPisCofins = dr.GetInt32(57);
                            model.ReducaoBaseCalculo = dr.GetDecimal(59);
                            model.IdLocalEstoque = dr.GetInt32(60);
                            model.MarcacaoPreco = dr.GetString(61);
                            // data_validade is the one column checked for NULL; a NULL expiry date
                            // becomes a null DateTime? instead of throwing.
                            model.DataValidade = dr.IsDBNull(62) ? null : (DateTime?)dr.GetDateTime(62);
                            model.Lote = dr.GetString(63);
                            model.ConsolidaEstoque = dr.GetString(64);
                            model.QuantidadeAnterior = dr.GetDecimal(65);
                            model.ValorTotal = dr.GetDecimal(66);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Finds which product a supplier reference was last received as, by searching entry
        /// invoices of that supplier. Returns a PedidoCompraItem with only IdProduto set, or null
        /// when that supplier never delivered that reference.
        /// </summary>
        public PedidoCompraItem LocalizarReferencia(int CodFornecedor, string Referencia)
        {
            // ORDER BY the entry item id descending with TOP 1 picks the most recent match: if
            // reference "X" from supplier 7 appears in entry items 10 and 25, the produto_id of
            // item 25 is returned.
            var sSql = "SELECT TOP 1 NI.produto_id "
                        + "\n " + " FROM nf_entrada NE	(NOLOCK) "
                        + "\n " + " INNER JOIN nf_entrada_itens NI (NOLOCK) ON (NI.nf_entrada_id = NE.nf_entrada_id) "
                        + "\n " + "  WHERE NE.fornecedor_id =  @fornecedor_id AND NI.ref_fornecedor = @ref_fornecedor "
                        + "\n " + "  ORDER BY NI.nf_entrada_itens_id DESC ";

            // Stays null unless a row is found; callers tell "not found" from "found" by this
            // null.
            PedidoCompraItem RetornoRef = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = CodFornecedor;
                    command.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = Referencia;

                    using (var dr = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, and the returned object carries no other
                        // populated field besides IdProduto.
                        if (dr.HasRows)
                        {
                            RetornoRef = new PedidoCompraItem();
                            dr.Read();
                            RetornoRef.IdProduto = dr.GetInt32(0);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return RetornoRef;
        }



        /// <summary>
        /// Runs whatever SQL text the caller passes, exactly as given, and returns all result rows
        /// in a new DataTable. No transaction is attached to the command.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    // SqlDataAdapter.Fill opens the connection if it is closed and returns it to
                    // closed afterwards, so this is the one method here that works on a closed
                    // connection.
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        /// <summary>
        /// Reports whether a product already appears on a given entry invoice: returns an object
        /// with IdProduto set when at least one nf_entrada_items row matches, or null when none
        /// does.
        /// </summary>
        public PedidoCompraItem verificaDuplidade(int IdProduto, int IdNfEntrada)
        {
            // Queries nf_entrada_itens by product and entry invoice id, not pedido_compra_itens;
            // any matching row is enough, since only the first is read.
            var sSql = "SELECT produto_id   FROM nf_entrada_itens   WHERE produto_id = @produto_id AND nf_entrada_id = @nf_entrada_id ";

            PedidoCompraItem RetornoRef = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.NVarChar).Value = IdNfEntrada;

                    // No transaction is set on this command, so it runs only when no local
                    // transaction is pending on the connection.
                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            RetornoRef = new PedidoCompraItem();
                            dr.Read();
                            RetornoRef.IdProduto = dr.GetInt32(0);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return RetornoRef;
        }

        /// <summary>
        /// Yields product, quantity and stock location for order items, for recomputing stock. The
        /// _where text is appended verbatim after the join, so it must be empty or begin with WHERE
        /// and may use alias a for pedido_compra_itens and b for pedido_compra.
        /// </summary>
        public IEnumerable<PedidoCompraItem> listarReprocessaEstoque(string _where)
        {
            // Quantity is returned already multiplied by the package size: 3 packages of 12 units
            // come back as Quantidade = 36, and QuantidadeEmb is left unset.
            var sSql = "SELECT a.produto_id, (a.quantidade * a.quantidade_embalagem) as quantidade, a.local_estoque_id from pedido_compra_itens (nolock) a  INNER JOIN pedido_compra (nolock) b on a.pedido_compra_id = b.pedido_compra_id   " + _where;

     
                // This is an iterator, so nothing runs when the method is called; the query
                // executes on the first MoveNext, and the connection must be open at that moment,
                // not at call time.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;


                    // The reader stays open for the whole enumeration, so finish or dispose the
                    // enumeration before running another command on this connection unless MARS is
                    // enabled.
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row gives a fresh object with only IdProduto, Quantidade and
                            // IdLocalEstoque set.
                            yield return new PedidoCompraItem
                            {
                                IdProduto = reader.GetInt32(0),
                                Quantidade = reader.GetDecimal(1),
                                IdLocalEstoque = reader.GetInt32(2)
                            };
                        }
                    }
                }           
        }


        /// <summary>
        /// Lazily yields every item of one order using the shared SELECT. The IdNfEntrada argument
        /// is compared to pedido_compra_id, so it takes an order id.
        /// </summary>
        public IEnumerable<PedidoCompraItem> TodosRegistros(int IdNfEntrada)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Filters on pedido_compra_id; an id with no items yields an empty sequence rather
                // than null.
                command.CommandText = sSqlPadrao + " WHERE pedido_compra_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;


                // As with listarReprocessaEstoque, the reader holds the connection until
                // enumeration ends or the enumerator is disposed, and the query only runs once
                // enumeration starts, e.g. in a foreach or ToList().
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same ordinal mapping as LocalizarRegistro, so both must be
                        // changed together whenever sSqlPadrao changes; a NULL in any column read
                        // here other than data_validade throws during enumeration.
                        yield return new PedidoCompraItem
                        {
                            IdPedidoCompraItem = reader.GetInt32(0),
                            IdPedidoCompra = reader.GetInt32(1),
                            IdProduto = reader.GetInt32(2),
                            RefFornecedor = reader.GetString(3),
                            IdUnidadeMedida = reader.GetInt32(4),
                            Quantidade = reader.GetDecimal(5),
                            QuantidadeEmb = reader.GetDecimal(6),
                            PrecoCustoFornecedor = reader.GetDecimal(7),
                            PrecoCustoDescontado = reader.GetDecimal(8),
                            PrecoCustoLiquido = reader.GetDecimal(9),
                            PrecoCustoFinal = reader.GetDecimal(10),
                            PrecoVendaAtual = reader.GetDecimal(11),
                            PrecoVendaSugerido = reader.GetDecimal(12),
                            MargemPadrao = reader.GetDecimal(13),
                            MargemLucro = reader.GetDecimal(14),
                            Markup = reader.GetDecimal(15),
                            ValorFrete = reader.GetDecimal(16),
                            ValorIpi = reader.GetDecimal(17),
                            ValorDespesas = reader.GetDecimal(18),
                            ValorSeguro = reader.GetDecimal(19),
                            ValorDesconto = reader.GetDecimal(20),
                            ValorIcms = reader.GetDecimal(21),
                            ValorIss = reader.GetDecimal(22),
                            ValorPis = reader.GetDecimal(23),
                            ValorCofins = reader.GetDecimal(24),
                            ValorInss = reader.GetDecimal(25),
                            ValorBonificacao = reader.GetDecimal(26),
                            ValorDespesaFinanceira = reader.GetDecimal(27),
                            ValorIcmsSt = reader.GetDecimal(28),
                            ValorPautaFiscal = reader.GetDecimal(29),
                            ValorAntecipacaoParcial = reader.GetDecimal(30),
                            ValorSimplesNacional = reader.GetDecimal(31),
                            PercentualFrete = reader.GetDecimal(32),
                            PercentualIpi = reader.GetDecimal(33),
                            PercentualDespesas = reader.GetDecimal(34),
                            PercentualSeguro = reader.GetDecimal(35),
                            PercentualDesconto = reader.GetDecimal(36),
                            PercentualMva = reader.GetDecimal(37),
                            PercentualInss = reader.GetDecimal(38),
                            PercentualAntecipacaoParcial = reader.GetDecimal(39),
                            PercentualDespesaFinanceira = reader.GetDecimal(40),
                            AliquotaIcmCredito = reader.GetDecimal(41),
                            AliquotaIcmDebito = reader.GetDecimal(42),
                            AliquotaIcmStCredito = reader.GetDecimal(43),
                            AliquotaIcmStDebito = reader.GetDecimal(44),
                            AliquotaIss = reader.GetDecimal(45),
                            AliquotaPis = reader.GetDecimal(46),
                            AliquotaCofins = reader.GetDecimal(47),
                            AliquotaSimplesNacional = reader.GetDecimal(48),
                            BaseCalcIcmsSimplesNacional = reader.GetDecimal(49),
                            BaseCalcIcms = reader.GetDecimal(50),
                            BaseCalcIcmsSt = reader.GetDecimal(51),
                            BasePis = reader.GetDecimal(52),
                            BaseCofins = reader.GetDecimal(53),
                            Cfop = reader.GetString(54),
                            Cst = reader.GetString(55),
                            IdTipoPisCofins = reader.GetInt32(57),
                            ReducaoBaseCalculo = reader.GetDecimal(59),
                            IdLocalEstoque = reader.GetInt32(60),
                            MarcacaoPreco = reader.GetString(61),
                            DataValidade = reader.IsDBNull(62) ? null : (DateTime?)reader.GetDateTime(62),
                            Lote = reader.GetString(63),
                            ConsolidaEstoque = reader.GetString(64),
                            QuantidadeAnterior = reader.GetDecimal(65),
                            ValorTotal = reader.GetDecimal(66)
                        };
                    }
                }
            }
        }

    }
}
