using DB;
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Implements IDao&lt;Balanco&gt;; Dispose is empty, so a using block around this class does
    /// not close the connection.
    /// </summary>
    public class BalancoDAO : IDao<Balanco>, IDisposable
    {
        /// <summary>
        /// Instance field, unlike AuditoriaDAO, so each BalancoDAO keeps its own connection.
        /// </summary>
        private SqlConnection _connection  ;
        /// <summary>
        /// Selects seven columns, but the readers below map only positions 0 to 2. The trailing
        /// space lets a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = "SELECT balanco_id "
        + "         ,data_balanco "
        + "         ,nome_balanco "
         + "         ,data_cadastro "
          + "         ,data_ultima_alteracao "
          + "         ,usuario_cadastro_id "
          + "         ,usuario_alteracao_id "
          + "     FROM Balanco (NOLOCK) ";


        

        public BalancoDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Inserts only date, name, creating user and company; the other columns are not written
        /// here. Returns the same model with balanco_id set.
        /// </summary>
        public Balanco InserirRegistro(Balanco model)
        { 
            try
            {

                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = "INSERT INTO Balanco" +
                    "(data_balanco,nome_balanco,usuario_cadastro_id, empresa_id " +
                    ")" +
                    " VALUES(@data_balanco,@nome_balanco,@usuario_cadastro_id, @empresa_id); SET @id = SCOPE_IDENTITY()";
                    SqlQuery.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    SqlQuery.Parameters.Add("@data_balanco", SqlDbType.DateTime).Value = model.data_balanco;
                    SqlQuery.Parameters.Add("@nome_balanco", SqlDbType.NVarChar).Value = model.nome_balanco;
                    SqlQuery.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                     
                    // The initial 0 only fixes the parameter type; the batch's SET @id =
                    // SCOPE_IDENTITY() overwrites it after the insert.
                    SqlQuery.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    SqlQuery.ExecuteNonQuery();
                    model.balanco_id = Convert.ToInt32(SqlQuery.Parameters["@id"].Value);
             
                }
            }
            catch (Exception Err)
            {

                // Logs through MsgErroException and rethrows, so the failure still reaches the
                // caller.
                MsgErroException.GeraMsgException("Metodo : BalancoDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
            return model;
        }



        /// <summary>
        /// Updates date, name, last-change date and changing user for one balanco_id. empresa_id
        /// and the creation fields stay unchanged.
        /// </summary>
        public void AtualizarRegistro(Balanco model) {
            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = " UPDATE balanco " +
                    "      SET data_balanco = @data_balanco," +
                    "           nome_balanco = @nome_balanco," +
                    "            data_ultima_alteracao=@DataUltimaAlteracao," +
                    "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                    "   WHERE Balanco_id = @Balanco_id";

                    SqlQuery.Parameters.Add("@data_balanco", SqlDbType.DateTime).Value = model.data_balanco;
                    SqlQuery.Parameters.Add("@nome_balanco", SqlDbType.NVarChar).Value = model.nome_balanco;
                    SqlQuery.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    SqlQuery.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    SqlQuery.Parameters.Add("@Balanco_id", SqlDbType.Int).Value = model.balanco_id; 


                    SqlQuery.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {

                MsgErroException.GeraMsgException("Metodo : BalancoDAO.AtualizarRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }


 

        /// <summary>
        /// Intentionally empty; the connection's lifetime belongs to whoever created it.
        /// </summary>
        public void Dispose()
        {
        }



        /// <summary>
        /// Returns true only when a row with balanco_id was deleted.
        /// </summary>
        public bool ExcluirRegistro(Balanco model)
        {
            bool lRetorno = false;

            
            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = "DELETE FROM balanco WHERE balanco_id=@Id";

                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = model.balanco_id;

                    if (SqlQuery.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            return lRetorno;
        }

        public List<Balanco> ListaTodosRegistros(Balanco model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Uses only Keys[0] as balanco_id and returns null when no row matches. Only id, date and
        /// name are filled.
        /// </summary>
        public Balanco LocalizarRegistro(params object[] Keys)
        {

            Balanco model = null;


            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = this.sSqlPadrao +
                             " WHERE balanco_id=@Id";
                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        if (SqlReader.HasRows == true)
                        {
                            model = new Balanco();
                            SqlReader.Read();
                            model.balanco_id = SqlReader.GetInt32(0);
                            model.data_balanco = (SqlReader.IsDBNull(1)) ? (DateTime?)null : SqlReader.GetDateTime(1);
                            // GetString throws if nome_balanco is NULL in the database, so this
                            // read requires a non-null name.
                            model.nome_balanco = SqlReader.GetString(2);
                          
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return model;
        }


        /// <summary>
        /// Returns data_entrada of the lowest nf_entrada_id for the company, which is the first
        /// note by id, not necessarily the earliest date. For example, if id 5 holds a later date
        /// than id 7, id 5's date is returned. Returns null when the company has no notes or the
        /// date is NULL.
        /// </summary>
        public DateTime? RetornaDataPrimeiraEntradaNotas(int EmpresaId )
        {
            DateTime? Data = (DateTime?)null;

          
            

            try
            {               
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    // The filter column here is empresaid, while the other queries in this class
                    // filter on empresa_id.
                    SqlQuery.CommandText  =

                        "  select top 1 data_entrada from nf_entrada (nolock) " + 
                        " WHERE empresaid=@Id order by nf_entrada_id  ";
                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        if (SqlReader.HasRows == true)
                        {
                            SqlReader.Read();
                            return (SqlReader.IsDBNull(0)) ? (DateTime?)null : SqlReader.GetDateTime(0); ;
                            
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            // Reached only when no row exists, because a found row returns from inside the reader
            // block.
            return Data;
        }


        /// <summary>
        /// Same rule as the entry-note version, but on nf_saida: the data_saida of the lowest
        /// nf_saida_id, or null.
        /// </summary>
        public DateTime? RetornaDataPrimeiraSaidaNotas(int EmpresaId)
        {
            DateTime? Data = (DateTime?)null;



            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText =

                        "  select top 1 data_saida from nf_saida (nolock) " + 
                        " WHERE empresa_id=@Id order by nf_saida_id  ";

                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        if (SqlReader.HasRows == true)
                        {
                            SqlReader.Read();
                            return (SqlReader.IsDBNull(0)) ? (DateTime?)null : SqlReader.GetDateTime(0); ;

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return Data;
        }

        /// <summary>
        /// Takes the highest balanco_id for the company as the latest count and returns its
        /// data_balanco. It returns null when the company has no balanco row or the date is NULL.
        /// </summary>
        public DateTime? RetornaDataUltimoBalanco(int EmpresaId)
        {
            DateTime? Data = (DateTime?)null;



            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText =

                        "  select top 1 data_balanco from balanco (nolock)" +
                        " WHERE empresa_id=@Id order by balanco_id desc ";
                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        if (SqlReader.HasRows == true)
                        {
                            SqlReader.Read();
                            return (SqlReader.IsDBNull(0)) ? (DateTime?)null : SqlReader.GetDateTime(0); ;

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return Data;
        }


        /// <summary>
        /// Returns the highest balanco_id for the company, or 0 when none exists. Callers must
        /// treat 0 as "no count yet".
        /// </summary>
        public int RetornaIdUltimoBalanco(int EmpresaId)
        {
            int  Id = 0;

          


            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText =

                        "  select top 1 balanco_id from balanco" +
                        " WHERE empresa_id=@Id " +
                        " order by balanco_id desc ";
                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        if (SqlReader.HasRows == true)
                        {
                            SqlReader.Read();
                            return (!SqlReader.IsDBNull(0)) ? SqlReader.GetInt32(0) : 0; 

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return Id;
        }




        /// <summary>
        /// Runs the given SQL text unchanged and returns every row in a new DataTable.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand SqlCmd = _connection.CreateCommand())
            {
                SqlCmd.CommandType = CommandType.Text;
                SqlCmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter sqlDta = new SqlDataAdapter(SqlCmd);
                    DataTable dt = new DataTable();

                    sqlDta.Fill(dt);

                    return dt;
                }
                catch (Exception Err)
                {
                    throw Err;
                }
            }

        } // obtem datatable



        /// <summary>
        /// Groups balanco_produto lines per product: quantities are summed and costs averaged row
        /// by row, unweighted. For example, two lines for one product with quantity 3 at cost 2.00
        /// and quantity 1 at cost 4.00 give quantidade 4 and preco_custo 3.00, not 2.50. NULL
        /// aggregates become 0.
        /// </summary>
        public IEnumerable<BalancoEstoque> ProdutosBalanco( string cWHERE )
        {
            // cWHERE lands between the join and GROUP BY, so it must be a WHERE clause that can
            // use the aliases b and p. An empty string aggregates every balanco_produto row.
            string cSQL = "SELECT  p.produto_id, SUM(b.quantidade) as Quantidade, AVG(b.preco_custo) as preco_custo " +
              "from balanco_produto b  " +
              " inner join produto p (nolock) on p.produto_id = b.produto_id " +
              cWHERE
              + " GROUP BY p.produto_id ";

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                        yield return new BalancoEstoque()
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                            preco_custo = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),   
                        };
                    }
                    }
                }
        


        }




        /// <summary>
        /// cWHERE is appended after the FROM clause; "" returns all balanco rows. The query runs
        /// lazily on first enumeration and holds a reader open on the connection until enumeration
        /// ends.
        /// </summary>
        public IEnumerable<Balanco> TodosRegistros(string cWHERE)
        {
            

            using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // A null cWHERE takes the else branch, but concatenating null yields the same
                    // SQL as "".
                    if (cWHERE == "")
                    {
                        command.CommandText = this.sSqlPadrao;
    
                    }
                    else
                    {
                        command.CommandText = this.sSqlPadrao + cWHERE;
                        
                    }
    
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                        // Only id, date and name are mapped. GetString on position 2 requires
                        // nome_balanco to be non-null for every row returned.
                        yield return new Balanco()
                        {
                            balanco_id = reader.GetInt32(0),
                            data_balanco = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1),
                            nome_balanco = reader.GetString(2),
                      
                        };
    
                    }
                }
            }
        }



    }
}
