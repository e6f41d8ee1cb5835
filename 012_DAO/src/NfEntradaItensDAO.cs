/*
 * Reads and writes rows of the nf_entrada_itens table over one SqlConnection supplied by the
 * caller, and maps them to and from NfEntradaItens objects. The full-row reads share one SELECT
 * that joins each item to its nf_entrada header and its produto row. Their mappers read columns by
 * ordinal, so that column list and every reader must stay aligned. Writes are parameterized INSERT
 * or UPDATE statements that join a caller's SqlTransaction when one is passed. The
 * consolida_estoque flag set to 'S' by AtualizaConsolidadaEstoque is what ItensNaoConsolidado
 * ('N') and ListarNotas ('S') filter on. Other methods compute average entry costs, next item
 * numbers and ST item counts from stored history, and several return lazy iterators that keep a
 * reader open on the shared connection while they are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;
using MySql.Data.MySqlClient;

namespace DAO
{
    /// <summary>
    /// Holds no state besides the connection and the shared SELECT text, so one instance can serve
    /// many calls on the same connection. Those calls have to be sequential, since a SqlConnection
    /// carries one active command stream at a time unless MARS is enabled.
    /// </summary>
    public class NfEntradaItensDAO
    {
        /// <summary>
        /// The caller owns this connection, and nothing in the class opens or closes it. It must
        /// already be open before any ExecuteNonQuery or ExecuteReader call, because SqlClient
        /// rejects both on a closed connection. getDataTable differs: SqlDataAdapter.Fill opens a
        /// closed connection itself and closes it again afterwards.
        /// </summary>
        SqlConnection _connection;
        string sSqlPadrao = " SELECT I.nf_entrada_itens_id ,  " +  
        "  I.nf_entrada_id ,  " +  
        "  I.produto_id ,  " +  
        "  I.ref_fornecedor ,  " +  
        "  I.unidademedida_id ,  " +  
        "  I.quantidade ,  " +  
        "  I.quantidade_embalagem ,  " +  
        "  I.preco_custo_fornecedor ,  " +  
        "  I.preco_custo_descontado ,  " +  
        "  I.preco_custo_liquido ,  " +  
        "  I.preco_custo_final ,  " +  
        "  I.preco_venda_atual ,  " +  
        "  I.preco_venda_sugerido ,  " +  
        "  I.margem_padrao ,  " +  
        "  I.margem_lucro ,  " +  
        "  I.markup ,  " +  
        "  I.valor_frete ,  " +  
        "  I.valor_ipi ,  " +  
        "  I.valor_despesas ,  " +  
        "  I.valor_seguro ,  " +  
        "  I.valor_desconto ,  " +  
        "  I.valor_icms ,  " +  
        "  I.valor_iss ,  " +  
        "  I.valor_pis ,  " +  
        "  I.valor_cofins ,  " +  
        "  I.valor_inss ,  " +  
        "  I.valor_bonificacao ,  " +  
        "  I.valor_despesa_financeira ,  " +  
        "  I.valor_icms_st ,  " +  
        "  I.valor_pauta_fiscal ,  " +  
        "  I.valor_antecipacao_parcial ,  " +  
        "  I.valor_simples_nacional ,  " +  
        "  I.percentual_frete ,  " +  
        "  I.percentual_ipi ,  " +  
        "  I.percentual_despesas ,  " +  
        "  I.percentual_seguro ,  " +  
        "  I.percentual_desconto ,  " +  
        "  I.percentual_mva ,  " +  
        "  I.percentual_inss ,  " +  
        "  I.percentual_antecipacao_parcial ,  " +  
        "  I.percentual_despesa_financeira ,  " +  
        "  I.aliquota_icms_credito ,  " +  
        "  I.aliquota_icms_debito ,  " +  
        "  I.aliquota_icms_st_credito ,  " +  
        "  I.aliquota_icms_st_debito ,  " +  
        "  I.aliquota_iss ,  " +  
        "  I.aliquota_pis ,  " +  
        "  I.aliquota_cofins ,  " +  
        "  I.aliquota_simples_nacional ,  " +  
        "  I.base_calc_simples_nacional ,  " +  
        "  I.base_calc_icms ,  " +  
        "  I.base_calc_icms_st ,  " +  
        "  I.base_pis ,  " +  
        "  I.base_cofins ,  " +  
        "  I.cfop ,  " +  
        "  I.cst ,  " +  
        "  I.cst_pis_cofins ,  " +  
        "  I.tipo_pis_cofins_id ,  " +  
        "  I.cod_natureza_receita ,  " +  
        "  I.reducao_base_caulculo ,  " +  
        "  I.local_estoque_id ,  " +  
        "  I.marcacao_preco ,  " +  
        "  I.data_validade ,  " +  
        "  I.lote ,  " +  
        "  I.consolida_estoque ,  " +  
        "  I.quantidade_anterior ,  " +  
        "  I.valor_total ,    " +  
        "  I.margem_lucro2 ,  " +  
        "  I.natureza_base_calculo_pis_cofins ,  " +  
        "  I.tipo_credito_pis_cofins ,  " +  
        "  I.quantidade_unitaria ,  " +  
        "  I.conferido,   " +  
        "  I.base_FCP,   " +  
        "  I.base_FCP_ST,   " +  
        "  I.valor_FCP,   " +  
        "  I.valor_FCP_ST,  " +  
        "  I.aliquota_FCP,   " +  
        "  I.aliquota_FCP_ST ,  " +  
        "  I.valor_icms_desonerado,  " +  
        "  I.valor_frete_nao_incluso,  " +  
        "  I.valor_seguro_nao_incluso,  " +  
        "  I.valor_despesa_nao_incluso,  " +  
        "  I.valor_icms_st_nao_incluso,  " +  
        "  I.substituicao_tributacao_nao_incluso_nf,  " +  
        "  I.despesa_naoincluso_nf, " +  
        " I.frete_naoincluso_nf,  " +  
        " I.seguro_naoincluso_nf ,  " +  
        " I.mva,   " +  
        "  I.base_icms_MVA,  " +  
        " NE.data_entrada,   " +  
        " P.ean_principal,   " +
        " I.margem_lucro1,  " +
        "  I.aliquota_icms_estornado,  " +  
        "  I.valor_icms_estornado   FROM nf_entrada_itens (NOLOCK) I  " +  
        " INNER JOIN nf_entrada (NOLOCK) NE ON (I.nf_entrada_id = NE.nf_entrada_id)  " +  
        " INNER JOIN produto (NOLOCK) P ON (I.produto_id = P.produto_id) ";
                
        /// <summary>
        /// Only stores the reference and does not check it. A null connection therefore shows up
        /// later as a NullReferenceException at the first CreateCommand call.
        /// </summary>
        public NfEntradaItensDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Método para inserir registros na tabela de NfEntradaItens
        /// </summary>
        /// <param name="Model">Objeto da classe NfEntradaItens</param>
        /// <returns>O próprio objeto da classe NfEntradaItens</returns>
        public NfEntradaItens InserirRegistro(NfEntradaItens model, SqlTransaction tran)
        {
            // Inserts one item and hands back the same model instance with nf_entrada_itens_id
            // filled from the new identity value. Columns left out of the INSERT list, such as
            // quantidade_anterior and consolida_estoque, take whatever the table itself defines
            // for new rows.
            try
            {
                // The using block disposes the command when it ends. The connection and any
                // transaction stay with the caller and remain usable for the next call.
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and SET @id = SCOPE_IDENTITY() run as one batch, so
                    // SCOPE_IDENTITY returns the identity created by this INSERT in this scope
                    // rather than one made by a trigger. The column list and the VALUES list pair
                    // up by position and must keep the same order. numero_item and conferido are
                    // written here; numero_item is not part of AtualizarRegistro.
                    cmd.CommandText =  " INSERT INTO nf_entrada_itens (nf_entrada_id , " +
 " produto_id , " +
 " ref_fornecedor , " +
 " unidademedida_id , " +
 " quantidade , " +
 " quantidade_embalagem , " +
 " preco_custo_fornecedor , " +
 " preco_custo_descontado , " +
 " preco_custo_liquido , " +
 " preco_custo_final , " +
 " preco_venda_atual , " +
 " preco_venda_sugerido , " +
 " margem_padrao , " +
 " margem_lucro , " +
 " markup , " +
 " valor_frete , " +
 " valor_ipi , " +
 " valor_despesas , " +
 " valor_seguro , " +
 " valor_desconto , " +
 " valor_icms , " +
 " valor_iss , " +
 " valor_pis , " +
 " valor_cofins , " +
 " valor_inss , " +
 " valor_bonificacao , " +
 " valor_despesa_financeira , " +
 " valor_icms_st , " +
 " valor_pauta_fiscal , " +
 " valor_antecipacao_parcial , " +
 " valor_simples_nacional , " +
 " percentual_frete , " +
 " percentual_ipi , " +
 " percentual_despesas , " +
 " percentual_seguro , " +
 " percentual_desconto , " +
 " percentual_mva , " +
 " percentual_inss , " +
 " percentual_antecipacao_parcial , " +
 " percentual_despesa_financeira , " +
 " aliquota_icms_credito , " +
 " aliquota_icms_debito , " +
 " aliquota_icms_st_credito , " +
 " aliquota_icms_st_debito , " +
 " aliquota_iss , " +
 " aliquota_pis , " +
 " aliquota_cofins , " +
 " aliquota_simples_nacional , " +
 " base_calc_simples_nacional , " +
 " base_calc_icms , " +
 " base_calc_icms_st , " +
 " base_pis , " +
 " base_cofins , " +
 " cfop , " +
 " cst , " +
 " cst_pis_cofins , " +
 " tipo_pis_cofins_id , " +
 " cod_natureza_receita , " +
 " reducao_base_caulculo , " +
 " local_estoque_id , " +
 " marcacao_preco , " +
 " data_validade , " +
 " valor_total , " +
 " margem_lucro2 , " +
 " natureza_base_calculo_pis_cofins , " +
 " tipo_credito_pis_cofins , " +
 " conferido , " +
 " quantidade_unitaria , " +
 " numero_item , " +
 " lote," +
 "  base_FCP, " +  
        "  base_FCP_ST, " +  
        "  valor_FCP, " +  
        "  valor_FCP_ST," +  
        "  aliquota_FCP, " +  
        "  aliquota_FCP_ST ," +  
        "  valor_icms_desonerado," +  
        "  valor_frete_nao_incluso," +  
        "  valor_seguro_nao_incluso," +  
        "  valor_despesa_nao_incluso," +  
        "  valor_icms_st_nao_incluso," +  
        "  substituicao_tributacao_nao_incluso_nf," +  
        "  frete_naoincluso_nf," +  
        "  despesa_naoincluso_nf," +  
        "  seguro_naoincluso_nf ," +  
        "  mva, " +
        "margem_lucro1," +
        "aliquota_icms_estornado," +  
        "  valor_icms_estornado," +  
        "  base_icms_MVA )" +  
        " VALUES (@nf_entrada_id , " +
" @produto_id , " +
" @ref_fornecedor , " +
" @unidademedida_id , " +
" @quantidade , " +
" @quantidade_embalagem , " +
" @preco_custo_fornecedor , " +
" @preco_custo_descontado , " +
" @preco_custo_liquido , " +
" @preco_custo_final , " +
" @preco_venda_atual , " +
" @preco_venda_sugerido , " +
" @margem_padrao , " +
" @margem_lucro , " +
" @markup , " +
" @valor_frete , " +
" @valor_ipi , " +
" @valor_despesas , " +
" @valor_seguro , " +
" @valor_desconto , " +
" @valor_icms , " +
" @valor_iss , " +
" @valor_pis , " +
" @valor_cofins , " +
" @valor_inss , " +
" @valor_bonificacao , " +
" @valor_despesa_financeira , " +
" @valor_icms_st , " +
" @valor_pauta_fiscal , " +
" @valor_antecipacao_parcial , " +
" @valor_simples_nacional , " +
" @percentual_frete , " +
" @percentual_ipi , " +
" @percentual_despesas , " +
" @percentual_seguro , " +
" @percentual_desconto , " +
" @percentual_mva , " +
" @percentual_inss , " +
" @percentual_antecipacao_parcial , " +
" @percentual_despesa_financeira , " +
" @aliquota_icms_credito , " +
" @aliquota_icms_debito , " +
" @aliquota_icms_st_credito , " +
" @aliquota_icms_st_debito , " +
" @aliquota_iss , " +
" @aliquota_pis , " +
" @aliquota_cofins , " +
" @aliquota_simples_nacional , " +
" @base_calc_simples_nacional , " +
" @base_calc_icms , " +
" @base_calc_icms_st , " +
" @base_pis , " +
" @base_cofins , " +
" @cfop , " +
" @cst , " +
" @cst_pis_cofins , " +
" @tipo_pis_cofins_id , " +
" @cod_natureza_receita , " +
" @reducao_base_caulculo , " +
" @local_estoque_id , " +
" @marcacao_preco , " +
" @data_validade , " +
" @valor_total , " +
" @margem_lucro2 , " +
" @natureza_base_calculo_pis_cofins , " +
" @tipo_credito_pis_cofins , " +
 "  @conferido , " +
" @quantidade_unitaria , " +
" @numero_item , " +
" @lote , " +
"  @base_FCP, " +  
        "  @base_FCP_ST, " +  
        "  @valor_FCP, " +  
        "  @valor_FCP_ST," +  
        "  @aliquota_FCP, " +  
        "  @aliquota_FCP_ST ," +  
        "  @valor_icms_desonerado," +  
        "  @valor_frete_nao_incluso," +  
        "  @valor_seguro_nao_incluso," +  
        "  @valor_despesa_nao_incluso," +  
        "  @valor_icms_st_nao_incluso," +  
        "  @substituicao_tributacao_nao_incluso_nf," +  
        "  @frete_naoincluso_nf," +  
        "  @despesa_naoincluso_nf," +  
        "  @seguro_naoincluso_nf , " +  
        " @mva,  "+
        "  @margem_lucro1 , "+
        "@aliquota_icms_estornado , "+
        "@valor_icms_estornado, "+
        "@base_icms_mva )" +  
        " SET @id = SCOPE_IDENTITY()";
                    // Parameters bind by name, not by position, so these Add calls can come in any
                    // order. Every @name used in the command text must still be added, or SQL
                    // Server reports that the variable was not declared.
                    cmd.Parameters.Add("@aliquota_icms_estornado", SqlDbType.Decimal).Value = model.aliquota_icms_estornado;
                    cmd.Parameters.Add("@valor_icms_estornado", SqlDbType.Decimal).Value = model.valor_icms_estornado;
                    cmd.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.margem_lucro1;
                    cmd.Parameters.Add("@base_icms_mva", SqlDbType.Decimal).Value = model.base_icms_MVA;
                    cmd.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.MVA;
                    // String values go in exactly as the model holds them. SqlClient treats a C#
                    // null Value as a parameter that was not supplied, and the statement then
                    // fails. ref_fornecedor, cfop, cst, lote, conferido and the other string
                    // fields therefore need non-null values; only data_validade is turned into
                    // DBNull below.
                    cmd.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmd.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmd.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmd.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;

                    // The non-included amounts are stored separately from valor_frete,
                    // valor_seguro, valor_despesas and valor_icms_st. Each one is paired with its
                    // S/N style flag bound just above, so both values reach the row together.
                    cmd.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmd.Parameters.Add("@valor_frete_nao_incluso", SqlDbType.Decimal).Value = model.valor_frete_nao_incluso;
                    // The model property is named valor_despesas_nao_incluso, while the column and
                    // parameter are valor_despesa_nao_incluso. Renaming either side needs the
                    // other one checked.
                    cmd.Parameters.Add("@valor_despesa_nao_incluso", SqlDbType.Decimal).Value = model.valor_despesas_nao_incluso;
                    cmd.Parameters.Add("@valor_seguro_nao_incluso", SqlDbType.Decimal).Value = model.valor_seguro_nao_incluso;

                    cmd.Parameters.Add("@valor_icms_desonerado", SqlDbType.Decimal).Value = model.valor_icms_desonerado;
                    // The FCP base, value and rate columns, both normal and ST, are plain
                    // pass-through decimals. No arithmetic on them happens in this class.
                    cmd.Parameters.Add("@valor_FCP", SqlDbType.Decimal).Value = model.valor_FCP;
                    cmd.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    cmd.Parameters.Add("@base_FCP", SqlDbType.Decimal).Value = model.base_FCP;
                    cmd.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    
                    cmd.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    cmd.Parameters.Add("@aliquota_FCP_ST", SqlDbType.Decimal).Value = model.aliquota_FCP_ST;
                     
                    // numero_item is taken from the model unchanged. NumeroItem can supply the
                    // next free value for the entry (MAX + 1) before this call, and
                    // AtualizaNumeroItens can change it later.
                    cmd.Parameters.Add("@numero_item", SqlDbType.Int).Value = model.numero_item;
                    cmd.Parameters.Add("@quantidade_unitaria", SqlDbType.Decimal).Value = model.quantidade_unitaria;
                    cmd.Parameters.Add("@conferido", SqlDbType.NVarChar).Value = model.conferido;
                    cmd.Parameters.Add("@natureza_base_calculo_pis_cofins", SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    cmd.Parameters.Add("@tipo_credito_pis_cofins", SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    cmd.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.margem_lucro2;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = model.ref_fornecedor;
                    cmd.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.unidademedida_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@quantidade_embalagem", SqlDbType.Decimal).Value = model.quantidade_embalagem;
                    cmd.Parameters.Add("@preco_custo_fornecedor", SqlDbType.Decimal).Value = model.preco_custo_fornecedor;
                    cmd.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    cmd.Parameters.Add("@preco_custo_descontado", SqlDbType.Decimal).Value = model.preco_custo_descontado;
                    cmd.Parameters.Add("@preco_custo_liquido", SqlDbType.Decimal).Value = model.preco_custo_liquido;
                    cmd.Parameters.Add("@preco_custo_final", SqlDbType.Decimal).Value = model.preco_custo_final;
                    cmd.Parameters.Add("@preco_venda_atual", SqlDbType.Decimal).Value = model.preco_venda_atual;
                    cmd.Parameters.Add("@preco_venda_sugerido", SqlDbType.Decimal).Value = model.preco_venda_sugerido;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_lucro", SqlDbType.Decimal).Value = model.margem_lucro;
                    cmd.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.markup;
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmd.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    // Math.Round on a decimal uses banker's rounding by default, so 0.125 becomes
                    // 0.12 and 0.135 becomes 0.14. Only PIS and COFINS are cut to two decimals
                    // before sending; the other decimals go in at full precision.
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = Math.Round(model.valor_pis, 2);
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = Math.Round(model.valor_cofins, 2);
                    cmd.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.valor_inss;
                    cmd.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    cmd.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.valor_despesa_financeira;
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_pauta_fiscal", SqlDbType.Decimal).Value = model.valor_pauta_fiscal;
                    cmd.Parameters.Add("@valor_antecipacao_parcial", SqlDbType.Decimal).Value = model.valor_antecipacao_parcial;
                    cmd.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.valor_simples_nacional;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.percentual_ipi;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.percentual_seguro;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@percentual_inss", SqlDbType.Decimal).Value = model.percentual_inss;
                    cmd.Parameters.Add("@percentual_antecipacao_parcial", SqlDbType.Decimal).Value = model.percentual_antecipacao_parcial;
                    cmd.Parameters.Add("@percentual_despesa_financeira", SqlDbType.Decimal).Value = model.percentual_despesa_financeira;
                    cmd.Parameters.Add("@aliquota_icms_credito", SqlDbType.Decimal).Value = model.aliquota_icms_credito;
                    cmd.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.aliquota_icms_debito;
                    cmd.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.aliquota_icms_st_credito;
                    cmd.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.aliquota_icms_st_debito;
                    cmd.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.aliquota_iss;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.aliquota_simples_nacional;
                    cmd.Parameters.Add("@base_calc_simples_nacional", SqlDbType.Decimal).Value = model.base_calc_simples_nacional;
                    cmd.Parameters.Add("@base_calc_icms", SqlDbType.Decimal).Value = model.base_calc_icms;
                    cmd.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.base_calc_icms_st;
                    cmd.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmd.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    cmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    cmd.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.cst;
                    cmd.Parameters.Add("@cst_pis_cofins", SqlDbType.NVarChar).Value = model.cst_pis_cofins;
                    cmd.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.tipo_pis_cofins_id;
                    cmd.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    // reducao_base_caulculo is spelled this way in the column, the parameter and
                    // the model property. All three must keep the same spelling.
                    cmd.Parameters.Add("@reducao_base_caulculo", SqlDbType.Decimal).Value = model.reducao_base_caulculo;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    cmd.Parameters.Add("@marcacao_preco", SqlDbType.NVarChar).Value = model.marcacao_preco;
                    // A DateTime? with no value is sent as DBNull, so the column is stored as
                    // NULL. The readers map that NULL back to a null data_validade, so an item
                    // round-trips without a date.
                    if (model.data_validade.HasValue)
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                    // @id is declared as an output parameter. AddWithValue with the int 0 types it
                    // as Int, and SQL Server converts the numeric result of SCOPE_IDENTITY() to
                    // int when it assigns @id.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // While a transaction is open on this connection, SqlClient requires every
                    // command to carry it. A null tran is therefore valid only when no transaction
                    // is open.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    // Constraint, conversion or missing-parameter errors surface here as
                    // SqlException. The catch only rethrows, so on failure the model keeps its
                    // previous id.
                    cmd.ExecuteNonQuery();
                    // Convert.ToInt32 turns the output value into the id. If the batch left @id as
                    // NULL, the value would be DBNull and this conversion would throw
                    // InvalidCastException.
                    model.nf_entrada_itens_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
                // The same instance that came in is returned, now carrying the new id. Callers can
                // keep using either reference.
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Método para atualizar registros na tabela de NfEntradaItens
        /// </summary>
        /// <param name="Model">Objeto da classe NfEntradaItens</param>
        /// <returns>void</returns>
        public void AtualizarRegistro(NfEntradaItens model, SqlTransaction tran)
        {
            // Overwrites every listed column of the row whose nf_entrada_itens_id matches the
            // model. Fields the caller never loaded are written back as the model's current
            // values, such as 0 or an empty string. numero_item is not in the SET list and keeps
            // its stored value. quantidade_anterior and consolida_estoque are written here even
            // though the insert leaves them out.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // valor_pis and valor_cofins are rounded on the server with ROUND(x, 2), which
                    // rounds halves away from zero: 0.125 becomes 0.13. InserirRegistro rounds the
                    // same two fields in C# before sending them.
                    cmd.CommandText =  " UPDATE nf_entrada_itens " +
 " SET       " +
 " nf_entrada_id = @nf_entrada_id , " +
 " produto_id =  @produto_id  , " +
 " ref_fornecedor =  @ref_fornecedor  , " +
 " unidademedida_id =  @unidademedida_id  , " +
 " quantidade =  @quantidade  , " +
 " quantidade_unitaria = @quantidade_unitaria , " +
 " quantidade_embalagem =  @quantidade_embalagem  , " +
 " preco_custo_fornecedor =  @preco_custo_fornecedor  , " +
 " preco_custo_descontado =  @preco_custo_descontado  , " +
 " preco_custo_liquido =  @preco_custo_liquido  , " +
 " preco_custo_final =  @preco_custo_final  , " +
 " preco_venda_atual =  @preco_venda_atual  , " +
 " preco_venda_sugerido =  @preco_venda_sugerido  , " +
 " margem_padrao =  @margem_padrao  , " +
 " margem_lucro =  @margem_lucro  , " +
 " markup =  @markup  , " +
 " valor_frete =  @valor_frete  , " +
 " valor_ipi =  @valor_ipi  , " +
 " valor_despesas =  @valor_despesas  , " +
 " valor_seguro =  @valor_seguro  , " +
 " valor_desconto =  @valor_desconto  , " +
 " valor_icms =  @valor_icms  , " +
 " valor_iss =  @valor_iss  , " +
 " valor_pis =  round(@valor_pis,2)  , " +
 " valor_cofins =  round(@valor_cofins,2)  , " +
 " valor_inss =  @valor_inss  , " +
 " valor_bonificacao =  @valor_bonificacao  , " +
 " valor_despesa_financeira =  @valor_despesa_financeira  , " +
 " valor_icms_st =  @valor_icms_st  , " +
 " valor_pauta_fiscal =  @valor_pauta_fiscal  , " +
 " valor_antecipacao_parcial =  @valor_antecipacao_parcial  , " +
 " valor_simples_nacional =  @valor_simples_nacional  , " +
 " percentual_frete =  @percentual_frete  , " +
 " percentual_ipi =  @percentual_ipi  , " +
 " percentual_despesas =  @percentual_despesas  , " +
 " percentual_seguro =  @percentual_seguro  , " +
 " percentual_desconto =  @percentual_desconto  , " +
 " percentual_mva =  @percentual_mva  , " +
 " percentual_inss =  @percentual_inss  , " +
 " percentual_antecipacao_parcial =  @percentual_antecipacao_parcial  , " +
 " percentual_despesa_financeira =  @percentual_despesa_financeira  , " +
 " aliquota_icms_credito =  @aliquota_icms_credito  , " +
 " aliquota_icms_debito =  @aliquota_icms_debito  , " +
 " aliquota_icms_st_credito =  @aliquota_icms_st_credito  , " +
 " aliquota_icms_st_debito =  @aliquota_icms_st_debito  , " +
 " aliquota_iss =  @aliquota_iss  , " +
 " aliquota_pis =  @aliquota_pis  , " +
 " aliquota_cofins =  @aliquota_cofins  , " +
 " aliquota_simples_nacional =  @aliquota_simples_nacional  , " +
 " base_calc_simples_nacional =  @base_calc_simples_nacional  , " +
 " base_calc_icms =  @base_calc_icms  , " +
 " base_calc_icms_st =  @base_calc_icms_st  , " +
 " base_pis =  @base_pis  , " +
 " base_cofins =  @base_cofins  , " +
 " cfop =  @cfop  , " +
 " cst =  @cst  , " +
 " cst_pis_cofins =  @cst_pis_cofins  , " +
 " tipo_pis_cofins_id =  @tipo_pis_cofins_id  , " +
 " cod_natureza_receita =  @cod_natureza_receita  , " +
 " reducao_base_caulculo =  @reducao_base_caulculo  , " +
 " local_estoque_id =  @local_estoque_id  , " +
 " marcacao_preco =  @marcacao_preco  , " +
 " data_validade =  @data_validade  , " +
 " lote  = @lote , " +
 " quantidade_anterior = @quantidade_anterior, " +
 " valor_total = @valor_total, " +
" consolida_estoque = @consolida_estoque , " +
 "  margem_lucro2 = @margem_lucro2 , " +
 "  natureza_base_calculo_pis_cofins = @natureza_base_calculo_pis_cofins , " +
 "  valor_frete_nao_incluso = @valor_frete_nao_incluso , " +
 "  valor_despesa_nao_incluso = @valor_despesa_nao_incluso , " +
 "    valor_seguro_nao_incluso = @valor_seguro_nao_incluso , " +
 "  valor_icms_st_nao_incluso = @valor_icms_st_nao_incluso , " +
 "    substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf, " +
 "    frete_naoincluso_nf = @frete_naoincluso_nf , " +
 "    despesa_naoincluso_nf = @despesa_naoincluso_nf , " +
 "    seguro_naoincluso_nf = @seguro_naoincluso_nf , " +
 "    conferido = @conferido , " +
 "  valor_FCP = @valor_FCP, " +  
        "  valor_FCP_ST = @valor_FCP_ST, " +  
        "  base_FCP = @base_FCP, " +  
        "  base_FCP_ST = @base_FCP_ST," +  
        "  aliquota_FCP = @aliquota_FCP, " +  
        "  aliquota_FCP_ST = @aliquota_FCP_ST, " +  
        "  valor_icms_desonerado = @valor_icms_desonerado, " +  
        "  mva = @mva, " +
        "  margem_lucro1 = @margem_lucro1," +
    "    aliquota_icms_estornado = @aliquota_icms_estornado, " +  
        "  valor_icms_estornado = @valor_icms_estornado, " +  
        "  base_icms_mva = @base_icms_mva , " +  
        " tipo_credito_pis_cofins = @tipo_credito_pis_cofins " +  
        "  WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    // As in the insert, parameters bind by name, so their order here is free.
                    // @nf_entrada_itens_id near the end is the only value the WHERE clause uses.
                    cmd.Parameters.Add("@aliquota_icms_estornado", SqlDbType.Decimal).Value = model.aliquota_icms_estornado;
                    cmd.Parameters.Add("@valor_icms_estornado", SqlDbType.Decimal).Value = model.valor_icms_estornado;
                    cmd.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.margem_lucro1;
                    cmd.Parameters.Add("@base_icms_mva", SqlDbType.Decimal).Value = model.base_icms_MVA;
                    cmd.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.MVA;
                    cmd.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmd.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmd.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmd.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;

                    cmd.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmd.Parameters.Add("@valor_frete_nao_incluso", SqlDbType.Decimal).Value = model.valor_frete_nao_incluso;
                    cmd.Parameters.Add("@valor_despesa_nao_incluso", SqlDbType.Decimal).Value = model.valor_despesas_nao_incluso;
                    cmd.Parameters.Add("@valor_seguro_nao_incluso", SqlDbType.Decimal).Value = model.valor_seguro_nao_incluso;

                    cmd.Parameters.Add("@valor_icms_desonerado", SqlDbType.Decimal).Value = model.valor_icms_desonerado;
                    cmd.Parameters.Add("@valor_FCP", SqlDbType.Decimal).Value = model.valor_FCP;
                    cmd.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    cmd.Parameters.Add("@base_FCP", SqlDbType.Decimal).Value = model.base_FCP;
                    cmd.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    
                    cmd.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    cmd.Parameters.Add("@aliquota_FCP_ST", SqlDbType.Decimal).Value = model.aliquota_FCP_ST;
                    cmd.Parameters.Add("@quantidade_unitaria", SqlDbType.Decimal).Value = model.quantidade_unitaria;
                    cmd.Parameters.Add("@conferido", SqlDbType.NVarChar).Value = model.conferido;
                    cmd.Parameters.Add("@natureza_base_calculo_pis_cofins", SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    cmd.Parameters.Add("@tipo_credito_pis_cofins", SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    cmd.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.margem_lucro2;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = model.ref_fornecedor;
                    cmd.Parameters.Add("@unidademedida_id", SqlDbType.Int).Value = model.unidademedida_id;
                    // quantidade_anterior and consolida_estoque are written only by this method. A
                    // model built from scratch, rather than loaded through LocalizarRegistro,
                    // overwrites the stored consolida_estoque flag with whatever it holds. A null
                    // value fails the statement, like any null string.
                    cmd.Parameters.Add("@quantidade_anterior", SqlDbType.Decimal).Value = model.quantidade_anterior;
                    cmd.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = model.consolida_estoque;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@quantidade_embalagem", SqlDbType.Decimal).Value = model.quantidade_embalagem;
                    cmd.Parameters.Add("@preco_custo_fornecedor", SqlDbType.Decimal).Value = model.preco_custo_fornecedor;
                    cmd.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    cmd.Parameters.Add("@preco_custo_descontado", SqlDbType.Decimal).Value = model.preco_custo_descontado;
                    cmd.Parameters.Add("@preco_custo_liquido", SqlDbType.Decimal).Value = model.preco_custo_liquido;
                    cmd.Parameters.Add("@preco_custo_final", SqlDbType.Decimal).Value = model.preco_custo_final;
                    cmd.Parameters.Add("@preco_venda_atual", SqlDbType.Decimal).Value = model.preco_venda_atual;
                    cmd.Parameters.Add("@preco_venda_sugerido", SqlDbType.Decimal).Value = model.preco_venda_sugerido;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_lucro", SqlDbType.Decimal).Value = model.margem_lucro;
                    cmd.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.markup;
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmd.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    // Unlike the insert, PIS and COFINS go in unrounded here. The ROUND in the
                    // command text cuts them to two decimals on the server.
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    cmd.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.valor_inss;
                    cmd.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    cmd.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.valor_despesa_financeira;
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_pauta_fiscal", SqlDbType.Decimal).Value = model.valor_pauta_fiscal;
                    cmd.Parameters.Add("@valor_antecipacao_parcial", SqlDbType.Decimal).Value = model.valor_antecipacao_parcial;
                    cmd.Parameters.Add("@valor_simples_nacional", SqlDbType.Decimal).Value = model.valor_simples_nacional;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@percentual_ipi", SqlDbType.Decimal).Value = model.percentual_ipi;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.percentual_seguro;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@percentual_inss", SqlDbType.Decimal).Value = model.percentual_inss;
                    cmd.Parameters.Add("@percentual_antecipacao_parcial", SqlDbType.Decimal).Value = model.percentual_antecipacao_parcial;
                    cmd.Parameters.Add("@percentual_despesa_financeira", SqlDbType.Decimal).Value = model.percentual_despesa_financeira;
                    cmd.Parameters.Add("@aliquota_icms_credito", SqlDbType.Decimal).Value = model.aliquota_icms_credito;
                    cmd.Parameters.Add("@aliquota_icms_debito", SqlDbType.Decimal).Value = model.aliquota_icms_debito;
                    cmd.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.aliquota_icms_st_credito;
                    cmd.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.aliquota_icms_st_debito;
                    cmd.Parameters.Add("@aliquota_iss", SqlDbType.Decimal).Value = model.aliquota_iss;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@aliquota_simples_nacional", SqlDbType.Decimal).Value = model.aliquota_simples_nacional;
                    cmd.Parameters.Add("@base_calc_simples_nacional", SqlDbType.Decimal).Value = model.base_calc_simples_nacional;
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
                    cmd.Parameters.Add("@marcacao_preco", SqlDbType.NVarChar).Value = model.marcacao_preco;
                    // Same null handling as in the insert: a missing date becomes DBNull, so the
                    // column is cleared rather than left as it was.
                    if (model.data_validade.HasValue)
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                   // Key of the row to update. The other items of the same entry are not touched.
                   cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    // The affected row count is ignored. An id with no matching row, such as 0 on
                    // a model that was never inserted, changes nothing and raises no error.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para atualizar registros na tabela de NfEntradaItens
        /// </summary>
        /// <param name="Model">Objeto da classe NfEntradaItens</param>
        /// <returns>void</returns>
        public void AtualizaMarcacao(NfEntradaItens model ,SqlTransaction Tran)
        {
            // Sets marcacao_preco to 'S' for one item, using only model.nf_entrada_itens_id; every
            // other field of the model is ignored. Calling it again on the same item gives the
            // same stored value.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =  " UPDATE nf_entrada_itens " +
 " SET  marcacao_preco =  'S'     WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    // Same transaction rule as the other writers: pass the open transaction, or
                    // null only when none is active on the connection.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para atualizar registros na tabela de NfEntradaItens
        /// </summary>
        /// <param name="Model">Objeto da classe NfEntradaItens</param>
        /// <returns>void</returns>
        public void AtualizaConsolidadaEstoque(NfEntradaItens model, SqlTransaction Tran)
        {
            // Sets consolida_estoque to 'S' for one item, reading only the id from the model.
            // After this the item no longer appears in ItensNaoConsolidado, which selects 'N', and
            // ListarNotas can return it, since it selects 'S'.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =  " UPDATE nf_entrada_itens " +
 " SET  consolida_estoque  =  'S'     WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one item by id and reports whether a row was removed. The result is true when
        /// ExecuteNonQuery counts at least one affected row, and false when the id did not exist.
        /// </summary>
        public bool ExcluirRegistro(NfEntradaItens model, SqlTransaction tran)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_entrada_itens " +
                    " WHERE nf_entrada_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    // A count of zero, for example an id already deleted in an earlier call,
                    // leaves retorno false instead of throwing.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Fetches one item by id through sSqlPadrao and returns a fully mapped NfEntradaItens, or
        /// null when no row matches. Keys is a params array, and only Keys[0] is used. Calling it
        /// with no arguments throws IndexOutOfRangeException before the query is sent.
        /// </summary>
        public NfEntradaItens LocalizarRegistro(params object[] Keys)
        {
            NfEntradaItens retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The WHERE clause is appended to the shared SELECT, so the header's
                    // data_entrada and the product's ean_principal come back in the same row.
                    cmd.CommandText = sSqlPadrao + 
                    " WHERE nf_entrada_itens_id=@Id";
                    // Keys[0] arrives as object, and SqlClient converts it to Int when the command
                    // executes. A non-numeric key therefore fails at ExecuteReader, not at this
                    // assignment.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    // The command carries no transaction, so SqlClient rejects it while a
                    // transaction is open on the connection. Call it outside one.
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // HasRows followed by a single Read maps only the first returned row. With
                        // the id filter, that is the only row.
                        if (dr.HasRows)
                        {
                            retorno = new NfEntradaItens();
                            dr.Read();
                            // Columns read without an IsDBNull check throw SqlNullValueException
                            // if the stored value is NULL. These are the ids, ref_fornecedor,
                            // quantidade, cfop, cst, cst_pis_cofins, tipo_pis_cofins_id,
                            // cod_natureza_receita, local_estoque_id, marcacao_preco, lote and
                            // consolida_estoque.
                            retorno.nf_entrada_itens_id =  dr.GetInt32(0);
                            retorno.nf_entrada_id =  dr.GetInt32(1);
                            retorno.produto_id =  dr.GetInt32(2);
                            retorno.ref_fornecedor =  dr.GetString(3);
                            retorno.unidademedida_id =  dr.GetInt32(4);
                            retorno.quantidade =  dr.GetDecimal(5);
                            // Nullable numeric columns map NULL to 0, so a 0 in the model does not
                            // tell a stored zero from a missing value.
                            retorno.quantidade_embalagem =  (!dr.IsDBNull(6)) ? dr.GetDecimal(6) : 0;
                            retorno.preco_custo_fornecedor =  (!dr.IsDBNull(7)) ? dr.GetDecimal(7) : 0;
                            retorno.preco_custo_descontado =  (!dr.IsDBNull(8)) ? dr.GetDecimal(8) : 0;
                            retorno.preco_custo_liquido =  (!dr.IsDBNull(9)) ? dr.GetDecimal(9) : 0;
                            retorno.preco_custo_final =  (!dr.IsDBNull(10)) ? dr.GetDecimal(10) : 0;
                            retorno.preco_venda_atual =  (!dr.IsDBNull(11)) ? dr.GetDecimal(11) : 0;
                            retorno.preco_venda_sugerido =  (!dr.IsDBNull(12)) ? dr.GetDecimal(12) : 0;
                            retorno.margem_padrao =  (!dr.IsDBNull(13)) ? dr.GetDecimal(13) : 0;
                            retorno.margem_lucro =  (!dr.IsDBNull(14)) ? dr.GetDecimal(14) : 0;
                            retorno.markup =  (!dr.IsDBNull(15)) ? dr.GetDecimal(15) : 0;
                            retorno.valor_frete =  (!dr.IsDBNull(16)) ? dr.GetDecimal(16) : 0;
                            retorno.valor_ipi =  (!dr.IsDBNull(17)) ? dr.GetDecimal(17) : 0;
                            retorno.valor_despesas =  (!dr.IsDBNull(18)) ? dr.GetDecimal(18) : 0;
                            retorno.valor_seguro =  (!dr.IsDBNull(19)) ? dr.GetDecimal(19) : 0;
                            retorno.valor_desconto =  (!dr.IsDBNull(20)) ? dr.GetDecimal(20) : 0;
                            retorno.valor_icms =  (!dr.IsDBNull(21)) ? dr.GetDecimal(21) : 0;
                            retorno.valor_iss =  (!dr.IsDBNull(22)) ? dr.GetDecimal(22) : 0;
                            retorno.valor_pis =  (!dr.IsDBNull(23)) ? dr.GetDecimal(23) : 0;
                            retorno.valor_cofins =  (!dr.IsDBNull(24)) ? dr.GetDecimal(24) : 0;
                            retorno.valor_inss =  (!dr.IsDBNull(25)) ? dr.GetDecimal(25) : 0;
                            retorno.valor_bonificacao =  (!dr.IsDBNull(26)) ? dr.GetDecimal(26) : 0;
                            retorno.valor_despesa_financeira =  (!dr.IsDBNull(27)) ? dr.GetDecimal(27) : 0;
                            retorno.valor_icms_st =  (!dr.IsDBNull(28)) ? dr.GetDecimal(28) : 0;
                            retorno.valor_pauta_fiscal =  (!dr.IsDBNull(29)) ? dr.GetDecimal(29) : 0;
                            retorno.valor_antecipacao_parcial =  (!dr.IsDBNull(30)) ? dr.GetDecimal(30) : 0;
                            retorno.valor_simples_nacional =  (!dr.IsDBNull(31)) ? dr.GetDecimal(31) : 0;
                            retorno.percentual_frete =  (!dr.IsDBNull(32)) ? dr.GetDecimal(32) : 0;
                            retorno.percentual_ipi =  (!dr.IsDBNull(33)) ? dr.GetDecimal(33) : 0;
                            retorno.percentual_despesas =  (!dr.IsDBNull(34)) ? dr.GetDecimal(34) : 0;
                            retorno.percentual_seguro =  (!dr.IsDBNull(35)) ? dr.GetDecimal(35) : 0;
                            retorno.percentual_desconto =  (!dr.IsDBNull(36)) ? dr.GetDecimal(36) : 0;
                            retorno.percentual_mva =  (!dr.IsDBNull(37)) ? dr.GetDecimal(37) : 0;
                            retorno.percentual_inss =  (!dr.IsDBNull(38)) ? dr.GetDecimal(38) : 0;
                            retorno.percentual_antecipacao_parcial =  (!dr.IsDBNull(39)) ? dr.GetDecimal(39) : 0;
                            retorno.percentual_despesa_financeira =  (!dr.IsDBNull(40)) ? dr.GetDecimal(40) : 0;
                            retorno.aliquota_icms_credito =  (!dr.IsDBNull(41)) ? dr.GetDecimal(41) : 0;
                            retorno.aliquota_icms_debito =  (!dr.IsDBNull(42)) ? dr.GetDecimal(42) : 0;
                            retorno.aliquota_icms_st_credito =  (!dr.IsDBNull(43)) ? dr.GetDecimal(43) : 0;
                            retorno.aliquota_icms_st_debito =  (!dr.IsDBNull(44)) ? dr.GetDecimal(44) : 0;
                            retorno.aliquota_iss =  (!dr.IsDBNull(45)) ? dr.GetDecimal(45) : 0;
                            retorno.aliquota_pis =  (!dr.IsDBNull(46)) ? dr.GetDecimal(46) : 0;
                            retorno.aliquota_cofins =  (!dr.IsDBNull(47)) ? dr.GetDecimal(47) : 0;
                            retorno.aliquota_simples_nacional = (!dr.IsDBNull(48)) ? dr.GetDecimal(48) : 0;
                            retorno.base_calc_simples_nacional =  (!dr.IsDBNull(49)) ? dr.GetDecimal(49) : 0;
                            retorno.base_calc_icms =  (!dr.IsDBNull(50)) ? dr.GetDecimal(50) : 0;
                            retorno.base_calc_icms_st =  (!dr.IsDBNull(51)) ? dr.GetDecimal(51) : 0;
                            retorno.base_pis =  (!dr.IsDBNull(52)) ? dr.GetDecimal(52) : 0;
                            retorno.base_cofins =  (!dr.IsDBNull(53)) ? dr.GetDecimal(53) : 0;
                            retorno.cfop =  dr.GetString(54);
                            retorno.cst = dr.GetString(55);
                            retorno.cst_pis_cofins =  dr.GetString(56);
                            retorno.tipo_pis_cofins_id =  dr.GetInt32(57);
                            retorno.cod_natureza_receita =  dr.GetString(58);
                            retorno.reducao_base_caulculo =  (!dr.IsDBNull(59)) ? dr.GetDecimal(59) : 0;
                            retorno.local_estoque_id =  dr.GetInt32(60);
                            retorno.marcacao_preco =  dr.GetString(61);
                            // The nested assignments inside the conditional all write the same
                            // value. The net effect is null for a NULL column and the stored date
                            // otherwise.
                            retorno.data_validade =  (dr.IsDBNull(62)) ? retorno.data_validade = null : retorno.data_validade = dr.GetDateTime(62);
                            retorno.lote =  dr.GetString(63);
                            retorno.consolida_estoque =  dr.GetString(64);
                            retorno.quantidade_anterior = (!dr.IsDBNull(65)) ? dr.GetDecimal(65) : 0;
                            retorno.valor_total = (!dr.IsDBNull(66)) ? dr.GetDecimal(66) : 0;
                            retorno.margem_lucro2 = (!dr.IsDBNull(67)) ? dr.GetDecimal(67) : 0;
                            // The PIS/COFINS text fields fall back to an empty string when NULL,
                            // so callers can compare them without a null check.
                            retorno.natureza_base_calculo_pis_cofins = (!dr.IsDBNull(68)) ? dr.GetString(68) : "";
                            retorno.tipo_credito_pis_cofins =  (!dr.IsDBNull(69)) ? dr.GetString(69) : "";
                            retorno.quantidade_unitaria = (!dr.IsDBNull(70)) ? dr.GetDecimal(70) : 0;
                            // From here, ordinals 72 to 88 follow the FCP, non-included and MVA
                            // columns in sqlSqlPadrao order. A column added earlier in that SELECT
                            // shifts every one of these positions.
                            retorno.base_FCP = (!dr.IsDBNull(72)) ? dr.GetDecimal(72) : 0;
                             retorno.base_FCP_ST = (!dr.IsDBNull(73)) ? dr.GetDecimal(73) : 0;
                              retorno.valor_FCP = (!dr.IsDBNull(74)) ? dr.GetDecimal(74) : 0;
                              retorno.valor_FCP_ST = (!dr.IsDBNull(75)) ? dr.GetDecimal(75) : 0;
                              retorno.aliquota_FCP = (!dr.IsDBNull(76)) ? dr.GetDecimal(76) : 0;
                              retorno.aliquota_FCP_ST = (!dr.IsDBNull(77)) ? dr.GetDecimal(77) : 0;
                              retorno.valor_icms_desonerado = (!dr.IsDBNull(78)) ? dr.GetDecimal(78) : 0;
                              retorno.valor_frete_nao_incluso = (!dr.IsDBNull(79)) ? dr.GetDecimal(79) : 0;
                              retorno.valor_seguro_nao_incluso = (!dr.IsDBNull(80)) ? dr.GetDecimal(80) : 0;
                             retorno.valor_despesas_nao_incluso = (!dr.IsDBNull(81)) ? dr.GetDecimal(81) : 0;
                              retorno.valor_icms_st_nao_incluso = (!dr.IsDBNull(82)) ? dr.GetDecimal(82) : 0;
                              // The four non-included flags default to 'N' when NULL, unlike the
                              // other text columns, which default to an empty string.
                              retorno.substituicao_tributacao_nao_incluso_nf = (!dr.IsDBNull(83)) ? dr.GetString(83) : "N";
                              retorno.despesa_naoincluso_nf = (!dr.IsDBNull(84)) ? dr.GetString(84) : "N";
                             retorno.frete_naoincluso_nf = (!dr.IsDBNull(85)) ? dr.GetString(85) : "N";
                             retorno.seguro_naoincluso_nf = (!dr.IsDBNull(86)) ? dr.GetString(86) : "N";
                             retorno.MVA = (!dr.IsDBNull(87)) ? dr.GetDecimal(87) : 0;
                             retorno.base_icms_MVA = (!dr.IsDBNull(88)) ? dr.GetDecimal(88) : 0;
                             // data_entrada comes from the joined header (NE), not from the item,
                             // so every item of one entry carries the same date.
                             retorno.data_entrada = (dr.IsDBNull(89)) ? retorno.data_entrada = null : retorno.data_entrada = dr.GetDateTime(89);
                             // ean_principal is read from the joined produto row; a product
                             // without an EAN gives an empty string.
                             retorno.ean_principal = (!dr.IsDBNull(90)) ? dr.GetString(90) : "";
                             retorno.margem_lucro1 = (!dr.IsDBNull(91)) ? dr.GetDecimal(91) : 0;
                             retorno.aliquota_icms_estornado = (!dr.IsDBNull(92)) ? dr.GetDecimal(92) : 0;
                             retorno.valor_icms_estornado = (!dr.IsDBNull(93)) ? dr.GetDecimal(93) : 0;
                        } 
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;            
            }
            return retorno;
        }

        /// <summary>
        /// Like LocalizarRegistro, but the item must also belong to the given entry, so an item id
        /// from another entry returns null. This mapper stops at ordinal 89 (data_entrada).
        /// ean_principal, margem_lucro1, aliquota_icms_estornado and valor_icms_estornado keep the
        /// values a new NfEntradaItens starts with.
        /// </summary>
        public NfEntradaItens LocalizarRegistroProduto(int nf_entrada_itens_id , int nf_entrada_id)
        {
            NfEntradaItens retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + 
                    " WHERE NE.nf_entrada_id=@nf_entrada_id and nf_entrada_itens_id=@nf_entrada_itens_id";
                    // Both parameters bind by name, so adding @nf_entrada_itens_id before
                    // @nf_entrada_id does not clash with their order in the WHERE text.
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = nf_entrada_itens_id;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = nf_entrada_id;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // When the pair does not match, HasRows is false, retorno stays null, and
                        // the method returns null without an exception.
                        if (dr.HasRows)
                        {
                            retorno = new NfEntradaItens();
                            dr.Read();
                            retorno.nf_entrada_itens_id =  dr.GetInt32(0);
                            retorno.nf_entrada_id =  dr.GetInt32(1);
                            retorno.produto_id =  dr.GetInt32(2);
                            retorno.ref_fornecedor =  dr.GetString(3);
                            retorno.unidademedida_id =  dr.GetInt32(4);
                            retorno.quantidade =  dr.GetDecimal(5);
                            retorno.quantidade_embalagem =  (!dr.IsDBNull(6)) ? dr.GetDecimal(6) : 0;
                            retorno.preco_custo_fornecedor =  (!dr.IsDBNull(7)) ? dr.GetDecimal(7) : 0;
                            retorno.preco_custo_descontado =  (!dr.IsDBNull(8)) ? dr.GetDecimal(8) : 0;
                            retorno.preco_custo_liquido =  (!dr.IsDBNull(9)) ? dr.GetDecimal(9) : 0;
                            retorno.preco_custo_final =  (!dr.IsDBNull(10)) ? dr.GetDecimal(10) : 0;
                            retorno.preco_venda_atual =  (!dr.IsDBNull(11)) ? dr.GetDecimal(11) : 0;
                            retorno.preco_venda_sugerido =  (!dr.IsDBNull(12)) ? dr.GetDecimal(12) : 0;
                            retorno.margem_padrao =  (!dr.IsDBNull(13)) ? dr.GetDecimal(13) : 0;
                            retorno.margem_lucro =  (!dr.IsDBNull(14)) ? dr.GetDecimal(14) : 0;
                            retorno.markup =  (!dr.IsDBNull(15)) ? dr.GetDecimal(15) : 0;
                            retorno.valor_frete =  (!dr.IsDBNull(16)) ? dr.GetDecimal(16) : 0;
                            retorno.valor_ipi =  (!dr.IsDBNull(17)) ? dr.GetDecimal(17) : 0;
                            retorno.valor_despesas =  (!dr.IsDBNull(18)) ? dr.GetDecimal(18) : 0;
                            retorno.valor_seguro =  (!dr.IsDBNull(19)) ? dr.GetDecimal(19) : 0;
                            retorno.valor_desconto =  (!dr.IsDBNull(20)) ? dr.GetDecimal(20) : 0;
                            retorno.valor_icms =  (!dr.IsDBNull(21)) ? dr.GetDecimal(21) : 0;
                            retorno.valor_iss =  (!dr.IsDBNull(22)) ? dr.GetDecimal(22) : 0;
                            retorno.valor_pis =  (!dr.IsDBNull(23)) ? dr.GetDecimal(23) : 0;
                            retorno.valor_cofins =  (!dr.IsDBNull(24)) ? dr.GetDecimal(24) : 0;
                            retorno.valor_inss =  (!dr.IsDBNull(25)) ? dr.GetDecimal(25) : 0;
                            retorno.valor_bonificacao =  (!dr.IsDBNull(26)) ? dr.GetDecimal(26) : 0;
                            retorno.valor_despesa_financeira =  (!dr.IsDBNull(27)) ? dr.GetDecimal(27) : 0;
                            retorno.valor_icms_st =  (!dr.IsDBNull(28)) ? dr.GetDecimal(28) : 0;
                            retorno.valor_pauta_fiscal =  (!dr.IsDBNull(29)) ? dr.GetDecimal(29) : 0;
                            retorno.valor_antecipacao_parcial =  (!dr.IsDBNull(30)) ? dr.GetDecimal(30) : 0;
                            retorno.valor_simples_nacional =  (!dr.IsDBNull(31)) ? dr.GetDecimal(31) : 0;
                            retorno.percentual_frete =  (!dr.IsDBNull(32)) ? dr.GetDecimal(32) : 0;
                            retorno.percentual_ipi =  (!dr.IsDBNull(33)) ? dr.GetDecimal(33) : 0;
                            retorno.percentual_despesas =  (!dr.IsDBNull(34)) ? dr.GetDecimal(34) : 0;
                            retorno.percentual_seguro =  (!dr.IsDBNull(35)) ? dr.GetDecimal(35) : 0;
                            retorno.percentual_desconto =  (!dr.IsDBNull(36)) ? dr.GetDecimal(36) : 0;
                            retorno.percentual_mva =  (!dr.IsDBNull(37)) ? dr.GetDecimal(37) : 0;
                            retorno.percentual_inss =  (!dr.IsDBNull(38)) ? dr.GetDecimal(38) : 0;
                            retorno.percentual_antecipacao_parcial =  (!dr.IsDBNull(39)) ? dr.GetDecimal(39) : 0;
                            retorno.percentual_despesa_financeira =  (!dr.IsDBNull(40)) ? dr.GetDecimal(40) : 0;
                            retorno.aliquota_icms_credito =  (!dr.IsDBNull(41)) ? dr.GetDecimal(41) : 0;
                            retorno.aliquota_icms_debito =  (!dr.IsDBNull(42)) ? dr.GetDecimal(42) : 0;
                            retorno.aliquota_icms_st_credito =  (!dr.IsDBNull(43)) ? dr.GetDecimal(43) : 0;
                            retorno.aliquota_icms_st_debito =  (!dr.IsDBNull(44)) ? dr.GetDecimal(44) : 0;
                            retorno.aliquota_iss =  (!dr.IsDBNull(45)) ? dr.GetDecimal(45) : 0;
                            retorno.aliquota_pis =  (!dr.IsDBNull(46)) ? dr.GetDecimal(46) : 0;
                            retorno.aliquota_cofins =  (!dr.IsDBNull(47)) ? dr.GetDecimal(47) : 0;
                            retorno.aliquota_simples_nacional = (!dr.IsDBNull(48)) ? dr.GetDecimal(48) : 0;
                            retorno.base_calc_simples_nacional =  (!dr.IsDBNull(49)) ? dr.GetDecimal(49) : 0;
                            retorno.base_calc_icms =  (!dr.IsDBNull(50)) ? dr.GetDecimal(50) : 0;
                            retorno.base_calc_icms_st =  (!dr.IsDBNull(51)) ? dr.GetDecimal(51) : 0;
                            retorno.base_pis =  (!dr.IsDBNull(52)) ? dr.GetDecimal(52) : 0;
                            retorno.base_cofins =  (!dr.IsDBNull(53)) ? dr.GetDecimal(53) : 0;
                            retorno.cfop =  dr.GetString(54);
                            retorno.cst = dr.GetString(55);
                            retorno.cst_pis_cofins =  dr.GetString(56);
                            retorno.tipo_pis_cofins_id =  dr.GetInt32(57);
                            retorno.cod_natureza_receita =  dr.GetString(58);
                            retorno.reducao_base_caulculo =  (!dr.IsDBNull(59)) ? dr.GetDecimal(59) : 0;
                            retorno.local_estoque_id =  dr.GetInt32(60);
                            retorno.marcacao_preco =  dr.GetString(61);
                            // The same nested-assignment pattern as in LocalizarRegistro: null for
                            // a NULL column, otherwise the stored date.
                            retorno.data_validade =  (dr.IsDBNull(62)) ? retorno.data_validade = null : retorno.data_validade = dr.GetDateTime(62);
                            retorno.lote =  dr.GetString(63);
                            retorno.consolida_estoque =  dr.GetString(64);
                            retorno.quantidade_anterior = (!dr.IsDBNull(65)) ? dr.GetDecimal(65) : 0;
                            retorno.valor_total = (!dr.IsDBNull(66)) ? dr.GetDecimal(66) : 0;
                            retorno.margem_lucro2 = (!dr.IsDBNull(67)) ? dr.GetDecimal(67) : 0;
                            retorno.natureza_base_calculo_pis_cofins = (!dr.IsDBNull(68)) ? dr.GetString(68) : "";
                            retorno.tipo_credito_pis_cofins =  (!dr.IsDBNull(69)) ? dr.GetString(69) : "";
                            retorno.quantidade_unitaria = (!dr.IsDBNull(70)) ? dr.GetDecimal(70) : 0;
                             retorno.base_FCP = (!dr.IsDBNull(72)) ? dr.GetDecimal(72) : 0;
                             retorno.base_FCP_ST = (!dr.IsDBNull(73)) ? dr.GetDecimal(73) : 0;
                              retorno.valor_FCP = (!dr.IsDBNull(74)) ? dr.GetDecimal(74) : 0;
                              retorno.valor_FCP_ST = (!dr.IsDBNull(75)) ? dr.GetDecimal(75) : 0;
                              retorno.aliquota_FCP = (!dr.IsDBNull(76)) ? dr.GetDecimal(76) : 0;
                              retorno.aliquota_FCP_ST = (!dr.IsDBNull(77)) ? dr.GetDecimal(77) : 0;
                              retorno.valor_icms_desonerado = (!dr.IsDBNull(78)) ? dr.GetDecimal(78) : 0;
                              retorno.valor_frete_nao_incluso = (!dr.IsDBNull(79)) ? dr.GetDecimal(79) : 0;
                              retorno.valor_seguro_nao_incluso = (!dr.IsDBNull(80)) ? dr.GetDecimal(80) : 0;
                             retorno.valor_despesas_nao_incluso = (!dr.IsDBNull(81)) ? dr.GetDecimal(81) : 0;
                              retorno.valor_icms_st_nao_incluso = (!dr.IsDBNull(82)) ? dr.GetDecimal(82) : 0;
                              retorno.substituicao_tributacao_nao_incluso_nf = (!dr.IsDBNull(83)) ? dr.GetString(83) : "N";
                              retorno.despesa_naoincluso_nf = (!dr.IsDBNull(84)) ? dr.GetString(84) : "N";
                             retorno.frete_naoincluso_nf = (!dr.IsDBNull(85)) ? dr.GetString(85) : "N";
                             retorno.seguro_naoincluso_nf = (!dr.IsDBNull(86)) ? dr.GetString(86) : "N";
                             retorno.MVA = (!dr.IsDBNull(87)) ? dr.GetDecimal(87) : 0;
                             retorno.base_icms_MVA = (!dr.IsDBNull(88)) ? dr.GetDecimal(88) : 0;
                             // The last column this mapper reads; ordinals 90 to 93 are returned
                             // by the query but not assigned here.
                             retorno.data_entrada = (dr.IsDBNull(89)) ? retorno.data_entrada = null : retorno.data_entrada = dr.GetDateTime(89);

                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds the product last recorded for a supplier's own reference code. Among items of
        /// entries with fornecedor_id = CodFornecedor and ref_fornecedor = Referencia, TOP 1 with
        /// ORDER BY nf_entrada_itens_id DESC picks the highest item id. Example: items 40 (product
        /// 7) and 55 (product 9) both carry reference 'AB1' for supplier 3, so product 9 is
        /// returned. Only produto_id is filled, and null means the reference was never recorded for
        /// that supplier.
        /// </summary>
        public NfEntradaItens LocalizarReferencia(int CodFornecedor, string Referencia)
        {
            string Sql = " SELECT TOP 1 NI.produto_id " +
                    " FROM nf_entrada NE	" +
                    "(NOLOCK) " +
                    " INNER JOIN nf_entrada_itens NI (NOLOCK) ON (NI.nf_entrada_id = NE.nf_entrada_id) " +
                    "  WHERE NE.fornecedor_id =  @fornecedor_id " +
                    " AND NI.ref_fornecedor = @ref_fornecedor " +
                    "  ORDER BY NI.nf_entrada_itens_id DESC ";
            NfEntradaItens retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = CodFornecedor;
                    // The equality test follows the column's collation, so case sensitivity and
                    // the SQL Server rule of ignoring trailing spaces in '=' comparisons are
                    // decided by the database, not here.
                    cmd.Parameters.Add("@ref_fornecedor", SqlDbType.NVarChar).Value = Referencia;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            retorno = new NfEntradaItens();
                            dr.Read();
                            // The returned model carries only produto_id; every other field keeps
                            // its default, including nf_entrada_itens_id.
                            retorno.produto_id = dr.GetInt32(0);  
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }
        /// <summary>
        /// Runs any complete SQL text the caller supplies and buffers the whole result into a new
        /// DataTable. No parameters and no transaction are attached, so the text must stand on its
        /// own, and it cannot run while a transaction is open on the connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    // Fill takes column names and types from the result set, so the DataTable
                    // schema depends entirely on the query passed in. It reads every row before
                    // returning, unlike the iterator methods.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception erro)
                {
                    throw erro;
                }
            }
        }

        /// <summary>
        /// Checks whether a product already appears among the items of one entry. It returns a
        /// model with only produto_id set when at least one item matches, and null otherwise. A
        /// non-null result therefore means that product and entry pair is already stored.
        /// </summary>
        public NfEntradaItens verificaDuplidade(int IdProduto, int IdNfEntrada)
        {
            // Only the first matching row is read. Two or more items of the same product in the
            // entry give the same non-null result as one.
            string Sql = "SELECT produto_id FROM nf_entrada_itens (NOLOCK) WHERE produto_id = @produto_id AND nf_entrada_id = @nf_entrada_id ";
            NfEntradaItens retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.NVarChar).Value = IdNfEntrada;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            retorno = new NfEntradaItens();
                            dr.Read();
                            retorno.produto_id = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Yields every item of one entry, mapped like LocalizarRegistro, including ean_principal,
        /// margem_lucro1 and the estornado ICMS values. As an iterator, it runs nothing until the
        /// caller starts enumerating. The command and reader then stay open until the loop ends or
        /// the enumerator is disposed, so the caller must finish or dispose it before issuing
        /// another command on the same connection, unless MARS is enabled.
        /// </summary>
        public IEnumerable<NfEntradaItens> TodosRegistros(int IdNfEntrada)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Filters on the header id NE.nf_entrada_id, which equals I.nf_entrada_id through
                // the join. There is no ORDER BY, so the items come back in no guaranteed order.
                cmd.CommandText = sSqlPadrao +
                " WHERE NE.nf_entrada_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    // Each Read produces a fresh object. Enumerating the result a second time runs
                    // the query again and yields new instances.
                    while (dataReader.Read())
                    {
                        // The cast to DateTime? on the null branches gives each conditional a
                        // single nullable type. Without it, null and DateTime have no common type
                        // in the expression.
                        yield return new NfEntradaItens()
                        {
                            nf_entrada_itens_id = dataReader.GetInt32(0) ,
                            nf_entrada_id = dataReader.GetInt32(1) ,
                            produto_id = dataReader.GetInt32(2) ,
                            ref_fornecedor = dataReader.GetString(3) ,
                            unidademedida_id = dataReader.GetInt32(4) ,
                            quantidade = dataReader.GetDecimal(5) ,
                            quantidade_embalagem =  (!dataReader.IsDBNull(6)) ? dataReader.GetDecimal(6) : 0 ,
                            preco_custo_fornecedor =  (!dataReader.IsDBNull(7)) ? dataReader.GetDecimal(7) : 0 ,
                            preco_custo_descontado =  (!dataReader.IsDBNull(8)) ? dataReader.GetDecimal(8) : 0 ,
                            preco_custo_liquido =  (!dataReader.IsDBNull(9)) ? dataReader.GetDecimal(9) : 0 ,
                            preco_custo_final =  (!dataReader.IsDBNull(10)) ? dataReader.GetDecimal(10) : 0 ,
                            preco_venda_atual =  (!dataReader.IsDBNull(11)) ? dataReader.GetDecimal(11) : 0 ,
                            preco_venda_sugerido =  (!dataReader.IsDBNull(12)) ? dataReader.GetDecimal(12) : 0 ,
                            margem_padrao =  (!dataReader.IsDBNull(13)) ? dataReader.GetDecimal(13) : 0 ,
                            margem_lucro =  (!dataReader.IsDBNull(14)) ? dataReader.GetDecimal(14) : 0 ,
                            markup =  (!dataReader.IsDBNull(15)) ? dataReader.GetDecimal(15) : 0 ,
                            valor_frete =  (!dataReader.IsDBNull(16)) ? dataReader.GetDecimal(16) : 0 ,
                            valor_ipi =  (!dataReader.IsDBNull(17)) ? dataReader.GetDecimal(17) : 0 ,
                            valor_despesas =  (!dataReader.IsDBNull(18)) ? dataReader.GetDecimal(18) : 0 ,
                            valor_seguro =  (!dataReader.IsDBNull(19)) ? dataReader.GetDecimal(19) : 0 ,
                            valor_desconto =  (!dataReader.IsDBNull(20)) ? dataReader.GetDecimal(20) : 0 ,
                            valor_icms =  (!dataReader.IsDBNull(21)) ? dataReader.GetDecimal(21) : 0 ,
                            valor_iss =  (!dataReader.IsDBNull(22)) ? dataReader.GetDecimal(22) : 0 ,
                            valor_pis =  (!dataReader.IsDBNull(23)) ? dataReader.GetDecimal(23) : 0 ,
                            valor_cofins =  (!dataReader.IsDBNull(24)) ? dataReader.GetDecimal(24) : 0 ,
                            valor_inss =  (!dataReader.IsDBNull(25)) ? dataReader.GetDecimal(25) : 0 ,
                            valor_bonificacao =  (!dataReader.IsDBNull(26)) ? dataReader.GetDecimal(26) : 0 ,
                            valor_despesa_financeira =  (!dataReader.IsDBNull(27)) ? dataReader.GetDecimal(27) : 0 ,
                            valor_icms_st =  (!dataReader.IsDBNull(28)) ? dataReader.GetDecimal(28) : 0 ,
                            valor_pauta_fiscal =  (!dataReader.IsDBNull(29)) ? dataReader.GetDecimal(29) : 0 ,
                            valor_antecipacao_parcial =  (!dataReader.IsDBNull(30)) ? dataReader.GetDecimal(30) : 0 ,
                            valor_simples_nacional =  (!dataReader.IsDBNull(31)) ? dataReader.GetDecimal(31) : 0 ,
                            percentual_frete =  (!dataReader.IsDBNull(32)) ? dataReader.GetDecimal(32) : 0 ,
                            percentual_ipi =  (!dataReader.IsDBNull(33)) ? dataReader.GetDecimal(33) : 0 ,
                            percentual_despesas =  (!dataReader.IsDBNull(34)) ? dataReader.GetDecimal(34) : 0 ,
                            percentual_seguro =  (!dataReader.IsDBNull(35)) ? dataReader.GetDecimal(35) : 0 ,
                            percentual_desconto =  (!dataReader.IsDBNull(36)) ? dataReader.GetDecimal(36) : 0 ,
                            percentual_mva =  (!dataReader.IsDBNull(37)) ? dataReader.GetDecimal(37) : 0 ,
                            percentual_inss =  (!dataReader.IsDBNull(38)) ? dataReader.GetDecimal(38) : 0 ,
                            percentual_antecipacao_parcial =  (!dataReader.IsDBNull(39)) ? dataReader.GetDecimal(39) : 0 ,
                            percentual_despesa_financeira =  (!dataReader.IsDBNull(40)) ? dataReader.GetDecimal(40) : 0 ,
                            aliquota_icms_credito =  (!dataReader.IsDBNull(41)) ? dataReader.GetDecimal(41) : 0 ,
                            aliquota_icms_debito =  (!dataReader.IsDBNull(42)) ? dataReader.GetDecimal(42) : 0 ,
                            aliquota_icms_st_credito =  (!dataReader.IsDBNull(43)) ? dataReader.GetDecimal(43) : 0 ,
                            aliquota_icms_st_debito =  (!dataReader.IsDBNull(44)) ? dataReader.GetDecimal(44) : 0 ,
                            aliquota_iss =  (!dataReader.IsDBNull(45)) ? dataReader.GetDecimal(45) : 0 ,
                            aliquota_pis =  (!dataReader.IsDBNull(46)) ? dataReader.GetDecimal(46) : 0 ,
                            aliquota_cofins =  (!dataReader.IsDBNull(47)) ? dataReader.GetDecimal(47) : 0 ,
                            aliquota_simples_nacional = (!dataReader.IsDBNull(48)) ? dataReader.GetDecimal(48) : 0 ,
                            base_calc_simples_nacional =  (!dataReader.IsDBNull(49)) ? dataReader.GetDecimal(49) : 0 ,
                            base_calc_icms =  (!dataReader.IsDBNull(50)) ? dataReader.GetDecimal(50) : 0 ,
                            base_calc_icms_st =  (!dataReader.IsDBNull(51)) ? dataReader.GetDecimal(51) : 0 ,
                            base_pis =  (!dataReader.IsDBNull(52)) ? dataReader.GetDecimal(52) : 0 ,
                            base_cofins =  (!dataReader.IsDBNull(53)) ? dataReader.GetDecimal(53) : 0 ,
                            cfop = dataReader.GetString(54) ,
                            cst = dataReader.GetString(55) ,
                            cst_pis_cofins = dataReader.GetString(56) ,
                            tipo_pis_cofins_id = dataReader.GetInt32(57) ,
                            cod_natureza_receita = dataReader.GetString(58) ,
                            reducao_base_caulculo =  (!dataReader.IsDBNull(59)) ? dataReader.GetDecimal(59) : 0 ,
                            local_estoque_id = dataReader.GetInt32(60) ,
                            marcacao_preco = dataReader.GetString(61) ,
                            data_validade =  (dataReader.IsDBNull(62)) ? (DateTime?)null : dataReader.GetDateTime(62) ,
                            lote = dataReader.GetString(63) ,
                            consolida_estoque = dataReader.GetString(64) ,
                            quantidade_anterior = (!dataReader.IsDBNull(65)) ? dataReader.GetDecimal(65) : 0 ,
                            valor_total = (!dataReader.IsDBNull(66)) ? dataReader.GetDecimal(66) : 0 ,
                            margem_lucro2 = (!dataReader.IsDBNull(67)) ? dataReader.GetDecimal(67) : 0,
                            natureza_base_calculo_pis_cofins = (!dataReader.IsDBNull(68)) ? dataReader.GetString(68) : "",
                            tipo_credito_pis_cofins =  (!dataReader.IsDBNull(69)) ? dataReader.GetString(69) : "",
                            quantidade_unitaria = (!dataReader.IsDBNull(70)) ? dataReader.GetDecimal(70) : 0,
                            base_FCP = (!dataReader.IsDBNull(72)) ? dataReader.GetDecimal(72) : 0 ,
                             base_FCP_ST = (!dataReader.IsDBNull(73)) ? dataReader.GetDecimal(73) : 0 ,
                              valor_FCP = (!dataReader.IsDBNull(74)) ? dataReader.GetDecimal(74) : 0 ,
                              valor_FCP_ST = (!dataReader.IsDBNull(75)) ? dataReader.GetDecimal(75) : 0 ,
                              aliquota_FCP = (!dataReader.IsDBNull(76)) ? dataReader.GetDecimal(76) : 0 ,
                              aliquota_FCP_ST = (!dataReader.IsDBNull(77)) ? dataReader.GetDecimal(77) : 0 ,
                              valor_icms_desonerado = (!dataReader.IsDBNull(78)) ? dataReader.GetDecimal(78) : 0 ,
                              valor_frete_nao_incluso = (!dataReader.IsDBNull(79)) ? dataReader.GetDecimal(79) : 0 ,
                              valor_seguro_nao_incluso = (!dataReader.IsDBNull(80)) ? dataReader.GetDecimal(80) : 0 ,
                             valor_despesas_nao_incluso = (!dataReader.IsDBNull(81)) ? dataReader.GetDecimal(81) : 0 ,
                              valor_icms_st_nao_incluso = (!dataReader.IsDBNull(82)) ? dataReader.GetDecimal(82) : 0 ,
                              substituicao_tributacao_nao_incluso_nf = (!dataReader.IsDBNull(83)) ? dataReader.GetString(83) : "N",
                              despesa_naoincluso_nf = (!dataReader.IsDBNull(84)) ? dataReader.GetString(84) : "N",
                             frete_naoincluso_nf = (!dataReader.IsDBNull(85)) ? dataReader.GetString(85) : "N",
                             seguro_naoincluso_nf = (!dataReader.IsDBNull(86)) ? dataReader.GetString(86) : "N",
                             MVA = (!dataReader.IsDBNull(87)) ? dataReader.GetDecimal(87) : 0,
                             base_icms_MVA = (!dataReader.IsDBNull(88)) ? dataReader.GetDecimal(88) : 0,
                             data_entrada =  (dataReader.IsDBNull(89)) ? (DateTime?)null : dataReader.GetDateTime(89),
                             ean_principal = (!dataReader.IsDBNull(90)) ? dataReader.GetString(90) : "",
                             margem_lucro1 = (!dataReader.IsDBNull(91)) ? dataReader.GetDecimal(91) : 0,
                             aliquota_icms_estornado = (!dataReader.IsDBNull(92)) ? dataReader.GetDecimal(92) : 0,
                            valor_icms_estornado = (!dataReader.IsDBNull(93)) ? dataReader.GetDecimal(93) : 0,
                        };
                    }
                }
            }
        }

        // Notas não consolidadas, para criar marcação
        public IEnumerable<NfEntradaItens> ItensNaoConsolidado(int IdNfEntrada)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSqlPadrao +
                " WHERE " +
                " consolida_estoque = 'N' and " +
                " NE.nf_entrada_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;
                // No transaction is attached to this command. Enumerating it while the caller
                // holds a transaction on the connection is rejected by SqlClient.
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new NfEntradaItens()
                        {
                            nf_entrada_itens_id = dataReader.GetInt32(0),
                            nf_entrada_id = dataReader.GetInt32(1),
                            produto_id = dataReader.GetInt32(2),
                            ref_fornecedor = dataReader.GetString(3),
                            unidademedida_id = dataReader.GetInt32(4),
                            quantidade = dataReader.GetDecimal(5),
                            quantidade_embalagem =  (!dataReader.IsDBNull(6)) ? dataReader.GetDecimal(6) : 0,
                            preco_custo_fornecedor =  (!dataReader.IsDBNull(7)) ? dataReader.GetDecimal(7) : 0,
                            preco_custo_descontado =  (!dataReader.IsDBNull(8)) ? dataReader.GetDecimal(8) : 0,
                            preco_custo_liquido =  (!dataReader.IsDBNull(9)) ? dataReader.GetDecimal(9) : 0,
                            preco_custo_final =  (!dataReader.IsDBNull(10)) ? dataReader.GetDecimal(10) : 0,
                            preco_venda_atual =  (!dataReader.IsDBNull(11)) ? dataReader.GetDecimal(11) : 0,
                            preco_venda_sugerido =  (!dataReader.IsDBNull(12)) ? dataReader.GetDecimal(12) : 0,
                            margem_padrao =  (!dataReader.IsDBNull(13)) ? dataReader.GetDecimal(13) : 0,
                            margem_lucro =  (!dataReader.IsDBNull(14)) ? dataReader.GetDecimal(14) : 0,
                            markup =  (!dataReader.IsDBNull(15)) ? dataReader.GetDecimal(15) : 0,
                            valor_frete =  (!dataReader.IsDBNull(16)) ? dataReader.GetDecimal(16) : 0,
                            valor_ipi =  (!dataReader.IsDBNull(17)) ? dataReader.GetDecimal(17) : 0,
                            valor_despesas =  (!dataReader.IsDBNull(18)) ? dataReader.GetDecimal(18) : 0,
                            valor_seguro =  (!dataReader.IsDBNull(19)) ? dataReader.GetDecimal(19) : 0,
                            valor_desconto =  (!dataReader.IsDBNull(20)) ? dataReader.GetDecimal(20) : 0,
                            valor_icms =  (!dataReader.IsDBNull(21)) ? dataReader.GetDecimal(21) : 0,
                            valor_iss =  (!dataReader.IsDBNull(22)) ? dataReader.GetDecimal(22) : 0,
                            valor_pis =  (!dataReader.IsDBNull(23)) ? dataReader.GetDecimal(23) : 0,
                            valor_cofins =  (!dataReader.IsDBNull(24)) ? dataReader.GetDecimal(24) : 0,
                            valor_inss =  (!dataReader.IsDBNull(25)) ? dataReader.GetDecimal(25) : 0,
                            valor_bonificacao =  (!dataReader.IsDBNull(26)) ? dataReader.GetDecimal(26) : 0,
                            valor_despesa_financeira =  (!dataReader.IsDBNull(27)) ? dataReader.GetDecimal(27) : 0,
                            valor_icms_st =  (!dataReader.IsDBNull(28)) ? dataReader.GetDecimal(28) : 0,
                            valor_pauta_fiscal =  (!dataReader.IsDBNull(29)) ? dataReader.GetDecimal(29) : 0,
                            valor_antecipacao_parcial =  (!dataReader.IsDBNull(30)) ? dataReader.GetDecimal(30) : 0,
                            valor_simples_nacional =  (!dataReader.IsDBNull(31)) ? dataReader.GetDecimal(31) : 0,
                            percentual_frete =  (!dataReader.IsDBNull(32)) ? dataReader.GetDecimal(32) : 0,
                            percentual_ipi =  (!dataReader.IsDBNull(33)) ? dataReader.GetDecimal(33) : 0,
                            percentual_despesas =  (!dataReader.IsDBNull(34)) ? dataReader.GetDecimal(34) : 0,
                            percentual_seguro =  (!dataReader.IsDBNull(35)) ? dataReader.GetDecimal(35) : 0,
                            percentual_desconto =  (!dataReader.IsDBNull(36)) ? dataReader.GetDecimal(36) : 0,
                            percentual_mva =  (!dataReader.IsDBNull(37)) ? dataReader.GetDecimal(37) : 0,
                            percentual_inss =  (!dataReader.IsDBNull(38)) ? dataReader.GetDecimal(38) : 0,
                            percentual_antecipacao_parcial =  (!dataReader.IsDBNull(39)) ? dataReader.GetDecimal(39) : 0,
                            percentual_despesa_financeira =  (!dataReader.IsDBNull(40)) ? dataReader.GetDecimal(40) : 0,
                            aliquota_icms_credito =  (!dataReader.IsDBNull(41)) ? dataReader.GetDecimal(41) : 0,
                            aliquota_icms_debito =  (!dataReader.IsDBNull(42)) ? dataReader.GetDecimal(42) : 0,
                            aliquota_icms_st_credito =  (!dataReader.IsDBNull(43)) ? dataReader.GetDecimal(43) : 0,
                            aliquota_icms_st_debito =  (!dataReader.IsDBNull(44)) ? dataReader.GetDecimal(44) : 0,
                            aliquota_iss =  (!dataReader.IsDBNull(45)) ? dataReader.GetDecimal(45) : 0,
                            aliquota_pis =  (!dataReader.IsDBNull(46)) ? dataReader.GetDecimal(46) : 0,
                            aliquota_cofins =  (!dataReader.IsDBNull(47)) ? dataReader.GetDecimal(47) : 0,
                            aliquota_simples_nacional = (!dataReader.IsDBNull(48)) ? dataReader.GetDecimal(48) : 0,
                            base_calc_simples_nacional =  (!dataReader.IsDBNull(49)) ? dataReader.GetDecimal(49) : 0,
                            base_calc_icms =  (!dataReader.IsDBNull(50)) ? dataReader.GetDecimal(50) : 0,
                            base_calc_icms_st =  (!dataReader.IsDBNull(51)) ? dataReader.GetDecimal(51) : 0,
                            base_pis =  (!dataReader.IsDBNull(52)) ? dataReader.GetDecimal(52) : 0,
                            base_cofins =  (!dataReader.IsDBNull(53)) ? dataReader.GetDecimal(53) : 0,
                            cfop = dataReader.GetString(54),
                            cst = dataReader.GetString(55),
                            cst_pis_cofins = dataReader.GetString(56),
                            tipo_pis_cofins_id = dataReader.GetInt32(57),
                            cod_natureza_receita = dataReader.GetString(58),
                            reducao_base_caulculo =  (!dataReader.IsDBNull(59)) ? dataReader.GetDecimal(59) : 0,
                            local_estoque_id = dataReader.GetInt32(60),
                            marcacao_preco = dataReader.GetString(61),
                            data_validade =  (dataReader.IsDBNull(62)) ? (DateTime?)null : dataReader.GetDateTime(62),
                            lote = dataReader.GetString(63),
                            consolida_estoque = dataReader.GetString(64),
                            quantidade_anterior = (!dataReader.IsDBNull(65)) ? dataReader.GetDecimal(65) : 0,
                            valor_total = (!dataReader.IsDBNull(66)) ? dataReader.GetDecimal(66) : 0,
                            margem_lucro2 = (!dataReader.IsDBNull(67)) ? dataReader.GetDecimal(67) : 0,
                            natureza_base_calculo_pis_cofins = (!dataReader.IsDBNull(68)) ? dataReader.GetString(68) : "",
                            tipo_credito_pis_cofins =  (!dataReader.IsDBNull(69)) ? dataReader.GetString(69) : "",
                            quantidade_unitaria = (!dataReader.IsDBNull(70)) ? dataReader.GetDecimal(70) : 0,
                             base_FCP = (!dataReader.IsDBNull(72)) ? dataReader.GetDecimal(72) : 0 ,
                             base_FCP_ST = (!dataReader.IsDBNull(73)) ? dataReader.GetDecimal(73) : 0 ,
                              valor_FCP = (!dataReader.IsDBNull(74)) ? dataReader.GetDecimal(74) : 0 ,
                              valor_FCP_ST = (!dataReader.IsDBNull(75)) ? dataReader.GetDecimal(75) : 0 ,
                              aliquota_FCP = (!dataReader.IsDBNull(76)) ? dataReader.GetDecimal(76) : 0 ,
                              aliquota_FCP_ST = (!dataReader.IsDBNull(77)) ? dataReader.GetDecimal(77) : 0 ,
                              valor_icms_desonerado = (!dataReader.IsDBNull(78)) ? dataReader.GetDecimal(78) : 0 ,
                              valor_frete_nao_incluso = (!dataReader.IsDBNull(79)) ? dataReader.GetDecimal(79) : 0 ,
                              valor_seguro_nao_incluso = (!dataReader.IsDBNull(80)) ? dataReader.GetDecimal(80) : 0 ,
                             valor_despesas_nao_incluso = (!dataReader.IsDBNull(81)) ? dataReader.GetDecimal(81) : 0 ,
                              valor_icms_st_nao_incluso = (!dataReader.IsDBNull(82)) ? dataReader.GetDecimal(82) : 0 ,
                              substituicao_tributacao_nao_incluso_nf = (!dataReader.IsDBNull(83)) ? dataReader.GetString(83) : "N",
                              despesa_naoincluso_nf = (!dataReader.IsDBNull(84)) ? dataReader.GetString(84) : "N",
                             frete_naoincluso_nf = (!dataReader.IsDBNull(85)) ? dataReader.GetString(85) : "N",
                             seguro_naoincluso_nf = (!dataReader.IsDBNull(86)) ? dataReader.GetString(86) : "N",
                             MVA = (!dataReader.IsDBNull(87)) ? dataReader.GetDecimal(87) : 0,
                             base_icms_MVA = (!dataReader.IsDBNull(88)) ? dataReader.GetDecimal(88) : 0,
                             data_entrada =  (dataReader.IsDBNull(89)) ? (DateTime?)null : dataReader.GetDateTime(89),

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Yields consolidated items ('S') of one product at one stock location whose entry date
        /// equals DataInicial exactly. Because the test uses '=', a header stored at 10:30 on a day
        /// does not match a DataInicial of midnight on that day, so the caller must pass the same
        /// value that was stored. Only eight fields are filled; the rest keep their defaults.
        /// </summary>
        public IEnumerable<NfEntradaItens> ListarNotas(int local_estoqueid, int idProduto,  DateTime DataInicial)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
               // This query has its own column list with aliases a and b, so ordinals 0 to 7 below
               // refer to it, not to sSqlPadrao. Only the items table carries NOLOCK here; the
               // nf_entrada join reads with normal locking.
               cmd.CommandText = "SELECT a.nf_entrada_itens_id, a.nf_entrada_id,  a.quantidade_unitaria , " +
                                  "a.local_estoque_id, a.preco_custo_liquido, a.cfop, a.consolida_estoque,  "+
                                  " b.data_entrada from nf_entrada_itens a  (nolock) " +
                                  "INNER JOIN nf_entrada b on a.nf_entrada_id = b.nf_entrada_id " +
                                  " WHERE b.data_entrada=@DataInicial " +
                                  "and a.consolida_estoque = 'S' and a.local_estoque_id=@IdLocalEstoque " +
                                  " and  a.produto_id=@Id";

               cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idProduto;
               cmd.Parameters.Add("@IdLocalEstoque", SqlDbType.Int).Value = local_estoqueid;
               // SqlDbType.DateTime stores time in steps of about 3 milliseconds, so a DataInicial
               // with finer ticks is rounded before the comparison.
               cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;
              
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Unlike the full mappers, every column except the two ids has a null
                        // fallback here: 0 for numbers, an empty string for cfop and the flag, and
                        // null for the date.
                        yield return new NfEntradaItens()
                        {
                            nf_entrada_itens_id = dataReader.GetInt32(0),
                            nf_entrada_id = dataReader.GetInt32(1),
                             quantidade_unitaria = (!dataReader.IsDBNull(2)) ? dataReader.GetDecimal(2) : 0,
                            local_estoque_id = (!dataReader.IsDBNull(3)) ? dataReader.GetInt32(3) : 0,
                            preco_custo_liquido = (!dataReader.IsDBNull(4)) ? dataReader.GetDecimal(4) : 0,
                            cfop = (!dataReader.IsDBNull(5)) ? dataReader.GetString(5) : "",
                            consolida_estoque = (!dataReader.IsDBNull(6)) ? dataReader.GetString(6) : "",
                            data_entrada = (dataReader.IsDBNull(7)) ? (DateTime?)null : dataReader.GetDateTime(7)

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Yields, for each item of one entry, its conferido flag together with the product name
        /// and main EAN from produto. No item id is returned, so the results match their rows only
        /// through product data. GetString is called without IsDBNull checks, so a NULL in any of
        /// the three columns throws while enumerating.
        /// </summary>
        public IEnumerable<NfEntradaItens> NotasConferidas(int IdNfEntrada)
        {
            string sql = " SELECT I.conferido , P.nome_produto , P.ean_principal FROM nf_entrada_itens I (NOLOCK) " +
                " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  " +
                " WHERE I.nf_entrada_id = @nf_entrada_id";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new NfEntradaItens()
                        {
                            conferido = dataReader.GetString(0),
                            nome_produto = dataReader.GetString(1),
                            ean_principal = dataReader.GetString(2),
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Runs caller-built SQL and maps its first 11 columns by position. The order is:
        /// tipo_pis_cofins_id, nome_tipo_pis_cofins, produto_id, nome_produto, then base_cofins,
        /// valor_pis, valor_cofins, valor_total, then cst_pis_cofins, cfop, ref_fornecedor. The
        /// query must return them in this order with matching SQL types, for example int (not
        /// bigint) for GetInt32. NULLs become 0 or an empty string, and extra columns are ignored.
        /// </summary>
        public IEnumerable<NfEntradaItens> CompraProdutoPisCofins(string Sql)
        {
         
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Sql;
            
                // Execution is deferred until the first MoveNext, so a syntax error in Sql
                // surfaces in the caller's loop, not when this method is called.
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new NfEntradaItens()
                        {
                              tipo_pis_cofins_id =  !dataReader.IsDBNull(0) ? dataReader.GetInt32(0) : 0 ,
                              nome_tipo_pis_cofins =  !dataReader.IsDBNull(1) ? dataReader.GetString(1) : "" ,
                              produto_id =  !dataReader.IsDBNull(2) ? dataReader.GetInt32(2) : 0 ,
                              nome_produto =    !dataReader.IsDBNull(3) ? dataReader.GetString(3) : "" ,
                              base_cofins =  !dataReader.IsDBNull(4) ? dataReader.GetDecimal(4) : 0 ,
                              valor_pis =  !dataReader.IsDBNull(5) ? dataReader.GetDecimal(5) : 0 ,
                              valor_cofins =  !dataReader.IsDBNull(6) ? dataReader.GetDecimal(6) : 0 ,
                              valor_total =  !dataReader.IsDBNull(7) ? dataReader.GetDecimal(7) : 0 ,
                              cst_pis_cofins =  !dataReader.IsDBNull(8) ? dataReader.GetString(8) : "" ,
                              cfop =  !dataReader.IsDBNull(9) ? dataReader.GetString(9) : "",
                              ref_fornecedor =  !dataReader.IsDBNull(10) ? dataReader.GetString(10) : "" ,

                        };
                    }
                }
            }
        }


        /// <summary>
        /// Uses the same mapping as CompraProdutoPisCofins, but only for the first eight columns.
        /// cst_pis_cofins, cfop and ref_fornecedor are not read, so the query needs just the type,
        /// the names, base_cofins, PIS, COFINS and total, in that order.
        /// </summary>
        public IEnumerable<NfEntradaItens> VendaProdutoPisCofins(string Sql)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Sql;

    
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new NfEntradaItens()
                        {
                              tipo_pis_cofins_id =  !dataReader.IsDBNull(0) ? dataReader.GetInt32(0) : 0 ,
                              nome_tipo_pis_cofins =  !dataReader.IsDBNull(1) ? dataReader.GetString(1) : "" ,
                              produto_id =  !dataReader.IsDBNull(2) ? dataReader.GetInt32(2) : 0 ,
                              nome_produto =    !dataReader.IsDBNull(3) ? dataReader.GetString(3) : "" ,
                              base_cofins =  !dataReader.IsDBNull(4) ? dataReader.GetDecimal(4) : 0 ,
                              valor_pis =  !dataReader.IsDBNull(5) ? dataReader.GetDecimal(5) : 0 ,
                              valor_cofins =  !dataReader.IsDBNull(6) ? dataReader.GetDecimal(6) : 0 ,
                              valor_total =  !dataReader.IsDBNull(7) ? dataReader.GetDecimal(7) : 0 ,

                        };
                    }
                }
            }
        }


        /// <summary>
        /// Calcula media de entrada
        /// </summary>
        public decimal CalculaMedia(int IdProduto, decimal TotalNaoProcessado, decimal QteNaoProcessada, int nf_entrada_id, int topReg, SqlTransaction tran)
        {

            // Returns the simple mean of per-entry weighted cost averages for a product. It can
            // include one entry that is not yet stored, whose average is TotalNaoProcessado /
            // QteNaoProcessada. A result of 0 means there is no usable history and nothing
            // pending.
            decimal vMedia = 0;

            // topReg limits how many past entries are averaged. 0 drops the TOP clause, so every
            // earlier entry of the product counts. A negative value produces TOP -n, which SQL
            // Server rejects.
            string vtop = " TOP " + topReg.ToString();
            if (topReg == 0)
                vtop = "";

            // For each entry (GROUP BY nf_entrada_id), the query returns SUM(price × weight) /
            // SUM(weight) over preco_custo_descontado. The weight is quantidade_unitaria, or 1
            // when that is 0, so an item with zero units still counts once. ORDER BY nf_entrada_id
            // DESC with TOP n keeps the n highest entry ids. Example: entry 30 holds items (10.00,
            // 4 units) and (12.00, 0 units), giving (40 + 12) / (4 + 1) = 10.40.
            string Sql = "SELECT " + vtop + " (SUM(preco_custo_descontado* case when quantidade_unitaria <>  0 then quantidade_unitaria else 1 end )) / " +
                        " (SUM(case when quantidade_unitaria <> 0 then quantidade_unitaria else 1 end) ) AS media " +
                        " FROM nf_entrada_itens (NOLOCK) " +
                        " WHERE produto_id = @produto_id and " +
                        " nf_entrada_id not IN(@nf_entrada_id) " +
                        " group by nf_entrada_id order by nf_entrada_id desc ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    // NOT IN with one value works as <>. The stored items of this entry never
                    // enter the average; its cost counts only through TotalNaoProcessado.
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = nf_entrada_id;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                             decimal Qtd = 0;
                             decimal Soma = 0;
                            // Each row is one entry's average. Qtd counts entries and Soma adds
                            // their averages, so every entry weighs the same however many units it
                            // had. GetDecimal throws if an entry's average is NULL, which happens
                            // when every preco_custo_descontado in that entry is NULL.
                            while (dr.Read())
                            {
                                Qtd++;
                                Soma = Soma + dr.GetDecimal(0);
                            }

                                // The pending entry is added as one more equally weighted average.
                                // Continuing the example with a second stored entry averaging
                                // 9.00, TotalNaoProcessado 110 and QteNaoProcessada 10: Soma =
                                // 10.40 + 9.00 + 11.00 = 30.40, Qtd = 3, result about 10.1333.
                                // QteNaoProcessada must be non-zero here, since decimal division
                                // by zero throws DivideByZeroException.
                                if (TotalNaoProcessado > 0)
                                {
                                    Qtd++;

                                    Soma = Soma + (TotalNaoProcessado / QteNaoProcessada);

                                }
 
                            // A Soma of zero or less leaves vMedia at 0, which lets the finally
                            // block fall back to the pending entry alone.
                            if (Soma > 0)
                            {
                                vMedia = Soma / Qtd;

                            }
                        }
 
                    }
                }

            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                // Runs after the try whether or not it threw. With no prior entries, or averages
                // summing to 0 or less, vMedia is still 0 and the pending cost alone becomes the
                // result: 110 / 10 = 11.00. If the query threw, this block still runs, but the
                // exception keeps propagating and no value is returned.
                if (vMedia == 0)
                {
                    if (TotalNaoProcessado > 0)
                    {
                     
                        vMedia = TotalNaoProcessado / QteNaoProcessada;
                      
                    }
                }
            }

            return vMedia;
        }


        /// <summary>
        /// Calcula media Ponder de entrada
        /// </summary>
        public decimal CalculaPrecoMedioPonderado(int IdProduto, decimal EstoqueAtual, SqlTransaction tran)
        {

            // Computes the average cost of the units now in stock, counting them against the most
            // recent entries first. It walks the product's items from the highest nf_entrada_id
            // down, taking quantities until EstoqueAtual units are covered. It returns Σ(units ×
            // preco_custo_descontado) / units covered. The result is 0 when there is no history or
            // the weighted sum is not positive, for example when EstoqueAtual is 0.
            decimal vMedia = 0;
            // Every item of the product is read, and no entry is excluded. ORDER BY fixes only the
            // order of entries, so items inside one entry come in whatever order SQL Server
            // returns them. There is no TOP; the loop simply stops reading once the stock is
            // covered.
            string Sql = "SELECT preco_custo_descontado, quantidade_unitaria FROM nf_entrada_itens (NOLOCK) " +
                        " WHERE produto_id = @produto_id order by nf_entrada_id desc ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            decimal EstoqueTotal = 0;
                            decimal SomaPreco = 0;
                            while (dr.Read())
                            {
                                // GetDecimal throws if preco_custo_descontado or
                                // quantidade_unitaria is NULL on any row the walk reaches.
                                decimal PrecoUnitario = dr.GetDecimal(0);
                                decimal Estoque = dr.GetDecimal(1);
                                // A row that alone holds at least the whole current stock
                                // contributes EstoqueAtual units at its price and ends the walk.
                                // Example: EstoqueAtual 10 and the newest item has 15 units at
                                // 5.00, giving SomaPreco 50, EstoqueTotal 10 and a result of 5.00.
                                if (Estoque >= EstoqueAtual)
                                {
                                    SomaPreco = SomaPreco + (EstoqueAtual * PrecoUnitario);
                                    EstoqueTotal = EstoqueTotal + EstoqueAtual;
                                    break;
                                }
                                else
                                {
                                    // Otherwise the row contributes all its units, or only the
                                    // remainder still needed when it would overshoot. Example:
                                    // EstoqueAtual 10, newest item 4 units at 5.00 (SomaPreco 20,
                                    // EstoqueTotal 4), next item 8 units at 6.00. Since 10 < 4 +
                                    // 8, only 6 units are taken: SomaPreco 56, EstoqueTotal 10,
                                    // result 5.60.
                                    decimal EstoqueDiferenca = Estoque;
                                    if (EstoqueAtual < EstoqueTotal + Estoque)
                                    {
                                       EstoqueDiferenca = EstoqueAtual - EstoqueTotal;
                                    }

                                    SomaPreco = SomaPreco + (EstoqueDiferenca * PrecoUnitario);
                                    EstoqueTotal = EstoqueTotal + EstoqueDiferenca;
                                     
                                }
                                // The walk stops as soon as the covered units reach the current
                                // stock. If the history runs out first, the average uses only the
                                // units found; for example, 7 recorded units against a stock of 10
                                // are averaged over 7.
                                if (EstoqueAtual <= EstoqueTotal)
                                {
                                    break;
                                }
                            }

                            // A non-positive sum, for example from zero stock or zero prices,
                            // returns 0 instead of dividing.
                            if (SomaPreco > 0)
                            {
                                vMedia = SomaPreco / EstoqueTotal;

                            }


                        }
                    }
                }

            }
            catch (Exception er)
            {
                throw er;
            }
          
            return vMedia;
        }

        /// <summary>
        /// Metodo para atualizar frete
        /// </summary>
        public void AtualizarCustoFrete(NfEntradaItens model, SqlTransaction Tran)
        {
            // Rewrites only the freight columns of one item: valor_frete, valor_frete_nao_incluso,
            // percentual_frete and frete_naoincluso_nf. Every other column stays as stored,
            // whereas AtualizarRegistro writes the full row.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_frete =  @valor_frete ," +
 "    valor_frete_nao_incluso =  @valor_frete_nao_incluso," +
 "     percentual_frete =  @percentual_frete," +
 "     frete_naoincluso_nf =  @frete_naoincluso_nf " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    // frete_naoincluso_nf must be a non-null string. SqlClient treats a null Value
                    // as a parameter that was never supplied.
                    cmd.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmd.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmd.Parameters.Add("@valor_frete_nao_incluso", SqlDbType.Decimal).Value = model.valor_frete_nao_incluso;
                    cmd.Parameters.Add("@percentual_frete", SqlDbType.Decimal).Value = model.percentual_frete;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Metodo para atualizar ICMS ST
        /// </summary>
        public void AtualizarCustoICMSST(NfEntradaItens model, SqlTransaction Tran)
        {
            // Updates four fields of one item: the ICMS ST value, its non-included counterpart,
            // the matching flag and percentual_mva. The ST base, the aliquots and MVA are left as
            // stored; AtualizarCustoICMSST_rateio writes those as well.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_icms_st =  @valor_icms_st ," +
 "    valor_icms_st_nao_incluso =  @valor_icms_st_nao_incluso," +
 "    substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf, " +
 "    percentual_mva =  @percentual_mva " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Metodo para atualizar ICMS ST no rateio
        /// </summary>
        public void AtualizarCustoICMSST_rateio(NfEntradaItens model, SqlTransaction Tran)
        {
            // Covers everything AtualizarCustoICMSST writes and also overwrites the ST credit and
            // debit aliquots, base_calc_icms_st, base_icms_MVA and MVA. The model must therefore
            // carry all nine values, because any it leaves at 0 are stored as 0.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_icms_st =  @valor_icms_st ," +
 "    valor_icms_st_nao_incluso =  @valor_icms_st_nao_incluso," +
 "    substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf, " +
 "    percentual_mva =  @percentual_mva," +
 "     aliquota_icms_st_debito =  @aliquota_icms_st_debito," +
 "     base_calc_icms_st =  @base_calc_icms_st," +
 "     base_icms_MVA =  @base_icms_MVA," +
 "     MVA =  @MVA," +
 "      aliquota_icms_st_credito =  @aliquota_icms_st_credito " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmd.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmd.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmd.Parameters.Add("@percentual_mva", SqlDbType.Decimal).Value = model.percentual_mva;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;

                    cmd.Parameters.Add("@aliquota_icms_st_credito", SqlDbType.Decimal).Value = model.aliquota_icms_st_credito;
                    cmd.Parameters.Add("@aliquota_icms_st_debito", SqlDbType.Decimal).Value = model.aliquota_icms_st_debito;
                    cmd.Parameters.Add("@base_calc_icms_st", SqlDbType.Decimal).Value = model.base_calc_icms_st;
                    cmd.Parameters.Add("@base_icms_MVA", SqlDbType.Decimal).Value = model.base_icms_MVA;
                    // Here the parameter is spelled @MVA, while InserirRegistro and
                    // AtualizarRegistro use @mva. Each command declares its own parameters, so the
                    // spelling only has to match within this statement.
                    cmd.Parameters.Add("@MVA", SqlDbType.Decimal).Value = model.MVA;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Metodo para atualizar despesas
        /// </summary>
        public void AtualizarCustoDespesa(NfEntradaItens model, SqlTransaction Tran)
        {
            // Updates valor_despesas, the non-included expense value and flag, and
            // percentual_despesas for one item. The parameter @valor_despesas_nao_incluso follows
            // the model property's name, while the column is valor_despesa_nao_incluso.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_despesas =  @valor_despesas ," +
 "    valor_despesa_nao_incluso =  @valor_despesas_nao_incluso," +
 "    despesa_naoincluso_nf = @despesa_naoincluso_nf, " +
 "    percentual_despesas =  @percentual_despesas " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmd.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmd.Parameters.Add("@valor_despesas_nao_incluso", SqlDbType.Decimal).Value = model.valor_despesas_nao_incluso;
                    cmd.Parameters.Add("@percentual_despesas", SqlDbType.Decimal).Value = model.percentual_despesas;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Metodo para atualizar seguro
        /// </summary>
        public void AtualizarCustoSeguro(NfEntradaItens model, SqlTransaction Tran)
        {
            // Updates only valor_seguro and percentual_seguro. valor_seguro_nao_incluso and
            // seguro_naoincluso_nf are not part of this statement and keep their stored values.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_seguro =  @valor_seguro ," +
 "     percentual_seguro =  @percentual_seguro " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmd.Parameters.Add("@percentual_seguro", SqlDbType.Decimal).Value = model.percentual_seguro;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Metodo para atualizar desconto
        /// </summary>
        public void AtualizarCustoDesconto(NfEntradaItens model, SqlTransaction Tran)
        {
            // Updates only the discount value and percentage of one item. preco_custo_descontado
            // and the other cost columns stay as stored.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  valor_desconto =  @valor_desconto ," +
 "     percentual_desconto =  @percentual_desconto " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the next item number for an entry as MAX(numero_item) + 1. ISNULL turns an entry
        /// with no items, where MAX is NULL, into 0 + 1 = 1. Example: items numbered 1, 2 and 5
        /// give 6, so gaps are not refilled.
        /// </summary>
        public int NumeroItem(int IdEntrada, SqlTransaction Tran)
        {
            string Sql = "SELECT  ISNULL(MAX(numero_item) , 0) + 1 FROM nf_entrada_itens (nolock) " +
                        " WHERE nf_entrada_id = @nf_entrada_id " +
                        "  ";

            int NItem = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdEntrada;
                    // Assigned without a null check; a null Tran is accepted and means the command
                    // runs without a transaction. Passing the open transaction lets the read count
                    // items inserted earlier within it.
                    cmd.Transaction = Tran;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            // The aggregate always returns exactly one row, so HasRows is true.
                            // GetInt32 reads the value directly when numero_item is an int column,
                            // since MAX + 1 keeps that type.
                            NItem = dr.GetInt32(0);


                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return NItem;
        }


        /// <summary>
        /// Counts the items of an entry whose cst is '060', '070' or '010'. COUNT(*) never returns
        /// NULL, so ISNULL has no effect, and an entry with no such items gives 0. The test
        /// compares stored text, so a cst saved without its leading zero, such as '60', is not
        /// counted.
        /// </summary>
        public int RetornaTotalST(int IdEntrada, SqlTransaction Tran)
        {
            string Sql = "SELECT  ISNULL(COUNT(*) , 0)  FROM nf_entrada_itens (nolock) " +
                        " WHERE nf_entrada_id = @nf_entrada_id and cst in('060','070','010')  " +
                        "  ";
            int NItem = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql;
                    cmd.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdEntrada;
                    // Same transaction handling as NumeroItem: the command joins Tran when one is
                    // given and runs on its own when Tran is null.
                    cmd.Transaction = Tran;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            // COUNT(*) returns int, which GetInt32 reads without conversion.
                            NItem = dr.GetInt32(0);


                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return NItem;
        }

        /// <summary>
        /// Yields the ids of entries whose data_entrada falls between the two bounds, both
        /// inclusive under BETWEEN. The dates arrive as strings and are sent as NVarChar, so SQL
        /// Server converts them using the session's date settings; yyyyMMdd text does not depend on
        /// those. An upper bound given as a date alone means midnight, so entries stored later that
        /// day fall outside the range.
        /// </summary>
        public IEnumerable<NfEntrada> GeraNumeroItem(string DataInicial, string DataFinal)
        {
            string sql = " SELECT nf_entrada_id FROM nf_entrada WHERE data_entrada" +
                        "  BETWEEN @DataInicial AND  @DataFinal";
                  
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // A null bound is replaced by an empty string so that the parameter is always
                // supplied.
                cmd.Parameters.Add("@DataInicial", SqlDbType.NVarChar).Value = DataInicial ?? "";
                cmd.Parameters.Add("@DataFinal", SqlDbType.NVarChar).Value = DataFinal ?? "";
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Only nf_entrada_id is filled in each NfEntrada; the ids can feed
                        // GeraNumeroItemItens one entry at a time.
                        yield return new NfEntrada()
                        {
                            nf_entrada_id = dataReader.GetInt32(0)
                        };
                    }
                }
            }
        }

        public IEnumerable<NfEntradaItens> GeraNumeroItemItens(int IdEntrada)
        {
            // The entry id is concatenated into the text rather than bound as a parameter. An
            // int's ToString yields only digits and an optional minus sign. There is no ORDER BY,
            // so the order in which ids are yielded is up to the server.
            string sql = " SELECT nf_entrada_itens_id FROM nf_entrada_itens WHERE nf_entrada_id = " + IdEntrada.ToString();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Each yielded model carries only nf_entrada_itens_id, which
                        // AtualizaNumeroItens can then use with a numero_item set by the caller.
                        yield return new NfEntradaItens()
                        {
                            nf_entrada_itens_id = dataReader.GetInt32(0)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Metodo para atualizar numero do item
        /// </summary>
        public void AtualizaNumeroItens(NfEntradaItens model, SqlTransaction Tran)
        {
            // Writes model.numero_item to one item, reading only the id and numero_item from the
            // model. The caller chooses the value; NumeroItem returns MAX + 1 for the entry when a
            // new number is needed.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_entrada_itens " +
 " SET  numero_item =  @numero_item " +
 "    WHERE nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.Parameters.Add("@numero_item", SqlDbType.Int).Value = model.numero_item;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = model.nf_entrada_itens_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public IEnumerable<NfEntradaItens> ValidaUnidadeMedidaEntrada(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // Lists the distinct (unidademedida_id, quantidade_embalagem) pairs on items of one
            // company's entries in a date range whose unit id has no row in unidade_medida.
            // Entries are limited to status 'F', to modelo values outside the listed set, and to
            // the listed natureza_operacao_id values. NOT IN against a subquery returns no rows at
            // all if any unidade_medida_id in that table is NULL.
            string Sql = " SELECT I.unidademedida_id , I.quantidade_embalagem AS tipo FROM nf_entrada E (NOLOCK) " +
                    " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                    " WHERE E.status_nf_entrada = 'F'        AND E.empresaid = @IdEmpresa        " +
                    " AND E.data_entrada BETWEEN @DataInicial AND  @DataFinal " +
                    " AND E.modelo NOT IN('65', '6', '28', '29')        AND E.natureza_operacao_id " +
                    " in (1 , 2, 5, 11, 13, 14, 16, 24, 26, 27, 34)    AND I.unidademedida_id  NOT IN " +
                    " (SELECT unidade_medida_id FROM unidade_medida (NOLOCK)) " +
                    " GROUP BY  I.unidademedida_id ,  I.quantidade_embalagem  ";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Sql;
                // IdEmpresa is a string bound as Int. SqlClient converts it when the command
                // executes, so a non-numeric value fails at ExecuteReader, which is the caller's
                // first MoveNext.
                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Convert.ToDateTime parses with the current thread's culture, so '03/04' can mean
                // 3 April or 4 March depending on that culture. Text it cannot parse throws
                // FormatException, also only once enumeration starts.
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                
                using (SqlDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new NfEntradaItens()
                        {
                            unidademedida_id = dataReader.GetInt32(0),
                            quantidade_embalagem = dataReader.GetDecimal(1)
                        };
                    }
                }
            }
        }
    }
}
