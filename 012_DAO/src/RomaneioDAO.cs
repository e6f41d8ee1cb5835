/*
 * Reads and writes romaneio rows, and runs a few report queries, over the SqlConnection passed to
 * the constructor. Each method builds its own text command on that shared connection, so the
 * connection must already be open and stays under the caller's control. Single-row reads and list
 * reads both use sSqlPadrao and map columns by position, so its column order is a contract for
 * every reader method. Methods that return IEnumerable are iterators: their query runs only when
 * enumeration starts, and the data reader holds the connection until enumeration ends or the
 * enumerator is disposed. Insert and delete can join a caller's SqlTransaction.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class RomaneioDAO
    {
        /// <summary>
        /// Owned by the caller: this class never opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column ordinals read elsewhere are 0 romaneio_id, 1 rota_id, 2 data_cadastro, 3
        /// usuario_cadastro_id, 4 nome_rota, 5 observacao, 6 nome_login. The inner joins leave out
        /// any romaneio with no matching login or rota row. NOLOCK reads take no shared locks, so
        /// rows from uncommitted transactions can appear. There is no WHERE here, and callers
        /// append their own clause.
        /// </summary>
        private string sSqlPadrao = "SELECT R.romaneio_id, R.rota_id ,  R.data_cadastro,  R.usuario_cadastro_id , RT.nome_rota, R.observacao, lg.nome_login " +
     "     FROM romaneio R (NOLOCK) INNER JOIN login lg (NOLOCK) ON (lg.pessoa_id = R.usuario_cadastro_id) INNER JOIN rota RT (NOLOCK) ON (RT.rota_id = R.rota_id)";

        public RomaneioDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the row and writes the generated key into model.romaneio_id, returning the same
        /// instance. Pass Tran when the connection has a pending local transaction, because
        /// SqlClient refuses to run a command without it in that case. A null Tran runs the insert
        /// on its own.
        /// </summary>
        public Romaneio InserirRegistro(Romaneio model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch gives the identity generated by this INSERT
                    // in this scope, so identities generated by triggers on other tables are not
                    // picked up. It reaches the client through the @id output parameter.
                    command.CommandText = "INSERT INTO romaneio (rota_id,  usuario_cadastro_id, observacao, empresa_id ) " +
                                          " VALUES(@rota_id, @usuario_cadastro_id , @observacao, @empresa_id) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes @id an int parameter. Setting Direction to Output
                    // lets the batch assign it.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                    // Output parameter values are available only after ExecuteNonQuery has
                    // completed, so this read must follow the execution.
                    model.romaneio_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The method name and the error text go to MsgErroException.GeraMsgException, and
                // the exception is then rethrown, so the caller still gets the failure.
                MsgErroException.GeraMsgException("Metodo : RomaneioDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Changes only rota_id and observacao and never joins a transaction. If no row has the
        /// given romaneio_id, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(Romaneio model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE romaneio " +
                        "     SET rota_id = @rota_id," +
                        "       observacao = @observacao" +
                        "    WHERE romaneio_id = @romaneio_id";
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@rota_id", SqlDbType.NVarChar).Value = model.rota_id;
                    command.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = model.romaneio_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : RomaneioDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when Id matched nothing.
        /// Database errors, such as a referencing row that blocks the delete, propagate to the
        /// caller.
        /// </summary>
        public bool ExcluirRegistro(int Id,SqlTransaction Tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM romaneio"
                        + "  WHERE romaneio_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        Ok = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Ok;
        }

        /// <summary>
        /// Uses only Keys[0] as romaneio_id, and an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches, and otherwise maps the first
        /// row only.
        /// </summary>
        public Romaneio LocalizarRegistro(params object[] Keys)
        {
            Romaneio model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE R.romaneio_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new Romaneio();
                            dr.Read();
                            model.romaneio_id = dr.GetInt32(0);
                            model.rota_id = dr.GetInt32(1);
                            // NULL columns become null, 0 or an empty string, so callers never see
                            // DBNull. romaneio_id and rota_id are read without a NULL check.
                            model.data_cadastro = (dr.IsDBNull(2)) ? (DateTime?)null : dr.GetDateTime(2);
                            model.usuario_cadastro_id = (dr.IsDBNull(3)) ? 0 : dr.GetInt32(3);
                            model.nome_rota = (dr.IsDBNull(4)) ? "" : dr.GetString(4);
                            model.observacao = (dr.IsDBNull(5)) ? "" : dr.GetString(5);
                            model.nome_login = (dr.IsDBNull(6)) ? "" : dr.GetString(6);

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
        /// cWHERE is appended verbatim after the FROM/JOIN text, so it must begin with a space, for
        /// example " WHERE R.rota_id = 3". An empty string returns every joined row. A null cWHERE
        /// also yields the plain query, because concatenating null adds nothing.
        /// </summary>
        public IEnumerable<Romaneio> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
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

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        // Column 6 (nome_login) is not read here, so these objects keep whatever
                        // default Romaneio gives that property.
                        yield return new Romaneio()
                        {
                            romaneio_id = dr.GetInt32(0),
                            rota_id = dr.GetInt32(1),
                            data_cadastro = (dr.IsDBNull(2)) ? (DateTime?)null : dr.GetDateTime(2),
                            usuario_cadastro_id = (dr.IsDBNull(3)) ? 0 : dr.GetInt32(3),
                            nome_rota = (dr.IsDBNull(4)) ? "" : dr.GetString(4),
                            observacao = (dr.IsDBNull(5)) ? "" : dr.GetString(5)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Runs the caller's complete SQL text and expects the columns in this order: romaneio id,
        /// date, observacao, vendedor id, vendedor name. Only column 0 must be non-NULL. rota_id is
        /// not filled. The query is deferred until enumeration.
        /// </summary>
        public IEnumerable<Romaneio> RelRomaneio(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;   

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        yield return new Romaneio()
                        {
                            romaneio_id = dr.GetInt32(0),                            
                            data_cadastro = (dr.IsDBNull(1)) ? (DateTime?)null : dr.GetDateTime(1),
                            observacao = (dr.IsDBNull(2)) ? "" : dr.GetString(2),
                            vendedor_id = (dr.IsDBNull(3)) ? 0 : dr.GetInt32(3),
                            NomeVendedor = (dr.IsDBNull(4)) ? "" : dr.GetString(4)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Appends a filter on icms and cod_cst to sSqlPadrao, so those columns must be resolvable
        /// from the joined tables. Returns column 0 of the first matching row, which is romaneio_id
        /// by sSqlPadrao's order, or 0 when nothing matches.
        /// </summary>
        public int RetornaIdEcf(decimal AliquotaIcms, string Cst)
        {
            int Id = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao +
                        " WHERE icms=@icms AND cod_cst=@Cst";
                    command.Parameters.Add("@icms", SqlDbType.Decimal).Value = AliquotaIcms;
                    command.Parameters.Add("@Cst", SqlDbType.NVarChar).Value = Cst;
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            Id = dr.GetInt32(0);


                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Id;
        }

        /// <summary>
        /// Updates one tipo_piscofins row identified by IdTipoPisCofins, and can run inside Tran.
        /// No row count is checked, so an unknown id changes nothing and reports no error.
        /// </summary>
        public void AtualizarDadosTipoPisCofins(decimal AliquotaPisSaida, decimal AliquotaCofinsSaida, decimal AliquotaPisEntrada, decimal AliquotaCofinsEntrada, int IdTipoPisCofins,int CstEntrada,int CstSaida,SqlTransaction Tran)
        {
            string Sql = "   UPDATE tipo_piscofins SET aliq_pis = @aliq_pis , aliq_cofins = @aliq_cofins, " +
               " aliq_pis_credito = @aliq_pis_credito , aliq_cofins_credito = @aliq_cofins_credito , " +
               " cst_entrada = @cst_entrada , cst_saida = @cst_saida  " +
               " WHERE tipo_piscofins_id = @tipo_piscofins_id ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Sql;

                    // Output (saida) rates go to aliq_pis and aliq_cofins, and input (entrada)
                    // rates go to the *_credito columns.
                    command.Parameters.Add("@aliq_pis", SqlDbType.Decimal).Value = AliquotaPisSaida;
                    command.Parameters.Add("@aliq_cofins", SqlDbType.Decimal).Value = AliquotaCofinsSaida;
                    command.Parameters.Add("@aliq_pis_credito", SqlDbType.Decimal).Value = AliquotaPisEntrada;
                    command.Parameters.Add("@aliq_cofins_credito", SqlDbType.Decimal).Value = AliquotaCofinsEntrada;
                    command.Parameters.Add("@cst_entrada", SqlDbType.Int).Value = CstEntrada;
                    command.Parameters.Add("@cst_saida", SqlDbType.Int).Value = CstSaida;
                    command.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = IdTipoPisCofins;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the caller's SQL and maps nine columns by position, from 0 data_emissao to 8
        /// romaneio_id. Every column is NULL-checked, so NULL becomes null, 0 or "".
        /// </summary>
        public IEnumerable<RomaneioRelatorioRota> RomaneioRota(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new RomaneioRelatorioRota()
                        {
                            data_emissao = (dr.IsDBNull(0)) ? (DateTime?)null : dr.GetDateTime(0),
                            pre_venda_id = (dr.IsDBNull(1)) ? 0 : dr.GetInt32(1),
                            nf_saida_id = (dr.IsDBNull(2)) ? 0 : dr.GetInt32(2),
                            nome_pessoa = (dr.IsDBNull(3)) ? "" : dr.GetString(3),
                            total_pre_venda = (dr.IsDBNull(4)) ? 0 : dr.GetDecimal(4),
                            nome_forma_pagamento = (dr.IsDBNull(5)) ? "" : dr.GetString(5),
                            nome_rota = (dr.IsDBNull(6)) ? "" : dr.GetString(6),
                            nome_vendedor = (dr.IsDBNull(7)) ? "" : dr.GetString(7),
                            romaneio_id = (dr.IsDBNull(8)) ? 0 : dr.GetInt32(8)
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Runs the caller's SQL and maps six columns by position: produto_id, nome_produto,
        /// nome_unidade, quantidade, peso and nome_localizacao. NULLs become 0 or "".
        /// </summary>
        public IEnumerable<RomaneioRelatorioProduto> RomaneioProduto(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new RomaneioRelatorioProduto()
                        {
                            produto_id = (dr.IsDBNull(0)) ? 0 : dr.GetInt32(0),
                            nome_produto = (dr.IsDBNull(1)) ? "" : dr.GetString(1),
                            nome_unidade = (dr.IsDBNull(2)) ? "" : dr.GetString(2),
                            quantidade = (dr.IsDBNull(3)) ? 0 : dr.GetDecimal(3),
                            peso = (dr.IsDBNull(4)) ? 0 : dr.GetDecimal(4),
                            nome_localizacao = (dr.IsDBNull(5)) ? "" : dr.GetString(5)
                        };
                    }
                }
            }
        }
    }
}
