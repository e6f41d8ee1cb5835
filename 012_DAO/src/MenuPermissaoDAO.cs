/*
 * Maintains the menu_permissao table, where each row links a login_id and nome_form to the flags
 * insere, atualiza, deleta, consulta, relatorio and auditoria. Instance methods run on a
 * caller-supplied open SqlConnection. Insert and update can join a caller's SqlTransaction, while
 * the deletes and reads do not attach one. The static LocalizarPermissoes opens its own connection
 * through ConexaoSql, so it can be called without an instance. Every reader depends on the column
 * order of the static sSqlPadrao, which the static method also uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using DB;


namespace DAO
{
    //Camada de Acesso do Objeto a Tabela MenuPermissao
    public class MenuPermissaoDAO
    {


        /// <summary>
        /// Used by every instance method; the static LocalizarPermissoes ignores it and opens its
        /// own connection.
        /// </summary>
        SqlConnection _connection;
     
        /// <summary>
        /// Static so that LocalizarPermissoes, which has no instance, can build its query from it;
        /// its select order fixes ordinals 0 to 10 in every reader, with menu last at 10.
        /// </summary>
        private static string sSqlPadrao = " SELECT menu_permissao_id "+
                              ", login_id "+
                              ", nome_form "+
                              ", insere "+
                              ", atualiza "+
                              ", deleta "+
                              ", consulta "+
                              ", relatorio "+
                              ", auditoria " +
                              ", nome "+
                              ", menu " +
                          " FROM menu_permissao (NOLOCK) ";

        public MenuPermissaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Tran may be null; the key from SCOPE_IDENTITY is written back into model, which is also
        /// the return value.
        /// </summary>
        public MenuPermissao InserirRegistro(MenuPermissao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO menu_permissao(login_id, insere , atualiza, deleta " +
                        ", consulta, relatorio ,auditoria " +
                        ", nome_form , nome, menu" +
                        ")  VALUES(@login_id, @insere , @atualiza, @deleta , @consulta, @relatorio ,"+
                        "@auditoria, @nome_form , @nome , @menu" +
                        "); SET @id = SCOPE_IDENTITY()";


                    // Parameters bind by name, not by position, so adding @auditoria before
                    // @relatorio does not swap the two values.
                    command.Parameters.Add("@login_id", SqlDbType.Int).Value = model.login_id;
                    command.Parameters.Add("@insere", SqlDbType.NVarChar).Value = model.insere;
                    command.Parameters.Add("@atualiza", SqlDbType.NVarChar).Value = model.atualiza;
                    command.Parameters.Add("@deleta", SqlDbType.NVarChar).Value = model.deleta;
                    command.Parameters.Add("@consulta", SqlDbType.NVarChar).Value = model.consulta;
                    command.Parameters.Add("@auditoria", SqlDbType.NVarChar).Value = model.auditoria;
                    command.Parameters.Add("@relatorio", SqlDbType.NVarChar).Value = model.relatorio;
                    command.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.nome_form;
                    command.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                    command.Parameters.Add("@menu", SqlDbType.NVarChar).Value = model.menu;                       
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // SqlClient requires a command to carry the pending transaction of its
                    // connection, so Tran must be passed whenever one is open; with null, the
                    // insert commits on its own.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                    // Convert.ToInt32 turns the output value into the new key, so an inserted row
                    // with identity 31 gives menu_permissao_id 31.
                    model.menu_permissao_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }
            }
            catch (Exception e)
            {

                // Rethrown without logging, which leaves any rollback of Tran to the caller.
                throw (e);
            }

            return model;
        }
        /// <summary>
        /// Rewrites only the six permission flags of the row with menu_permissao_id; login_id,
        /// nome_form, nome and menu keep their stored values.
        /// </summary>
        public void AtualizarRegistro(MenuPermissao model, SqlTransaction Tran)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE menu_permissao  "+
                                          "    SET "+
                                          "           insere = @insere,"+
                                          "           atualiza = @atualiza,"+
                                          "           deleta = @deleta,"+
                                          "           consulta = @consulta,"+
                                          "           relatorio = @relatorio ," +
                                          "           auditoria = @auditoria" +
                                          "    WHERE   menu_permissao_id = @menu_permissao_id";


                    command.Parameters.Add("@insere", SqlDbType.NVarChar).Value = model.insere;
                    command.Parameters.Add("@atualiza", SqlDbType.NVarChar).Value = model.atualiza;
                    command.Parameters.Add("@deleta", SqlDbType.NVarChar).Value = model.deleta;
                    command.Parameters.Add("@consulta", SqlDbType.NVarChar).Value = model.consulta;
                    command.Parameters.Add("@relatorio", SqlDbType.NVarChar).Value = model.relatorio;
                    command.Parameters.Add("@auditoria", SqlDbType.NVarChar).Value = model.auditoria;
                    command.Parameters.Add("@menu_permissao_id", SqlDbType.Int).Value = model.menu_permissao_id;


                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    // The affected-row count is discarded, so an unknown id is not reported.
                    command.ExecuteNonQuery();


                }

            }
            catch (Exception e)
            {

                throw (e);
            }

        }

        /// <summary>
        /// Deletes one permission row by its key and returns true if a row was removed; there is no
        /// transaction parameter, so it cannot run while a transaction is pending on the shared
        /// connection.
        /// </summary>
        public bool ExcluirRegistro( MenuPermissao model)
        {
            bool bretorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM menu_permissao WHERE menu_permissao_id=@Id";                       

                  
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.menu_permissao_id;
                    if (command.ExecuteNonQuery() > 0) { bretorno = true; }

                }
            }
            catch (Exception e)
            {
                throw (e);
            }

            return bretorno;
        }
        /// <summary>
        /// Deletes every permission row of model.login_id at once and ignores
        /// model.menu_permissao_id; a login with four rows returns true after all four are removed,
        /// and a login with none returns false.
        /// </summary>
        public bool ExcluirRegistroPermissao(MenuPermissao model)
        {
            bool bretorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM menu_permissao WHERE login_id=@Id";
                       

                  
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.login_id;
                    if (command.ExecuteNonQuery() > 0) { bretorno = true; }

                }
            }
            catch (Exception e)
            {
               throw (e);
            }

            return bretorno;
        }

        public MenuPermissao LocalizarRegistro(params object[] Keys)
        {
            MenuPermissao model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE menu_permissao_id=@Id";
                    // Keys[0] is the menu_permissao_id; an empty Keys throws
                    // IndexOutOfRangeException, which is rethrown.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new MenuPermissao();

                            dr.Read();


                            // Columns 0 to 9 are read without NULL checks, so any NULL among them
                            // makes the getter throw; only menu maps NULL to an empty string.
                            model.menu_permissao_id = dr.GetInt32(0);
                            model.login_id = dr.GetInt32(1);
                            model.nome_form = dr.GetString(2);
                            model.insere = dr.GetString(3);
                            model.atualiza = dr.GetString(4);
                            model.deleta = dr.GetString(5);
                            model.consulta = dr.GetString(6);
                            model.relatorio = dr.GetString(7);
                            model.auditoria = dr.GetString(8);
                            model.nome = dr.GetString(9);
                            model.menu = (!dr.IsDBNull(10) ? dr.GetString(10) : "");
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw (e);
            }

            return model;
        }
        /// <summary>
        /// Runs the caller's complete SQL text and reads only column 0 of the first row as an int,
        /// so the query must return an integer id first; the result is null for an empty result set
        /// and otherwise a MenuPermissao with just menu_permissao_id set.
        /// </summary>
        public MenuPermissao LocalizarRegistro2(string cSQL)
        {
            MenuPermissao model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new MenuPermissao();

                            dr.Read();


                            model.menu_permissao_id = dr.GetInt32(0);               
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw (e);
            }

            return model;
        }
        /// <summary>
        /// Looks up permissions by login_id (Keys[0]) and returns null when the login has none, or
        /// a model holding only the menu_permissao_id of the first row read; with no ORDER BY, the
        /// database decides which row that is.
        /// </summary>
        public MenuPermissao LocalizarRegistroMenuPermissoes(params object[] Keys)
        {
            MenuPermissao model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE login_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new MenuPermissao();

                            dr.Read();


                            model.menu_permissao_id = dr.GetInt32(0);                           

                 
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw (e);
            }

            return model;
        }
        /// <summary>
        /// Static lookup of one permission row for a form, login and module, taken from Keys[0],
        /// Keys[1] and Keys[2] in that order; fewer than three keys throw IndexOutOfRangeException.
        /// Returns null when nothing matches.
        /// </summary>
        public static MenuPermissao LocalizarPermissoes(params object[] Keys)
        {
            MenuPermissao model = null;


            try
            {
                // A fresh connection from ConexaoSql is used and disposed by the using block, so
                // this call does not touch any instance connection or transaction.
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        // modulo is filtered in the WHERE clause although sSqlPadrao does not
                        // select it, so the returned model carries no module value.
                        command.CommandText = MenuPermissaoDAO.sSqlPadrao + " WHERE nome_form=@nome_form  and login_id = @login_id and modulo = @modulo";
                        command.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = Keys[0];
                        command.Parameters.Add("@login_id", SqlDbType.Int).Value = Keys[1];
                        command.Parameters.Add("@modulo", SqlDbType.NVarChar).Value = Keys[2];


                        using (SqlDataReader dr = command.ExecuteReader())
                        {
                            if (dr.HasRows)
                            {
                                //Cria o objeto   
                                model = new MenuPermissao();

                                dr.Read();


                                model.menu_permissao_id = dr.GetInt32(0);
                                model.login_id = dr.GetInt32(1);
                                model.nome_form = dr.GetString(2);
                                model.insere = dr.GetString(3);
                                model.atualiza = dr.GetString(4);
                                model.deleta = dr.GetString(5);
                                model.consulta = dr.GetString(6);
                                model.relatorio = dr.GetString(7);
                                model.auditoria = dr.GetString(8);
                                model.nome = dr.GetString(9);
                                model.menu = (!dr.IsDBNull(10) ? dr.GetString(10) : "");


                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw (e);
            }

            return model;
        }

        /// <summary>
        /// Executes sqlConsulta as given into a new DataTable; Fill opens a closed connection
        /// itself and closes it again afterwards, and leaves an already open one open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.Text;
                sqlCommand.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(sqlCommand);

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        public IEnumerable<MenuPermissao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;


                // An empty or null cWHERE gives every row; other text is appended verbatim after
                // sSqlPadrao and must contain its own WHERE keyword.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }


                // The reader is created only when enumeration begins and holds the shared
                // connection until enumeration ends; no transaction is attached, and errors
                // propagate without the try/catch the other methods use.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                       
                            // Same mapping as LocalizarRegistro: a NULL in columns 0 to 9 throws,
                            // and a NULL menu becomes an empty string.
                            yield return (new MenuPermissao
                            {

                            menu_permissao_id = dr.GetInt32(0),
                            login_id = dr.GetInt32(1),
                            nome_form = dr.GetString(2),
                            insere = dr.GetString(3),
                            atualiza = dr.GetString(4),
                            deleta = dr.GetString(5),
                            consulta = dr.GetString(6),
                            relatorio = dr.GetString(7),
                            auditoria = dr.GetString(8),
                            nome = dr.GetString(9),
                            menu = (!dr.IsDBNull(10) ? dr.GetString(10) : ""),


                        });

                    }
                }
            }


        }

    }
}
