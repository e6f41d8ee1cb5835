/*
 * Reads fiscal-book data for one company and date range from SQL Server and maps each row into the
 * POJOS models, and maintains a table of ICMS balances (sped_fiscal_saldo_icms) that can be
 * summed, checked for presence, deleted by range and inserted. Every method creates its own
 * SqlCommand on the shared _connection field and none opens or closes it, so the connection must
 * already be open. The IEnumerable methods are iterators: no SQL runs until enumeration starts,
 * and the reader stays open until the loop ends or the enumerator is disposed. The note ids filled
 * by the header queries (C500, C800, D500) are the kind of key taken by the per-note item queries
 * (C501, C505, C590, C850).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Lists incoming notes (nf_entrada) of models 06, 28 and 29 whose entry date falls in the
        /// range, packed into NfSaida objects. Because this is an iterator, the arguments are not
        /// converted and the query does not run until the first MoveNext.
        /// </summary>
        public IEnumerable<NfSaida> RegistroC500(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // The constant columns '0' and '9' fill tipo_operacao and tipo_frete the same way for
            // every row. The entry-table columns go into the NfSaida fields by position:
            // fornecedor_id into pessoa_id, status_nf_entrada into status_nf_saida, data_entrada
            // into data_saida and nf_entrada_id into nf_saida_id. The column order here must match
            // the ordinals read below. BETWEEN includes both ends, so a final value with no time
            // part (midnight) leaves out entries timed later on that last day.
            string sql = " SELECT '0'  AS indicador , S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota ,   s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos ,  '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ,    s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id  , s.subserie   FROM nf_entrada S(NOLOCK)    WHERE S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN  @DataInicial  AND @DataFinal  AND s.modelo  IN  ('06' , '28' , '29') ";

            // No CommandTimeout is set here, so the SqlCommand default applies, unlike the later
            // queries that use ConfiguracaoSistema.timeout_consulta.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                // IdEmpresa is a string bound to an Int parameter; the provider converts it when
                // the command executes, so a non-numeric value fails at ExecuteReader rather than
                // here.
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // Convert.ToDateTime parses with the current culture; a null string becomes
                // DateTime.MinValue, which is below the SQL DateTime range and fails when the
                // command executes.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                // The reader holds the shared connection until enumeration finishes; running
                // another command on the same connection while the caller is still iterating
                // depends on the connection allowing multiple active result sets.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each column is read by ordinal with a typed getter, so the SQL type must
                        // match exactly (GetInt32 needs an int column, GetDecimal a decimal). A
                        // NULL becomes "" or 0, and only the two dates stay nullable.
                        NfSaida model = new NfSaida()
                        {
                            tipo_operacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            pessoa_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            modelo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            status_nf_saida = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            serie = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            numero_nota = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0,
                            chavenfe = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            data_emissao = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                            data_saida = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8),
                            valor_nf = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_produtos = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            tipo_frete = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                            valor_frete = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            valor_seguro = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            valor_despesas = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            base_icms = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            valor_icms = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            base_icms_st = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            valor_icms_st = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            valor_ipi = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            valor_pis = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            valor_cofins = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            nf_saida_id = !reader.IsDBNull(23) ? reader.GetInt32(23) : 0,
                            subserie = !reader.IsDBNull(24) ? reader.GetString(24) : ""
                        };

                        // Rows are streamed one at a time and never buffered, so a caller that
                        // stops early leaves the remaining rows unread.
                        yield return model;

                    }


                }

            }
        }




        /// <summary>
        /// Lists outgoing SAT coupons (model 59) in the range whose sefaz status is 100 or 101 and
        /// whose operation nature has tipo 'S'.
        /// </summary>
        public IEnumerable<NfSaida> RegistroC800(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // Both joins are INNER, so a note whose natureza_operacao_id or terminal_id has no
            // matching row is left out. The range is on data_emissao, not an entry date, and the
            // company column here is empresa_id.
            string sql = " SELECT   s.status_sefaz ,  s.numero_nota ,  s.data_emissao ,             s.valor_nf ,  s.valor_ipi , s.valor_cofins , s.cpfcnpj, T.sat_numero_serie, s.chavenfe  , s.valor_desconto , s.valor_produtos ,            s.valor_despesas ,  s.valor_icms, s.nf_saida_id  FROM nf_saida S (NOLOCK)     INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = S.terminal_id)    WHERE S.empresa_id = @IdEmpresa  AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal   AND s.modelo in ('59')  AND S.status_sefaz in (100 , 101) AND N.tipo = 'S' ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Fields are filled by ordinal position in the SELECT list above.
                        // Reordering or adding a column there shifts every later assignment.
                        NfSaida model = new NfSaida()
                        {


                            status_sefaz = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            numero_nota = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            data_emissao = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            valor_nf = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,

                            valor_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            cpfcnpj = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            modelo = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            chavenfe = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            valor_desconto = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_produtos = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_despesas = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_icms = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            nf_saida_id = !reader.IsDBNull(13) ? reader.GetInt32(13) : 0

                        };

                        // One NfSaida is yielded for each qualifying note; callers get the note id
                        // from nf_saida_id.
                        yield return model;

                    }


                }

            }
        }




        /// <summary>
        /// Same incoming-note query and mapping as RegistroC500, differing only in the model filter
        /// ('21', '22') and in using the configured timeout.
        /// </summary>
        public IEnumerable<NfSaida> RegistroD500(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // The SELECT list is the same as in RegistroC500, so the 25 ordinals read below line
            // up in the same way and the same NfSaida field substitutions apply.
            string sql = " SELECT '0'  AS indicador , S.fornecedor_id , s.modelo , s.status_nf_entrada , s.serie , s.numero_nota ,   s.chavenfe  , s.data_emissao , s.data_entrada , s.valor_nf  , s.valor_desconto , s.valor_produtos ,  '9' as tipofrete , s.valor_frete , s.valor_seguro , s.valor_despesas , s.base_icms , s.valor_icms , s.base_icms_st ,    s.valor_icms_st , s.valor_ipi , s.valor_pis , s.valor_cofins  , s.nf_entrada_id  , s.subserie   FROM nf_entrada S(NOLOCK)    WHERE S.empresaid = @IdEmpresa AND S.data_entrada BETWEEN  @DataInicial  AND @DataFinal  AND s.modelo  IN  ('21' , '22' ) ";




            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The timeout comes from a static setting, so one global value governs every query
                // that sets it.
                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;

                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfSaida model = new NfSaida()
                        {
                            tipo_operacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            pessoa_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            modelo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            status_nf_saida = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            serie = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            numero_nota = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0,
                            chavenfe = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            data_emissao = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                            data_saida = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8),
                            valor_nf = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_produtos = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            tipo_frete = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                            valor_frete = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            valor_seguro = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            valor_despesas = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            base_icms = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            valor_icms = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            base_icms_st = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            valor_icms_st = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            valor_ipi = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            valor_pis = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            valor_cofins = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            nf_saida_id = !reader.IsDBNull(23) ? reader.GetInt32(23) : 0,
                            subserie = !reader.IsDBNull(24) ? reader.GetString(24) : ""
                        };

                        yield return model;

                    }


                }

            }
        }


        /// <summary>
        /// Returns the ICMS adjustment entries whose competence date falls in the range, each
        /// carrying its amount, the adjustment code from the joined ajuste table and its
        /// description.
        /// </summary>
        public IEnumerable<AjusteApuracao> RegistroE111(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // The INNER JOIN drops adjustment rows whose ajuste_id has no match in ajuste, so
            // those amounts never appear in the result.
            string sql = " SELECT  AA.valor , A.cod_ajur , AA.descricao " +
            "  FROM ajuste_apuracao AA(NOLOCK)  " +
            "INNER JOIN ajuste A (NOLOCK)ON(A.ajuste_id = AA.ajuste_id)    WHERE AA.empresa_id  = @IdEmpresa " +
            "  AND AA.data_competencia BETWEEN  @DataInicial  AND @DataFinal ";



            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;

                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL amount becomes 0 and a NULL code or description becomes "", so a
                        // consumer cannot tell a missing code from an empty one.
                        AjusteApuracao model = new AjusteApuracao()
                        {
                            valor = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0,
                            cod_ajur = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            descricao = !reader.IsDBNull(2) ? reader.GetString(2) : ""

                        };

                        yield return model;

                    }


                }

            }
        }



        /// <summary>
        /// Returns the PIS and COFINS credit amounts recorded for the company in the range, each
        /// tagged with the code of its credit type.
        /// </summary>
        public IEnumerable<CreditoPisCofins> ProcessaCreditoPisCofins(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // The join links T.credito_pis_cofins_id to the type table, and only rows with a
            // matching type are returned. Several rows can share one credit type; they are
            // returned separately, with no summing.
            string sql = "SELECT C.tipo_credito_pis_cofins , " +
                                  " T.valor_pis , " +
                                  "T.valor_cofins" +
           " FROM tipo_credito_pis_cofins_apuracao T (NOLOCK) " +
           " INNER JOIN tipo_credito_pis_cofins C (NOLOCK)ON(C.tipo_credito_pis_cofins_id = T.credito_pis_cofins_id)   WHERE T.empresa_id = @IdEmpresa   AND T.data_competencia BETWEEN  @DataInicial AND @DataFinal ";



            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;

                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The credit-type code from column 0 goes into cod_cred.
                        CreditoPisCofins model = new CreditoPisCofins()
                        {
                            cod_cred = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_pis = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            valor_cofins = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0

                        };

                        yield return model;

                    }


                }

            }
        }



        /// <summary>
        /// Returns the ICMS balance accumulated up to the given date: the sum of every stored
        /// balance row for the company with competence date on or before Data. For example, rows of
        /// 100 and -30 dated before Data give 70.
        /// </summary>
        public decimal SaldoIcmsSpedFiscal(DateTime Data, int IdEmpresa)
        {
            decimal saldo;
            saldo = 0;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // ISNULL(SUM(...),0) makes the aggregate return 0 instead of NULL when no row
                    // matches. An aggregate without GROUP BY always yields one row, so HasRows is
                    // true even for a company with no balances.
                    command.CommandText = " SELECT  ISNULL(SUM(valor),0) AS valor  FROM sped_fiscal_saldo_icms (NOLOCK)   WHERE data_competencia <= @data_competencia  AND empresa_id = @empresa_id ";

                    // The Date type keeps only the date part of Data, so every row dated on that
                    // day counts whatever time Data carries.
                    command.Parameters.Add("@data_competencia", SqlDbType.Date).Value = Data;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the single aggregate row is read; the IsDBNull check falls back to
                        // 0 as a second guard alongside ISNULL.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            saldo = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }



            return saldo;

        }






        /// <summary>
        /// Reports whether the company has any balance row at all, at any date.
        /// </summary>
        public bool ExisteSaldos(int IdEmpresa)
        {
            bool resposta = false;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Every balance row for the company is selected, but only the presence of a
                    // first row decides the answer, so the amounts themselves are never used.
                    command.CommandText = " SELECT  valor  FROM sped_fiscal_saldo_icms (NOLOCK)   WHERE  empresa_id = @empresa_id ";


                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows alone sets the result; the Read call moves to the first row
                        // without reading any value.
                        if (reader.HasRows)
                        {
                            reader.Read();

                            resposta = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return resposta;
        }





        /// <summary>
        /// Deletes the company's balance rows whose competence date lies in the inclusive range,
        /// and returns true only if at least one row was removed. No matching rows gives false, not
        /// an error.
        /// </summary>
        public bool ExcluirSaldoIcmsSpedFiscal(int Empresaid, string DataInicial, string DataFinal)
        {
            bool resposta = false;
            try
            {


                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Rows outside the range are left alone, so the later running total in
                    // SaldoIcmsSpedFiscal still includes older balances.
                    command.CommandText = "DELETE FROM sped_fiscal_saldo_icms WHERE data_competencia between @data_inicial and @data_final and empresa_id = @empresa_id";

                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = Empresaid;



                    // ExecuteNonQuery returns the number of rows deleted; any count above zero
                    // counts as success.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resposta = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return resposta;

        }




        /// <summary>
        /// Inserts one balance row and returns the same model object with its new identity set.
        /// </summary>
        public SpedFiscalSaldoIcms InsereSaldoIcmsSpedFiscal(SpedFiscalSaldoIcms model)
        {
            try
            {

                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch, so it returns the identity created by
                    // this INSERT and not one made by another session or a trigger in another
                    // scope.
                    command.CommandText = "INSERT INTO sped_fiscal_saldo_icms(data_competencia, valor,empresa_id)  VALUES(@data_competencia, @valor,@empresa_id); SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@data_competencia", SqlDbType.DateTime).Value = model.data_competencia;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // AddWithValue(…, 0) gives the output parameter an inferred int type; the
                    // value 0 is only its initial content and is replaced when the batch sets @id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    // The identity arrives as the output parameter's value after ExecuteNonQuery
                    // and is converted to int; the model passed in is changed in place and also
                    // returned.
                    model.sped_fiscal_saldo_icms_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                // The failure is logged through MsgErroException with the exception message before
                // it is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : AjusteApuracaoDAO.InsereSaldoIcmsSpedFiscal\n Erro :" + ex.Message);
                throw ex;
            }


            return model;


        }






        /// <summary>
        /// Summarises the PIS data of one incoming note's items, grouped by PIS/COFINS CST, PIS
        /// rate and account code. The model is replaced on every row, so the result holds the last
        /// group read, or null when the note has no items.
        /// </summary>
        public NfSaidaItens RegistroC501(int IdNota)
        {
            string sql = "";
            NfSaidaItens model = null;

            // valor_total per group is the sum over its items of quantity times supplier cost
            // minus discount; two items of 3 × 10 − 5 and 1 × 20 − 0 give 25 + 20 = 45. The LEFT
            // JOIN keeps items whose CFOP has no account, and cod_cta then becomes "". IdNota is
            // an int written straight into the text, so the query has no parameters.
            sql = " SELECT I.cst_pis_cofins , i.aliquota_pis , Sum((i.quantidade * i.preco_custo_fornecedor) - i.valor_desconto) as valor_total , Sum(i.base_pis) as base_pis, Sum(i.valor_pis) as valor_pis,  PCC.cod_cta " +
           "  FROM nf_entrada_itens I(NOLOCK) " +
           "  INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop) " +
           "   LEFT JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id) " +
           "   WHERE I.nf_entrada_ID =  " + IdNota.ToString() + "" +
                    " GROUP BY I.cst_pis_cofins , i.aliquota_pis,  PCC.cod_cta  ";



            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A fresh object per row means no fields carry over between groups; only
                        // the object from the last row is kept.
                        model = new NfSaidaItens();

                        model.cst_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                        model.aliquota_pis = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                        model.valor_total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                        model.base_pis = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0;
                        model.valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                        model.cod_cta = !reader.IsDBNull(5) ? reader.GetString(5) : "";


                    }
                }
            }

            // The caller must handle null, which is returned when no item row matches IdNota.
            return model;

        }



        /// <summary>
        /// Same grouping as RegistroC501 but for COFINS: the COFINS rate is part of the group key,
        /// and the COFINS base and value are summed. It also returns only the last group read, or
        /// null when there are none.
        /// </summary>
        public NfSaidaItens RegistroC505(int IdNota)
        {
            NfSaidaItens model = null;


            string sql = "";

            // The valor_total expression matches the one in RegistroC501, so both summaries of a
            // note report the same item totals when they group into the same rows.
            sql = " SELECT I.cst_pis_cofins , i.aliquota_cofins , Sum((i.quantidade * i.preco_custo_fornecedor) - i.valor_desconto) as valor_total , Sum(i.base_cofins) as base_cofins, Sum(i.valor_cofins) as valor_cofins,  PCC.cod_cta " +
            "  FROM nf_entrada_itens I(NOLOCK) " +
            "  INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop) " +
            "   LEFT JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id) " +
            "   WHERE I.nf_entrada_ID =  " + IdNota.ToString() + "" +
                     " GROUP BY I.cst_pis_cofins , i.aliquota_cofins, PCC.cod_cta  ";



            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        model = new NfSaidaItens();

                        model.cst_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                        model.aliquota_cofins = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                        model.valor_total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                        model.base_cofins = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0;
                        model.valor_cofins = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                        model.cod_cta = !reader.IsDBNull(5) ? reader.GetString(5) : "";


                    }
                }
            }

            return model;

        }



        /// <summary>
        /// Groups one incoming note's items by the ICMS CST taken from the product's cost record
        /// for this company, and by CFOP, summing totals, ICMS bases and ICMS values.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC590(int IdNota, int IdEmpresa)
        {
            string sql = "";


            // The CST comes through produto_custo, aliquota_ecf and cst, all INNER JOINed, so an
            // item whose product has no cost row for IdEmpresa, or whose chain lacks a match, is
            // dropped from the sums. valor_total uses the same quantity × supplier cost − discount
            // formula as RegistroC501.
            sql = " SELECT C.cod_cst , i.cfop , Sum(i.aliquota_icms_credito) , Sum((i.quantidade * i.preco_custo_fornecedor) - i.valor_desconto) as valor_total , Sum(i.base_calc_icms) , Sum(i.valor_icms) ,  Sum(i.base_calc_icms_st) , Sum(i.valor_icms_st)  " +
                  " FROM nf_entrada_itens I(NOLOCK)  " +
                  " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                  "  INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                  "  INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id)" +
                  " INNER JOIN cst C(NOLOCK) ON(c.cod_cst = A.cod_cst) " +
                  " WHERE PC.empresa_id = " + IdEmpresa.ToString() + " and I.nf_entrada_ID =  " + IdNota.ToString() + "" +
                "    GROUP BY C.cod_cst, i.cfop ";











            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;




                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // The eight unnamed aggregate columns are read by position; column 2 is
                        // stored in aliquota_icms_debito.
                        NfSaidaItens model = new NfSaidaItens()
                        {
                            cod_cst_icms = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cfop = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            aliquota_icms_debito = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_total = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_calc_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            base_calc_icms_st = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_icms_st = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0




                        };

                        yield return model;
                    }
                }
            }

        }


        /// <summary>
        /// Groups one outgoing note's items by CST, CFOP and ICMS debit rate, summing the line
        /// totals and the ICMS and ICMS-ST bases and values.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC850(int IdNota)
        {
            string sql = "";


            // Each line is (quantity × price − discount) + expenses, rounded to two decimals
            // before summing. A line of 3 × 3.333 with no discount and 0.005 expenses gives 9.999
            // + 0.005 = 10.004, rounded to 10.00. The INNER JOIN to produto leaves out items whose
            // product no longer exists.
            sql = " SELECT i.cst , i.cfop , i.aliquota_icms_debito , Sum(round(((i.quantidade * i.preco_venda) - i.valor_desconto) + i.valor_despesas,2)) as valor_total , Sum(i.base_calc_icms) , Sum(i.valor_icms) ,  Sum(i.base_calc_icms_st) , Sum(i.valor_icms_st)  " +
                "  FROM nf_saida_itens I(NOLOCK) " +
                "  INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = I.nf_saida_id) " +
                "  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)" +
                "     WHERE s.NF_SAIDA_ID  = " + IdNota.ToString() + "" +
                "    GROUP BY i.cst, i.cfop, i.aliquota_icms_debito  ";




            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;




                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Column 0 is the item's own cst, stored in cod_cst_icms; unlike
                        // RegistroC590, no lookup through the product's cost record is involved.
                        NfSaidaItens model = new NfSaidaItens()
                        {
                            cod_cst_icms = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cfop = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            aliquota_icms_debito = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_total = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_calc_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            base_calc_icms_st = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_icms_st = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0

                        };

                        yield return model;
                    }
                }
            }
        }





        /// <summary>
        /// Returns a product's earlier item codes whose validity end date falls in the range, along
        /// with their start and end dates.
        /// </summary>
        public IEnumerable<Registro0205> Registro0205(string IdProduto, string DataInicial, string DataFinal)
        {
            string sql = "";


            // The filter uses data_fim only, so a code whose period started inside the range but
            // ends after DataFinal is not returned.
            sql = "  select cod_ant_item, data_ini , data_fim from registro_0205 (NOLOCK)  WHERE produto_id = @IdProduto AND data_fim BETWEEN  @DataInicial AND @DataFinal";



            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandTimeout = POJOS.ConfiguracaoSistema.timeout_consulta; //tempo de resposta da consulta
                command.CommandText = sql;

                // All three values are bound as VarChar and converted by SQL Server when compared
                // with the columns, so the date strings are parsed by the server's date settings,
                // not by Convert.ToDateTime as in the other queries.
                command.Parameters.Add("@IdProduto", SqlDbType.VarChar).Value = IdProduto;
                command.Parameters.Add("@DataInicial", SqlDbType.VarChar).Value = DataInicial;
                command.Parameters.Add("@DataFinal", SqlDbType.VarChar).Value = DataFinal;



                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        Registro0205 model = new Registro0205()
                        {
                            cod_ant_item = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            data_ini = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1),
                            data_fim = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2)


                        };

                        yield return model;
                    }
                }
            }



        }




    }
}
