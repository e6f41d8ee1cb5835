/*
 * Maintains links between CFOP codes and natureza_operacao records in natureza_operacao_cfop over
 * a caller-owned SqlConnection. Lookups and listings read through sSqlPadrao, which joins each
 * link to the CFOP table for its name and accounting plan id, while TotalRegistros counts the link
 * table alone. Insert and update failures are appended to the shared MsgErroException text before
 * being rethrown; lookups and deletes rethrow without that log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO
{
    public class NaturezaOperacaoCfopDAO
    {
        /// <summary>
        /// Owned by the caller; no method here opens or closes it.
        /// </summary>
        private SqlConnection _connection;

        #region sqlBase
        /// <summary>
        /// Inner join, so links whose code has no CFOP row are invisible to every query built on
        /// this text; the readers below use column positions 0 to 4 in this order.
        /// </summary>
        String sSqlPadrao = " SELECT a.natureza_operacao_cfop_id, a.cfop ,   a.natureza_operacao_id,     b.nome_cfop,     b.plano_conta_contabil_id     FROM natureza_operacao_cfop a (NOLOCK)  INNER JOIN CFOP b (NOLOCK) on a.cfop = b.cfop ";
        #endregion

        #region CONSTRUTOR

        public NaturezaOperacaoCfopDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        
        #endregion

        #region DAO-Comandos

        /// <summary>
        /// Inserts only the code and nature id; the key generated for the new row is not read back,
        /// so the returned model keeps whatever natureza_operacao_cfop_id it already had.
        /// </summary>
        public NaturezaOperacaoCfop InserirRegistro(NaturezaOperacaoCfop model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO natureza_operacao_cfop(cfop , natureza_operacao_id )  VALUES(@cfop , @natureza_operacao_id )";
                    command.Parameters.Add("@cfop",SqlDbType.NVarChar).Value = model.cfop;
                    // Sent as NVarChar, so SQL Server converts it to the column's type and a value
                    // it cannot convert fails at execution.
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.natureza_operacao_id; 

                    command.ExecuteNonQuery();
                } 
 
            }
            catch (Exception ex)
            {
                // The shared text keeps growing across failures until something resets
                // MensagemException.
                MsgErroException.GeraMsgException("Metodo : CfopDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Rewrites code and nature id of the row identified by natureza_operacao_cfop_id; if no
        /// row has that key nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(NaturezaOperacaoCfop model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE natureza_operacao_cfop      SET          cfop = @cfop ,    natureza_operacao_id = @natureza_operacao_id   WHERE natureza_operacao_cfop_id = @natureza_operacao_cfop_id";
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@natureza_operacao_cfop_id", SqlDbType.Int).Value = model.natureza_operacao_cfop_id;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CfopDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by the pair of nature id and code rather than by row key, so every row with that
        /// pair goes; returns true when at least one row was removed and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(NaturezaOperacaoCfop model)
        {
            bool flag = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM natureza_operacao_cfop  WHERE natureza_operacao_id = @natureza_operacao_id and cfop=@cfop";
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Keys[0] is the CFOP code and Keys[1] the nature id; fewer than two keys throws
        /// IndexOutOfRangeException. Returns a Cfop filled from the joined CFOP row, or null when
        /// no link matches.
        /// </summary>
        public Cfop LocalizarRegistroNaturezaOperacao(params object[] Keys)
        {
            Cfop model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE a.cfop=@cfop AND a.natureza_operacao_id = @natureza_operacao_id ";
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = Keys[0];
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = Keys[1];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cfop();

                            reader.Read();
                            model.cfop = reader.GetString(1);
                            model.natureza_operacao_id = reader.GetInt32(2);
                            model.nome_cfop = reader.GetString(3);
                            // A NULL accounting plan id becomes 0.
                            model.plano_conta_contabil_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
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
        /// Same filter as LocalizarRegistroNaturezaOperacao, but returns the link itself including
        /// its row key; only the first matching row is mapped.
        /// </summary>
        public NaturezaOperacaoCfop LocalizarRegistro(params object[] Keys)
        {
            NaturezaOperacaoCfop model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE a.cfop=@cfop and a.natureza_operacao_id=@natureza_operacao_id";
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = Keys[0];
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = Keys[1];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NaturezaOperacaoCfop();

                            reader.Read();
                            model.natureza_operacao_cfop_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                            model.cfop = reader.GetString(1);
                            model.natureza_operacao_id = reader.GetInt32(2);
                            // GetString throws on NULL, so a NULL code or CFOP name makes the
                            // lookup fail.
                            model.nome_cfop = reader.GetString(3);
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
        /// Lists each CFOP with the name of the nature its own natureza_operacao_id points to, read
        /// from the cfop table rather than the link table; runs lazily when enumerated.
        /// </summary>
        public IEnumerable<Cfop> Relatorio(String cWHERE)
        {
            String xSqlConsulta = "  select c.cfop , c.nome_cfop , N.nome_natureza  from cfop C " +
                                  "   inner join natureza_operacao N on (n.natureza_operacao_id = C.natureza_operacao_id) ";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = xSqlConsulta;
                
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cfop()
                        {
                                cfop = reader.GetString(0),
                                nome_cfop = reader.GetString(1),
                                NomeNatureza = reader.GetString(2)
                        };
                    }
                }
            }
        }

        public int TotalRegistros()
        {
            int Contador = 0;
            String xSqlConsulta = "SELECT count(*) FROM natureza_operacao_cfop (NOLOCK)  " +
                " ";
            using (var command = _connection.CreateCommand()) 
            {
                command.CommandType = CommandType.Text;
                command.CommandText = xSqlConsulta;
                using (var reader = command.ExecuteReader())
                {
                    // count(*) returns exactly one row; the loop just keeps its value.
                    while (reader.Read())
                    {
                       Contador = reader.GetInt32(0);
                    }
                }
            }
            return Contador;
        }

        /// <summary>
        /// Lazy like Relatorio; cWHERE is appended verbatim after the join, so columns present in
        /// both tables need the a. or b. prefix, e.g. "WHERE a.natureza_operacao_id = 2"; an empty
        /// string or null lists every joined row.
        /// </summary>
        public IEnumerable<NaturezaOperacaoCfop> TodosRegistros(String cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NaturezaOperacaoCfop()
                        {
                            natureza_operacao_cfop_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            cfop = reader.GetString(1),
                            natureza_operacao_id = reader.GetInt32(2),
                            nome_cfop = reader.GetString(3)
                        };
                    }
                }
            }
        }

        #endregion

    }
}
