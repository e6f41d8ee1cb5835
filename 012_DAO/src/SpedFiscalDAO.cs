/*
 * Reads fiscal data from SQL Server over one connection supplied at construction, and runs the
 * stored procedure spGeraSpedFiscal with a target path, file name, period and options. The
 * single-value lookups (one entry-note item, one inventory quantity) run at once and return an
 * object, null or zero. Registro0150 and Registro0190 are iterators: each builds a UNION query
 * from configuration and arguments, runs it only when enumeration starts, and streams one object
 * per row. No method opens or closes the connection, so the caller must open it first and keep it
 * open until every returned sequence has been enumerated or disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Shared by every command in the class. It is only read after construction, and its open
        /// or closed state is left entirely to the caller.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Keeps the given connection as it is. A null connection is not rejected here; the first
        /// method that calls CreateCommand on it throws instead.
        /// </summary>
        public SpedFiscalDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the first row of nf_entrada_itens whose nf_entrada_id equals the argument, or
        /// null when there is none. The query has no ORDER BY and only one Read happens, so when a
        /// note has several items, which item is returned is up to the server and the rest are not
        /// read.
        /// </summary>
        public POJOS.NfEntradaItens LocalizarRegistroItensServicos(string IdNfSaida)
        {
            // Column 2 is computed per row by the server, e.g. quantity 3 at supplier cost 12.50
            // gives 37.50. The WHERE binds the argument to @nf_entrada_id.
            string consulta = "  SELECT  cst , cfop ," +
            "            quantidade* preco_custo_fornecedor, aliquota_icms_credito , base_calc_icms, valor_icms " +
            "   FROM nf_entrada_itens (NOLOCK) " +
            "   WHERE nf_entrada_id = @nf_entrada_id";

            // Stays null unless a row is found, so callers must check for null before using the
            // result.
            POJOS.NfEntradaItens dt = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = consulta;
                    cmd.Parameters.AddWithValue("@nf_entrada_id", IdNfSaida);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // HasRows tells an empty result apart from a found one; the object is only
                        // created after the check, which keeps the no-match case returning null.
                        if (dr.HasRows)
                        {
                            dt = new POJOS.NfEntradaItens();
                            dr.Read();

                            dt.cst = !dr.IsDBNull(0) ? dr.GetString(0) : "";
                            dt.cfop = !dr.IsDBNull(1) ? dr.GetString(1) : "";
                            // The computed quantity times cost goes into valor_total. A NULL in
                            // either operand makes the product NULL, which is stored as 0.
                            dt.valor_total = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0;
                            // The aliquota_icms_credito column is read into the
                            // aliquota_icms_debito property. Every NULL column becomes "" for text
                            // or 0 for numbers, so the object never carries nulls from the
                            // database.
                            dt.aliquota_icms_debito = !dr.IsDBNull(3) ? dr.GetDecimal(3) : 0;
                            dt.base_calc_icms = !dr.IsDBNull(4) ? dr.GetDecimal(4) : 0;
                            dt.valor_icms = !dr.IsDBNull(5) ? dr.GetDecimal(5) : 0;

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The caught exception is thrown again unchanged in type, so callers see every
                // database error; nothing is logged or wrapped here.
                throw ex;
            }

            // Null when no item matched, otherwise a fully filled object.
            return dt;
        }



        /// <summary>
        /// Passes all arguments to the stored procedure spGeraSpedFiscal and waits for it to
        /// finish. This method writes no file itself; path and file name only reach the procedure
        /// as parameters. It returns true whenever it returns, and any failure reaches the caller
        /// as an exception.
        /// </summary>
        public Boolean ExecutarSped(string Caminho, string NomeArquivo, string DataInicial, string DataFinal, int IdEmpresa, string Versao, string Finalidade, string DataInventario, string TipoInventario, string ContaSpedInventario)
        {
            // Starts true; the only place that clears it is the catch block, which then rethrows,
            // so false is never returned.
            Boolean sucesso = true;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // CommandTimeout is in seconds: 2,000,000 s is about 555 hours, roughly 23
                    // days, so in practice the call waits as long as the procedure runs.
                    cmd.CommandTimeout = 2000000;
                    cmd.Parameters.AddWithValue("@Path", Caminho);
                    cmd.Parameters.AddWithValue("@FileName", NomeArquivo);
                    cmd.Parameters.AddWithValue("@data_inicial ", DataInicial);
                    cmd.Parameters.AddWithValue("@data_final", DataFinal);
                    cmd.Parameters.AddWithValue("@empresa_id", IdEmpresa);
                    cmd.Parameters.AddWithValue("@versao", Versao);
                    cmd.Parameters.AddWithValue("@finalidade", Finalidade);
                    cmd.Parameters.AddWithValue("@data_inventario", DataInventario);
                    cmd.Parameters.AddWithValue("@tipo_inventario", TipoInventario);
                    cmd.Parameters.AddWithValue("@ContaSpedInventario", ContaSpedInventario);
                    // This overrides the Text type set above; only the last assignment counts when
                    // the command executes. Parameters added before the type and name are set
                    // still go with the call.
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "spGeraSpedFiscal";
                    // ExecuteNonQuery blocks until the procedure ends. Result rows it may produce
                    // are not read.
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // Set right before the rethrow, so it has no effect on what the caller gets.
                sucesso = false;

                throw ex;
            }

            // Always true at this point, since every failure leaves through the throw.
            return sucesso;

        }

        /// <summary>
        /// Returns a product's quantity as of an inventory date, rounded to two decimals. Tipo "A"
        /// sums stock movements up to and including the date; Tipo "T" sums the counted quantities
        /// of inventories taken exactly on that date. Example for "A": movements 10, -3.456 and
        /// 1.001 sum to 7.545 and round to 7.55. No matching rows gives 0.
        /// </summary>
        public Decimal QuantidadeInventario(string IdEmpresa, string DataInventario, string IdProduto, string Tipo)
        {
            Decimal quantidade;
            quantidade = 0;

            // If Tipo is neither "A" nor "T" this stays empty. Then ExecuteReader throws
            // InvalidOperationException, because an empty CommandText is refused.
            string consulta = "";

            // Movement sum filtered by data_cadastro <= date, company and product. The inner joins
            // count a movement only when its product and that product's unit of measure exist.
            if (Tipo == "A")
            {

                consulta = "SELECT " +
                            " ROUND(SUM(M.quantidade), 2) AS quantidade " +
                            " FROM movimenta_estoque m(NOLOCK) " +
                            "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id) " +
                            "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                            "  WHERE  " +
                            "  m.data_cadastro <= @data_inventario AND m.empresa_id = @empresa_id AND P.produto_id = @produto_id";
            }

            // Counted quantities from inventory items, matched by inventory date equality rather
            // than a range. ISNULL turns the empty-sum NULL into 0 on the server.
            if (Tipo == "T")
            {
                consulta =
                         " SELECT " +
                         " ISNULL(ROUND(SUM(IP.quantidade), 2), 0) AS quantidade " +
                         " FROM inventario I(NOLOCK) " +
                         " INNER JOIN inventario_produto IP (NOLOCK)ON(IP.inventario_id = I.inventario_id)" +
                         " WHERE data_inventario = @data_inventario AND empresa_id = @empresa_id AND IP.produto_id = @produto_id";
            }

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = consulta;
                    // A null date is sent as an empty string; the server then converts "" for the
                    // comparison. Company and product ids are sent as strings and compared against
                    // the id columns.
                    cmd.Parameters.AddWithValue("@data_inventario", DataInventario ?? "");
                    cmd.Parameters.AddWithValue("@empresa_id", IdEmpresa);
                    cmd.Parameters.AddWithValue("@produto_id", IdProduto);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // An aggregate with no GROUP BY always yields exactly one row, so this
                        // read always happens; for "A" with no movements that row holds NULL.
                        if (dr.HasRows)
                        {
                            dr.Read();
                            // The NULL from an empty "A" sum becomes 0 here, matching what ISNULL
                            // already does for "T".
                            quantidade = !dr.IsDBNull(0) ? dr.GetDecimal(0) : 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return quantidade;


        }

        /// <summary>
        /// Lists participants (id, name, document, state registration, municipality code and
        /// address) linked to a company's documents in a period. Each of the four query variants is
        /// a UNION of four parts: customers of authorized sale notes, suppliers of finalized entry
        /// notes, parties tied to card payments, and carriers of freight documents. UNION removes
        /// only rows equal in all nine columns, so a person with two address or document rows comes
        /// out twice.
        /// </summary>
        public IEnumerable<POJOS.NfSaida> Registro0150(string IdEmpresa, string DataInicial, string DataFinal)
        {
            string sql;

            sql = "";

            // The global registro_1600_manual setting chooses where the card-payment part reads
            // from; the date check below then picks among two variants for each setting value.
            if (POJOS.ConfiguracaoSistema.registro_1600_manual == "N")
            {
                // DataInicial is parsed in C# and compared to a fixed cutoff date literal, both
                // with the current culture's rules. Because the method is an iterator, a
                // FormatException from a bad date surfaces at the first MoveNext, not at the call.
                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022"))
                {
                    // From the cutoff on, with the flag "N": card parties come from
                    // nf_saida_pagamentos joined to forma_pagamento with forma_pagamento_nfe_id
                    // '17', taking administradora_cartao_id as the person. Sale notes must have
                    // status_sefaz 100 and nature type 'S'; entry notes must have status 'F';
                    // models 65 and 59 are excluded. The freight part excludes model 65 only.
                    sql = "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , E.numero , E.complemento , E.bairro " +
                          "  FROM nf_saida S (NOLOCK) " +
                          "  INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id) " +
                          " WHERE S.empresa_id = @empresa_id AND S.data_emissao BETWEEN @data_inicial AND @data_final AND s.modelo not in ('65', '59') " +
                          " AND S.status_sefaz in (100 ) " +
                          "  AND N.tipo = 'S' " +
                          "  GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                          "            E.logradouro, E.numero, E.complemento, E.bairro " +
                          " UNION  " +
                          "   SELECT P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, E.logradouro," +
                          "          E.numero, E.complemento, E.bairro " +
                          " FROM nf_entrada S(NOLOCK)  " +
                          "   INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.fornecedor_id)  " +
                          "   INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.fornecedor_id)  " +
                          "   INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.fornecedor_id)  " +
                          "   WHERE S.empresaid = @empresa_id AND S.data_entrada BETWEEN @data_inicial AND @data_final AND S.status_nf_entrada = 'F' " +
                          " AND s.modelo NOT IN " + " ('65', '59') " +
                          "   GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                          "            E.logradouro, E.numero, E.complemento, E.bairro " +
                          " UNION  " +
                          "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , " +
                             "             E.numero , E.complemento , E.bairro " +
                             " FROM nf_saida_pagamentos V1 (NOLOCK) " +
                             " INNER JOIN nf_saida s (NOLOCK) on(s.nf_saida_id = V1.nf_saida_id) " +
                             " INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                             " INNER JOIN forma_pagamento B1(NOLOCK) ON(B1.forma_pagamento_id = V1.forma_pagamento_id) " +
                             " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = B1.administradora_cartao_id) " +
                             " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                             " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                             " WHERE B1.forma_pagamento_nfe_id IN" + " ('17') " +
                             " AND s.data_emissao " +
                             "  BETWEEN @data_inicial AND @data_final " +
                             "AND s.empresa_id = @empresa_id" +
                             " AND S.status_sefaz = 100 " +
                             "  AND N.tipo = 'S' " +
                             " GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                             " E.logradouro, E.numero, E.complemento, E.bairro " +

                             " UNION   " +

                             " SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro ," +
                             "        E.numero , E.complemento , E.bairro " +
                             " FROM nf_entrada_conhecimento_frete F (NOLOCK) " +
                             " INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = F.nf_entrada_id) " +
                             " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = F.transportador_id) " +
                             " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                             " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)  " +
                             "  WHERE NE.empresaid = @empresa_id AND F.data_entrada " +
                             " BETWEEN @data_inicial AND @data_final AND NE.status_nf_entrada = 'F' " +
                             "AND NE.modelo NOT IN " + " ( '65') ";
                }
                else
                {
                    // Before the cutoff, with the flag "N": card parties come from venda_cartao
                    // with forma_pagamento_id 4, taking the card brand's fornecedor_id as the
                    // person. The other three parts match the branch above, including the freight
                    // part that excludes model 65 only.
                    sql = "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , E.numero , E.complemento , E.bairro " +
                                     "  FROM nf_saida S (NOLOCK) " +
                                     "  INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id) " +
                                     " WHERE S.empresa_id = @empresa_id AND S.data_emissao BETWEEN @data_inicial AND @data_final AND s.modelo not in ('65', '59') " +
                                     " AND S.status_sefaz in (100 ) " +
                                     "  AND N.tipo = 'S' " +
                                     "  GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                     "            E.logradouro, E.numero, E.complemento, E.bairro " +
                                     " UNION  " +
                                     "   SELECT P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, E.logradouro," +
                                     "          E.numero, E.complemento, E.bairro " +
                                     " FROM nf_entrada S(NOLOCK)  " +
                                     "   INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.fornecedor_id)  " +
                                     "   INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.fornecedor_id)  " +
                                     "   INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.fornecedor_id)  " +
                                     "   WHERE S.empresaid = @empresa_id AND S.data_entrada BETWEEN @data_inicial AND @data_final AND S.status_nf_entrada = 'F' " +
                                     " AND s.modelo NOT IN " + " ('65', '59') " +
                                     "   GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                     "            E.logradouro, E.numero, E.complemento, E.bairro " +
                                     " UNION  " +
                                     "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , " +
                                        "             E.numero , E.complemento , E.bairro " +
                                        " FROM venda_cartao V1 (NOLOCK) " +
                                        " INNER JOIN nf_saida s (NOLOCK) on(s.nf_saida_id = V1.nf_saida_id) " +
                                        " INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                        " INNER JOIN bandeira_cartao B1(NOLOCK) ON(B1.bandeira_cartao_id = V1.bandeira_cartao_id) " +
                                        " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = B1.fornecedor_id) " +
                                        " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                                        " WHERE V1.forma_pagamento_id IN" + " (4) " +
                                        " AND s.data_emissao " +
                                        "  BETWEEN @data_inicial AND @data_final " +
                                        "AND s.empresa_id = @empresa_id" +
                                        " AND S.status_sefaz = 100 " +
                                        "  AND N.tipo = 'S' " +
                                        " GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                        " E.logradouro, E.numero, E.complemento, E.bairro " +

                                        " UNION   " +

                                        " SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro ," +
                                        "        E.numero , E.complemento , E.bairro " +
                                        " FROM nf_entrada_conhecimento_frete F (NOLOCK) " +
                                        " INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = F.nf_entrada_id) " +
                                        " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = F.transportador_id) " +
                                        " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)  " +
                                        "  WHERE NE.empresaid = @empresa_id AND F.data_entrada " +
                                        " BETWEEN @data_inicial AND @data_final AND NE.status_nf_entrada = 'F' " +
                                        "AND NE.modelo NOT IN " + " ( '65') ";
                }
            }
            else
            {
                // Flag other than "N": the same cutoff test decides between the payments-table
                // variant and the registro_1600 variant below.
                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2022"))
                {
                    // Same as the flag-"N" query from the cutoff on, except that the freight part
                    // also excludes model 59.
                    sql = "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , E.numero , E.complemento , E.bairro " +
                          "  FROM nf_saida S (NOLOCK) " +
                          "  INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                          " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id) " +
                          " WHERE S.empresa_id = @empresa_id AND S.data_emissao BETWEEN @data_inicial AND @data_final AND s.modelo not in ('65','59') " +
                          " AND S.status_sefaz in (100 ) " +
                          "  AND N.tipo = 'S' " +
                          "  GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                          "            E.logradouro, E.numero, E.complemento, E.bairro " +
                          " UNION  " +
                          "   SELECT P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, E.logradouro," +
                          "          E.numero, E.complemento, E.bairro " +
                          " FROM nf_entrada S(NOLOCK)  " +
                          "   INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.fornecedor_id)  " +
                          "   INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.fornecedor_id)  " +
                          "   INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.fornecedor_id)  " +
                          "   WHERE S.empresaid = @empresa_id AND S.data_entrada BETWEEN @data_inicial AND @data_final AND S.status_nf_entrada = 'F' " +
                          " AND s.modelo NOT IN " + " ( '65', '59') " +
                          "   GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                          "            E.logradouro, E.numero, E.complemento, E.bairro " +
                          " UNION  " +
                          "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , " +
                              "             E.numero , E.complemento , E.bairro " +
                              " FROM nf_saida_pagamentos V1 (NOLOCK) " +
                              " INNER JOIN nf_saida s (NOLOCK) on(s.nf_saida_id = V1.nf_saida_id) " +
                              " INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                              " INNER JOIN forma_pagamento B1(NOLOCK) ON(B1.forma_pagamento_id = V1.forma_pagamento_id) " +
                              " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = B1.administradora_cartao_id) " +
                              " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                              " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                              " WHERE B1.forma_pagamento_nfe_id IN" + " ('17') " +
                              " AND s.data_emissao " +
                              "  BETWEEN @data_inicial AND @data_final " +
                              "AND s.empresa_id = @empresa_id" +
                              " AND S.status_sefaz = 100 " +
                              "  AND N.tipo = 'S' " +
                              " GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                              " E.logradouro, E.numero, E.complemento, E.bairro " +

                              " UNION   " +

                              " SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro ," +
                              "        E.numero , E.complemento , E.bairro " +
                              " FROM nf_entrada_conhecimento_frete F (NOLOCK) " +
                              " INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = F.nf_entrada_id) " +
                              " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = F.transportador_id) " +
                              " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                              " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)  " +
                              "  WHERE NE.empresaid = @empresa_id AND F.data_entrada " +
                              " BETWEEN @data_inicial AND @data_final AND NE.status_nf_entrada = 'F' " +
                              "AND NE.modelo NOT IN " + " ( '65' , '59') ";
                }
                else
                {
                    // Before the cutoff, flag other than "N": card parties come from registro_1600
                    // rows whose data_movimento is in the period, using their fornecedor_id, with
                    // no sale-note status or nature filter on that part. The freight part excludes
                    // models 65 and 59.
                    sql = "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , E.numero , E.complemento , E.bairro " +
                                     "  FROM nf_saida S (NOLOCK) " +
                                     "  INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                                     " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = s.natureza_operacao_id) " +
                                     " WHERE S.empresa_id = @empresa_id AND S.data_emissao BETWEEN @data_inicial AND @data_final AND s.modelo not in ('65','59') " +
                                     " AND S.status_sefaz in (100 ) " +
                                     "  AND N.tipo = 'S' " +
                                     "  GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                     "            E.logradouro, E.numero, E.complemento, E.bairro " +
                                     " UNION  " +
                                     "   SELECT P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, E.logradouro," +
                                     "          E.numero, E.complemento, E.bairro " +
                                     " FROM nf_entrada S(NOLOCK)  " +
                                     "   INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.fornecedor_id)  " +
                                     "   INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = S.fornecedor_id)  " +
                                     "   INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.fornecedor_id)  " +
                                     "   WHERE S.empresaid = @empresa_id AND S.data_entrada BETWEEN @data_inicial AND @data_final AND S.status_nf_entrada = 'F' " +
                                     " AND s.modelo NOT IN " + " ( '65', '59') " +
                                     "   GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                     "            E.logradouro, E.numero, E.complemento, E.bairro " +
                                     " UNION  " +
                                     "SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro , " +
                                        "             E.numero , E.complemento , E.bairro " +
                                        " FROM registro_1600 V (NOLOCK) " +
                                        " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = V.fornecedor_id) " +
                                        " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                                        " WHERE V.data_movimento " +
                                        "  BETWEEN @data_inicial AND @data_final " +
                                        "AND V.empresa_id = @empresa_id" +

                                        " GROUP BY P.pessoa_id, P.razao_social, D.cpfcnpj, D.ie, E.codibge, " +
                                        " E.logradouro, E.numero, E.complemento, E.bairro " +

                                        " UNION   " +

                                        " SELECT P.pessoa_id , P.razao_social , D.cpfcnpj , D.ie , E.codibge, E.logradouro ," +
                                        "        E.numero , E.complemento , E.bairro " +
                                        " FROM nf_entrada_conhecimento_frete F (NOLOCK) " +
                                        " INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = F.nf_entrada_id) " +
                                        " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = F.transportador_id) " +
                                        " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)  " +
                                        "  WHERE NE.empresaid = @empresa_id AND F.data_entrada " +
                                        " BETWEEN @data_inicial AND @data_final AND NE.status_nf_entrada = 'F' " +
                                        "AND NE.modelo NOT IN " + " ( '65', '59') ";
                }


            }


            // Nothing here runs until the caller starts enumerating. The command and reader stay
            // open between yields and are disposed when enumeration ends or the enumerator is
            // disposed. While they are open, other commands on the same connection can only run if
            // the connection allows multiple active result sets.
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The timeout comes from global configuration, unlike the fixed timeout used for
                // the stored procedure.
                cmd.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@empresa_id", IdEmpresa);
                // Null dates are sent as empty strings. The date checks above have already run on
                // the raw DataInicial, where a null string converts to DateTime.MinValue and
                // selects a pre-cutoff branch.
                cmd.Parameters.AddWithValue("@data_inicial", DataInicial ?? "");
                cmd.Parameters.AddWithValue("@data_final", DataFinal ?? "");

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        // Columns map by position 0 to 8 in the SELECT order shared by all four
                        // parts; NULLs become 0 for the id and "" for text. A new object is built
                        // per row, so callers may keep items after moving on.
                        yield return new POJOS.NfSaida
                        {
                            pessoa_id = !dr.IsDBNull(0) ? dr.GetInt32(0) : 0,
                            nome_pessoa = !dr.IsDBNull(1) ? dr.GetString(1) : "",
                            cpfcnpj = !dr.IsDBNull(2) ? dr.GetString(2) : "",
                            IE = !dr.IsDBNull(3) ? dr.GetString(3) : "",
                            cod_mun = !dr.IsDBNull(4) ? dr.GetString(4) : "",
                            logradouro = !dr.IsDBNull(5) ? dr.GetString(5) : "",
                            numero = !dr.IsDBNull(6) ? dr.GetString(6) : "",
                            complemento = !dr.IsDBNull(7) ? dr.GetString(7) : "",
                            bairro = !dr.IsDBNull(8) ? dr.GetString(8) : "",

                        };
                    }

                }
            }
        }

        /// <summary>
        /// Lists distinct unit-of-measure pairs (output abbreviation, description) used by the
        /// company's sale and entry items in the period, optionally widened with units of products
        /// in inventory. Like Registro0150 it is an iterator, so the query runs and its errors
        /// surface only on enumeration.
        /// </summary>
        public IEnumerable<POJOS.NfSaidaItens> Registro0190(string IdEmpresa, string DataInicial, string DataFinal, string DataInventario,string Tipo)
        {
            string sql;
            sql = "";

            // The sale part keeps authorized notes with nature type 'S' and excludes models 01,
            // 55, 59 and 65. The entry part keeps finalized notes with tipo_emitente = 1 and
            // excludes the listed models. UNION merges duplicates across both parts.
            sql = "  SELECT U.sigla_saida  , U.descricao_unidade_medida " +
                  "  FROM nf_saida_itens I (NOLOCK) " +
                  "   INNER JOIN nf_saida S (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                  "   INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)" +
                  "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)" +
                  "  INNER JOIN natureza_operacao N (NOLOCK) ON (N.natureza_operacao_id = s.natureza_operacao_id)" +
                  "  WHERE S.empresa_id = @empresa_id AND S.data_emissao BETWEEN @data_inicial AND @data_final " +
                  " AND N.tipo = 'S'" +
                  " AND S.status_sefaz in (100) " +
                  " AND N.tipo = 'S' " +
                  "  AND s.modelo not in ('01', '55' , '59', '65')  " +
                  "   GROUP BY U.sigla_saida , U.descricao_unidade_medida " +
                  "   UNION  " +
                  "   SELECT U.sigla_saida  " +
                  "  , U.descricao_unidade_medida  " +
                  "  FROM nf_entrada S(NOLOCK)" +
                  " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                  " INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id)" +
                  "INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                  " WHERE S.empresaid = @empresa_id AND S.data_entrada BETWEEN @data_inicial " +
                  "AND @data_final AND S.status_nf_entrada = 'F' and S.tipo_emitente = 1" +
                  " AND s.modelo NOT IN" + "('65', '06', '28', '29', '22', '21')" +
                  "GROUP BY U.sigla_saida , U.descricao_unidade_medida  ";




            // Only an empty string skips the inventory part; a null DataInventario still appends
            // it and is then bound as "". Any Tipo other than "T" or "A" leaves Query empty, so
            // the base query runs unchanged.
            if (DataInventario != "")
            {
                string Query;

                Query = "";

                if (Tipo == "T")
                {
                    // Units of products with produto_uso 'N' in inventories dated exactly
                    // @data_inventario. The GROUP BY includes the product id, so each product
                    // contributes a row, and the outer UNION then collapses them to distinct unit
                    // pairs.
                    Query = " UNION " +
                    "  SELECT " +
                    "   U.sigla_saida , U.descricao_unidade_medida  " +
                    "  FROM inventario I(NOLOCK) " +
                    "  INNER JOIN inventario_produto IP(NOLOCK)ON(IP.inventario_id = I.inventario_id) " +
                    " INNER JOIN produto p(NOLOCK)ON(p.produto_id = IP.produto_id) " +
                    " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)  " +
                    "  WHERE  " +
                    "   P.produto_uso = 'N'  " +
                    "AND  " +
                    "i.data_inventario = @data_inventario AND i.empresa_id = @empresa_id" +
                    "  GROUP BY  " +
                    "  U.sigla_saida  , U.descricao_unidade_medida, P.produto_id ";
                }

                if (Tipo == "A")
                {
                    // Units of products with produto_uso 'N' whose movements up to the inventory
                    // date, compared by date only, sum to more than zero after rounding. Example:
                    // movements +5 and -5 give 0 and are left out; +0.004 rounds to 0.00 and is
                    // left out; +2.004 rounds to 2.00 and is kept.
                    Query = " UNION SELECT    U.sigla_saida, U.descricao_unidade_medida " +
                  "   FROM movimenta_estoque m(NOLOCK) " +
                  "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id) " +
                  "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +


                  "  WHERE  " +
                  "   P.produto_uso = 'N'  " +
                  "AND  " +
                  " cast(m.data_movimento as date)  <= @data_inventario AND m.empresa_id = @empresa_id" +
                  " GROUP BY  " +
                  "  U.sigla_saida, U.descricao_unidade_medida, P.produto_id  " +
                  "  HAVING ROUND(SUM(M.quantidade), 2) > 0 ";
                }

                // The appended text starts with " UNION" and the base ends with spaces, so plain
                // concatenation forms valid SQL.
                sql += Query;

            }





            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Same configured timeout as Registro0150.
                cmd.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta;
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@empresa_id", IdEmpresa);
                cmd.Parameters.AddWithValue("@data_inicial", DataInicial ?? "");
                cmd.Parameters.AddWithValue("@data_final", DataFinal ?? "");
                // @data_inventario is bound even when no inventory part was appended; the base
                // query does not reference it.
                cmd.Parameters.AddWithValue("@data_inventario", DataInventario ?? "");

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        // One object per distinct unit pair: sigla gets sigla_saida and Unidade
                        // gets the description, with NULLs becoming "".
                        yield return new POJOS.NfSaidaItens
                        {
                            sigla = !dr.IsDBNull(0) ? dr.GetString(0) : "",
                            Unidade = !dr.IsDBNull(1) ? dr.GetString(1) : "",
                        };
                    }

                }
            }

        }

    }
}
