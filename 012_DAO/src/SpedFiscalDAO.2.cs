/*
 * Reads the rows behind several fiscal-register exports from SQL Server and streams each one as a
 * POJOS object. Each public method builds a fixed T-SQL text and runs it on the class's shared
 * _connection, with the time limit from ConfiguracaoSistema.timeout_consulta. It binds the company
 * id and the date range as typed parameters, then yields one object per row, turning NULL columns
 * into 0, "" or null. Every method is an iterator, so nothing runs until the caller starts
 * enumerating. The data reader stays open on _connection until enumeration ends or the enumerator
 * is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using POJOS;
using DB;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Lists the distinct products that appear on finished entry notes from emitter type 1, and
        /// on exit notes with status_sefaz 100 whose operation nature has tipo 'S', within the date
        /// range, for one company. Each product comes with its unit, NCM, CEST, ICMS debit rate and
        /// tax-rate id. When DataInventario is non-empty, a third UNION branch adds products chosen
        /// by Tipo. Because this is an iterator, date parsing and query execution happen on the
        /// first MoveNext, not when the method is called.
        /// </summary>
        public IEnumerable<NfSaidaItens> Registro0200(string IdEmpresa, string DataInicial, string DataFinal, string DataInventario, string Tipo)
        {
            string SQL = "";
            // Stays empty unless Tipo is "T" or "A". In that case nothing is appended and the
            // query keeps only its two note branches.
            string dInventario = "";

            // Each branch groups by every selected column, which makes its rows distinct. UNION
            // then removes rows that repeat across branches, so a product on both an entry and an
            // exit note appears once as long as all twelve columns match. The product_custo join
            // is limited to the same company. Every branch must keep the same twelve columns in
            // the same order, because the reader below reads them by ordinal.
            SQL = "   SELECT p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id, " +
                "            u.fator_conversao_saida,  p.ncm  , pc.icms_debito , p.cest , " +
                "             p.ncm_excecao , P.cod_tipo_produto_sped  , PC.aliquota_ecf_id, U.sigla_saida " +
                "            FROM nf_entrada S(NOLOCK)  " +
                "            INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                "            INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)  " +
                "            INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)  " +
                "            INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)   " +
                "            WHERE S.empresaid = @IdEmpresa AND PC.empresa_id = @IdEmpresa AND S.status_nf_entrada = 'F' AND S.data_entrada BETWEEN " +
                " @DataInicial AND @DataFinal " +
                " AND s.modelo NOT IN('65', '06', '28', '29', '22', '21') " +
                " and S.tipo_emitente = 1 " +
                " GROUP BY p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id, " +
                " u.fator_conversao_saida, p.ncm  , pc.icms_debito , p.cest  , " +
                " p.ncm_excecao,   P.cod_tipo_produto_sped ,  PC.aliquota_ecf_id , U.sigla_saida " +
                " UNION " +
                " SELECT p.produto_id , p.nome_produto , p.ean_principal, P.unidade_medida_id , " +
                "        u.fator_conversao_saida,  p.ncm , pc.icms_debito , p.cest , " +
                "        p.ncm_excecao , P.cod_tipo_produto_sped , PC.aliquota_ecf_id, U.sigla_saida  " +
                "FROM nf_saida S (NOLOCK) " +
                " INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                " INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)  " +
                " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id) " +
                " WHERE S.empresa_id = @IdEmpresa AND PC.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN " +
                " @DataInicial AND @DataFinal " +
                " AND S.status_sefaz in (100) AND N.tipo = 'S'  " +
                " AND s.modelo not in ('55' ,'59', '65') " +
                "   GROUP BY p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id , " +
                " u.fator_conversao_saida, p.ncm  , pc.icms_debito , p.cest , " +
                " p.ncm_excecao , P.cod_tipo_produto_sped ,  PC.aliquota_ecf_id, U.sigla_saida";

            // Only a non-empty inventory date turns on the extra branch. The same check below
            // decides whether @DataInventario is bound, so the SQL text and its parameters stay in
            // step.
            if (DataInventario != "")
            {
                // "T" adds products with produto_uso 'N' that are listed in an inventory of this
                // company whose data_inventario equals the given date exactly.
                if (Tipo == "T")
                {
                    dInventario = " UNION " +
                                    " SELECT  p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id,  " +
                                    "        u.fator_conversao_saida,  p.ncm  , pc.icms_debito , p.cest , " +
                                    "          p.ncm_excecao , P.cod_tipo_produto_sped , PC.aliquota_ecf_id , U.sigla_saida " +
                                    "FROM inventario I(NOLOCK)  " +
                                    "  INNER JOIN inventario_produto IP(NOLOCK)ON(IP.inventario_id = I.inventario_id) " +
                                    "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = IP.produto_id) " +
                                    "  INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id) " +
                                    "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                                    "  WHERE P.produto_uso = 'N' AND i.data_inventario = @DataInventario " +
                                    " AND i.empresa_id = @IdEmpresa AND PC.empresa_id = @IdEmpresa " +
                                    " GROUP BY p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id, " +
                                    "    u.fator_conversao_saida, p.ncm, pc.icms_debito, p.cest, p.ncm_excecao, P.cod_tipo_produto_sped , PC.aliquota_ecf_id , U.sigla_saida ";
                }
                // "A" adds products with produto_uso 'N' whose stock movements up to and including
                // the inventory date sum to a positive quantity after rounding to two places. For
                // example, movements of +10 and -9.996 sum to 0.004, which rounds to 0.00, so that
                // product is left out. Casting data_movimento to date lets movements at any time
                // on the inventory day count.
                if (Tipo == "A")
                {
                    dInventario = " UNION " +
                                    " SELECT  p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id,  " +
                                    "        u.fator_conversao_saida,  p.ncm  , pc.icms_debito , p.cest , " +
                                    "          p.ncm_excecao , P.cod_tipo_produto_sped , PC.aliquota_ecf_id, U.sigla_saida " +
                                    "  FROM movimenta_estoque m(NOLOCK)  " +
                                    " INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id)  " +
                                    " INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)  " +
                                    " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)  " +
                                    " WHERE P.produto_uso = 'N' AND " +
                                    " cast(m.data_movimento as date)  <= @DataInventario " +
                                    " AND m.empresa_id = @IdEmpresa AND PC.empresa_id = @IdEmpresa GROUP BY  "+
                                    "  p.produto_id, p.nome_produto, p.ean_principal, P.unidade_medida_id,  " +
                                    "        u.fator_conversao_saida,  p.ncm  , pc.icms_debito , p.cest , " +
                                    "          p.ncm_excecao , P.cod_tipo_produto_sped , PC.aliquota_ecf_id, U.sigla_saida " +
                                    " HAVING ROUND(SUM(M.quantidade), 2) > 0 ";
                }
                // The appended text starts with its own UNION, so it can be joined directly onto
                // the end of the second GROUP BY.
                SQL = SQL + dInventario;
            }

            // The command is disposed when enumeration finishes or the caller disposes the
            // enumerator early. _connection must be open by the time the first row is requested.
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // The time limit is shared by every query in this class and applies per execution.
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                if (DataInventario != "")
                {
                    // Convert.ToDateTime parses with the current culture. A string it cannot read
                    // throws when enumeration begins, not when Registro0200 is called.
                    cmd.Parameters.Add("@DataInventario", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInventario);
                }
                // IdEmpresa is passed as a string into an Int parameter, so SqlClient converts it
                // when the command executes. It must therefore hold an integer.
                cmd.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa; 
                // BETWEEN includes both ends. A bare date converts to midnight, so @DataFinal
                // given as a date alone covers only the first instant of that day.
                cmd.Parameters.Add("@DataInicial", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                // The reader stays open across yields. Running another command on _connection
                // while this loop is still being consumed needs a connection that allows multiple
                // active result sets.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Ordinals follow the SELECT column order. A NULL becomes 0 for numbers
                        // and "" for text, so callers cannot tell a missing value from a real zero
                        // or an empty string. fator_conversao holds the unit's exit conversion
                        // factor, and sigla holds its exit abbreviation.
                        yield return new NfSaidaItens
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            NomeProduto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            EAN = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            unidademedida_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            fator_conversao = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            Ncm = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            aliquota_icms_debito = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            Cest = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            ncm_excecao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            cod_tipo_produto_sped = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            aliquota_ecf_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0,
                            sigla = !reader.IsDBNull(11) ? reader.GetString(11) : "",
                        };


                    }
                }
            }

        }

        /// <summary>
        /// Lists the distinct units that one product was received in on finished entry notes of the
        /// company within the date range. It leaves out note models '01', '65', '06', '28', '29',
        /// '22' and '21'. The join uses the unit stored on the note item, not the product's own
        /// unit, so a product received in several units yields several rows.
        /// </summary>
        public IEnumerable<NfSaidaItens> Registro0220( string IdEmpresa, string DataInicial,string DataFinal, int idProduto)
        {
            String SQL = "";

            // Grouping by unit id, name and entry factor makes each unit appear once, however many
            // notes used it.
            SQL = " SELECT I.unidademedida_id, U.nome_unidade_medida, U.fator_conversao_entrada " +
                   "  FROM nf_entrada S(NOLOCK) " +
                   " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                   " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) "+
                   "   WHERE S.empresaid = @IdEmpresa AND S.status_nf_entrada = 'F' " +
                     "  AND I.produto_id = @idProduto AND S.data_entrada BETWEEN "
                     + " @DataInicial AND @DataFinal " +
                     "  AND s.modelo NOT IN " +
                     " ('01', '65' , '06' , '28', '29',  '22', '21') " +
                     " GROUP BY " +
                     " I.unidademedida_id, U.nome_unidade_medida, U.fator_conversao_entrada ";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                cmd.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                // idProduto is already an int, so only IdEmpresa and the two dates depend on
                // string conversion here.
                cmd.Parameters.Add("@idProduto", System.Data.SqlDbType.Int).Value = idProduto;
                cmd.Parameters.Add("@DataInicial", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The entry conversion factor goes into quantidade rather than
                        // fator_conversao. Callers of this overload must read the factor from that
                        // property.
                        yield return new NfSaidaItens
                        {

                            unidademedida_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            Unidade = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                         


                        };

                    }
                }
            }
        }

        /// <summary>
        /// Streams every row of plano_conta_contabil. There is no company or date filter and no
        /// parameters, so each call returns the whole table in whatever order the server chooses.
        /// </summary>
        public IEnumerable<PlanoContaContabil> Registro0500( )
        {
            String SQL = "";

            // The seven columns are read by position below. Inserting or reordering a column here
            // shifts every ordinal after it.
            SQL = "   SELECT cod_nat_cc , ind_cta , nivel , cod_cta , " +
                   "          nome_cta , data_cadastro , data_ultima_alteracao " +
                   "   FROM plano_conta_contabil (NOLOCK)";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The registration and last-change dates stay null when the column is NULL
                        // instead of defaulting to DateTime.MinValue. Text columns become "".
                        yield return new PlanoContaContabil
                        {
                           
                            cod_nat_cc = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ind_cta = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nivel = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            cod_cta = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            nome_cta = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            data_cadastro = !reader.IsDBNull(5) ? reader.GetDateTime(5) : (DateTime?)null,
                            data_ultima_alteracao = !reader.IsDBNull(6) ? reader.GetDateTime(6) : (DateTime?)null,


                        };

                    }
                }
            }
        }

        /// <summary>
        /// Streams every row of centro_custo_contabil, unfiltered and unparameterized, in the same
        /// manner as Registro0500.
        /// </summary>
        public IEnumerable<CentroCustoContabil> Registro0600()
        {
            String SQL = "";

            SQL = "   SELECT  cod_ccus , nome_centro_custo_contabil , " +
                  "            data_cadastro , data_ultima_alteracao " +
                   "     FROM centro_custo_contabil (NOLOCK)";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // As in Registro0500, NULL dates map to null and NULL text maps to "".
                        yield return new CentroCustoContabil
                        {

                            cod_ccus = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_centro_custo_contabil = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_cadastro = !reader.IsDBNull(2) ? reader.GetDateTime(2) : (DateTime?)null,
                            data_ultima_alteracao = !reader.IsDBNull(3) ? reader.GetDateTime(3) : (DateTime?)null,

                        };

                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct units used on any exit or entry note item of the company within
        /// the date range. Unlike the product-level overload, neither branch filters on note
        /// status, model, emitter type or operation nature. It matches by parameter list, with no
        /// idProduto argument.
        /// </summary>
        public IEnumerable<NfSaidaItens> Registro0220(string IdEmpresa, string DataInicial, string DataFinal)
        {
            String SQL = "";

            // The exit branch reports each unit's exit abbreviation and exit factor. The entry
            // branch reports the entry abbreviation and entry factor. UNION merges rows only when
            // all three values agree, so a unit whose entry and exit figures differ appears twice.
            // The first branch names the result columns, but the reader uses ordinals.
            SQL = "  SELECT U.sigla_saida , U.nome_unidade_medida ,  U.fator_conversao_saida "+
                 "FROM nf_saida S (NOLOCK)  " +
                 " INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                 " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) " +
                 "  WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN "
                 + " @DataInicial AND @DataFinal " +
                 "   GROUP BY U.sigla_saida, U.nome_unidade_medida , " +
                 "u.fator_conversao_saida " +
                 " UNION  " +
                 "   SELECT U.sigla_entrada, U.nome_unidade_medida  , U.fator_conversao_entrada" +
                 " FROM nf_entrada S(NOLOCK) " +
                  " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                  " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) " +
                   " WHERE S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN " 
                 + " @DataInicial AND @DataFinal " + " GROUP BY U.sigla_entrada, U.nome_unidade_medida " +
                 " , u.fator_conversao_entrada ";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                cmd.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Here the factor lands in fator_conversao, unlike the product overload,
                        // which puts it in quantidade. sigla receives whichever abbreviation its
                        // branch selected.
                        yield return new NfSaidaItens
                        {
                            sigla = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            Unidade = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            fator_conversao = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,



                        };

                    }
                }
            }
        }

        /// <summary>
        /// Lists the distinct revenue-nature codes and names of products that appear on exit or
        /// entry note items of the company within the date range. Each product is matched through
        /// its cod_natureza_receita. Products without a matching natureza_receita_sped row drop out
        /// because every join is inner.
        /// </summary>
        public IEnumerable<NfSaidaItens> Registro0400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            String SQL = "";

            // The entry branch also joins unidade_medida without selecting from it. That join only
            // removes items whose unit id has no row. UNION leaves one row per code and name pair.
            SQL = "   SELECT   o.codigo_natureza_receita , o.nome_natureza_receita " +
                  " FROM nf_saida S (NOLOCK)  " +
                  " INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                  " INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                  " INNER JOIN natureza_receita_sped O(NOLOCK) ON(o.codigo_natureza_receita = p.cod_natureza_receita) " +
                  " WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN "
                 + " @DataInicial AND @DataFinal " +
                  "       GROUP BY o.codigo_natureza_receita, o.nome_natureza_receita    " +
                  "      UNION      " +
                  "        SELECT  o.codigo_natureza_receita, o.nome_natureza_receita" +
                 " FROM nf_entrada S(NOLOCK) " +
                  " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                  " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) " +
                  " INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                  " INNER JOIN natureza_receita_sped O(NOLOCK) ON(o.codigo_natureza_receita = p.cod_natureza_receita) "+
                  "   WHERE S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN "
                 + " @DataInicial AND @DataFinal " + " GROUP BY o.codigo_natureza_receita, o.nome_natureza_receita ";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                cmd.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@DataInicial", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only the two nature fields are set. Every other property of the returned
                        // NfSaidaItens keeps its default.
                        yield return new NfSaidaItens
                        {
                            cod_natureza_receita = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_natureza_receita = !reader.IsDBNull(1) ? reader.GetString(1) : ""



                        };

                    }
                }
            }
        }

        /// <summary>
        /// Returns note headers for the company and date range. Tipo "" selects entries and exits
        /// together, "S" only exits and "E" only entries. Entry and exit rows share one column
        /// layout, so both map into NfSaida by position. Column 0 ('0' for entries, '1' for exits)
        /// tells the two apart through tipo_operacao.
        /// </summary>
        public IEnumerable<NfSaida> RegistroC100(string IdEmpresa, string DataInicial, string DataFinal, string Tipo)
        {
            string SQL = "";

            // With an empty Tipo, both branches are joined by UNION and sorted by indicador, then
            // numero_nota, then serie. All entries therefore come before all exits.
            if (Tipo == "")
            {
                // The entry branch puts fixed values where the exit branch has real columns: '9'
                // for freight type and 100 for status_sefaz. It also supplies fornecedor_id,
                // status_nf_entrada, data_entrada and nf_entrada_id in the slots that the exit
                // branch fills with pessoa_id, status_nf_saida, data_saida and nf_saida_id. Only
                // finished entry notes with models other than those listed are taken. The exit
                // branch takes models '1B', '01', '04', '55' and '65' with status_sefaz 100 or 101
                // and operation nature tipo 'S'. It fills the four inclusion and discount flags
                // with 'N'.
                SQL = "  SELECT '0'  AS indicador , S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , " +
                      "           s.chavenfe  , s.data_emissao , s.data_entrada , " +
                      "                   s.valor_nf , s.valor_desconto ,  valor_produtos , " +
                      "         '9' as tipofrete ,  s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "   s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , 100 AS status_sefaz , N.tipo, N.substituicao_documento_fiscal, " +
                      "  s.substituicao_tributacao_nao_incluso_nf,  s.frete_naoincluso_nf, s.despesa_naoincluso_nf , s.descontar_icms_desonerado, N.nome_natureza,s.valor_fcp_st " +
                      "    FROM nf_entrada S(NOLOCK)   " +
                      "   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    " +
                      "    WHERE S.status_nf_entrada = 'F'     " +
                      "   AND S.empresaid = @IdEmpresa " +
                      "   AND S.data_entrada BETWEEN " +
                      "  @DataInicial  AND @DataFinal     " +
                      "     AND s.modelo NOT IN  ( " +
                      "   '65' , '06' , '28', '29',  '22', '21') " +
                      " GROUP BY S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
                      "	  s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos ,  " +
                      "			  s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ,  " +
                      "			  s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id, N.tipo, N.substituicao_documento_fiscal,    " +
                      "           s.substituicao_tributacao_nao_incluso_nf,  s.frete_naoincluso_nf, s.despesa_naoincluso_nf, s.descontar_icms_desonerado, N.nome_natureza,s.valor_fcp_st" +
                      "        UNION " +
                      " SELECT   '1' AS indicador, '0' AS tipo_emitente, s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                      "             s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf ,  s.valor_desconto , s.valor_produtos , s.tipo_frete , " +
                      "            s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "            s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo, N.substituicao_documento_fiscal, " +
                      "            'N' AS substituicao_tributacao_nao_incluso_nf, 'N' AS frete_naoincluso_nf, 'N' AS despesa_naoincluso_nf, 'N' AS descontar_icms_desonerado, N.nome_natureza ,s.valor_fcp_st " +
                      " FROM nf_saida S (NOLOCK)    " +
                      "   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   " +
                      "   WHERE S.empresa_id = @IdEmpresa " +
                      "        AND S.data_emissao BETWEEN " +
                      " @DataInicial AND @DataFinal  " +
                      "  AND s.modelo in ('1B', '01', '04', '55' ,'65') " +
                      "  AND S.status_sefaz in (100 , 101) AND N.tipo = 'S'   " +
                      "   GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                      "    s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
                      "	 s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "    s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo , N.substituicao_documento_fiscal, N.nome_natureza,s.valor_fcp_st" +
                      "   ORDER BY indicador , s.numero_nota , s.serie " ;
            }

            // Exit notes only, built from the same text as the exit branch of the combined query
            // and sorted the same way.
            if (Tipo == "S")
            {
                // The ORDER BY still names indicador even though every row has '1'. The effective
                // order is therefore numero_nota, then serie.
                SQL = " SELECT   '1' AS indicador, '0' AS tipo_emitente, s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                      "             s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf ,  s.valor_desconto , s.valor_produtos , s.tipo_frete , " +
                      "            s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "            s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo, N.substituicao_documento_fiscal, " +
                      "           'N' AS substituicao_tributacao_nao_incluso_nf, 'N' AS frete_naoincluso_nf, 'N' AS despesa_naoincluso_nf , 'N' AS descontar_icms_desonerado, N.nome_natureza ,s.valor_fcp_st" +
                      " FROM nf_saida S (NOLOCK)    " +
                      "   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   " +
                      "   WHERE S.empresa_id = @IdEmpresa " +
                      "        AND S.data_emissao BETWEEN " +
                      " @DataInicial AND @DataFinal  " +
                      "  AND s.modelo in ('1B', '01', '04', '55' ,'65') " +
                      "  AND S.status_sefaz in (100 , 101) AND N.tipo = 'S'   " +
                      "   GROUP BY  s.pessoa_id , s.modelo , s.status_nf_saida , s.serie , s.numero_nota , " +
                      "    s.chavenfe  , s.data_emissao , s.data_saida , s.valor_nf , s.valor_desconto , s.valor_produtos , " +
                      "	 s.tipo_frete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "    s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins , s.nf_saida_id , s.status_sefaz , N.tipo, N.substituicao_documento_fiscal, N.nome_natureza,s.valor_fcp_st" +
                      "   ORDER BY indicador , s.numero_nota , s.serie ";
            }
            // Entry notes only, built from the entry branch of the combined query.
            if (Tipo == "E")
            {
                // This text ends without an ORDER BY, so the server may return entry rows in any
                // order.
                SQL = " SELECT '0'  AS indicador, S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , " +
                      "           s.chavenfe  , s.data_emissao , s.data_entrada ,  s.valor_nf , s.valor_desconto ,  valor_produtos , " +
                      "         '9' as tipofrete ,  s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st , " +
                      "   s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id , 100 AS status_sefaz , N.tipo, N.substituicao_documento_fiscal , " +
                      "  s.substituicao_tributacao_nao_incluso_nf,  s.frete_naoincluso_nf, s.despesa_naoincluso_nf , s.descontar_icms_desonerado, N.nome_natureza ,s.valor_fcp_st " +
                      "    FROM nf_entrada S(NOLOCK)   " +
                      "   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    " +
                      "    WHERE S.status_nf_entrada = 'F'     " +
                      "   AND S.empresaid = @IdEmpresa " +
                      "   AND S.data_entrada BETWEEN " +
                      "  @DataInicial AND @DataFinal     " +
                      "     AND s.modelo NOT IN  ( " +
                      "   '65' , '06' , '28', '29', '22', '21') " +
                      " GROUP BY S.tipo_emitente, S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota , s.numero_nota , " +
                      "	  s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos ,  " +
                      "			  s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ,  " +
                      "			  s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id, N.tipo, N.substituicao_documento_fiscal,    " +
                      "           s.substituicao_tributacao_nao_incluso_nf,  s.frete_naoincluso_nf, s.despesa_naoincluso_nf, s.descontar_icms_desonerado, N.nome_natureza,s.valor_fcp_st" +
                      "       ";
                      
            }
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = SQL;
                // The company parameter is bound only for a non-empty IdEmpresa. A non-numeric
                // value still fails when SqlClient converts it at execution.
                if(IdEmpresa != "")
                {
                    cmd.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                }             
                // Both dates are parsed with the current culture when enumeration starts. Entries
                // are filtered on data_entrada and exits on data_emissao, inclusive at both ends.
                cmd.Parameters.Add("@DataInicial", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                cmd.Parameters.Add("@DataFinal", System.Data.SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                // The reader and the command are released together when the loop ends or the
                // enumerator is disposed.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Properties named after exit notes also carry entry values, so for an
                        // entry row pessoa_id is the supplier, data_saida is the entry date and
                        // nf_saida_id is the entry note id. A NULL becomes 0, "" or null, except
                        // descontar_icms_desonerado and nome_natureza, which default to "N".
                        yield return new NfSaida
                        {
                            tipo_operacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            TipoEmitente = !reader.IsDBNull(1) ? reader.GetString(1) : "",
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
                            Tipo = !reader.IsDBNull(26) ? reader.GetString(26) : "",
                            substituicao_documento_fiscal = !reader.IsDBNull(27) ? reader.GetString(27) : "",
                            substituicao_tributacao_nao_incluso_nf = !reader.IsDBNull(28) ? reader.GetString(28) : "",
                            frete_naoincluso_nf = !reader.IsDBNull(29) ? reader.GetString(29) : "",
                            despesa_naoincluso_nf = !reader.IsDBNull(30) ? reader.GetString(30) : "",
                            descontar_icms_desonerado = !reader.IsDBNull(31) ? reader.GetString(31) : "N",
                            nome_natureza = !reader.IsDBNull(32) ? reader.GetString(32) : "N",
                            valor_fcp_st = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0,
                    
                    
                        };

                    }
                }
            }
        }
    }
}
