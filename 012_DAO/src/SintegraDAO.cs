/*
 * Reads fiscal data from a SQL Server database and turns each result row into a plain object for
 * the record types of a tax file. SintegraDAO keeps one connection supplied by the caller. Each
 * public method builds a fixed query, binds the company and date parameters, runs it on that
 * connection and yields one NfSaida, Inventario or ConhecimentoFrete per row. Each method is an
 * iterator, so no query runs until the caller enumerates. The command and reader stay open until
 * enumeration ends or the enumerator is disposed, so the connection must be open by then. Database
 * nulls become empty strings, zeros or null dates.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DAO
{
    /// <summary>
    /// Query layer for the fiscal records. It has no state beyond the shared connection, so calls
    /// may come in any order, but results must be enumerated one at a time unless the connection
    /// allows multiple active result sets.
    /// </summary>
    public class SintegraDAO
    {

        /// <summary>
        /// Owned by the caller. It is never opened, closed or disposed here, so it must stay open
        /// for as long as any returned sequence is being read.
        /// </summary>
        private System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Only stores the connection. No query runs and the connection is not checked until a
        /// returned sequence is enumerated.
        /// </summary>
        public SintegraDAO(System.Data.SqlClient.SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Aquisição e venda de Produtos,  NFE 01 , 1A, 04 , 55
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<NfSaida> Registro50(string IdEmpresa, string DataInicial ,string DataFinal)
        {
            // Two halves joined by UNION. The first half sums completed entry notes ('F') from the
            // supplier's point of view; its status column is the constant 100. The second half
            // sums output notes of operation type 'S' with SEFAZ status 100 or 101. Both are
            // grouped by note, CFOP and ICMS rate, so a note with two rates gives two rows. UNION
            // drops rows that are identical in every column. Column 2 is the entry date in the
            // first half and the emission date in the second, and both go to data_emissao.
            string sql = @"      SELECT   PD.cpfcnpj , PD.ie  , S.data_entrada , C.estado , S.modelo , S.serie , S.numero_nota , I.cfop , N.tipo ,
                  Sum(cast(ROUND(((I.quantidade * I.preco_custo_fornecedor) + (case         S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else           I.valor_icms_st end)  - I.valor_desconto) +     I.valor_ipi + (case         S.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end)  +   (case     S.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) +        I.valor_seguro + I.VALOR_FCP_ST, 2 ) AS NUMERIC(15,2))) AS valor_total,
                sum(cast(i.base_calc_icms AS NUMERIC(15,2))) as base_calc_icms ,
                sum(cast(i.valor_icms AS NUMERIC(15,2))) as valor_icms ,
                sum(cast(i.valor_despesas AS NUMERIC(15,2))) as valor_despesas ,  
                cast(i.aliquota_icms_credito AS NUMERIC(15,2)) AS aliquota_icms_credito
                , 100 as status_sefas
    FROM nf_entrada S(NOLOCK)
            INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = S.nf_entrada_id)
            INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = S.fornecedor_id)
            INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)
            INNER JOIN pessoa_documento PD(NOLOCK) ON(PD.pessoa_id = S.fornecedor_id)
            INNER JOIN natureza_operacao N(NOLOCk) ON(N.natureza_operacao_id = S.natureza_operacao_id)
    WHERE S.status_nf_entrada = 'F'
    AND S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal   AND s.modelo  IN('01', '1A', '04', '06', '21', '22', '55' )" +
@" GROUP BY PD.cpfcnpj, PD.ie, S.data_entrada, C.estado, S.modelo, S.serie, S.numero_nota, I.cfop, N.tipo   , i.aliquota_icms_credito  
  UNION
  SELECT   PD.cpfcnpj, PD.ie, S.data_emissao, C.estado, S.modelo, S.serie, S.numero_nota, i.cfop, N.tipo,
           SUM(cast(ROUND((((i.quantidade * i.preco_venda) - i.valor_desconto) + i.valor_despesas),2) AS NUMERIC(15,2))) AS valor_total,
           sum(cast(i.base_calc_icms AS NUMERIC(15,2))) as base_calc_icms,
           sum(cast(i.valor_icms AS NUMERIC(15,2))) as valor_icms,
           sum(cast(i.valor_despesas AS NUMERIC(15,2))) as valor_despesas,  
           cast(i.aliquota_icms_debito AS NUMERIC(15,2)) AS aliquota_icms_debito
           , s.status_sefaz
  FROM nf_saida S(NOLOCK)
       INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)
       LEFT JOIN pessoa_documento PD(NOLOCK) ON(PD.pessoa_id = S.pessoa_id)
       LEFT JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = S.pessoa_id)
       LEFT JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)
       INNER JOIN natureza_operacao N(NOLOCk) ON(N.natureza_operacao_id = S.natureza_operacao_id)
    WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal  AND s.modelo IN('01', '1A', '04',  '55')   " +
@" AND S.status_sefaz in (100 , 101 )  AND N.tipo = 'S' "+


@" GROUP BY  PD.cpfcnpj , PD.ie , S.data_emissao , C.estado  , S.modelo , S.serie , S.numero_nota , i.cfop , N.tipo ,  i.aliquota_icms_debito , s.status_sefaz 
 ORDER BY  N.tipo , s.numero_nota , s.serie ";

            // The command is disposed when enumeration finishes or is abandoned, because the using
            // block lives inside the iterator.
            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                // IdEmpresa is sent as an Int parameter, so it must hold a number. The conversion
                // happens when the command executes.
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                // Dates are sent as text, and SQL Server converts them when comparing with the
                // date column in BETWEEN. Replacing null with an empty string keeps the parameter
                // from carrying a null value.
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                // ExecuteReader runs on the first MoveNext of the caller's enumeration. A closed
                // connection or an SQL error surfaces there, not when Registro50 is called.
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Columns are read by ordinal, not by name. That matters because a UNION
                        // takes its column names from the first SELECT, so the rate column is
                        // named after the credit rate even on output rows. The getters expect
                        // string, date, int and decimal column types at these positions.
                        NfSaida notaFiscal = new NfSaida
                                             {
                                                 cpfcnpj = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                                                 IE = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                                 data_emissao = !reader.IsDBNull(2) ? (DateTime?)reader.GetDateTime(2) : null,
                                                 Estado = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                                 modelo = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                                 serie = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                                                 numero_nota = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                                                 cfop = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                                                 Tipo = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                                                 valor_nf = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                                                 base_icms = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                                                 valor_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                                                 valor_despesas = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                                                 aliquota = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                                                 status_sefaz = !reader.IsDBNull(14) ? reader.GetInt32(14) : 0,
                    
                                                 
                                             };


                        // Each row is handed out as soon as it is read. Nothing is buffered, so a
                        // caller that stops early leaves the remaining rows unread.
                        yield return notaFiscal;

                    }


                }
            }

        }

        /// <summary>
        /// Itens das notas fiscais
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<NfSaida> Registro54(string IdEmpresa, string DataInicial, string DataFinal)
        {

            // Item-level version of the notes: one row per note item, with no grouping. The
            // product join drops items whose product is missing. Here valor_total is only quantity
            // times unit cost (entries) or unit price (outputs). Discount, expenses, ICMS bases
            // and IPI come back as separate columns. Quantity keeps 3 decimals, money 2. Column 14
            // is the credit rate on entries and the debit rate on outputs. Rows are ordered by
            // operation type, note number and item number.
            string sql = @"      SELECT PD.cpfcnpj ,  S.modelo , S.serie , S.numero_nota , I.cfop , i.cst , i.produto_id , 
                cast(i.quantidade AS NUMERIC(15,3)) AS quantidade ,
                cast( i.quantidade * i.preco_custo_fornecedor AS NUMERIC(15,2)) AS valor_total,
  cast(I.valor_desconto AS NUMERIC(15,2)) as valor_desconto , 
              cast(i.valor_despesas AS NUMERIC(15,2)) as valor_despesas ,   
    cast(i.base_calc_icms  AS NUMERIC(15,2)) as base_calc_icms   , 
               cast(i.base_calc_icms_st AS NUMERIC(15,2)) as base_calc_icms_st , cast(i.valor_ipi AS NUMERIC(15,2)) as valor_ipi , 
              cast(i.aliquota_icms_credito AS NUMERIC(15,2)) as valor_ipi , n.tipo , i.numero_item
    FROM nf_entrada S(NOLOCK)
            INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = S.nf_entrada_id)
            INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
            INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = S.fornecedor_id)
            INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)
            INNER JOIN pessoa_documento PD(NOLOCK) ON(PD.pessoa_id = S.fornecedor_id)
            INNER JOIN natureza_operacao N(NOLOCk) ON(N.natureza_operacao_id = S.natureza_operacao_id)
    WHERE S.status_nf_entrada = 'F'
    AND S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN  @DataInicial AND @DataFinal   AND s.modelo  IN('01', '1A', '04', '55' )" +
            @" UNION   
    SELECT PD.cpfcnpj ,  S.modelo , S.serie , S.numero_nota , I.cfop , i.cst , i.produto_id,
                cast(i.quantidade AS NUMERIC(15,3)) AS quantidade ,
                cast( i.quantidade * i.preco_venda AS NUMERIC(15,2)) AS valor_total,
  cast(I.valor_desconto AS NUMERIC(15,2)) as valor_desconto , 
              cast(i.valor_despesas AS NUMERIC(15,2)) as valor_despesas ,   
    cast(i.base_calc_icms  AS NUMERIC(15,2)) as base_calc_icms   , 
               cast(i.base_calc_icms_st AS NUMERIC(15,2)) as base_calc_icms_st , cast(i.valor_ipi AS NUMERIC(15,2)) as valor_ipi , 
              cast(i.aliquota_icms_debito AS NUMERIC(15,2)) as valor_ipi , n.tipo , i.numero_item
  FROM nf_saida S(NOLOCK)
       INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)
       INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
       LEFT JOIN pessoa_documento PD(NOLOCK) ON(PD.pessoa_id = S.pessoa_id)
       LEFT JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = S.pessoa_id)
       LEFT JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)
       INNER JOIN natureza_operacao N(NOLOCk) ON(N.natureza_operacao_id = S.natureza_operacao_id)
    WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal  AND s.modelo IN('01', '1A', '04', '55' ) " +
   @" AND S.status_sefaz in (100 , 101 )    
  AND N.tipo = 'S'  
    ORDER BY  N.tipo , S.numero_nota, i.numero_item   ";



            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                // Same parameter rules as Registro50: the company must be numeric, and null dates
                // are sent as empty strings.
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        
                        // Ordinal 14 holds the ICMS rate from either half of the UNION and goes to
                        // aliquota. Ordinal 16 is the item sequence that orders lines within a
                        // note.
                        NfSaida notaFiscal = new NfSaida
                        {

                            cpfcnpj = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            modelo = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            serie = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            numero_nota = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            cfop = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            cst = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            produto_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            quantidade = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_nf = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_desconto = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_despesas = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            base_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            base_icms_st = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            valor_ipi = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            aliquota = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            Tipo = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                            numero_item = !reader.IsDBNull(16) ? reader.GetInt32(16) : 0
                       

                        };

                   

                        // Yields per item, so a note with n items appears n times with the same
                        // header fields.
                        yield return notaFiscal;

                    }
                }
            }

        }



        /// <summary>
        /// Emmissão de Cupom Fiscal e ECF
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<NfSaida> Registro61(string IdEmpresa , string DataInicial , string DataFinal)
        {

            // One row per coupon-type note (models 14, 15, 16, 13, 02, 65) with status 100,
            // grouped by date, model, series, subseries, number and debit rate. Item value is
            // (item total - discount) + expenses, rounded to 2 places before summing; for example,
            // 20.00 - 1.50 + 0.25 = 18.75. The two subqueries take the lowest and highest note
            // number over the whole period, so numero_inicial and numero_final hold the same pair
            // on every row rather than values per date.
            string sql = @" SELECT S.data_emissao, S.modelo, S.serie,  S.subserie , 
                S.numero_nota, 
         sum(cast(Round((I.valor_total - I.valor_desconto) +  I.valor_despesas,2) AS NUMERIC(15,2))) AS valor_total , 
        sum(cast(i.base_calc_icms AS NUMERIC(15,2))) as base_calc_icms,
        sum(cast(i.valor_icms AS NUMERIC(15,2))) as valor_icms, sum(cast(i.valor_despesas AS NUMERIC(15,2)))  
as valor_despesas,
        cast(i.aliquota_icms_debito  AS NUMERIC(15,2)) AS aliquota_icms_debito , 

     (SELECT TOP 1  numero_nota FROM nf_saida 
 WHERE empresa_id = @IdEmpresa AND data_emissao BETWEEN  @DataInicial AND @DataFinal AND modelo IN('14', '15', '16', '13', '02', '65') " +
                    @" AND status_sefaz in (100)  ORDER BY numero_nota) AS numero_inicial,

 (SELECT TOP 1  numero_nota FROM nf_saida 
 WHERE empresa_id = @IdEmpresa AND data_emissao BETWEEN  @DataInicial AND @DataFinal AND modelo IN('14', '15', '16', '13', '02' , '65') " +
                    @" AND status_sefaz in (100)  ORDER BY numero_nota DESC) AS numero_final

        FROM nf_saida S(NOLOCK)
      INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)

    WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal  AND s.modelo IN('14', '15', '16', '13', '02', '65') " +
          @" and S.status_sefaz in (100)   
  GROUP BY 
  S.data_emissao , S.modelo , S.serie ,  S.subserie  , S.numero_nota , 
  i.aliquota_icms_debito  ORDER BY  S.data_emissao ,  s.numero_nota , s.serie  ";

            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                // The three parameters are used by the main query and by both subqueries, so they
                // filter all three with the same company and period.
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Ordinals 10 and 11 carry the period-wide first and last note numbers. An
                        // empty period yields no rows at all, so their 0 fallback only applies to
                        // a null in a returned row.
                        NfSaida notaFiscal = new NfSaida
                                             {

                                                 data_emissao = !reader.IsDBNull(0) ? (DateTime?)reader.GetDateTime(0) : null,
                                                 modelo = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                                 serie = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                                                 subserie = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                                 numero_nota = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                                                 valor_nf = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                                                 base_icms = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                                                 valor_icms = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                                                 valor_despesas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0 ,
                                                 aliquota = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0 ,
                                                 numero_inicial = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0 ,
                                                 numero_final = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0 
                                             };




                        // Rows come out ordered by emission date, then note number and series, as
                        // set in the query.
                        yield return notaFiscal;


                    }

                }
            }



        }

        /// <summary>
        /// Produtos por ECF e Aliquota
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<NfSaida> Registro75(string IdEmpresa, string DataInicial, string DataFinal , string DataInventario, string Tipo)
        {


            // Distinct product list (id, NCM, name, unit, ECF ICMS rate) for products that appear
            // on completed entry notes or on output notes of type 'S' with status 100, 101 or 102
            // in the period. Model 65 is accepted only on the output side. Both sides read the
            // cost row and rate for this company only, so a product with no produto_custo row for
            // the company is left out.
            string sql = @"      SELECT p.produto_id , p.ncm , p.nome_produto , U.sigla_entrada , CAST(A.icms AS numeric (15,2)) AS icms 
    FROM nf_entrada S(NOLOCK)
            INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = S.nf_entrada_id)
            INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
            INNER JOIN produto_custo PC (NOLOCK) ON (P.produto_id = PC.produto_id)
            INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)
            INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id)
    WHERE S.status_nf_entrada = 'F'
    AND S.empresaid = @IdEmpresa  AND PC.empresa_id = @IdEmpresa
  AND  S.data_entrada BETWEEN  @DataInicial AND @DataFinal   AND s.modelo  IN('01', '1A', '04', '55') " +


@"UNION
       SELECT p.produto_id , p.ncm , p.nome_produto , U.sigla_entrada , CAST(A.icms AS numeric (15,2)) AS icms 
  FROM nf_saida S(NOLOCK)
       INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)
       INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)
       INNER JOIN produto_custo PC (NOLOCK) ON (P.produto_id = PC.produto_id)
       INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)
      INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id)
       INNER JOIN natureza_operacao N(NOLOCk) ON(N.natureza_operacao_id = S.natureza_operacao_id)
    WHERE S.empresa_id = @IdEmpresa AND PC.empresa_id = @IdEmpresa
  AND N.tipo = 'S'
  AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal  AND s.modelo IN('01', '1A', '04',  '55' ,  '65') " +
 @"AND S.status_sefaz in (100 , 101, 102) ";
            
            // The optional inventory part is appended only when an inventory date is given. Tipo
            // "T" reads the recorded inventory for exactly that date. Tipo "A" derives stock from
            // movements up to that date. Any other Tipo appends nothing.
            string sqlUnion = "";
            if (DataInventario != "")
            {
                if (Tipo == "T")
                {
                    // Uses the output unit (sigla_saida) while the note halves use the entry unit.
                    // Since UNION removes only identical rows, a product whose two units differ
                    // can appear twice.
                    sqlUnion = @" UNION  SELECT  p.produto_id,  p.ncm  , p.nome_produto,  
  U.sigla_saida , CAST(A.icms AS numeric (15,2)) AS icms
  FROM inventario I(NOLOCK) 
  INNER JOIN inventario_produto IP(NOLOCK)ON(IP.inventario_id = I.inventario_id)
  INNER JOIN produto p(NOLOCK)ON(p.produto_id = IP.produto_id) 
  INNER JOIN produto_custo PC (NOLOCK) ON (P.produto_id = PC.produto_id)
  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
  INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id)
  WHERE P.produto_uso = 'N' AND i.data_inventario = @DataInventario  
  AND i.empresa_id = @IdEmpresa
 AND PC.empresa_id = @IdEmpresa
  GROUP BY p.produto_id,  p.ncm  , p.nome_produto,  U.sigla_saida , CAST(A.icms AS numeric (15,2)) ";
                }

                if (Tipo == "A")
                {
                    // Keeps only products whose summed movement quantity up to the inventory date,
                    // rounded to 2 places, is above zero. Products with zero or negative stock are
                    // excluded.
                    sqlUnion = @" UNION  SELECT  p.produto_id,  p.ncm  , p.nome_produto,  
  U.sigla_saida , CAST(A.icms AS numeric (15,2))   FROM movimenta_estoque m(NOLOCK) 
  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id)
  INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)
  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
  INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id)
  WHERE  PC.empresa_id = @IdEmpresa AND
                 P.produto_uso = 'N' AND 
          m.data_movimento <= @DataInventario AND m.empresa_id = @IdEmpresa
  GROUP BY 
   p.produto_id,  p.ncm  , p.nome_produto,  
  U.sigla_saida , CAST(A.icms AS numeric (15,2)) 
  HAVING ROUND(SUM(M.quantidade), 2) > 0 ";
                }
                // The appended part relies on @DataInventario, which is bound below only under the
                // same non-empty check.
                sql = sql + sqlUnion;
            }


            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                if (DataInventario != "")
                {
                    // Convert.ToDateTime parses with the current culture and throws on text it
                    // cannot read. Unlike Registro74, the parameter is typed DateTime here.
                    command.Parameters.Add("@DataInventario", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInventario);
                }
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // All query branches return the same five columns in the same order, so
                        // one mapping serves every branch.
                        NfSaida notaFiscal = new NfSaida
                                             {
                                                 produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                                 ncm = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                                 nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                                                 unidade = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                                 aliquota = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                                             };


                        yield return notaFiscal;

                    }
                }
            }

        }


        /// <summary>
        /// Produtos Tributados pelo ICMS.
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<NfSaida> Registro61R(string IdEmpresa, string DataInicial, string DataFinal)
        {


            // Per-product totals for model 65 outputs with status 100, 101 or 102. Rows are
            // grouped by product and debit rate, so a product sold at two rates gives two rows.
            // Value is (item total - discount) + expenses rounded per item, and quantity is summed
            // with 3 decimals.
            string sql = @"      SELECT p.produto_id , 
       sum(cast(Round((I.valor_total - I.valor_desconto) + I.valor_despesas, 2) AS NUMERIC(15, 2))) AS valor_total, 
        sum(cast(i.base_calc_icms AS NUMERIC(15,2))) as base_calc_icms,
        sum(cast(i.quantidade AS NUMERIC(15,3))) as quantidade,
        cast(i.aliquota_icms_debito  AS NUMERIC(15,2)) AS aliquota_icms_debito 
        FROM nf_saida S(NOLOCK)
       INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)
       INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id) " +
    @"WHERE S.empresa_id = @IdEmpresa 
AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal 
AND s.modelo IN('65') and S.status_sefaz in (100 , 101, 102)
GROUP BY p.produto_id , i.aliquota_icms_debito ";


            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
              
                // Same parameter rules as the other period queries: the company must be numeric,
                // and null dates become empty strings.
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // The summed value is stored in valor_produtos, not valor_nf as in the
                        // note-level queries.
                        NfSaida notaFiscal = new NfSaida
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            valor_produtos = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            aliquota = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                        };


                        // Rows arrive in whatever order the server returns them, because the query
                        // has no ORDER BY.
                        yield return notaFiscal;

                    }
                }
            }

        }
            

        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public IEnumerable<Inventario> Registro74(string IdEmpresa, string DataInventario , string Tipo)
        {
            // Tipo must be "A" or "T". Any other value leaves the query text empty, and
            // ExecuteReader then fails when enumeration starts.
            string Sql = "";
            if (Tipo == "A")
            {
                           // Stock at the inventory date from movements: the summed quantity is
                           // rounded to 3 places, and the value is that quantity times the plain
                           // average of the movement costs, rounded to 2. Example: +10 at 2.00 and
                           // -4 at 2.10 gives 6 x 2.05 = 12.30. The HAVING keeps only positive
                           // balances. Because the unit id is in the GROUP BY, output stays per
                           // product as long as each product has one unit.
                           Sql =  @"SELECT  P.produto_id , P.ncm, P.nome_produto,
       CAST(ROUND(SUM(M.quantidade), 3) AS NUMERIC(15,3)) AS quantidade,
          CAST(ROUND(SUM(M.quantidade), 3) *ROUND(avg(M.preco_custo), 2) AS NUMERIC(15,2))  AS valor_total
  FROM movimenta_estoque m(NOLOCK) 
  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id)
  WHERE  P.produto_uso = 'N' AND m.data_movimento <= @DataInventario AND m.empresa_id = @IdEmpresa" +
  "  GROUP BY   P.produto_id , P.unidade_medida_id ,  P.ncm, P.nome_produto  HAVING ROUND(SUM(M.quantidade), 2) > 0 ";




            }

            if (Tipo == "T")
            {
                // Snapshot from inventories recorded on exactly the given date. Quantity and value
                // are computed the same way as in branch "A", but there is no positive-balance
                // filter.
                Sql = @"SELECT  P.produto_id, P.ncm, P.nome_produto, 
        CAST(ROUND(SUM(IP.quantidade),3) AS NUMERIC(15,3)) AS quantidade,
       CAST(ROUND(SUM(IP.quantidade),3) *  ROUND(avg(IP.preco_custo) , 2) AS NUMERIC(15,2))  AS valor_total
  FROM inventario I(NOLOCK) 
    INNER JOIN inventario_produto IP (NOLOCK) ON(IP.inventario_id = I.inventario_id)
    INNER JOIN produto p (NOLOCK) ON(p.produto_id = IP.produto_id)
  WHERE P.produto_uso = 'N' AND i.data_inventario = @DataInventario  AND i.empresa_id = @IdEmpresa" + 
  " GROUP BY   P.produto_id ,  P.ncm, P.nome_produto ";

            }


            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                // The inventory date is sent as text and compared against the date columns by SQL
                // Server. Null becomes an empty string.
                command.Parameters.Add("@DataInventario", System.Data.SqlDbType.VarChar).Value = DataInventario ?? "";

        

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Quantity and value come from ordinals 3 and 4, which both branches
                        // produce in the same order.
                        Inventario notaFiscal = new Inventario
                                                {
                                                    produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                                    nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                                    ncm = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                                                    Quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                                                    ValorTotal = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                                                };


                        // Each row is one product's stock line for the inventory date.
                        yield return notaFiscal;

                    }
                }
            }

        }




        /// <summary>
        /// Controle de frete , conhecimento fretes. 
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="DataInicial"></param>
        /// <param name="DataFinal"></param>
        /// <returns></returns>
        public IEnumerable<ConhecimentoFrete> Registro70(string IdEmpresa, string DataInicial, string DataFinal)
        {

            // Freight bills whose emission date falls in the period. The INNER JOINs keep only
            // bills whose carrier has a document row, an address and a city matching its IBGE
            // code. The totals (note value, ICMS base, ICMS, exempt and other amounts) are read as
            // stored, not computed.
            string sql = @" SELECT  PD.cpfcnpj , PD.ie, E.data_emissao , C.estado , 
 E.modelo , E.serie , E.subserie ,E.numero_nota , E.cfop , 
 E.valor_nf , E.base_icms , E.valor_icms , E.valor_isentas , 
 E.valor_outras 
     FROM nf_entrada_conhecimento_frete E (NOLOCK) 
  INNER JOIN pessoa P(NOLOCK) ON(E.transportador_id = P.pessoa_id)
  INNER JOIN pessoa_documento PD(NOLOCK) ON(PD.pessoa_id = P.pessoa_id)
  INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id)
  INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)
   WHERE E.data_emissao BETWEEN  @DataInicial AND @DataFinal";

            using (System.Data.SqlClient.SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                // Only the two dates are bound, because this query filters on the emission date
                // alone.
                command.Parameters.Add("@DataInicial", System.Data.SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", System.Data.SqlDbType.VarChar).Value = DataFinal ?? "";

                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Fields map one-to-one to the query columns in order. The carrier's state
                        // comes from the city joined through its address.
                        ConhecimentoFrete notaFiscal = new ConhecimentoFrete
                                                       {
                                                           Cnpj = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                                                           ie = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                                           DataEmissao = !reader.IsDBNull(2) ? (DateTime?)reader.GetDateTime(2) : null,
                                                           estado = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                                           Modelo = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                                           Serie = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                                                           SubSerie = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                                                           NumeroNota = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0,
                                                           Cfop = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                                                           ValorNf = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                                                           BaseIcms = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                                                           ValorIcms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                                                           ValorIsentas = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                                                           ValorOutras = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0
                                                       };




                        // One ConhecimentoFrete is yielded per bill, in whatever order the server
                        // returns them, since the query has no ORDER BY.
                        yield return notaFiscal;

                    }
                }
            }

        }



    }
}
