using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class AliquotaEcfDAO : IDao<AliquotaEcf>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Column 12 is computed rather than stored: icms minus its reducao_base_calculo
        /// percentage, cast to two decimals. For example, icms 18 with reduction 33.33 gives 18 -
        /// 5.9994 = 12.0006, returned as 12.00 into icms_reduzido.
        /// </summary>
        string sSqlPadrao = "SELECT aliquota_ecf_id, cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst," +
            "   data_cadastro,         data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id ," +
            " cfop_venda , reducao_base_calculo,  cfop_venda_nfe, " +
            "cast(icms - ((icms*reducao_base_calculo)/100) as numeric (14,2)) as aliquota_reduzida, cbenef"+ 
            "      FROM aliquota_ecf (NOLOCK)";

        public AliquotaEcfDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Returns the aliquota_ecf_id of the first row with exactly this nome_aliquota_ecf, or 0
        /// when none matches.
        /// </summary>
        public int LocalizarIdAliquotaEcf(string NomeAliquotaEcf)
        {
            int id = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nome_aliquota_ecf=@nome_aliquota_ecf";
                    cmd.Parameters.Add("@nome_aliquota_ecf", System.Data.SqlDbType.NVarChar).Value = NomeAliquotaEcf;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            id = dr.GetInt32(0);
                        }
                    }//fecha datareader
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }//fecha LocalizarIdAliquotaEcf

        public AliquotaEcf InserirRegistro(AliquotaEcf model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // With SetarConexao equal to "1" the table assigns the key and @id comes back
                    // through SCOPE_IDENTITY; in any other mode the key is sent in, so
                    // model.aliquota_ecf_id must already hold an unused id.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = "INSERT INTO aliquota_ecf(cod_aliquota_ecf, nome_aliquota_ecf , icms , cod_cst,  usuario_cadastro_id , cfop_venda,  reducao_base_calculo,  cfop_venda_nfe, cbenef) " +
                            " VALUES(  @cod_aliquota_ecf, @nome_aliquota_ecf , @icms , @cod_cst, @usuario_cadastro_id , @cfop_venda, @reducao_base_calculo,  @cfop_venda_nfe, @cbenef) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        cmd.CommandText = "INSERT INTO aliquota_ecf(aliquota_ecf_id, cod_aliquota_ecf, nome_aliquota_ecf , icms , cod_cst,  usuario_cadastro_id , cfop_venda, reducao_base_calculo, cfop_venda_nfe, cbenef) " +
                            " VALUES( @id, @cod_aliquota_ecf, @nome_aliquota_ecf , @icms , @cod_cst, @usuario_cadastro_id , @cfop_venda, @reducao_base_calculo, @cfop_venda_nfe, @cbenef)";
                    }
                    cmd.Parameters.Add("@cbenef", SqlDbType.NVarChar).Value = model.cbenef;
                    cmd.Parameters.Add("@cfop_venda_nfe", System.Data.SqlDbType.NVarChar).Value = model.cfop_venda_nfe;
                    cmd.Parameters.Add("@reducao_base_calculo", System.Data.SqlDbType.Decimal).Value = model.reducao_base_calculo;
                    cmd.Parameters.Add("@cod_aliquota_ecf", System.Data.SqlDbType.NVarChar).Value = model.cod_aliquota_ecf;
                    cmd.Parameters.Add("@nome_aliquota_ecf", System.Data.SqlDbType.NVarChar).Value = model.nome_aliquota_ecf;
                    cmd.Parameters.Add("@icms", System.Data.SqlDbType.Decimal).Value = model.icms;
                    cmd.Parameters.Add("@cod_cst", System.Data.SqlDbType.NVarChar).Value = model.cod_cst;
                    cmd.Parameters.Add("@cfop_venda", System.Data.SqlDbType.NVarChar).Value = model.cfop_venda;
                    cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Must agree with the branch above: an Output parameter for the identity
                    // insert, otherwise an input carrying the caller's key.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.aliquota_ecf_id;
                    }


                    cmd.ExecuteNonQuery();
                    // In the identity mode this picks up the new key; in the other mode it reads
                    // back the value that was sent, so the model keeps the same id.
                    model.aliquota_ecf_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }//fecha InserirRegistro

        public void AtualizarRegistro(AliquotaEcf model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // data_cadastro and usuario_cadastro_id are not in the SET list, so the
                    // creation stamp and creator survive every update.
                    cmd.CommandText = " UPDATE aliquota_ecf      SET " +
                        "cod_aliquota_ecf = @cod_aliquota_ecf,           nome_aliquota_ecf = @nome_aliquota_ecf ," +
                        "          icms = @icms ,          reducao_base_calculo = @reducao_base_calculo ," +
                        "          cod_cst = @cod_cst ,          data_ultima_alteracao=@data_ultima_alteracao," +
                        "          usuario_alteracao_id=@UsuarioAlteracaoId ,          cfop_venda_nfe=@cfop_venda_nfe," +
                        "          cbenef=@cbenef,          cfop_venda=@cfop_venda" +
                        "   WHERE aliquota_ecf_id = @aliquota_ecf_id";

                    cmd.Parameters.Add("@reducao_base_calculo", System.Data.SqlDbType.Decimal).Value = model.reducao_base_calculo;
                    cmd.Parameters.Add("@cbenef", System.Data.SqlDbType.NVarChar).Value = model.cbenef;
                    cmd.Parameters.Add("@cod_aliquota_ecf", System.Data.SqlDbType.NVarChar).Value = model.cod_aliquota_ecf;
                    cmd.Parameters.Add("@nome_aliquota_ecf", System.Data.SqlDbType.NVarChar).Value = model.nome_aliquota_ecf;
                    cmd.Parameters.Add("@icms", System.Data.SqlDbType.Decimal).Value = model.icms;
                    cmd.Parameters.Add("@cod_cst", System.Data.SqlDbType.NVarChar).Value = model.cod_cst;


                    // In mode "1" the timestamp comes from the model, so the caller must fill
                    // data_ultima_alteracao before calling; in any other mode the local machine
                    // clock at the moment of the update is written.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime datalocal = System.DateTime.Now;
                        cmd.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = datalocal;
                    }

                    cmd.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@cfop_venda", System.Data.SqlDbType.NVarChar).Value = model.cfop_venda;
                    cmd.Parameters.Add("@cfop_venda_nfe", System.Data.SqlDbType.NVarChar).Value = model.cfop_venda_nfe;
                    // Key of the row to change; an id with no row updates nothing and raises no
                    // error.
                    cmd.Parameters.Add("@aliquota_ecf_id", System.Data.SqlDbType.Int).Value = model.aliquota_ecf_id;
                    cmd.ExecuteNonQuery();
                }
            }//fecha try
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }//fecha AtualizarRegistro

        public void Dispose()
        {
        }

        public bool ExcluirRegistro(AliquotaEcf model)
        {
            bool registokey = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM aliquota_ecf " +
                        " WHERE aliquota_ecf_id=@Id";

                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.aliquota_ecf_id;
                    // True when a row was removed, false when no row has that aliquota_ecf_id.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        registokey = true;
                    }
                }//fecha comando
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return registokey;
        }//fecha ExcluirRegistro

        public List<AliquotaEcf> ListaTodosRegistros(AliquotaEcf model)
        {
            throw new NotSupportedException();
        }

        public AliquotaEcf LocalizarRegistro(params object[] Keys)
        {
            AliquotaEcf model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE aliquota_ecf_id=@Id";
                    // Keys[0] is taken as the aliquota_ecf_id; further keys are ignored.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new AliquotaEcf();
                            dr.Read();
                            // Columns 0 to 4 are read without a null check, so a NULL there makes
                            // the typed getter throw; columns 5 to 13 fall back to null, 0 or an
                            // empty string instead.
                            model.aliquota_ecf_id = dr.GetInt32(0);
                            model.cod_aliquota_ecf = dr.GetString(1);
                            model.nome_aliquota_ecf = dr.GetString(2);
                            model.icms = dr.GetDecimal(3);
                            model.cod_cst = dr.GetString(4);
                            model.data_cadastro = dr.IsDBNull(5) ? (DateTime?)null : dr.GetDateTime(5);
                            model.data_ultima_alteracao = dr.IsDBNull(6) ? (DateTime?)null : dr.GetDateTime(6);
                            model.usuario_cadastro_id = dr.IsDBNull(7) ? 0 : dr.GetInt32(7);
                            model.usuario_alteracao_id = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                            model.cfop_venda = dr.IsDBNull(9) ? "" : dr.GetString(9);
                            model.reducao_base_calculo = dr.IsDBNull(10) ? 0 : dr.GetDecimal(10);
                            model.cfop_venda_nfe = dr.IsDBNull(11) ? "" : dr.GetString(11);
                            model.icms_reduzido = dr.IsDBNull(12) ? 0 : dr.GetDecimal(12);
                            model.cbenef = dr.IsDBNull(13) ? "" : dr.GetString(13);
                        }
                    }
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        } //fecha LocalizarRegistro

        /// <summary>
        /// Runs whatever SQL text it is given and returns all resulting rows; SqlDataAdapter.Fill
        /// opens the connection if it is closed and returns it to that state afterwards, so this
        /// call works without an open connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable tabela = new DataTable();
                    da.Fill(tabela);
                    return tabela;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }//fecha using comando
        }//fecha getDataTable


        /// <summary>
        /// Lists each aliquota with the nome_cst of its CST; the INNER JOIN drops aliquotas whose
        /// cod_cst has no row in cst. Rows are yielded lazily, so the query only runs once
        /// enumeration starts.
        /// </summary>
        public IEnumerable<AliquotaEcfRelatorio> Relatorio()
        {

            string sql = " select  AE.aliquota_ecf_id , AE.cod_aliquota_ecf ,AE.nome_aliquota_ecf , AE.icms , C.nome_cst " +
                          "  from aliquota_ecf AE " +
                          " INNER JOIN cst C ON (C.cod_cst = AE.cod_cst) ";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new AliquotaEcfRelatorio
                        {
                            IdAliquotaEcf = dr.GetInt32(0),
                            CodAliquotaEcf = dr.GetString(1),
                            NomeAliquotaEcf = dr.GetString(2),
                            Icms = dr.GetDecimal(3),
                            Cst = dr.GetString(4)
                        };
                    }
                }//fecha reader    
            }//fecha command
        }//fecha iEnumerable

        /// <summary>
        /// Lazy like Relatorio; cWHERE is joined directly after FROM aliquota_ecf (NOLOCK), so it
        /// must start with a space and WHERE, as in " WHERE icms = 18", and an empty string returns
        /// every row.
        /// </summary>
        public IEnumerable<AliquotaEcf> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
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
                        // Same column mapping as LocalizarRegistro, index for index, including the
                        // null fallbacks from column 5 on.
                        yield return new AliquotaEcf
                        {
                            aliquota_ecf_id = dr.GetInt32(0),
                            cod_aliquota_ecf = dr.GetString(1),
                            nome_aliquota_ecf = dr.GetString(2),
                            icms = dr.GetDecimal(3),
                            cod_cst = dr.GetString(4),
                            data_cadastro = dr.IsDBNull(5) ? (DateTime?)null : dr.GetDateTime(5),
                            data_ultima_alteracao = dr.IsDBNull(6) ? (DateTime?)null : dr.GetDateTime(6),
                            usuario_cadastro_id = dr.IsDBNull(7) ? 0 : dr.GetInt32(7),
                            usuario_alteracao_id = dr.IsDBNull(8) ? 0 : dr.GetInt32(8),
                            cfop_venda = dr.IsDBNull(9) ? "" : dr.GetString(9),
                            reducao_base_calculo = dr.IsDBNull(10) ? 0 : dr.GetDecimal(10),
                            cfop_venda_nfe = dr.IsDBNull(11) ? "" : dr.GetString(11),
                            icms_reduzido = dr.IsDBNull(12) ? 0 : dr.GetDecimal(12),
                            cbenef = dr.IsDBNull(13) ? "" : dr.GetString(13)
                        };
                    }
                }
            }
        }//fecha TodosRegistros


        /// <summary>
        /// Finds the first aliquota whose icms, cod_cst and reducao_base_calculo all equal the
        /// arguments, returning its id, or 0 when none matches. The decimal comparison is exact, so
        /// an argument of 18 does not match a stored 18.01.
        /// </summary>
        public int RetornaIdEcf(decimal AliquotaIcms, string Cst, decimal ReducaoBaseCalculo)
        {
            int id = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE icms=@icms AND cod_cst=@Cst AND reducao_base_calculo=@ReducaoBaseCalculo";
                    cmd.Parameters.Add("@icms", System.Data.SqlDbType.Decimal).Value = AliquotaIcms;
                    cmd.Parameters.Add("@Cst", System.Data.SqlDbType.NVarChar).Value = Cst;
                    cmd.Parameters.Add("@ReducaoBaseCalculo", System.Data.SqlDbType.Decimal).Value = ReducaoBaseCalculo;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            id = dr.GetInt32(0);
                        }
                    }//fecha datareader
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }//fecha RetornaIdEcf

        /// <summary>
        /// Counts produto_custo rows that reference this aliquota_ecf_id; the result is a count,
        /// not an id, and is 0 when no product uses the aliquota.
        /// </summary>
        public int LocalizarProdutosPorAliquotaId(int alquota_ecf_id)
        {
            int id = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "select count(*) from produto_custo WHERE aliquota_ecf_id=@Id";                  
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = alquota_ecf_id;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // COUNT(*) without GROUP BY returns exactly one row, so this branch is
                        // always taken and column 0 holds the count.
                        if (dr.HasRows)
                        {
                            dr.Read();
                            id = dr.GetInt32(0);
                        }
                    }//fecha datareader
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }//fecha LocalizarProdutosPorAliquotaId


    }//fecha class
}//fecha namespace
