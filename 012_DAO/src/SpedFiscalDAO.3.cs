/*
 * Reads fiscal note headers, item lines, installments and tax totals from SQL Server tables and
 * yields them as objects for building SPED records (C100, C140, C141, C170, C190, C191 and 1400).
 * Each method picks one of two query texts from its Tipo flag (entry note or outbound note), runs
 * it on the shared _connection with the configured timeout, and maps result columns by position
 * into NfSaida, NfSaidaItens, NfEntradaItens or ContaPagarReceber, turning NULLs into zero, empty
 * text or a null date. Every method is an iterator, so no query runs until the caller starts
 * enumerating. The connection must be open at that moment, and unless it allows multiple active
 * result sets, one sequence has to be finished or disposed before another is enumerated. The two
 * header methods select entry notes with "E", while the other Tipo-driven methods use "0"; any
 * other value selects the outbound query.
 */
using Database;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
  
using System.Windows.Forms;
using System.Data.Common;




namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Gera todos os documentos Fiscais para o PIS / Cofins
        /// </summary>
        /// <param name="Tipo">2 Tipos de movimento E - Entrada S - Saida</param>
        /// <param name="IdNota">Id da nota</param>
        public IEnumerable<NfSaida> GeraNotaBlocoC100_Sped_Pis_Cofins(string Tipo, int IdNota)
        {
            // Query para nota de entrada
            string query = "";

            // The comparison is ordinal and case-sensitive, so any value other than exactly "E"
            // (including "e", "S" or null) selects the outbound query below.
            if (Tipo == "E")
            {

                // Entry header: only notes with status 'F', excluding the listed models and
                // natures flagged as document substitution. Literals stand in for fields that
                // entry notes lack: indicador '0', freight type '9' and status_sefaz 0. GROUP BY
                // on every selected column collapses duplicate rows, so one note yields one row
                // per distinct combination. Columns must stay in the same order as the outbound
                // query because the reader maps them by position.
                query = @" SELECT '0'  AS indicador , S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , " +
               "        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
               "        '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
               "         s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , " +
               "       s.nf_entrada_id , 0 AS status_sefaz , N.tipo " +
               " FROM nf_entrada S(NOLOCK)" +
               "   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
               "     WHERE S.status_nf_entrada = 'F' " +
               "    AND S.nf_entrada_id = " + IdNota + " " +
               "    AND S.modelo NOT IN  ('65' , '06' , '28', '29') " +
               "  AND N.substituicao_documento_fiscal = 'N' " +
               " GROUP BY S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
               " 	        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
               "  		s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
               "  		s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , N.tipo ";
            }
            else
            {
                // Outbound header: same 27-column layout as the entry query, with indicador '1'
                // and tipo_emitente '0' as literals. Only the listed models with status_sefaz 100
                // or 101 and an outbound nature (N.tipo = 'S') qualify, so an IdNota failing any
                // filter yields an empty sequence, not an error.
                query = @" SELECT   '1' AS indicador, '0' as tipo_emitente, s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota ," +
               "             s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf ,  s.valor_desconto , s.valor_produtos , s.tipo_frete ," +
               "            s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ," +
               "             s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id ,           s.status_sefaz , N.tipo" +
               "        FROM nf_saida S (NOLOCK) " +
               "    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
               "   WHERE S.nf_saida_id = " + IdNota + "  " +
               " AND s.modelo in ('01', '1B', '04', '55' ,'65') " +
               "  AND N.substituicao_documento_fiscal = 'N' " +
               "   AND S.status_sefaz in (100 , 101 )       " +
               "  AND N.tipo = 'S' " +
               " GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
               "   s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
               " 	s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
               "     s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo " +
               " ORDER BY indicador ";
            }

            // These steps run on the first MoveNext of the returned enumerator, not when the
            // method is called.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The timeout comes from shared system configuration, so all queries in this class
                // share the same limit.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                // Command and reader stay open while the caller processes each yielded item. They
                // are disposed when enumeration ends or when the caller disposes the enumerator,
                // for example by leaving a foreach early.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Positional mapping for both query shapes. For an entry note,
                        // fornecedor_id goes into pessoa_id, data_entrada into data_saida and
                        // nf_entrada_id into nf_saida_id. A NULL emitter type becomes "1", while
                        // other NULLs become "", 0 or a null date. Columns 0, 1 and 13 are read
                        // with GetString, so the literals and tipo_frete must come back as text.
                        // Column 25 is read with GetInt32, so status_sefaz must be an integer.
                        var item = new NfSaida
                        {
                            tipo_operacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            TipoEmitente = !reader.IsDBNull(1) ? reader.GetString(1) : "1",
                            pessoa_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            modelo = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            status_nf_saida = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            serie = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            numero_nota = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            chavenfe = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            data_emissao = !reader.IsDBNull(8) ? reader.GetDateTime(8) : (DateTime?)null,
                            data_saida = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null,
                            valor_nf = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_produtos = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            tipo_frete = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                            valor_frete = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            valor_seguro = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            valor_despesas = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            base_icms = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            valor_icms = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            base_icms_st = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            valor_icms_st = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            valor_ipi = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            valor_pis = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            valor_cofins = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0,
                            nf_saida_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0,
                            status_sefaz = !reader.IsDBNull(25) ? reader.GetInt32(25) : 0,
                            Tipo = !reader.IsDBNull(26) ? reader.GetString(26) : ""
                        };

                        // Each row is handed out immediately and nothing is buffered, so a caller
                        // that needs the rows twice must copy them to a list.
                        yield return item;
                    }
                }
            }

        }


        /// <summary>
        /// Gera os documentos fiscais apenas da parte do SPED
        /// </summary>
        /// <param name="Tipo"> 2 tipos E - Entrada </param>
        public IEnumerable<NfSaida> GeraNotaBlocoC100_SpedFiscal(string Tipo, int IdNota)
        {
            // Same flow as GeraNotaBlocoC100_Sped_Pis_Cofins, with a different product value for
            // entry notes. Neither query here filters on substituicao_documento_fiscal, and the
            // outbound query has no ORDER BY.
            string query = "";

            // Only exactly "E" selects entry notes, and every other value reads nf_saida.
            if (Tipo == "E")
            {
                // For entry notes, valor_produtos is rebuilt as products + IPI + ICMS ST, where ST
                // is left out when substituicao_tributacao_nao_incluso_nf is 'S', then rounded to
                // 2 places. Example: products 1000.00, IPI 50.00, ST 120.00 gives 1170.00 with
                // flag 'N' and 1050.00 with flag 'S'. The same expression is repeated in GROUP BY
                // because the grouped column list has to match the select list.
                query = @"  SELECT '0'  AS indicador , S.tipo_emitente,  S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota ," +
                        "            s.chavenfe  , s.data_emissao , s.data_entrada ,  s.valor_nf , s.valor_desconto ,  ROUND((s.valor_produtos + s.valor_ipi + (case  s.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else s.valor_icms_st end)) , 2) as valor_produtos , " +
                        "         '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                        "  s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , 0 AS status_sefaz , N.tipo " +
                        "   FROM nf_entrada S(NOLOCK) " +
                        "    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                        "    WHERE S.status_nf_entrada = 'F' " +
                        "     AND S.nf_entrada_id = " + IdNota + " " +
                        "    AND s.modelo NOT IN  ('65' , '06' , '28', '29') " +
                        " GROUP BY s.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
                        " 	  s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , ROUND((s.valor_produtos + s.valor_ipi + (case  s.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else s.valor_icms_st end)) , 2) , " +
                        "  		  s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                        "  		  s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id, N.tipo  ";
            }
            else
            {
                // The outbound query matches the one in GeraNotaBlocoC100_Sped_Pis_Cofins, minus
                // the substitution-nature filter and the ORDER BY. It keeps the 27-column order
                // that the positional mapping below relies on.
                query = @" SELECT   '1' AS indicador, '0' as tipo_emitente, s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota ," +
                        "             s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf ,  s.valor_desconto , s.valor_produtos , s.tipo_frete ," +
                        "            s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ," +
                        "            s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo " +
                        "  FROM nf_saida S (NOLOCK) " +
                        "    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                        "   WHERE S.nf_saida_id = " + IdNota + " " +
                        " AND s.modelo in ('01', '1B', '04', '55' ,'65')" +
                        " AND S.status_sefaz in (100 , 101 )" +
                        " AND N.tipo = 'S'   " +
                        " GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                        "   s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
                        "	s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                        "    s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo ";
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Identical positional mapping to the PIS/COFINS variant, with the same
                        // entry-to-outbound field reuse and the same NULL defaults.
                        var item = new NfSaida
                        {
                            tipo_operacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            TipoEmitente = !reader.IsDBNull(1) ? reader.GetString(1) : "1",
                            pessoa_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            modelo = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            status_nf_saida = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            serie = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            numero_nota = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            chavenfe = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            data_emissao = !reader.IsDBNull(8) ? reader.GetDateTime(8) : (DateTime?)null,
                            data_saida = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null,
                            valor_nf = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_produtos = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            tipo_frete = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                            valor_frete = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            valor_seguro = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            valor_despesas = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            base_icms = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            valor_icms = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            base_icms_st = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            valor_icms_st = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            valor_ipi = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            valor_pis = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            valor_cofins = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0,
                            nf_saida_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0,
                            status_sefaz = !reader.IsDBNull(25) ? reader.GetInt32(25) : 0,
                            Tipo = !reader.IsDBNull(26) ? reader.GetString(26) : ""
                        };

                        yield return item;
                    }
                }
            }
        }


        /// <summary>
        /// Registro de itens da nota fiscal
        /// </summary>
        /// <param name="Tipo">Entrada = 0 Saida = 1</param>
        public IEnumerable<NfSaidaItens> RegistroC170(string Tipo, int IdNota)
        {
            // Query para nota de entrada
            string query = "";

            // This method and the ones below use "0" for entry. Passing "E" here would select the
            // outbound query, because only exactly "0" reads nf_entrada.
            if (Tipo == "0")
            {
                // One row per item. Inner joins drop items whose product or unit of measure is
                // missing. The reported quantity is quantidade_unitaria, but the total uses
                // quantidade × supplier cost + IPI + FCP ST + ICMS ST (ST left out when the note
                // flag is 'S'), rounded to 2 places. Example: quantidade 10, cost 5.00, IPI 2.50,
                // FCP ST 1.00, ST 4.00, flag 'N' gives 57.50. The entry credit rate
                // (aliquota_icms_credito) fills the column position read as the rate.
                query = @" SELECT  p.produto_id , p.nome_produto , i.quantidade_unitaria , P.unidade_medida_id , ROUND(((I.quantidade * I.preco_custo_fornecedor) + i.valor_ipi + I.VALOR_FCP_ST + (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end)) , 2)  AS valor_total , i.valor_desconto  , i.cst  , " +
                        "             I.cfop ,  I.base_calc_icms , i.aliquota_icms_credito , i.valor_icms, U.sigla_saida " +
                        "    FROM nf_entrada S(NOLOCK) " +
                        "    INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                        "    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                        "    INNER JOIN unidade_medida U(NOLOCK) ON(P.unidade_medida_id  = U.unidade_medida_id ) " +
                        "    WHERE S.nf_entrada_ID = " + IdNota;

            }
            else
            {
                // Outbound items: the total is quantity × sale price, without rounding or added
                // taxes, and the rate comes from aliquota_icms_debito.
                query = @" SELECT  p.produto_id , p.nome_produto , i.quantidade , P.unidade_medida_id , i.quantidade * i.preco_venda AS valor_total , i.valor_desconto  ,  i.cst  , " +
                     "             I.cfop  , I.base_calc_icms , i.aliquota_icms_debito , i.valor_icms , U.sigla_saida " +
                     "    FROM nf_saida S(NOLOCK) " +
                     "    INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                     "    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                     "    INNER JOIN unidade_medida U(NOLOCK) ON(P.unidade_medida_id  = U.unidade_medida_id ) " +
                     "    WHERE S.nf_saida_id = " + IdNota;
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // For both directions the rate at position 9 lands in
                        // aliquota_icms_debito, and the unit shown is the unit's sigla_saida.
                        yield return new NfSaidaItens
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            NomeProduto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            unidademedida_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            valor_total = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_desconto = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            cod_cst_icms = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            cfop = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            base_calc_icms = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            aliquota_icms_debito = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_icms = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            Unidade = !reader.IsDBNull(11) ? reader.GetString(11) : "",
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Registro das pactelas de pagamento, dia e valor
        /// das parcelas das notas fiscais
        /// </summary>
        /// <param name="Tipo">0 Entrada ou 1 Saida</param>
        /// <param name="IdNota">Id da Nota Fiscal</param>
        public IEnumerable<ContaPagarReceber> RegistroC140(string Tipo, int IdNota)
        {
            // Query para nota de entrada
            string query = "";

            // Only exactly "0" counts installments linked through nf_entrada_ID, and anything else
            // uses nf_saida_ID.
            if (Tipo == "0")
            {
                // An aggregate without GROUP BY always returns exactly one row. A note with no
                // installments gives QTE 0 and a NULL sum, which the mapping turns into valor 0,
                // so the sequence is never empty.
                query = @" SELECT COUNT(*) AS QTE, " +
                     "  ROUND(sum(valor), 2)  AS valor_total " +
                     "       FROM conta_pagar_receber (NOLOCK) " +
                     "    WHERE nf_entrada_ID = " + IdNota;
     
            }
            else
            {
                // Same single-row aggregate for outbound notes. The sum is rounded once after
                // adding, not per installment.
                query = @" SELECT   COUNT(*) AS QTE," +
                     " ROUND(sum(valor), 2)  AS valor_total " +
                     "       FROM conta_pagar_receber (NOLOCK) " +
                     "    WHERE nf_saida_ID = " + IdNota;
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // COUNT(*) comes back as an integer, so GetInt32 matches it. Parcelas
                        // holds the installment count and valor the rounded total.
                        yield return new ContaPagarReceber
                        { 
                            Parcelas = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                        };
                    }
                }
            }
        }

        /// <summary> 
        /// Registro das pactelas de pagamento, dia e valor
        /// das parcelas das notas fiscais
        /// </summary>
        /// <param name="Tipo">0 Entrada ou 1 Saida</param>
        /// <param name="IdNota">Id da Nota Fiscal</param>
        public IEnumerable<ContaPagarReceber> RegistroC141(string Tipo, int IdNota)
        {
            // Query para nota de entrada
            string query = "";

            // Only exactly "0" reads installments of entry notes, and any other Tipo reads those
            // of outbound notes.
            if (Tipo == "0")
            {
                // One row per installment of the note. Without ORDER BY, the database does not
                // guarantee any row order, so callers needing due-date order must sort.
                query = @" SELECT  valor, data_vencimento " +
                     "       FROM conta_pagar_receber (NOLOCK) " +
                     "    WHERE nf_entrada_ID = " + IdNota;

            }
            else
            {
                // Outbound variant of the installment list. It yields an empty sequence when the
                // note has no installments.
                query = @" SELECT  valor, data_vencimento " +
                     "       FROM conta_pagar_receber (NOLOCK) " +
                     "    WHERE nf_saida_ID = " + IdNota;
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only valor and data_vencimento are filled, and a NULL due date stays
                        // null rather than being defaulted.
                        yield return new ContaPagarReceber
                        {
                            valor = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0,
                            data_vencimento = !reader.IsDBNull(1) ? reader.GetDateTime(1) : (DateTime?)null,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Registro 1400 para preencher informações relativas ao ST de notas de entrada
        /// </summary>
        public IEnumerable<NfEntradaItens> Registro1400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            string query = "";

            // Sums item ICMS ST and IPI, each rounded to 2 places before summing, over finalized
            // entry notes of one company within the date range. The listed models and CFOPs are
            // excluded. Inner joins keep only items whose product has a cost record for that
            // company with an ECF rate. With no GROUP BY the query returns exactly one row.
            query = @" SELECT Sum(ROUND(I.valor_icms_st,2)), Sum(ROUND(i.valor_ipi ,2)) " +
                    "    FROM nf_entrada_itens I(NOLOCK) " +
                    "    INNER JOIN nf_entrada S(NOLOCK) ON(S.nf_entrada_id = i.nf_entrada_id) " +
                    "    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                    "    INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = i.produto_id) " +
                    "    INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                    "  WHERE S.status_nf_entrada = 'F' " +
                    "   AND PC.empresa_id = @IdEmpresa " +
                    "  AND S.empresaid = @IdEmpresa " +
                    "  AND S.data_entrada BETWEEN  @DataInicial  AND @DataFinal " +
                    "   AND s.modelo NOT IN  ( '65' , '06' , '28', '29',  '22', '21')" +
                    "   AND I.cfop not in('1128','1406','1407','1414','1415','1456','1505','1506','1551','1552','1553','1554','1555','1556','1557','1601','1602','1603','1604','1605','1657','1663','1664','1901','1902','1903','1904','1905','1906','1907','1908','1909','1910','1911','1912','1913','1914','1915','1916','1917','1918','1919','1920','1921','1922','1923','1924','1925','1926','1949','2128','2406','2407','2414','2415','2456','2505','2506','2551','2552','2553','2554','2555','2556','2557','2603','2657','2663','2664','2901','2902','2903','2904','2905','2906','2907','2908','2909','2910','2911','2912','2913','2914','2915','2916','2917','2918','2919','2920','2921','2922','2923','2924','2925','2933','2934','2949') ";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;
                // _connection yields SqlCommand here, given the SqlDbType overload. IdEmpresa is
                // text bound to an Int parameter, so it must hold an integer; the conversion
                // happens when the command executes.
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // unreadable text. BETWEEN includes both ends, and a bare date in DataFinal means
                // midnight at the start of that day.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // If no item matches, both sums come back NULL and are reported as 0, so
                        // the caller always receives one NfEntradaItens.
                        yield return new NfEntradaItens
                        {
                            valor_icms_st = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0,
                            valor_ipi = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                        };
                    }
                }
            }

        }

        /// <summary>
        /// Para o registro C190 os itens devem todos estarem juntamente em todos os campos
        /// Assim devem estar agrupado pela "FORMA" e "ALIQUOTA"
        /// </summary>
        /// <param name="IdNota">Id da Nota Fiscal</param>
        public IEnumerable<NfSaidaItens> RegistroC190(string Tipo, int IdNota, int IdEmpresa)
        {

            // Yields one row per distinct CST, CFOP and ICMS rate of the note, with the values
            // summed within each group.
            string query = "";

            // Only exactly "0" aggregates entry items, and any other value aggregates outbound
            // items.
            if (Tipo == "0")
            {
                // Entry value per item: (quantidade × supplier cost − discount) + ST + IPI +
                // freight + expenses + insurance + FCP ST, rounded to 2 places, then summed per
                // group. Example: 2 × 10.00 − 1.00 + 3.00 + 0.50 + 0.40 + 0 + 0 + 0.10 = 23.00.
                // Items are kept only if their product has a cost record for IdEmpresa that links
                // to an ECF rate.
                query = "SELECT  i.cst  , i.cfop , i.aliquota_icms_credito ," +
                     " Sum(ROUND(((i.quantidade * i.preco_custo_fornecedor)  - i.valor_desconto) + I.valor_icms_st  + i.valor_ipi + i.valor_frete + i.valor_despesas + i.valor_seguro  + I.VALOR_FCP_ST , 2 )) as valor_total , Sum(i.base_calc_icms) , " +
                     "  Sum(i.valor_icms) ,  Sum(i.base_calc_icms_st) , Sum(i.valor_icms_st) , Sum(i.valor_ipi) , " +
                     " SUM(I.reducao_base_caulculo) , sum(i.valor_frete) , sum(i.valor_despesas), sum(i.valor_icms_desonerado) " +
                     "    FROM nf_entrada_itens I(NOLOCK) " +
                     "     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                     "      INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                     "      INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                     "    WHERE PC.empresa_id = " + IdEmpresa + " and I.nf_entrada_ID =  " + IdNota + "   GROUP BY  i.cst , i.cfop , i.aliquota_icms_credito";

            }
            else
            {
                // Outbound uses the stored item valor_total instead of quantity × price, adds no
                // FCP ST, and returns a literal 0.00 for the exempted ICMS so the 13-column layout
                // matches the entry query.
                query = @" SELECT i.cst , i.cfop , i.aliquota_icms_debito , Sum(ROUND(((i.valor_total)  - i.valor_desconto) + I.valor_icms_st  + i.valor_ipi + i.valor_frete + i.valor_despesas + i.valor_seguro  , 2 )) as valor_total  , sum(i.base_calc_icms) , " +
                       "   sum(i.valor_icms) ,  " +
                       "  sum(i.base_calc_icms_st) , sum(i.valor_icms_st) , sum(i.valor_ipi) , " +
                       " SUM(I.reducao_base_caulculo) , sum(i.valor_frete) , sum(i.valor_despesas) , 0.00 as valor_icms_desonerado" +
                       "    FROM nf_saida_itens I(NOLOCK) " +
                       "     INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                       "      INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                       "      INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                       "    WHERE PC.empresa_id = " + IdEmpresa + " and I.nf_saida_id =  " + IdNota +
                       "   GROUP BY i.cst, i.cfop , i.aliquota_icms_debito ";
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The credit rate (entry) or debit rate (outbound) at position 2 fills
                        // aliquota_icms_debito. NULL sums, as when every item in a group has a
                        // NULL value, become 0.
                        yield return new NfSaidaItens
                        {
                            cod_cst_icms = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cfop = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            aliquota_icms_debito = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_total = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_calc_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            base_calc_icms_st = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_icms_st = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_ipi = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            reducao_base_caulculo = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_frete = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_despesas = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_icms_desonerado = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// REGISTRO C191: INFORMAçÕES DO FCP dos itens da 
        /// nota
        /// </summary>
        /// <param name="CST"> CST de ICMS </param>
        /// <param name="AliquotaICMS">Aliquota de ICMS 18% por exemplo</param>
        /// <param name="IdNota">COd. da nota </param>
        public IEnumerable<NfSaidaItens> RegistroC191(string CST, decimal AliquotaICMS, int IdNota)
        {
            string query = "";

            // Reads only outbound items. Keeps those whose product has an FCP rate above zero and
            // whose item carries ICMS, excluding the four listed CFOPs and matching the given CST
            // and ICMS debit rate. Rows are grouped by the product FCP rate, so items with 2% and
            // 1% FCP yield two rows. The summed value uses the same per-item rounded formula as
            // RegistroC190's outbound branch.
            query = @" SELECT Sum(ROUND(((i.valor_total)  - i.valor_desconto) + I.valor_icms_st  + i.valor_ipi + i.valor_frete + i.valor_despesas + i.valor_seguro  , 2 )) as valor_total  ," +
                     "  P.aliquota_FCP " +
                     "    FROM nf_saida_itens I(NOLOCK) " +
                     "     INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                     "      WHERE i.cfop not in ('5929','6929','5922','6922')" +
                     "     AND P.aliquota_FCP > 0 AND I.valor_icms > 0 and I.nf_saida_id =  " + IdNota + " " +
                     "   AND i.CST = @CST " +
                     "   AND i.aliquota_icms_debito = @AliquotaICMS " +
                     "   GROUP BY P.aliquota_FCP ";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = query;
                // A null CST is sent as an empty string instead of DBNull, because an '='
                // comparison against SQL NULL matches no row.
                command.Parameters.Add("@CST", SqlDbType.VarChar).Value = CST ?? "";
                // The rate is compared with an exact equality, so it must carry the same value as
                // stored in aliquota_icms_debito, such as a value taken from RegistroC190.
                command.Parameters.Add("@AliquotaICMS", SqlDbType.Decimal).Value = AliquotaICMS;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // valor_fcp receives the group's summed item value, not an amount derived
                        // from the rate, and aliquota_FCP carries the rate of that group.
                        yield return new NfSaidaItens
                        {
                            valor_fcp = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0,
                            aliquota_FCP = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                        };
                    }
                }
            }
        }

    }
}
