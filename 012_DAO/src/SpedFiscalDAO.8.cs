/*
 * Reads, for one company and date range, the units of measure and products that appear on sales
 * and entry notes, per-supplier card payment totals, and freight documents with their totals
 * grouped by cfop and ICMS rate. Each method builds SQL text, binds the company and dates as typed
 * parameters on the class's connection, and streams one object per row with yield return. Because
 * the methods are iterators, no query runs until the caller starts enumerating, and the reader
 * stays open until enumeration ends or the enumerator is disposed. Fields are read by column
 * position, so each SELECT's column order must match its reads.
 */
using POJOS; using System; using System.Collections.Generic; using System.Data; using System.Data.SqlClient; using System.Linq; using System.Text; using System.Threading.Tasks; namespace DAO { public partial class SpedFiscalDAO { public IEnumerable<NfSaidaItens> Registro0190_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal, bool GerarNotaEntradaSemCredito) { string cNotaCredito = ""; if (GerarNotaEntradaSemCredito == false) { cNotaCredito = "AND S.base_pis > 0 "; } string sSql = @" SELECT P.unidade_medida_id , U.nome_unidade_medida
FROM nf_saida_itens I (NOLOCK)
INNER JOIN nf_saida S (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)
INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
INNER JOIN natureza_operacao N (NOLOCK) ON (N.natureza_operacao_id = s.natureza_operacao_id)
WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN
@DataInicial AND @DataFinal AND N.tipo = 'S'
AND S.status_sefaz in (100) AND N.tipo = 'S' 
 AND s.modelo not in ('01', '65')
 
 GROUP BY P.unidade_medida_id, U.nome_unidade_medida
 
 UNION
  
SELECT I.unidademedida_id, U.nome_unidade_medida
 FROM nf_entrada S(NOLOCK)
INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id)
INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id)
  
WHERE  S.empresaid = @IdEmpresa " + cNotaCredito + @" AND S.data_entrada BETWEEN
@DataInicial AND @DataFinal AND S.status_nf_entrada = 'F' AND s.modelo NOT IN('65', '06', '28', '29', '22', '21')
GROUP BY I.unidademedida_id, U.nome_unidade_medida

UNION
  
SELECT P.unidade_medida_id, U.nome_unidade_medida 
 FROM nf_entrada S(NOLOCK)
INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id)  
INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
  
WHERE S.empresaid = @IdEmpresa " + cNotaCredito + @" AND S.data_entrada BETWEEN
@DataInicial AND @DataFinal AND S.status_nf_entrada = 'F' AND s.modelo NOT IN('01', '65', '06', '28', '29', '22', '21')
GROUP BY P.unidade_medida_id, U.nome_unidade_medida ";

            // The SQL unions three sources of unit ids: units of products on sales items, units
            // stored directly on entry items, and units of products on entry items. UNION drops
            // duplicate rows, so a unit found in several branches or on many notes comes back
            // once. When GerarNotaEntradaSemCredito is false, both entry branches also require
            // S.base_pis > 0, which leaves out entries with no PIS base.
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The timeout comes from ConfiguracaoSistema.timeout_consulta, as in every query
                // in this file.
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = sSql;

                //passar parametros
                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Dates arrive as strings and Convert.ToDateTime parses them under the current
                // culture. Text that does not parse throws when enumeration starts, not when the
                // method is called. IdEmpresa is also a string and must hold an integer for the
                // Int parameter. BETWEEN includes both ends and compares full date-times.
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                // The reader holds the connection while the caller consumes the sequence.
                // SqlConnection allows only one open reader at a time unless MARS is enabled, so
                // other commands on this connection have to wait until enumeration finishes.
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new NfSaidaItens();
                        // Null columns become 0 and an empty string instead of DBNull. Only the
                        // unit id and name are filled; the other NfSaidaItens members keep their
                        // defaults.
                        o.unidademedida_id = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0;
                        o.Unidade = !dr.IsDBNull(1) ? dr.GetString(1) : ""; 

                        // Each row is yielded as soon as it is read, so nothing is buffered.
                        // Leaving the caller's loop early disposes the reader and the command.
                        yield return o;
                    }
                }
            }
        }

        /// <summary>
        /// Lists each product that appears on a finished entry note or a sales note in the period,
        /// with its unit, conversion factor, NCM, tax code and ICMS debit rate. The entry branch
        /// drops models 65, 06, 28 and 29. When GerarNFeEntradaSemCredito is false, it also drops
        /// entries without a PIS base. The sales branch keeps only models 01, 55 and 59 with
        /// status_sefaz 100. Both branches require N.substituicao_documento_fiscal = 'N' and a
        /// produto_custo row for this company, because that join is inner.
        /// </summary>
        public IEnumerable<NfSaidaItens> Registro0200_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal, bool GerarNFeEntradaSemCredito)
        {
            string cNotaCredito = ""; if (GerarNFeEntradaSemCredito == false) { cNotaCredito = " and s.base_pis > 0  "; }

            // UNION compares every selected column, so a product both bought and sold in the
            // period comes back once. It comes back more than once only if those columns differ,
            // for example when several produto_custo rows for the company hold different
            // icms_debito values.
            string sSql = @"   SELECT p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id,
          u.fator_conversao_saida,  p.ncm  , P.cod_tipo_produto_sped , pc.icms_debito , p.cest ,  p.ncm_excecao
    FROM nf_entrada S(NOLOCK)
       INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id)
       INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)
       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
       INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)
    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
   WHERE S.empresaid = @IdEmpresa AND PC.empresa_id = @IdEmpresa  AND N.substituicao_documento_fiscal = 'N' 
 AND S.status_nf_entrada = 'F' " + cNotaCredito + @" AND S.modelo NOT IN
 ('65' , '06' , '28', '29') 
 AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal

