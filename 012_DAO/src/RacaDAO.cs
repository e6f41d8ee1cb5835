using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Implements IDao&lt;Raca&gt;. Its only state is the connection and the SELECT text, so no
    /// method depends on another having been called first.
    /// </summary>
    public class RacaDAO: IDao<Raca>
    {
        //conexão para comunicação com banco de dados
        private SqlConnection _connection;
        private string sSqlPadrao = @" SELECT raca_id   , nome_raca   , idade_minima_inseminacao   , idade_maxima_inseminacao   , idade_maxima_primeiro_parto   , idade_maxima_proxima_cobertura   , dias_pos_parto   , peso_desmama_macho   , peso_desmama_femea   , peso_primeiro_ano_macho   , peso_primeiro_ano_femea   , ganhopeso_diario_primeiro_ano_macho   , ganhopeso_diario_primeiro_ano_femea   , peso_primeiro_18meses_macho   , peso_primeiro_18meses_femea   , ganhopeso_diario_primeiro_18meses_macho   , ganhopeso_diario_primeiro_18meses_femea   , qtde_dias_dignostico_monta   , qtde_dias_dignostico_iatf   , qtde_dias_gestacao   , data_cadastro   , usuario_cadastro_id   , data_ultima_alteracao   , usuario_alteracao_id   FROM raca (NOLOCK) ";
        
        //construtor        
        public RacaDAO(SqlConnection connection)
        {
            // Stored as given; a null connection only fails later, when a method calls
            // CreateCommand on it.
            this._connection = connection;
        }

        /// <summary>
        /// Função para inserir um registro novo
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Raca InserirRegistro(Raca model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Inserts every column except raca_id, data_cadastro and the alteration audit
                    // columns, which get whatever the table definition supplies. SET @id =
                    // SCOPE_IDENTITY() runs in the same batch, so it yields the identity created
                    // by this INSERT and not one produced by a trigger.
                    command.CommandText = @" INSERT INTO raca 
 (nome_raca 
 , idade_minima_inseminacao 
 , idade_maxima_inseminacao 
 , idade_maxima_primeiro_parto 
 , idade_maxima_proxima_cobertura 
 , dias_pos_parto 
 , peso_desmama_macho 
 , peso_desmama_femea 
 , peso_primeiro_ano_macho 
 , peso_primeiro_ano_femea 
 , ganhopeso_diario_primeiro_ano_macho 
 , ganhopeso_diario_primeiro_ano_femea 
 , peso_primeiro_18meses_macho 
 , peso_primeiro_18meses_femea 
 , ganhopeso_diario_primeiro_18meses_macho 
 , ganhopeso_diario_primeiro_18meses_femea 
 , qtde_dias_dignostico_monta 
 , qtde_dias_dignostico_iatf 
 , qtde_dias_gestacao 
 , usuario_cadastro_id 
 ) VALUES 
 (@nome_raca 
 , @idade_minima_inseminacao 
 , @idade_maxima_inseminacao 
 , @idade_maxima_primeiro_parto 
 , @idade_maxima_proxima_cobertura 
 , @dias_pos_parto 
 , @peso_desmama_macho 
 , @peso_desmama_femea 
 , @peso_primeiro_ano_macho 
 , @peso_primeiro_ano_femea 
 , @ganhopeso_diario_primeiro_ano_macho 
 , @ganhopeso_diario_primeiro_ano_femea 
 , @peso_primeiro_18meses_macho 
 , @peso_primeiro_18meses_femea 
 , @ganhopeso_diario_primeiro_18meses_macho 
 , @ganhopeso_diario_primeiro_18meses_femea 
 , @qtde_dias_dignostico_monta 
 , @qtde_dias_dignostico_iatf 
 , @qtde_dias_gestacao 
 , @usuario_cadastro_id 
 ) SET @id = SCOPE_IDENTITY()";
                    // Each placeholder in the statement needs a parameter with the same name here,
                    // or SQL Server rejects the batch for a missing parameter. The Decimal
                    // parameters are added without precision or scale, so SqlClient infers them
                    // from each value.
                    command.Parameters.Add("@nome_raca", SqlDbType.NVarChar).Value = model.nome_raca;
                    command.Parameters.Add("@idade_minima_inseminacao", SqlDbType.Int).Value = model.idade_minima_inseminacao;
                    command.Parameters.Add("@idade_maxima_inseminacao", SqlDbType.Int).Value = model.idade_maxima_inseminacao;
                    command.Parameters.Add("@idade_maxima_primeiro_parto", SqlDbType.Int).Value = model.idade_maxima_primeiro_parto;
                    command.Parameters.Add("@idade_maxima_proxima_cobertura", SqlDbType.Int).Value = model.idade_maxima_proxima_cobertura;
                    command.Parameters.Add("@dias_pos_parto", SqlDbType.Int).Value = model.dias_pos_parto;
                    command.Parameters.Add("@peso_desmama_macho", SqlDbType.Decimal).Value = model.peso_desmama_macho;
                    command.Parameters.Add("@peso_desmama_femea", SqlDbType.Decimal).Value = model.peso_desmama_femea;
                    command.Parameters.Add("@peso_primeiro_ano_macho", SqlDbType.Decimal).Value = model.peso_primeiro_ano_macho;
                    command.Parameters.Add("@peso_primeiro_ano_femea", SqlDbType.Decimal).Value = model.peso_primeiro_ano_femea;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_ano_macho", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_ano_macho;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_ano_femea", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_ano_femea;
                    command.Parameters.Add("@peso_primeiro_18meses_macho", SqlDbType.Decimal).Value = model.peso_primeiro_18meses_macho;
                    command.Parameters.Add("@peso_primeiro_18meses_femea", SqlDbType.Decimal).Value = model.peso_primeiro_18meses_femea;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_18meses_macho", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_18meses_macho;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_18meses_femea", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_18meses_femea;
                    command.Parameters.Add("@qtde_dias_dignostico_monta", SqlDbType.Decimal).Value = model.qtde_dias_dignostico_monta;
                    command.Parameters.Add("@qtde_dias_dignostico_iatf", SqlDbType.Decimal).Value = model.qtde_dias_dignostico_iatf;
                    command.Parameters.Add("@qtde_dias_gestacao", SqlDbType.Int).Value = model.qtde_dias_gestacao;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 infers an Int parameter. Marking it Output makes the
                    // value set by SCOPE_IDENTITY readable from Parameters["@id"] once
                    // ExecuteNonQuery returns.
                    command.Parameters.AddWithValue("@id",0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    // Stores the new key in the passed model itself, so the caller's object and
                    // the returned reference are the same instance and both carry raca_id.
                    model.raca_id = Convert.ToInt32(command.Parameters["@id"].Value);

}
            }
            catch (Exception ex)
            {
                
                // Passes the method name and the error text to MsgErroException.GeraMsgException,
                // then rethrows so the caller still sees the failure. The return below is reached
                // only when the insert succeeded.
                MsgErroException.GeraMsgException("Metodo : RacaDAO.InserirRegistro\n Erro :"+ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Função para alterar  um registro
        /// </summary>
        /// <param name="model"></param>
        public void AtualizarRegistro(Raca model)
        {
            try
            {
                
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Overwrites all editable columns of the row whose raca_id matches, leaving
                    // data_cadastro and usuario_cadastro_id untouched. When no row matches, zero
                    // rows are affected, no error is raised and the method reports nothing.
                    command.CommandText = @" UPDATE raca  
      SET 
 nome_raca = @nome_raca,  
 idade_minima_inseminacao = @idade_minima_inseminacao,  
 idade_maxima_inseminacao  = @idade_maxima_inseminacao,  
 idade_maxima_primeiro_parto  = @idade_maxima_primeiro_parto,  
 idade_maxima_proxima_cobertura  = @idade_maxima_proxima_cobertura,  
 dias_pos_parto = @dias_pos_parto,  
 peso_desmama_macho = @peso_desmama_macho,  
 peso_desmama_femea  = @peso_desmama_femea,  
 peso_primeiro_ano_macho = @peso_primeiro_ano_macho,  
 peso_primeiro_ano_femea = @peso_primeiro_ano_femea,  
 ganhopeso_diario_primeiro_ano_macho = @ganhopeso_diario_primeiro_ano_macho,  
 ganhopeso_diario_primeiro_ano_femea = @ganhopeso_diario_primeiro_ano_femea,  
 peso_primeiro_18meses_macho = @peso_primeiro_18meses_macho,  
 peso_primeiro_18meses_femea = @peso_primeiro_18meses_femea,  
 ganhopeso_diario_primeiro_18meses_macho = @ganhopeso_diario_primeiro_18meses_macho,  
 ganhopeso_diario_primeiro_18meses_femea = @ganhopeso_diario_primeiro_18meses_femea,  
 qtde_dias_dignostico_monta = @qtde_dias_dignostico_monta,  
 qtde_dias_dignostico_iatf = @qtde_dias_dignostico_iatf,  
 qtde_dias_gestacao = @qtde_dias_gestacao,  
 data_ultima_alteracao = @data_ultima_alteracao,  
 usuario_alteracao_id = @usuario_alteracao_id  
WHERE raca_id = @raca_id";
                    command.Parameters.Add("@nome_raca", SqlDbType.NVarChar).Value = model.nome_raca;
                    command.Parameters.Add("@idade_minima_inseminacao", SqlDbType.Int).Value = model.idade_minima_inseminacao;
                    command.Parameters.Add("@idade_maxima_inseminacao", SqlDbType.Int).Value = model.idade_maxima_inseminacao;
                    command.Parameters.Add("@idade_maxima_primeiro_parto", SqlDbType.Int).Value = model.idade_maxima_primeiro_parto;
                    command.Parameters.Add("@idade_maxima_proxima_cobertura", SqlDbType.Int).Value = model.idade_maxima_proxima_cobertura;
                    command.Parameters.Add("@dias_pos_parto", SqlDbType.Int).Value = model.dias_pos_parto;
                    command.Parameters.Add("@peso_desmama_macho", SqlDbType.Decimal).Value = model.peso_desmama_macho;
                    command.Parameters.Add("@peso_desmama_femea", SqlDbType.Decimal).Value = model.peso_desmama_femea;
                    command.Parameters.Add("@peso_primeiro_ano_macho", SqlDbType.Decimal).Value = model.peso_primeiro_ano_macho;
                    command.Parameters.Add("@peso_primeiro_ano_femea", SqlDbType.Decimal).Value = model.peso_primeiro_ano_femea;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_ano_macho", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_ano_macho;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_ano_femea", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_ano_femea;
                    command.Parameters.Add("@peso_primeiro_18meses_macho", SqlDbType.Decimal).Value = model.peso_primeiro_18meses_macho;
                    command.Parameters.Add("@peso_primeiro_18meses_femea", SqlDbType.Decimal).Value = model.peso_primeiro_18meses_femea;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_18meses_macho", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_18meses_macho;
                    command.Parameters.Add("@ganhopeso_diario_primeiro_18meses_femea", SqlDbType.Decimal).Value = model.ganhopeso_diario_primeiro_18meses_femea;
                    command.Parameters.Add("@qtde_dias_dignostico_monta", SqlDbType.Decimal).Value = model.qtde_dias_dignostico_monta;
                    command.Parameters.Add("@qtde_dias_dignostico_iatf", SqlDbType.Decimal).Value = model.qtde_dias_dignostico_iatf;
                    command.Parameters.Add("@qtde_dias_gestacao", SqlDbType.Int).Value = model.qtde_dias_gestacao;
                    // The change time and user come from the model, so the caller fills them
                    // before calling. A null date reaches the parameter as a null Value, which
                    // SqlClient treats as a parameter not supplied rather than as DBNull.
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@raca_id", SqlDbType.Int).Value = model.raca_id;
                    

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // Same logging as InserirRegistro under this method's name, followed by a rethrow.
                MsgErroException.GeraMsgException("Metodo : RacaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
             
        }

        /// <summary>
        /// Função para Limpar objeto
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Função para excluir um registro
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ExcluirRegistro(Raca model)
        {
            // Stays false unless the DELETE reports at least one affected row, so deleting an id
            // that does not exist returns false instead of throwing.
            bool exStatus = false;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    // Only raca_id is taken from the model; all other fields are ignored.
                    comando.CommandText = "DELETE FROM raca WHERE raca_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.raca_id;

                    if (comando.ExecuteNonQuery() > 0)
                    {
                        exStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows without the logging that insert and update do.
                throw ex;
            }
            return exStatus;
        }

        /// <summary>
        /// Função para listar Todos os registros
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Raca> ListaTodosRegistros(Raca model)
        {
            // The model argument is ignored. The empty string selects every row, and ToList drains
            // the lazy reader, so the reader is closed before the list is returned.
            return TodosRegistros("").ToList();
        }

        /// <summary>
        ///  Função para localizar um registro
        /// </summary>
        /// <param name="Keys"></param>
        /// <returns></returns>
        public Raca LocalizarRegistro(params object[] Keys)
        {
            // null is the not-found answer, so callers must check for it.
            Raca result = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE raca_id=@Id";
                    // Only Keys[0] is used and it is bound as Int, so it must convert to int. An
                    // empty Keys array throws IndexOutOfRangeException before any query runs.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows followed by a single Read takes the first row only; when there
                        // are no rows, result stays null.
                        if (reader.HasRows)
                        {
                            result = new Raca();
                            reader.Read();
                            // Copies columns 0–19 with typed getters that throw on NULL. Columns
                            // 20–23 are selected but not copied here, so the audit properties keep
                            // their default values.
                            result.raca_id = reader.GetInt32(0);
                            result.nome_raca = reader.GetString(1);
                            result.idade_minima_inseminacao = reader.GetInt32(2);
                            result.idade_maxima_inseminacao = reader.GetInt32(3);
                            result.idade_maxima_primeiro_parto = reader.GetInt32(4);
                            result.idade_maxima_proxima_cobertura = reader.GetInt32(5);
                            result.dias_pos_parto = reader.GetInt32(6);
                            result.peso_desmama_macho = reader.GetDecimal(7);
                            result.peso_desmama_femea = reader.GetDecimal(8);
                            result.peso_primeiro_ano_macho = reader.GetDecimal(9);
                            result.peso_primeiro_ano_femea = reader.GetDecimal(10);
                            result.ganhopeso_diario_primeiro_ano_macho = reader.GetDecimal(11);
                            result.ganhopeso_diario_primeiro_ano_femea = reader.GetDecimal(12);
                            result.peso_primeiro_18meses_macho = reader.GetDecimal(13);
                            result.peso_primeiro_18meses_femea = reader.GetDecimal(14);
                            result.ganhopeso_diario_primeiro_18meses_macho = reader.GetDecimal(15);
                            result.ganhopeso_diario_primeiro_18meses_femea = reader.GetDecimal(16);
                            result.qtde_dias_dignostico_monta = reader.GetDecimal(17);
                            result.qtde_dias_dignostico_iatf = reader.GetDecimal(18);
                            result.qtde_dias_gestacao = reader.GetInt32(19);


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Função para listar todos os registro conforme where
        /// </summary>
        /// <param name="cWHERE"></param>
        /// <returns></returns>
        public IEnumerable<Raca> TodosRegistros(String cWHERE)
        {
            // As an iterator, nothing here runs until the caller starts enumerating. The command
            // and reader then stay open until enumeration finishes or the enumerator is disposed,
            // and the connection is occupied for that whole time.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // cWHERE is appended verbatim after sSqlPadrao, so it must be a complete clause
                // such as "WHERE raca_id > 10"; the trailing space in sSqlPadrao separates the
                // two. A null cWHERE fails the == "" test but concatenates as empty, so it
                // produces the same query as "".
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Unlike LocalizarRegistro, this also reads the audit columns: NULL dates
                        // become null and NULL user ids become 0. Columns 0–19 must not be NULL.
                        yield return new Raca() {raca_id = reader.GetInt32(0), nome_raca = reader.GetString(1), idade_minima_inseminacao = reader.GetInt32(2), idade_maxima_inseminacao = reader.GetInt32(3), idade_maxima_primeiro_parto = reader.GetInt32(4), idade_maxima_proxima_cobertura = reader.GetInt32(5), dias_pos_parto = reader.GetInt32(6), peso_desmama_macho = reader.GetDecimal(7), peso_desmama_femea = reader.GetDecimal(8), peso_primeiro_ano_macho = reader.GetDecimal(9), peso_primeiro_ano_femea = reader.GetDecimal(10), ganhopeso_diario_primeiro_ano_macho = reader.GetDecimal(11), ganhopeso_diario_primeiro_ano_femea = reader.GetDecimal(12), peso_primeiro_18meses_macho = reader.GetDecimal(13), peso_primeiro_18meses_femea = reader.GetDecimal(14), ganhopeso_diario_primeiro_18meses_macho = reader.GetDecimal(15), ganhopeso_diario_primeiro_18meses_femea = reader.GetDecimal(16), qtde_dias_dignostico_monta = reader.GetDecimal(17), qtde_dias_dignostico_iatf = reader.GetDecimal(18), qtde_dias_gestacao = reader.GetInt32(19), data_cadastro = reader.IsDBNull(20) ? (System.Nullable<DateTime>)null : reader.GetDateTime(20), usuario_cadastro_id = reader.IsDBNull(21) ? 0 : reader.GetInt32(21), data_ultima_alteracao = reader.IsDBNull(22) ? (System.Nullable<DateTime>)null : reader.GetDateTime(22), usuario_alteracao_id = reader.IsDBNull(23) ? 0 : reader.GetInt32(23)  };
                    }
                }
               

            }
        }
    }
}
