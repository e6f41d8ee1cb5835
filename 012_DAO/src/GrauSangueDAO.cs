using POJOS;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using DB;

namespace DAO
{
    public class GrauSangueDAO : IDao<GrauSangue>, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and used by every command here without being opened or closed.
        /// Dispose leaves it untouched.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT " +
              "grau_sangue_id " +
         ",nome_grau_sangue  " +
         ",data_cadastro " +
         ",data_ultima_alteracao " +
         ",usuario_cadastro_id " +
         ",usuario_alteracao_id " +
     "FROM grau_sangue (NOLOCK) ";

        public GrauSangueDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Only the name and the creating user are inserted. The model comes back with
        /// grau_sangue_id set from SCOPE_IDENTITY in the same batch.
        /// </summary>
        public GrauSangue InserirRegistro(GrauSangue model)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = "INSERT INTO grau_sangue" +
                                    "(nome_grau_sangue" +
                                    ",usuario_cadastro_id " +
                           ")" +
                            "VALUES(" +
                            "@nome_grau_sangue" +
                            ",@usuario_cadastro_id" +
                          "); SET @id = SCOPE_IDENTITY()";


                    _command.Parameters.Add("@nome_grau_sangue", System.Data.SqlDbType.NVarChar).Value = model.nome_grau_sangue;
                    _command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    _command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    _command.ExecuteNonQuery();

                    model.grau_sangue_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // A message containing the exception text is passed to
                // MsgErroException.GeraMsgException before the original exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : GrauSangueDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Updates by grau_sangue_id. data_cadastro and usuario_cadastro_id are not in the SET
        /// list, so the creation audit fields stay as stored. The row count is ignored, so an id
        /// that matches nothing changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(GrauSangue model)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = " UPDATE grau_sangue " +
                        "SET " +
                        "nome_grau_sangue = @nome_grau_sangue," +
                        "data_ultima_alteracao=@data_ultima_alteracao," +
                        "usuario_alteracao_id=@usuario_alteracao_id" +

                        " WHERE grau_sangue_id = @grau_sangue_id";

                    _command.Parameters.Add("@nome_grau_sangue", System.Data.SqlDbType.NVarChar).Value = model.nome_grau_sangue;
                    // The alteration date is taken from the model rather than from the server
                    // clock, so the caller decides what is stored.
                    _command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    _command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;

                    _command.Parameters.Add("@grau_sangue_id", System.Data.SqlDbType.Int).Value = model.grau_sangue_id;
                     

                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GrauSangueDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }


        }

        /// <summary>
        /// Empty, so disposing the DAO does not close or dispose the shared connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by the model's id alone. Returns true when a row was removed and false when no
        /// row had that id.
        /// </summary>
        public bool ExcluirRegistro(GrauSangue model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = "DELETE FROM grau_sangue WHERE grau_sangue_id=@Id";
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.grau_sangue_id;

                    if (_command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// The model argument is not used: the query runs with no filter. The List constructor
        /// enumerates the iterator fully, so the reader is closed before the list is returned.
        /// </summary>
        public List<GrauSangue> ListaTodosRegistros(GrauSangue model)
        {
            return new List<GrauSangue>(TodosRegistros(""));
        }

        /// <summary>
        /// Looks up the row whose id is Keys[0], bound as an Int parameter. Any further keys are
        /// ignored, and an empty array throws. Returns null when no row matches.
        /// </summary>
        public GrauSangue LocalizarRegistro(params object[] Keys)
        {
            GrauSangue _GrauSangue = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = this.sSqlPadrao + " WHERE grau_sangue_id=@Id";
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader _DtR = _command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so an id with no row leaves _GrauSangue
                        // null.
                        if (_DtR.HasRows)
                        {
                            _GrauSangue = new GrauSangue();
                            _DtR.Read();

                            _GrauSangue.grau_sangue_id = _DtR.GetInt32(0);
                            _GrauSangue.nome_grau_sangue = _DtR.GetString(1);
                            // Nullable columns map to null dates, and to 0 for the user ids, so a
                            // user id of 0 means no user is recorded.
                            _GrauSangue.data_cadastro = (_DtR.IsDBNull(2) ? (DateTime?)null : _DtR.GetDateTime(2));
                            _GrauSangue.data_ultima_alteracao = (_DtR.IsDBNull(3) ? (DateTime?)null : _DtR.GetDateTime(3));
                            _GrauSangue.usuario_cadastro_id = (!_DtR.IsDBNull(4) ? _DtR.GetInt32(4) : 0);
                            _GrauSangue.usuario_alteracao_id = (!_DtR.IsDBNull(5) ? _DtR.GetInt32(5) : 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _GrauSangue;
        }

        /// <summary>
        /// A deferred query: nothing runs until enumeration, and the reader stays open on the
        /// connection until it ends. An empty cWHERE returns every row, and a filter such as "WHERE
        /// grau_sangue_id &gt; 10" is appended directly after the FROM clause.
        /// </summary>
        public IEnumerable<GrauSangue> TodosRegistros(string cWHERE)
        {
            GrauSangue tipo;
            using (SqlCommand _command = _connection.CreateCommand())
            {
                _command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    _command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    _command.CommandText = this.sSqlPadrao + cWHERE;
                }

               
                using (SqlDataReader _DtR = _command.ExecuteReader())
                {
                    while (_DtR.Read())
                    {
                        tipo = new GrauSangue()
                        {
                            grau_sangue_id = _DtR.GetInt32(0),
                            nome_grau_sangue = _DtR.GetString(1),
                            data_cadastro = (_DtR.IsDBNull(2) ? (DateTime?)null : _DtR.GetDateTime(2)),
                            data_ultima_alteracao = (_DtR.IsDBNull(3) ? (DateTime?)null : _DtR.GetDateTime(3)),
                            usuario_cadastro_id = (!_DtR.IsDBNull(4) ? _DtR.GetInt32(4) : 0),
                            usuario_alteracao_id = (!_DtR.IsDBNull(5) ? _DtR.GetInt32(5) : 0)
                        };
                        yield return tipo;
                    }
                     
                }
            }
        }
    }
       
}