GROUP BY p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id,
          u.fator_conversao_saida, p.ncm  , P.cod_tipo_produto_sped , pc.icms_debito , p.cest  ,  p.ncm_excecao

UNION

 SELECT p.produto_id , p.nome_produto , p.ean_principal, P.unidade_medida_id ,
       u.fator_conversao_saida,  p.ncm , P.cod_tipo_produto_sped , pc.icms_debito , p.cest ,  p.ncm_excecao
  FROM nf_saida S (NOLOCK)
    INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)
    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)
    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
    INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)
    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
 WHERE S.empresa_id = @IdEmpresa AND PC.empresa_id = @IdEmpresa  AND N.substituicao_documento_fiscal = 'N' 
 AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal AND s.modelo in ('01','55', '59') 
 AND S.status_sefaz in (100)  AND N.tipo = 'S'  
 
GROUP BY p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id ,
       u.fator_conversao_saida, p.ncm  , P.cod_tipo_produto_sped , pc.icms_debito , p.cest ,  p.ncm_excecao ";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = sSql;

                //passar parametros
                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new NfSaidaItens();
                        o.produto_id = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0;
                        o.NomeProduto = !dr.IsDBNull(1) ? dr.GetString(1) : "";
                        o.EAN = !dr.IsDBNull(2) ? dr.GetString(2) : "";
                        o.unidademedida_id = !dr.IsDBNull(3) ? dr.GetInt32(3) : 0;
                        // fator_conversao comes from the unit's fator_conversao_saida and
                        // aliquota_icms_debito from produto_custo.icms_debito; a null in either
                        // becomes 0.
                        o.fator_conversao = !dr.IsDBNull(4) ? dr.GetDecimal(4) : 0;
                        o.Ncm = !dr.IsDBNull(5) ? dr.GetString(5) : "";
                        o.cod_tipo_produto_sped = !dr.IsDBNull(6) ? dr.GetString(6) : "";
                        o.aliquota_icms_debito = !dr.IsDBNull(7) ? dr.GetDecimal(7) : 0;
                        o.Cest = !dr.IsDBNull(8) ? dr.GetString(8) : "";
                        o.ncm_excecao = !dr.IsDBNull(9) ? dr.GetString(9) : "";

                        yield return o;
                    }
                }
            }
        }
        /// <summary>
        /// Returns credit and debit totals per card supplier, meaning the pessoa set as
        /// fornecedor_id on the card brand. When ConfiguracaoSistema.registro_1600_manual is "N",
        /// the totals are computed from card sales. Any other value, including null, reads
        /// hand-entered rows from registro_1600 instead.
        /// </summary>
        public IEnumerable<Registro1600> Registro1600(string IdEmpresa, string DataInicial, string DataFinal)
        {

            string cSql = "";

            if (ConfiguracaoSistema.registro_1600_manual == "N")
            {
                // tot_credito sums valor_venda for forma_pagamento_id 4, grouped by supplier. The
                // correlated subquery sums forma_pagamento_id 5 for the same supplier, using the
                // same company, period and note filters, and ISNULL turns an empty result into 0.
                // A supplier appears only if it has at least one form 4 sale. Example: supplier 7
                // with form 4 sales of 100 and 50 and one form 5 sale of 30 gives tot_credito 150
                // and tot_debito 30.
                cSql = @"   SELECT p1.pessoa_id ,  SUM(V1.valor_venda) AS  tot_credito  , 
(SELECT ISNULL(SUM(V.valor_venda), 0)
 FROM venda_cartao V (NOLOCK)
 INNER JOIN nf_saida s (NOLOCK) on(s.nf_saida_id = V.nf_saida_id)
 INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
 INNER JOIN bandeira_cartao B(NOLOCK) ON(B.bandeira_cartao_id = V.bandeira_cartao_id)
 INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = B.fornecedor_id)
 WHERE V.forma_pagamento_id IN(5) 
 AND s.data_emissao   BETWEEN @DataInicial AND @DataFinal AND s.empresa_id = @IdEmpresa
 AND S.status_sefaz = 100 
 AND N.tipo = 'S' and B.bandeira_cartao_id = v.bandeira_cartao_id and p.pessoa_id = p1.pessoa_id) 
 AS tot_dedito 
 FROM venda_cartao V1 (NOLOCK)
 INNER JOIN nf_saida s (NOLOCK) on (s.nf_saida_id = V1.nf_saida_id)
 INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
 INNER JOIN bandeira_cartao B1(NOLOCK) ON(B1.bandeira_cartao_id = V1.bandeira_cartao_id)
 INNER JOIN pessoa P1(NOLOCK) ON(P1.pessoa_id = B1.fornecedor_id)
 WHERE V1.forma_pagamento_id IN(4) 
 AND s.data_emissao    BETWEEN @DataInicial AND @DataFinal AND s.empresa_id = @IdEmpresa
 AND S.status_sefaz = 100 
 AND N.tipo = 'S' 
 GROUP BY  p1.pessoa_id ";
            }
            else
            {
                // Manual mode sums valor_credito and valor_debito from registro_1600 per supplier,
                // filtered by data_movimento and company.
                cSql = @"   SELECT p.pessoa_id ,  SUM(V.valor_credito) AS  tot_credito  , 
 SUM(V.valor_debito) as tot_debito 
 FROM registro_1600 V (NOLOCK)
 INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = V.fornecedor_id)
 AND V.data_movimento  BETWEEN @DataInicial AND @DataFinal AND V.empresa_id = @IdEmpresa

 GROUP BY  p.pessoa_id ";
            }

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = cSql;

                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new Registro1600();
                        // Both query variants return the supplier, credit and debit in positions
                        // 0, 1 and 2, which is the order read here.
                        o.pessoa_id = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0;
                        o.tot_credito = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0;
                        o.tot_debito = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0; 

                        yield return o;
                    }//end while principal
                }//fim using datareader
            }//fin using commmad
        }

        /// <summary>
        /// Sums net payments per card administrator for payment forms whose forma_pagamento_nfe_id
        /// is '17', on sales notes with status_sefaz 100 and N.tipo 'S' in the period. Each payment
        /// counts as valor minus troco, so a payment of 120 with 20 in change adds 100. Results
        /// reuse Registro1600 with only pessoa_id and tot_debito set; tot_credito keeps its
        /// default.
        /// </summary>
        public IEnumerable<Registro1600> Registro1601(string IdEmpresa, string DataInicial, string DataFinal)
        {

            string cSql = "";

            cSql = @"   SELECT p1.pessoa_id ,  SUM(V1.valor - V1.troco) AS  tot_debito  
 FROM nf_saida_pagamentos V1 (NOLOCK)
 INNER JOIN nf_saida s (NOLOCK) on (s.nf_saida_id = V1.nf_saida_id)
 INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
 INNER JOIN forma_pagamento FP(NOLOCK) ON(FP.forma_pagamento_id = V1.forma_pagamento_id )
 INNER JOIN pessoa P1(NOLOCK) ON(P1.pessoa_id = FP.administradora_cartao_id)
 WHERE FP.forma_pagamento_nfe_id IN('17') 
 AND s.data_emissao    BETWEEN @DataInicial AND @DataFinal AND s.empresa_id = @IdEmpresa
 AND S.status_sefaz = 100 
 AND N.tipo = 'S' 
 GROUP BY  p1.pessoa_id ";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = cSql;

                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new Registro1600();
                        o.pessoa_id = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0;
                        o.tot_debito = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0;

                        yield return o;
                    }//end while principal
                }//fim using datareader
            }//fin using commmad
        }

        /// <summary>
        /// Returns one row per freight document attached to a finished entry note of the company,
        /// excluding entry model 65. The date filter uses the freight document's own data_entrada.
        /// The inner joins to pessoa_endereco and pessoa_documento give one row per address and
        /// document of the carrier, so a carrier with two addresses returns each document twice.
        /// The cfop and account joins are left joins, so a missing cfop or account leaves cod_cta
        /// empty.
        /// </summary>
        public IEnumerable<ConhecimentoFrete> RegistroD100(string IdEmpresa, string DataInicial, string DataFinal)
        { 
            string sSql = @"   SELECT F.transportador_id   , F.chavenfe ,  F.modelo , F.serie , F.subserie ,
           F.numero_nota , F.data_emissao , F.data_entrada , F.valor_nf , F.base_icms ,
           F.valor_icms , F.valor_outras , PE.codibge , f.nf_entrada_id , D.cpfcnpj ,
           PCC.cod_cta 
  FROM nf_entrada_conhecimento_frete F (NOLOCK)
    INNER JOIN nf_entrada E(NOLOCK) ON(E.nf_entrada_id = F.nf_entrada_id)
    INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = F.transportador_id)
    INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = F.transportador_id)
    LEFT JOIN cfop CF (NOLOCK) ON(CF.cfop = F.cfop)
    LEFT JOIN plano_conta_contabil PCC(NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)
 WHERE E.empresaid = @IdEmpresa  AND F.data_entrada BETWEEN  @DataInicial AND @DataFinal 
 AND E.status_nf_entrada = 'F' 
 AND E.modelo NOT IN  ('65') ";


            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = sSql;

                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal); 

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new ConhecimentoFrete();

                        o.IdTransportador = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0;
                        o.ChaveNfe = !dr.IsDBNull(1) ? dr.GetString(1) : "";
                        o.Modelo = !dr.IsDBNull(2) ? dr.GetString(2) : "";
                        o.Serie = !dr.IsDBNull(3) ? dr.GetString(3) : "";
                        o.SubSerie = !dr.IsDBNull(4) ? dr.GetString(4) : "";
                        o.NumeroNota = !dr.IsDBNull(5) ? dr.GetInt32(5) : 0;
                        // Missing dates stay null rather than becoming a default DateTime.
                        o.DataEmissao = !dr.IsDBNull(6) ? dr.GetDateTime(6) : (DateTime?)null;
                        o.DataEntrada = !dr.IsDBNull(7) ? dr.GetDateTime(7) : (DateTime?)null;
                        o.ValorNf = !dr.IsDBNull(8) ? dr.GetDecimal(8) : 0;
                        o.BaseIcms = !dr.IsDBNull(9) ? dr.GetDecimal(9) : 0;
                        o.ValorIcms = !dr.IsDBNull(10) ? dr.GetDecimal(10) : 0;
                        o.ValorOutras = !dr.IsDBNull(11) ? dr.GetDecimal(11) : 0;
                        o.CodIbge = !dr.IsDBNull(12) ? dr.GetString(12) : "";
                        // This entry note id matches the parameter RegistroD190 takes to total the
                        // note's freight documents.
                        o.IdNfEntrada = !dr.IsDBNull(13) ? dr.GetInt32(13) : 0;
                        o.Cnpj = !dr.IsDBNull(14) ? dr.GetString(14) : "";
                        o.cod_cta = !dr.IsDBNull(15) ? dr.GetString(15) : "";

                        yield return o;
                    }
                }
            }
        }

        /// <summary>
        /// Totals the freight documents of one entry note per cfop and ICMS rate, with no company
        /// or date filter. Example: two documents with the same cfop at rate 12 and valor_nf of 100
        /// and 50 give one row with ValorNf 150. The id is an int, so concatenating it into the SQL
        /// adds only digits and an optional minus sign.
        /// </summary>
        public IEnumerable<ConhecimentoFrete> RegistroD190(int IdNfEntrada)
        {

            string cSql = @"SELECT  SUM(F.valor_nf) AS valor_nf, SUM(F.base_icms)AS base_icms,
        SUM(F.valor_icms) AS valor_icms, SUM(F.valor_outras) AS valor_outras,
        F.cfop, F.aliquota_icms
 FROM nf_entrada_conhecimento_frete F(NOLOCK)
 WHERE F.nf_entrada_id = " + IdNfEntrada.ToString() + @" GROUP BY F.cfop, F.aliquota_icms ";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta; cmd.CommandText = cSql;

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Only the totals, cfop and rate are set; the other ConhecimentoFrete
                        // members keep their defaults.
                        var o = new ConhecimentoFrete();
                        o.ValorNf = !dr.IsDBNull(0) ? dr.GetDecimal(0) : 0;
                        o.BaseIcms = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0;
                        o.ValorIcms = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0;
                        o.ValorOutras = !dr.IsDBNull(3) ? dr.GetDecimal(3) : 0;
                        o.Cfop = !dr.IsDBNull(4) ? dr.GetString(4) : "";
                        o.AliquotaIcms = !dr.IsDBNull(5) ? dr.GetDecimal(5) : 0; 

                        yield return o;
                    }
                }
            }
        }
    }
}
