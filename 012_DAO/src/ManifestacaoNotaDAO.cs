/*
 * Stores and queries rows of the manifestacao_nota table, located either by manifestacao_nota_id
 * or by chave_nfe, on a connection the caller opens and keeps. Most writes and some reads take an
 * optional SqlTransaction, so a caller can group an insert with its follow-up updates; methods
 * without that parameter run outside any transaction. UltimoNSU and UltimoIdManifestacao return
 * per-company maxima. Each Atualizar method changes one column and reports whether any row
 * matched. The lookups map rows through the fifteen-column list in sSqlPadrao.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ManifestacaoNotaDAO
    {
        string sSqlPadrao = " SELECT manifestacao_nota_id "+
    		" ,         chave_nfe "+
    		" ,          serie "+
    		" ,          numero_nota "+
    		" ,          cpfcnpj_emitente "+
    		" ,          razao_social "+
    		" ,          ie "+
    		" ,          data_emissao "+
    		" ,          tipo_operacao "+
    		" ,         valor_nf "+
    		" ,          situacao_nfe "+
    		" ,          nsu "+
    		" ,          aceito "+
    		" ,          data_cadastro "+
    		" ,          usuario_cadastro_id " +
            " FROM manifestacao_nota (NOLOCK) ";
        SqlConnection _connection = null;
        /// <summary>
        /// Keeps the caller's connection without opening it; every command this class creates runs
        /// on it.
        /// </summary>
        public ManifestacaoNotaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row and returns the same model with manifestacao_nota_id set to the new key.
        /// Tran may be null, in which case the command runs without a transaction.
        /// </summary>
        public ManifestacaoNota InserirRegistro(ManifestacaoNota model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
		
                    // situacao_nfe, aceito and data_cadastro are left out of the column list, so
                    // they get whatever the table supplies. empresa_id is written here, and
                    // UltimoNSU and UltimoIdManifestacao filter on it.
                    Comando.CommandText = " INSERT INTO manifestacao_nota( " +
		                    " chave_nfe " +
		                    " , serie " +
		                    " , numero_nota " +
		                    " , cpfcnpj_emitente " +
		                    " , razao_social " +
		                    " , ie " +
		                    " , data_emissao " +
		                    " , tipo_operacao " +
		                    " ,valor_nf " +
		                    " , nsu " +
                            " , usuario_cadastro_id,"+
                            " empresa_id "+
                             " ) " +
                            " VALUES( "+
                            " @chave_nfe " +
                            " , @serie " +
                            " , @numero_nota " +
                            " , @cpfcnpj_emitente " +
                            " , @razao_social " +
                            " , @ie " +
                            " , @data_emissao " +
                            " , @tipo_operacao " +
                            " ,@valor_nf " +
                            " , @nsu " +
                            " , @usuario_cadastro_id," +
                            " @empresa_id " +
                            " ); " +
                            " SET @id = SCOPE_IDENTITY()";

                    Comando.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = model.empresa_id;
                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = model.chave_nfe;
                    Comando.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    Comando.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    Comando.Parameters.Add("@cpfcnpj_emitente", SqlDbType.NVarChar).Value = model.cpfcnpj_emitente;
                    Comando.Parameters.Add("@razao_social", SqlDbType.NVarChar).Value = model.razao_social;
                    Comando.Parameters.Add("@ie", SqlDbType.NVarChar).Value = model.ie;
                    Comando.Parameters.Add("@data_emissao", SqlDbType.Date).Value = model.data_emissao;
                    Comando.Parameters.Add("@tipo_operacao", SqlDbType.NVarChar).Value = model.tipo_operacao;
                    Comando.Parameters.Add("@valor_nf", SqlDbType.Decimal).Value = model.valor_nf;
                    Comando.Parameters.Add("@nsu", SqlDbType.NVarChar).Value = model.nsu;
                    Comando.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Output parameter typed Int by AddWithValue from the 0; ExecuteNonQuery fills
                    // it with the SCOPE_IDENTITY() value set by the last statement of the batch.
                    Comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // SqlClient rejects a command on a connection with a pending local transaction
                    // unless the command is enlisted in it. A caller holding a transaction must
                    // therefore pass it, while null leaves the command unenlisted.
                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    Comando.ExecuteNonQuery();

                    // Copies the new key into the model so follow-up calls can use it.
                    model.manifestacao_nota_id = Convert.ToInt32(Comando.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // Sends a message with the error text to MsgErroException.GeraMsgException before
                // rethrowing.
                MsgErroException.GeraMsgException("Metodo : BancoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Deletes by manifestacao_nota_id, optionally inside Tran.
        /// </summary>
        public bool ExcluirRegistro(ManifestacaoNota model, SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = "DELETE FROM manifestacao_nota WHERE manifestacao_nota_id=@manifestacao_nota_id";
                    Comando.Parameters.Add("@manifestacao_nota_id", SqlDbType.Int).Value = model.manifestacao_nota_id;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    // True only if a row was removed; an unknown id gives false rather than an
                    // error.
                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return OK;
        }

        /// <summary>
        /// Looks up by the manifestacao_nota_id in Keys[0], without a transaction. Returns null
        /// when no row matches, and throws IndexOutOfRangeException when Keys is empty.
        /// </summary>
        public ManifestacaoNota LocalizarRegistro(params object[] Keys)
        {
            ManifestacaoNota model = null;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = sSqlPadrao + " WHERE manifestacao_nota_id=@manifestacao_nota_id";
                    Comando.Parameters.Add("@manifestacao_nota_id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        if (SdrResultado.HasRows)
                        {
                            model = new ManifestacaoNota();
                            SdrResultado.Read();

				            // Each of the fifteen columns is read with a typed getter and no NULL
				            // check, so any NULL in the row makes this throw; the two dates are
				            // widened to DateTime?.
				            model.manifestacao_nota_id = SdrResultado.GetInt32(0);
				            model.chave_nfe = SdrResultado.GetString(1);
				            model.serie = SdrResultado.GetString(2);
				            model.numero_nota = SdrResultado.GetInt32(3);
				            model.cpfcnpj_emitente = SdrResultado.GetString(4);
				            model.razao_social = SdrResultado.GetString(5);
				            model.ie = SdrResultado.GetString(6);
				            model.data_emissao = (DateTime?)SdrResultado.GetDateTime(7);
				            model.tipo_operacao = SdrResultado.GetString(8);
				            model.valor_nf = SdrResultado.GetDecimal(9);
				            model.situacao_nfe = SdrResultado.GetString(10);
				            model.nsu = SdrResultado.GetString(11);
				            model.aceito = SdrResultado.GetString(12);
				            model.data_cadastro = (DateTime?)SdrResultado.GetDateTime(13);
				            model.usuario_cadastro_id = SdrResultado.GetInt32(14);
				
                        }
                    }
                } 
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }



        /// <summary>
        /// Looks up by chave_nfe, optionally inside Tran, and fills only manifestacao_nota_id and
        /// aceito. That is enough to tell whether the key is already stored and what aceito holds;
        /// null means no row has that key.
        /// </summary>
        public ManifestacaoNota LocalizarChaveNfe(string ChaveNfe, SqlTransaction Tran)
        {
            ManifestacaoNota model = null;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    // There is no ORDER BY, so if several rows share the key, the one read is
                    // whichever the server returns first.
                    Comando.CommandText = sSqlPadrao + " WHERE chave_nfe=@chave_nfe";
                    Comando.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = ChaveNfe;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        if (SdrResultado.HasRows)
                        {
                            model = new ManifestacaoNota();
                            SdrResultado.Read();

                            // Ordinal 12 is aceito in the sSqlPadrao column order; every other
                            // field of the model keeps its default.
                            model.manifestacao_nota_id = SdrResultado.GetInt32(0);
                            model.aceito = SdrResultado.GetString(12);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }




        /// <summary>
        /// Returns the highest nsu stored for the company, or 0 when it has no rows.
        /// </summary>
        public int UltimoNSU(SqlTransaction Tran, int idEmpresa)
        {
            int Ultimo_Nsu = 0;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.Parameters.Add("@idEmpresa", System.Data.SqlDbType.NVarChar).Value = idEmpresa;

                    // nsu is text, so it is cast to int before MAX to compare numerically: for
                    // values '98' and '100', a text MAX would give '98', but this gives 100. A
                    // value that is not a whole number makes the cast, and so the query, fail.
                    // ISNULL turns the NULL from an empty set into 0.
                    Comando.CommandText = " SELECT   ISNULL(MAX(CAST(nsu AS int)) , 0) + 0 AS ultimo_nsu "+
                                "FROM manifestacao_nota (NOLOCK) "+
                                "WHERE empresa_id=@idEmpresa";
                    // Assigned even when Tran is null, which leaves the command unenlisted.
                    Comando.Transaction = Tran;

                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always returns one row, so this branch
                        // runs even when the company has no records, and then yields 0.
                        if (SdrResultado.HasRows)
                        {
                            SdrResultado.Read();

                            Ultimo_Nsu = SdrResultado.GetInt32(0);

                        }
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return Ultimo_Nsu;
        }


        /// <summary>
        /// Returns the largest manifestacao_nota_id stored for the company, or 0 when it has none,
        /// outside any transaction. The key is shared by all companies, so this is the company's
        /// highest key, not a count of its rows.
        /// </summary>
        public int UltimoIdManifestacao(int idEmpresa)
        {
            int Ultimo_Id_manifestacao = 0;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.Parameters.Add("@idEmpresa", System.Data.SqlDbType.NVarChar).Value = idEmpresa;

                    Comando.CommandText = " SELECT   ISNULL(MAX(manifestacao_nota_id) , 0)  AS ultimo_nsu " +
                                "FROM manifestacao_nota (NOLOCK) " +
                                "WHERE empresa_id=@idEmpresa";

                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        if (SdrResultado.HasRows)
                        {
                            SdrResultado.Read();

                            Ultimo_Id_manifestacao = SdrResultado.GetInt32(0);

                        }
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return Ultimo_Id_manifestacao;
        }


        /// <summary>
        /// Lazy iterator: the query runs only when enumeration starts, and the reader stays open
        /// until enumeration finishes or the enumerator is disposed, so the connection must stay
        /// open meanwhile.
        /// </summary>
        public IEnumerable<ManifestacaoNota> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // cWHERE is appended verbatim after FROM and needs its own WHERE keyword; an empty
                // string returns every row of every company.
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
                        // situacao_nfe is the only column checked for NULL here, where NULL
                        // becomes an empty string; a NULL in any other column makes enumeration
                        // throw.
                        var c = new ManifestacaoNota
                        {
				                manifestacao_nota_id = reader.GetInt32(0) ,
				                chave_nfe = reader.GetString(1) ,
				                serie = reader.GetString(2) ,
				                numero_nota = reader.GetInt32(3) ,
				                cpfcnpj_emitente = reader.GetString(4) ,
				                razao_social = reader.GetString(5) ,
				                ie = reader.GetString(6) ,
				                data_emissao = (DateTime?)reader.GetDateTime(7) ,
				                tipo_operacao = reader.GetString(8) ,
				                valor_nf = reader.GetDecimal(9) ,
				                situacao_nfe = reader.IsDBNull(10) ? "" : reader.GetString(10) ,
				                nsu = reader.GetString(11) ,
				                aceito = reader.GetString(12) ,
				                data_cadastro = (DateTime?)reader.GetDateTime(13) ,
				                usuario_cadastro_id = reader.GetInt32(14)
				

                        };
                        yield return c;
                    }
                }
            }
        }


        /// <summary>
        /// Sets aceito on every row with the given chave_nfe, optionally inside Tran. It returns
        /// true when at least one row matched, so false means the key is not stored.
        /// </summary>
        public bool AtualizarSituacao(string Aceito, string ChaveNfe,SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET aceito = @aceito"+
		                                  " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@aceito", SqlDbType.NVarChar).Value   = Aceito;
                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = ChaveNfe;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }

        /// <summary>
        /// Sets ciencia_nota to 'S' on every row with the key, optionally inside Tran; the result
        /// is false when no row matched.
        /// </summary>
        public bool AtualizarCiencia(string ChaveNfe,SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET ciencia_nota = 'S'" +
                                          " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = ChaveNfe;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }

        /// <summary>
        /// Replaces valor_nf on every row with the key, optionally inside Tran; the result is false
        /// when none matched.
        /// </summary>
        public bool AtualizarValorNf(string ChaveNfe, decimal valorNf, SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET valor_nf = @valorNf" +
                                          " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@valorNf", SqlDbType.Decimal).Value = valorNf;
                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = ChaveNfe;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }
        
        /// <summary>
        /// Sets nota_lancada to 'S' on every row with the key, optionally inside Tran; the result
        /// is false when none matched.
        /// </summary>
        public bool AtualizarLancamento(string Chave, SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET nota_lancada = 'S'" +
                                          " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = Chave;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }




        /// <summary>
        /// Stores the XML text in xml_envio on every row with the key. The NVarChar parameter is
        /// given no size, so SqlClient sizes it from the string passed.
        /// </summary>
        public bool AtualizarXml(string XML,string ChaveNFe, SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET xml_envio = @xml_envio" +
                                          " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@xml_envio", SqlDbType.NVarChar).Value = XML;
                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = ChaveNFe;

                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }

        /// <summary>
        /// Replaces the nsu text on every row with the key. UltimoNSU casts nsu to int, so a
        /// non-numeric value written here makes that query fail.
        /// </summary>
        public bool AtualizarUltimoNSU(string NSU, string ChaveNFe, SqlTransaction Tran)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET NSU = @NSU" +
                                          " where chave_nfe = @chave_nfe";

                    Comando.Parameters.Add("@NSU", SqlDbType.NVarChar).Value = NSU;
                    Comando.Parameters.Add("@chave_nfe", SqlDbType.NVarChar).Value = ChaveNFe;
                    if (Tran != null)
                    {
                        Comando.Transaction = Tran;
                    }

                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }



        /// <summary>
        /// Does the same nsu update keyed by manifestacao_nota_id instead of chave_nfe, with no
        /// transaction parameter. It returns true when a row with that id exists.
        /// </summary>
        public bool AtualizarUltimoNSUporNSU(int manifestacao_nota_id, string UltimoNSU)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = " UPDATE manifestacao_nota " +
                                          " SET NSU = @UltimoNSU" +
                                          " where manifestacao_nota_id = @manifestacao_nota_id";

                    Comando.Parameters.Add("@manifestacao_nota_id", SqlDbType.Int).Value = manifestacao_nota_id;
                    Comando.Parameters.Add("@UltimoNSU", SqlDbType.NVarChar).Value = UltimoNSU;


                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return OK;
        }



    }
}
