/*
 * Reads and writes rows of grupo_usuario_permissao, where each row holds one group's flags for one
 * form, through a SqlConnection that the caller supplies and that this class never opens or
 * closes. Inserts get the new identity back through an output parameter. Updates come in two
 * kinds: a full update keyed by the row id, and six single-flag updates keyed by group id plus
 * form name. Lookups and listings read columns by position in the order of sSqlPadrao, so the
 * SELECT text and the reader ordinals must change together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using POJOS;

namespace DAO
{
   /// <summary>
   /// Keeps no state beyond the connection and the base query, so one instance can serve many calls
   /// in sequence. The connection must already be open, because each method creates and runs its
   /// command at once.
   /// </summary>
   public class GrupoUsuarioPermissaoDAO
   {
       /// <summary>
       /// Shared by every command the class creates. It is set once in the constructor and is never
       /// opened, closed or disposed here.
       /// </summary>
       private SqlConnection _connection;


       string sSqlPadrao = " SELECT grupo_usuario_permissao_id , grupo_usuario_id,  nome_form,  insere,  atualiza,  deleta,  consulta,  relatorio ,   auditoria ,   nome ,    permitir,  menu " +
                                   " FROM grupo_usuario_permissao ";

       /// <summary>
       /// Stores the connection without checking it; a null connection only fails later, when a
       /// method calls CreateCommand on it.
       /// </summary>
       public GrupoUsuarioPermissaoDAO(SqlConnection connection)
       {
           _connection = connection;
       }

       /// <summary>
       /// Inserts one row and returns the same model object, with grupo_usuario_permissao_id filled
       /// from the generated identity; any id already on the model is not sent. Pass Tran whenever
       /// a local transaction is pending on the connection, since ADO.NET will not run a command on
       /// such a connection without it. When Tran is null, the insert stands on its own.
       /// </summary>
       public GrupoUsuarioPermissao InserirRegistro(GrupoUsuarioPermissao model,SqlTransaction Tran = null)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Two statements run as one batch: the INSERT, then SET @id =
                    // SCOPE_IDENTITY(). SCOPE_IDENTITY() picks up the identity made by this
                    // INSERT, not one made by a trigger or by another session.
                    command.CommandText = " INSERT INTO grupo_usuario_permissao" +
                                   "(grupo_usuario_id," +
                                   "nome_form," +
                                   "insere ," +
                                   "atualiza," +
                                   "deleta ," +
                                   "consulta," +
                                   "relatorio ," +
                                   "auditoria , " +
                                   " nome , " +
                                   " permitir," +
                                   " menu) " +
                                   " VALUES(" +
                                   " @grupo_usuario_id," +
                                   "@nome_form, " +
                                   "@insere , " +
                                   "@atualiza, " +
                                   "@deleta , " +
                                   "@consulta, " +
                                   "@relatorio , " +
                                   "@auditoria , " +
                                   "@nome , " +
                                   "@permitir, " +
                                   "@menu ); " +
                                   " SET @id = SCOPE_IDENTITY()";

                    // Parameters are bound by name, so their order here does not have to match the
                    // column order in the INSERT text.
                    command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                    command.Parameters.Add("@menu", System.Data.SqlDbType.NVarChar).Value = model.menu;
                    command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                    command.Parameters.Add("@insere", System.Data.SqlDbType.NVarChar).Value = model.insere;
                    command.Parameters.Add("@atualiza", System.Data.SqlDbType.NVarChar).Value = model.atualiza;
                    command.Parameters.Add("@deleta", System.Data.SqlDbType.NVarChar).Value = model.deleta;
                    command.Parameters.Add("@consulta", System.Data.SqlDbType.NVarChar).Value = model.consulta;
                    command.Parameters.Add("@relatorio", System.Data.SqlDbType.NVarChar).Value = model.relatorio;
                    command.Parameters.Add("@auditoria", System.Data.SqlDbType.NVarChar).Value = model.auditoria;
                    command.Parameters.Add("@nome", System.Data.SqlDbType.NVarChar).Value = model.nome;
                    command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;
                    // AddWithValue with the int 0 gives @id an int type. Marking it Output lets
                    // the server write the SCOPE_IDENTITY() result into it, which is read back
                    // after ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    // For example, if SCOPE_IDENTITY() yields 42, @id holds 42 and the model is
                    // returned with grupo_usuario_permissao_id = 42.
                    model.grupo_usuario_permissao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return model;
        }


       /// <summary>
       /// Rewrites the six flag columns and permitir on the single row whose
       /// grupo_usuario_permissao_id matches the model. grupo_usuario_id, nome_form, nome and menu
       /// keep their stored values. No transaction is attached, and an id that does not exist
       /// updates zero rows with no error and no return value.
       /// </summary>
       public void AtualizarRegistro(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                         
                                         "           auditoria = @auditoria ," +
                                         "          insere = @insere," +
                                         "           atualiza = @atualiza," +
                                         "           deleta = @deleta," +
                                         "           consulta = @consulta," +
                                         "           relatorio = @relatorio  ," +
                                         "           permitir = @permitir " +
                                         "     WHERE grupo_usuario_permissao_id = @grupo_usuario_permissao_id";

                   command.Parameters.Add("@grupo_usuario_permissao_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_permissao_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@insere", System.Data.SqlDbType.NVarChar).Value = model.insere;
                   command.Parameters.Add("@atualiza", System.Data.SqlDbType.NVarChar).Value = model.atualiza;
                   command.Parameters.Add("@deleta", System.Data.SqlDbType.NVarChar).Value = model.deleta;
                   command.Parameters.Add("@consulta", System.Data.SqlDbType.NVarChar).Value = model.consulta;
                   command.Parameters.Add("@relatorio", System.Data.SqlDbType.NVarChar).Value = model.relatorio;
                   command.Parameters.Add("@auditoria", System.Data.SqlDbType.NVarChar).Value = model.auditoria;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Sets insere and permitir on the row or rows matching both nome_form and grupo_usuario_id,
       /// so the caller needs no row id. For example, a model with group 3 and form "frmCliente"
       /// updates every row with grupo_usuario_id 3 and nome_form "frmCliente". If no such row
       /// exists, nothing changes and no error is raised. The other five flags stay as they were.
       /// </summary>
       public void AtualizarRegistroInsere(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                        
                                         "          insere = @insere," +
                                         "           permitir = @permitir " +
                                         "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@insere", System.Data.SqlDbType.NVarChar).Value = model.insere;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Same pattern as AtualizarRegistroInsere, but for the atualiza column: rows are matched by
       /// form name plus group id, and permitir is overwritten along with the flag.
       /// </summary>
       public void AtualizarRegistroAtualiza(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                         
                                         "          atualiza = @atualiza," +
                                         "           permitir = @permitir " +
                                         "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@atualiza", System.Data.SqlDbType.NVarChar).Value = model.atualiza;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Changes only deleta and permitir, matched by nome_form and grupo_usuario_id; insere,
       /// atualiza, consulta, relatorio and auditoria are untouched.
       /// </summary>
       public void AtualizarRegistroDeleta(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                        
                                         "          deleta = @deleta," +
                                         "           permitir = @permitir " +
                                         "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@deleta", System.Data.SqlDbType.NVarChar).Value = model.deleta;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Changes only consulta and permitir for the given group and form; zero or several rows may
       /// be affected, and the count is not reported.
       /// </summary>
       public void AtualizarRegistroConsulta(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                        
                                         "          consulta = @consulta," +
                                         "           permitir = @permitir " +
                                         "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@consulta", System.Data.SqlDbType.NVarChar).Value = model.consulta;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

        /// <summary>
        /// Changes only relatorio and permitir for the group and form on the model; the row id on
        /// the model is not used.
        /// </summary>
        public void AtualizarRegistroRelatorio(GrupoUsuarioPermissao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE grupo_usuario_permissao" +
                                          "      SET " +

                                          "          relatorio = @relatorio," +
                                          "           permitir = @permitir " +
                                          "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                    command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                    command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                    command.Parameters.Add("@relatorio", System.Data.SqlDbType.NVarChar).Value = model.relatorio;
                    command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Last of the six single-flag updates: it writes auditoria and permitir for the group and
        /// form, and leaves the other flags alone.
        /// </summary>
        public void AtualizarRegistroAuditoria(GrupoUsuarioPermissao model)
       {
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = " UPDATE grupo_usuario_permissao" +
                                         "      SET " +
                                         
                                         "          auditoria = @auditoria," +
                                         "           permitir = @permitir " +
                                         "     WHERE nome_form = @nome_form and grupo_usuario_id = @grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = model.nome_form;
                   command.Parameters.Add("@auditoria", System.Data.SqlDbType.NVarChar).Value = model.auditoria;
                   command.Parameters.Add("@permitir", System.Data.SqlDbType.NVarChar).Value = model.permitir;

                   command.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }


       /// <summary>
       /// Deletes by primary key only. Returns true when ExecuteNonQuery reports at least one
       /// affected row and false when the id does not exist, so callers can tell a missing row from
       /// a deleted one.
       /// </summary>
       public bool ExcluirRegistro(GrupoUsuarioPermissao model)
       {
           bool retorno = false;

           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = "DELETE FROM grupo_usuario_permissao WHERE grupo_usuario_permissao_id=@Id";

                   command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_permissao_id;

                   if (command.ExecuteNonQuery() > 0)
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
       /// Removes every permission row of model.grupo_usuario_id, across all forms, in one
       /// statement; only grupo_usuario_id is read from the model. True means one or more rows were
       /// removed, for example 12 rows for a group set up for 12 forms. False means the group had
       /// no rows.
       /// </summary>
       public bool ExcluirRegistroPermissao(GrupoUsuarioPermissao model)
       {
           bool retorno = false;

           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;
                   command.CommandText = "DELETE FROM grupo_usuario_permissao WHERE grupo_usuario_id=@grupo_usuario_id";

                   command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;

                   if (command.ExecuteNonQuery() > 0)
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
        /// Looks up one row by id, which must be Keys[0]; extra keys are ignored, and an empty Keys
        /// array throws IndexOutOfRangeException. Returns null when nothing matches, otherwise an
        /// object filled from the first row.
        /// </summary>
        public GrupoUsuarioPermissao LocalizarRegistro(params object[] Keys)
       {
           GrupoUsuarioPermissao registro = null;
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = System.Data.CommandType.Text;

                   command.CommandText = sSqlPadrao + " WHERE grupo_usuario_permissao_id=@Id";

                   command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                   using (SqlDataReader reader = command.ExecuteReader())
                   {
                       // HasRows guards the single Read, so an object is created only when there
                       // is data; a null result is how callers learn the id was not found.
                       if (reader.HasRows)
                       {
                           registro = new GrupoUsuarioPermissao();
                           reader.Read();
                           // GetInt32 and GetString throw SqlNullValueException on a database
                           // NULL, so columns 0 to 10 must hold values for the read to succeed;
                           // only menu, at position 11, is checked first.
                           registro.grupo_usuario_permissao_id = reader.GetInt32(0);
                           registro.grupo_usuario_id = reader.GetInt32(1);
                           registro.nome_form = reader.GetString(2);
                           registro.insere = reader .GetString(3);
                           registro.atualiza = reader.GetString(4);
                           registro.deleta = reader.GetString(5);
                           registro.consulta = reader.GetString(6);
                           registro.relatorio = reader.GetString(7);
                           registro.auditoria = reader.GetString(8);
                           registro.nome = reader.GetString(9);
                           registro.permitir = reader.GetString(10);
                           // A NULL menu becomes an empty string, so this field is never null on
                           // the returned object.
                           registro.menu = reader.IsDBNull(11) ? "" : reader.GetString(11);


                       }
                   }
               }

           }
           catch (Exception ex)
           {

               throw ex;
           }

           return registro;
       }

        /// <summary>
        /// Runs the caller's complete SQL text as given, with no parameters. It reads only the
        /// first column of the first row, as an int, into grupo_usuario_permissao_id; all other
        /// fields keep their defaults. The query's first column must therefore be a non-null int.
        /// Null is returned when the query yields no rows.
        /// </summary>
        public GrupoUsuarioPermissao LocalizarRegistro2(String _csql)
        {
            GrupoUsuarioPermissao registro = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = _csql;


                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            registro = new GrupoUsuarioPermissao();
                            reader.Read();
                            registro.grupo_usuario_permissao_id = reader.GetInt32(0);

                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return registro;
        }

        /// <summary>
        /// Finds one group's permission for one form within one system type. Keys[0] is the group
        /// id, Keys[1] the form name, and Keys[2] the tipo_sistema value matched on grupo_usuario.
        /// Returns the fully filled first row, or null when the group does not exist, has another
        /// tipo_sistema, or has no row for that form.
        /// </summary>
        public GrupoUsuarioPermissao RetornarId(params object[] Keys)
       {
           GrupoUsuarioPermissao registro = null;

           // The join to grupo_usuario (alias a) lets the filter test a.tipo_sistema. The twelve b
           // columns keep the order of sSqlPadrao, so the same ordinals apply. NOLOCK reads
           // without taking shared locks, so rows from uncommitted transactions can be seen.
           String sSqlExpCompara1 = "SELECT b.grupo_usuario_permissao_id,  b.grupo_usuario_id,  b.nome_form,  b.insere,  b.atualiza,  b.deleta,  b.consulta,  b.relatorio ,   b.auditoria ,   b.nome ,    b.permitir,  b.menu " +
                                    " from grupo_usuario (NOLOCK) a INNER JOIN grupo_usuario_permissao (NOLOCK) b on a.grupo_usuario_id = b.grupo_usuario_id ";

           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {

                   command.CommandType = System.Data.CommandType.Text;

                   command.CommandText = sSqlExpCompara1 + " WHERE a.grupo_usuario_id=@Id and b.nome_form=@nome_form and a.tipo_sistema=@TipoSistema";

                   // Keys are plain objects; the provider converts each to its declared SqlDbType
                   // when the command runs, so a value that cannot convert fails at ExecuteReader
                   // rather than here.
                   command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                   command.Parameters.Add("@nome_form", System.Data.SqlDbType.NVarChar).Value = Keys[1];
                   command.Parameters.Add("@TipoSistema", System.Data.SqlDbType.Int).Value = Keys[2];


                   using (SqlDataReader reader = command.ExecuteReader())
                   {
                       // Only the first matching row is read. If several rows share the group and
                       // form name, which one comes back depends on the server's row order.
                       if (reader.HasRows)
                       {
                           registro = new GrupoUsuarioPermissao();
                           reader.Read();

                           registro.grupo_usuario_permissao_id = reader.GetInt32(0);
                           registro.grupo_usuario_id = reader.GetInt32(1);
                           registro.nome_form = reader.GetString(2);
                           registro.insere = reader.GetString(3);
                           registro.atualiza = reader.GetString(4);
                           registro.deleta = reader.GetString(5);
                           registro.consulta = reader.GetString(6);
                           registro.relatorio = reader.GetString(7);
                           registro.auditoria = reader.GetString(8);
                           registro.nome = reader.GetString(9);
                           registro.permitir = reader.GetString(10);
                           registro.menu = reader.IsDBNull(11) ? "" : reader.GetString(11);
                       }
                   }
               }

           }
           catch (Exception ex)
           {

               throw ex;
           }

           return registro;

       }

       /// <summary>
       /// Returns rows lazily: because of yield return, no command runs until the result is
       /// enumerated, and each object is built as the reader advances. cWHERE is appended verbatim,
       /// so it must be complete SQL such as "WHERE grupo_usuario_id = 3 ORDER BY nome_form". A
       /// null cWHERE fails the == "" test but concatenates as empty, which gives the same query as
       /// "". Exceptions appear during enumeration, not at the call.
       /// </summary>
       public IEnumerable<GrupoUsuarioPermissao> TodosRegistros(string cWHERE)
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

               // The reader keeps the shared connection busy until enumeration ends or the
               // enumerator is disposed; running another command on the same connection in that
               // time needs multiple active result sets enabled.
               using (SqlDataReader reader = command.ExecuteReader())
               {

                   while (reader.Read())
                   {
                       // Same positional mapping as LocalizarRegistro, including the empty-string
                       // default for a NULL menu, so both paths fill objects the same way.
                       yield return new GrupoUsuarioPermissao()
                       {
                           grupo_usuario_permissao_id = reader.GetInt32(0),
                           grupo_usuario_id = reader.GetInt32(1),
                           nome_form = reader.GetString(2),
                           insere = reader.GetString(3),
                           atualiza = reader.GetString(4),
                           deleta = reader.GetString(5),
                           consulta = reader.GetString(6),
                           relatorio = reader.GetString(7),
                           auditoria = reader.GetString(8),
                           nome = reader.GetString(9),
                           permitir = reader.GetString(10),
                           menu = reader.IsDBNull(11) ? "" : reader.GetString(11)
                       };
                   }

               }

           }
       }
   }





}
