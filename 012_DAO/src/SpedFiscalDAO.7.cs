/*
 * Reads invoice data for PIS/COFINS reporting. Each public method picks a fixed SQL text, binds
 * its arguments as parameters on a command from the shared _connection, and yields one POJO per
 * result row. Invoices are read at header level, at item level, grouped by tax code and account,
 * and by participant. All six methods are iterators: no query runs until the caller starts
 * enumerating, and the command and reader stay open until enumeration ends or the enumerator is
 * disposed. Columns are read by ordinal, so a SELECT list and its object initializer must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Streams exit items of model 59 documents with status_sefaz 100 whose terminal has the
        /// given serial and whose emission date equals DataInicial. Items are grouped per product,
        /// unit, CFOP, PIS/COFINS CST and account code. Because this is an iterator, a bad date
        /// string raises its exception on the first MoveNext, not when the method is called.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC870_piscofins(string SatNumeroSerie, string DataInicial)
        {

            string Sql = "";

 
            // Quantities, bases and values are summed per group, while rates are averaged.
            // valor_total is net of discount: items of 100 with a discount of 10 and 50 with none
            // in one group give valor_total 140 and valor_desconto 10. The inner joins drop any
            // item whose CFOP, product, terminal or account row is missing. The date test is an
            // equality, so only rows whose data_emissao equals the parameter exactly are returned.
            Sql = " SELECT  i.produto_id , sum(i.quantidade) as quantidade , P.unidade_medida_id ,     i.cfop ,  i.cst_pis_cofins,          SUM(i.base_pis)  AS base_pis ,         AVG(I.aliquota_pis) AS aliquota_pis ,     SUM(I.valor_pis)  AS valor_pis,         SUM(i.base_cofins)  AS base_cofins ,         AVG(I.aliquota_cofins) AS aliquota_cofins ,     SUM(I.valor_cofins)  AS valor_cofins,  SUM(i.valor_total - i.valor_desconto) as valor_total ,  SUM(i.valor_desconto) AS valor_desconto , PCC.cod_cta       FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)     INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = S.terminal_id)     INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop)     INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)     WHERE T.sat_numero_serie = @SatNumeroSerie    AND s.modelo in ('59')    AND S.status_sefaz in (100 )        AND S.data_emissao = @DataInicial     GROUP BY i.produto_id , P.unidade_medida_id, i.cfop, i.cst_pis_cofins,  PCC.cod_cta   ";


            // The command is created from the shared connection and disposed with the using block.
            // If that connection does not allow several open readers, the caller must finish this
            // enumeration before running another query on it.
            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                // All methods here take their timeout from the same system setting.
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                // The string is passed into an Int parameter, so it is converted when the command
                // executes. A serial that is not numeric fails then, during enumeration.
                comm.Parameters.Add("@SatNumeroSerie", SqlDbType.Int).Value = SatNumeroSerie;
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it cannot read. A null string gives DateTime.MinValue, which matches no
                // real emission date.
                comm.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value=Convert.ToDateTime(DataInicial);

                // The reader stays open across each yield, so the caller processes each row while
                // the query is still streaming.
                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each column is read by position with a typed getter. A NULL becomes 0 or
                        // an empty string. A column whose database type differs from the getter
                        // makes the getter throw instead of converting.
                        var usuario = new NfSaidaItens
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1): 0,
                            unidademedida_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            cfop = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            cst_pis_cofins = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            base_pis = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            aliquota_pis = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_pis = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            base_cofins = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            aliquota_cofins = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_cofins = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_total = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_desconto = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            cod_cta = !reader.IsDBNull(13) ? reader.GetString(13) : ""


                        };

                        // The row is handed to the caller at once. If the caller stops early,
                        // disposing the enumerator closes the reader and command.
                        yield return usuario;
                    }
                }
            }
        }

        /// <summary>
        /// Streams one summary row per PIS/COFINS CST, CFOP, PIS rate, COFINS rate and account code
        /// for the items of one exit invoice, identified by nf_saida_id.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC175(int IdNota)
        {

            string Sql = "";

            // The rates are part of the GROUP BY, so each AVG returns that group's own rate. Items
            // at 1.65 and 0.65 under the same CST and CFOP come back as two rows. The inner join
            // with tipo_piscofins drops items whose tipo_pis_cofins_id has no match. As in
            // RegistroC870_piscofins, valor_total is net of the discount.
            Sql= "  SELECT i.cfop , SUM(i.valor_total - i.valor_desconto) as valor_total ,  SUM(i.valor_desconto) AS valor_desconto ,      I.cst_pis_cofins ,    SUM(i.base_pis) AS base_pis, AVG(I.aliquota_pis)AS aliquota_pis,     SUM(i.valor_pis) AS valor_pis, SUM(i.base_cofins) AS base_cofins, AVG(I.aliquota_cofins) AS aliquota_cofins,     SUM(i.valor_cofins) AS valor_cofins  , PCC.cod_cta      FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)        INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = I.tipo_pis_cofins_id)      INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop)     INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)     WHERE I.nf_saida_id =  @IdNota    GROUP BY I.cst_pis_cofins  , I.cfop , I.aliquota_cofins , I.aliquota_pis   , PCC.cod_cta ";


            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                // IdNota is an int, so no conversion happens at execution here.
                comm.Parameters.Add("@IdNota", SqlDbType.Int).Value = IdNota;

                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The CST column is stored in the cst property, not in cst_pis_cofins as
                        // in the other item methods. Properties not listed keep their defaults.
                        var usuario = new NfSaidaItens
                        {

                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            valor_desconto = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            cst = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            base_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            aliquota_pis = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_pis = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            base_cofins = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            aliquota_cofins = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_cofins = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            cod_cta = !reader.IsDBNull(10) ? reader.GetString(10) : ""


                        };

                        // One object per group, yielded while the reader stays open.
                        yield return usuario;
                    }
                }
            }
        }


        /// <summary>
        /// Streams invoice headers for a company and period. When TipoNota is "", entries and exits
        /// come together in one result; "S" returns exits only and "E" entries only. Any other
        /// value leaves Sql empty, so the command has no text to run. GerarNFeEntradaSemCredito
        /// affects only the entry part.
        /// </summary>
        public IEnumerable<NfSaida> RegistroC100_PIS_COFINS(string IdEmpresa,
            string DataInicial,
            string DataFinal,
            string TipoNota,
            bool GerarNFeEntradaSemCredito)
        {
            string Sql = "";
            string SqlAux = "";

            // When false, entries with no PIS base are filtered out: SqlAux adds base_pis > 0 to
            // the entry WHERE clauses. Exit queries never use it.
            if (GerarNFeEntradaSemCredito == false)
            {
                SqlAux = " and s.base_pis > 0  ";
            }

            // The comparison is exact, so null or whitespace does not select the combined query.
            if (TipoNota == "")
            {
                // Entry part: indicador '0', finished entries (status 'F') whose natureza_operacao
                // is not a document substitution, filtered by data_entrada. Models 65, 06, 28 and
                // 29 are excluded. Constant columns ('9' for freight, 100 for status_sefaz) fill
                // the slots that only exits have, so both halves of the UNION line up column by
                // column.
                Sql = " SELECT '0'  AS indicador , S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota ," +
                 "        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
                 "        '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                 "         s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  ," +
                 "       s.nf_entrada_id , 100 AS status_sefaz , N.tipo  FROM nf_entrada S(NOLOCK)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)     " +
                 "     WHERE S.status_nf_entrada = 'F' "+ SqlAux + "    AND S.empresaid = @IdEmpresa" +
                 "     AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal    AND S.modelo NOT IN  ('65' , '06' , '28', '29')   AND N.substituicao_documento_fiscal = 'N' " +
                 " GROUP BY S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
                 " 	        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
                 "  		s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                 "  		s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , N.tipo  ";

                // Exit part: indicador '1', a constant tipo_emitente '0', filtered by
                // data_emissao, limited to models 01, 1B, 04, 55 and 65, status_sefaz 100 or 101,
                // and operation type 'S'. UNION drops fully identical rows across both halves.
                // ORDER BY indicador returns all entries before all exits.
                Sql = Sql + "  UNION  SELECT   '1' AS indicador, '0' as tipo_emitente, s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota ," +
                   "              s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , " +
                   " s.valor_desconto , s.valor_produtos , s.tipo_frete ," +
                  "             s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                  "             s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id ," +
                  "            s.status_sefaz , N.tipo  FROM nf_saida S (NOLOCK)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   " +
                  "   WHERE S.empresa_id = @IdEmpresa   AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal   " +
                  "  AND s.modelo in ('01', '1B', '04', '55' , '65') " +
                  "  AND N.substituicao_documento_fiscal = 'N'   " +
                  "  AND S.status_sefaz in (100 , 101  )       AND N.tipo = 'S'  " +
                  " GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                  "  s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
                  "	 s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                  "     s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo " +
                  " ORDER BY indicador ";
            }
            else if (TipoNota == "S")
            {
                // Same exit query as in the combined case, with rows also ordered by nf_saida_id.
                Sql = "  SELECT   '1' AS indicador, '0' as tipo_emitente,  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota ," +
                       "              s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , " +
                       " s.valor_desconto , s.valor_produtos , s.tipo_frete ," +
                       "             s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                       "             s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id ," +
                       "            s.status_sefaz , N.tipo  FROM nf_saida S (NOLOCK)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   " +
                       "   WHERE S.empresa_id = @IdEmpresa   AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal   " +
                       "  AND s.modelo in ('01', '1B', '04', '55' , '65') " +
                       "  AND N.substituicao_documento_fiscal = 'N'   " +
                       "  AND S.status_sefaz in (100 , 101  )       AND N.tipo = 'S'  " +
                       " GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                       "  s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
                       "	 s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                       "     s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo " +
                       " ORDER BY indicador , s.nf_saida_id";
            }
            else if (TipoNota == "E")
            {
                // Same entry query as in the combined case, ordered by nf_entrada_id. SqlAux still
                // applies here.
                Sql = " SELECT '0'  AS indicador , S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota ," +
                 "        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
                 "        '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                 "         s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  ," +
                 "       s.nf_entrada_id , 100 AS status_sefaz , N.tipo  FROM nf_entrada S(NOLOCK)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)     " +
                 "     WHERE S.status_nf_entrada = 'F' " + SqlAux + "    AND S.empresaid = @IdEmpresa" +
                 "     AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal    AND S.modelo NOT IN  ('65' , '06' , '28', '29')   AND N.substituicao_documento_fiscal = 'N' " +
                 " GROUP BY S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
                 " 	        s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos , " +
                 "  		s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                 "  		s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , N.tipo ORDER BY s.nf_entrada_id ";
            }

            // Column 4 carries the entry or exit status and column 24 the entry or exit id,
            // depending on the half. Both map into the same NfSaida properties, so tipo_operacao
            // ('0' or '1') tells which table an id belongs to.
            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                // IdEmpresa is a string bound to an Int parameter, so it is converted at execution
                // and fails there if it is not numeric.
                comm.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Unlike the other methods, the dates go in as VarChar, so the server converts the
                // text when comparing it with the date columns. A null date becomes an empty
                // string rather than failing in C#.
                comm.Parameters.Add("@DataInicial", SqlDbType.VarChar).Value = DataInicial ?? "";
                comm.Parameters.Add("@DataFinal", SqlDbType.VarChar).Value = DataFinal ?? "";

                // Rows arrive in the ORDER BY of the chosen branch.
                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // TipoEmitente falls back to "1" on NULL, not to an empty string. Exit
                        // rows always carry '0' and entry rows carry the stored tipo_emitente.
                        // Nullable dates stay null instead of taking a default value.
                        var usuario = new NfSaida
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
                            valor_produtos =!reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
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

                        // One header per row; the caller reads each header's tipo_operacao and
                        // nf_saida_id to tell entries from exits.
                        yield return usuario;
                    }
                }
            }
        }

        /// <summary>
        /// Streams the item lines of one invoice. Tipo "0" reads entry items for the entry id
        /// IdNota, and any other value reads exit items for the exit id IdNota. This matches the
        /// indicador '0' and '1' that RegistroC100_PIS_COFINS places in tipo_operacao.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC170_PIS_COFINS(string Tipo, int IdNota)
        {
            string Sql = "";
            if (Tipo == "0")
            {
                // Entry items: valor_total is rebuilt from cost price, for example 3 × 10.00 −
                // 2.00 discount = 28.00. The unit comes from the item row, and the ICMS rate
                // column is the credit rate. The LEFT JOIN keeps items whose CFOP has no account,
                // leaving cod_cta empty. The inner joins with product and unit drop items missing
                // either.
                Sql = " SELECT  p.ean_principal , p.nome_produto , i.quantidade , I.unidademedida_id ,  (i.quantidade * i.preco_custo_fornecedor) - i.valor_desconto AS valor_total,   i.valor_desconto  ," +
                         "           I.cfop , p.cod_natureza_receita , I.cst , I.base_calc_icms , i.aliquota_icms_credito , i.valor_icms , i.base_calc_icms_st ," +
                         "           i.aliquota_icms_st_credito , i.valor_icms_st , I.valor_ipi ," +
                         "           I.base_pis AS base_pis  ,   i.aliquota_pis  , i.valor_pis ," +
                         "          I.cst_pis_cofins ,i.base_cofins AS base_cofins , i.aliquota_cofins  ," +
                         "         i.valor_cofins AS valor_cofins , I.tipo_pis_cofins_id , I.tipo_credito_pis_cofins  ," +
                         "         P.produto_id , PCC.cod_cta    FROM nf_entrada S(NOLOCK)     INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id)    " +
                         "INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id)    " +
                         "INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop)    " +
                         " LEFT JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id) " +
                         "    WHERE S.nf_entrada_ID = @IdNota";
            }
            else
            {
                // Exit items: valor_total is the stored total minus the discount, and the unit
                // comes from the product rather than the item. The ICMS rate is the debit rate,
                // and tipo_credito_pis_cofins is always an empty string. The column order matches
                // the entry query, so one mapping serves both.
                Sql = " SELECT  p.ean_principal , p.nome_produto , i.quantidade , P.unidade_medida_id ,valor_total - i.valor_desconto AS valor_total , i.valor_desconto  ,             " +
                         " I.cfop , p.cod_natureza_receita , I.cst , I.base_calc_icms , i.aliquota_icms_debito , i.valor_icms , i.base_calc_icms_st ,             " +
                         " i.aliquota_icms_st_credito , i.valor_icms_st , I.valor_ipi ,              " +
                         " I.base_pis ,   i.aliquota_pis  , i.valor_pis ,      " +
                         " I.cst_pis_cofins , i.base_cofins , i.aliquota_cofins  ,    " +
                         " i.valor_cofins , I.tipo_pis_cofins_id , '' as tipo_credito_pis_cofins ,     " +
                         " P.produto_id , PCC.cod_cta     FROM nf_saida S(NOLOCK)    INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)    " +
                         "INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)    " +
                         "INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop)    " +
                         " LEFT JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id) " +
                         "    WHERE S.nf_saida_id = @IdNota";
            }

            // Same command pattern as the other methods: the command and reader live only as long
            // as the enumeration.
            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                comm.Parameters.Add("@IdNota", SqlDbType.Int).Value = IdNota;

                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 10 holds the credit rate for entries and the debit rate for
                        // exits; both land in aliquota_icms_debito. The ICMS CST from column 8
                        // goes to cod_cst_icms.
                        var usuario = new NfSaidaItens
                        {

                            EAN = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            NomeProduto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            unidademedida_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            valor_total = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_desconto = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            cfop = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            cod_natureza_receita = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            cod_cst_icms = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            base_calc_icms = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            aliquota_icms_debito = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            base_calc_icms_st = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            aliquota_icms_st_credito = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            valor_icms_st = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            valor_ipi = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            base_pis = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            aliquota_pis = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            valor_pis = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            cst_pis_cofins = !reader.IsDBNull(19) ? reader.GetString(19) : "",
                            base_cofins = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            aliquota_cofins = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            valor_cofins = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            tipo_pis_cofins_id = !reader.IsDBNull(23) ? reader.GetInt32(23) : 0,
                            tipo_credito_pis_cofins = !reader.IsDBNull(24) ? reader.GetString(24) : "",
                            produto_id = !reader.IsDBNull(25) ? reader.GetInt32(25) : 0,
                            cod_cta = !reader.IsDBNull(26) ? reader.GetString(26) : ""



                        };

                        // Each item is yielded as read, with no grouping or ordering applied in
                        // the query.
                        yield return usuario;
                    }
                }
            }
        }

        /// <summary>
        /// Streams the raw tax fields of each item of one exit invoice, with no grouping and no
        /// joins beyond the header. Each item row gives one object with only these ten properties
        /// set.
        /// </summary>
        public IEnumerable<NfSaidaItens> ValidaProdutos_RegistroC170_PIS_COFINS(int IdNota)
        {
            string Sql = "";
            // cod_natureza_receita is read from the item row here, while RegistroC170_PIS_COFINS
            // reads it from the product. The inner join with the header means an unknown IdNota
            // yields nothing.
            Sql = " SELECT  I.tipo_pis_cofins_id , I.base_cofins ,  I.valor_cofins , I.base_pis , I.valor_pis ," +
                     "          I.cod_natureza_receita , I.base_calc_icms ,  I.valor_icms  ,  I.cfop  , I.produto_id   " +
                     "  FROM nf_saida S(NOLOCK)   INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)  " +
                     "  WHERE S.nf_saida_id = @IdNota";

            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                comm.Parameters.Add("@IdNota", SqlDbType.Int).Value = IdNota;

                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Properties outside the ten selected columns keep their defaults.
                        var usuario = new NfSaidaItens
                        {

                            tipo_pis_cofins_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            base_cofins = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            valor_cofins = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            base_pis = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            cod_natureza_receita = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            base_calc_icms = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_icms = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            cfop = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            produto_id = !reader.IsDBNull(9) ? reader.GetInt32(9) : 0


                        };

                        // One object per item line.
                        yield return usuario;
                    }
                }
            }
        }

        /// <summary>
        /// Streams participant records (name, CPF/CNPJ, IE, IBGE code and address) for everyone
        /// involved in the company's documents in the period. This covers customers of exits,
        /// suppliers of entries and carriers of entry freight documents.
        /// </summary>
        public IEnumerable<NfSaida> Registro0150_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // Three parts joined by UNION, which drops identical rows. Customers come from exits
            // of models 01, 1B, 04 and 55 with status 100, pessoa_id above 0 and type 'S'.
            // Suppliers come from finished entries not of model 65 or 28. Carriers come from
            // freight records of finished entries not of model 65, dated by the freight's own
            // data_entrada. The inner joins with documents and addresses leave out people missing
            // either. A person with two addresses yields two distinct rows that UNION keeps.
            string Sql = "SELECT P.pessoa_id , P.razao_social ,  D.cpfcnpj , D.ie , E.codibge, E.logradouro ," +
                      "       E.numero , E.complemento , E.bairro   FROM nf_saida S (NOLOCK)     INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = S.pessoa_id)    " +
                      "INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.pessoa_id)    " +
                      "INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id)  " +
                      "INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id)  " +
                      "WHERE S.empresa_id = @IdEmpresa   " +
                      " AND N.substituicao_documento_fiscal = 'N'  " +
                      "AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal  " +
                      "AND s.modelo in ('01', '1B', '04',  '55' ) " +
                      "AND S.status_sefaz in (100  ) " +
                      "AND S.pessoa_id > 0 " +
                      "AND N.tipo = 'S'  " +
                      "  GROUP BY P.pessoa_id, P.razao_social,  D.cpfcnpj, D.ie, E.codibge,  " +
                      "           E.logradouro, E.numero, E.complemento, E.bairro " +
                      "  UNION  " +
                      "  SELECT P.pessoa_id, P.razao_social,   D.cpfcnpj, D.ie, E.codibge, E.logradouro,  " +
                      "         E.numero, E.complemento, E.bairro FROM nf_entrada S(NOLOCK)    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.fornecedor_id)    " +
                      "INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.fornecedor_id)    " +
                      "INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.fornecedor_id)  " +
                      "INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id)  " +
                      "WHERE S.empresaid = @IdEmpresa " +
                      " AND N.substituicao_documento_fiscal = 'N'  " +
                      " AND S.status_nf_entrada = 'F' " +
                      " AND S.modelo NOT IN  ('65' ,  '28') " +
                      " AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal  " +
                      "  GROUP BY P.pessoa_id, P.razao_social,   D.cpfcnpj, D.ie, E.codibge,  " +
                      "           E.logradouro, E.numero, E.complemento, E.bairro " +
                      "  UNION  " +
                      "  SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro ,  " +
                      "         E.numero , E.complemento , E.bairro  FROM nf_entrada_conhecimento_frete F (NOLOCK)  " +
                      "INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = F.nf_entrada_id)  " +
                      "INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = F.transportador_id)  " +
                      "INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id)  " +
                      "INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                      " WHERE NE.empresaid = @IdEmpresa  " +
                      "AND F.data_entrada  BETWEEN  @DataInicial AND @DataFinal " +
                      " AND NE.status_nf_entrada = 'F' " +
                      " AND NE.modelo NOT IN  ('65') " +
                      "";


            // The result has no ORDER BY, so the row order is up to the server.
            using (var comm = _connection.CreateCommand())
            {
                comm.CommandType = CommandType.Text;
                comm.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                comm.CommandText = Sql;
                comm.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Here the dates are parsed in C# with the current culture, unlike the VarChar
                // binding in RegistroC100_PIS_COFINS. An unreadable string throws FormatException
                // on the first MoveNext.
                comm.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                comm.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (var reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // codibge is read with GetString into cod_mun, so the column must be a
                        // text type or the getter throws. The address number is read as a string
                        // as well.
                        var usuario = new NfSaida
                        {
                            pessoa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            cpfcnpj = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            IE = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            cod_mun = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            logradouro = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            numero = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            complemento = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            bairro = !reader.IsDBNull(8) ? reader.GetString(8) : ""

                        };
                        // One participant row per yield, reusing the NfSaida type as a plain
                        // holder for person data.
                        yield return usuario;
                    }
                }
            }
        }

   
    }
}
