using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;


namespace DAO
{
    //Camada de Acesso do Objeto a Tabela Menu
    public class MenuDAO
    {


        /// <summary>
        /// Caller-owned connection; the class does not implement IDisposable and never closes it.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// Ordinals 0 to 8 in the readers follow this select list; reordering it breaks the
        /// mapping.
        /// </summary>
        string sSqlPadrao = "SELECT menu_id "+
                              ", nome_menu "+
                              ", codigo_pai "+
                              ", codigo_menu "+
                              ", projeto "+
                              ", nome_form "+
                              ", form_padrao "+
                              ", modulo "+
                              ", image_index "+
                          " FROM menu(NOLOCK) ";

        public MenuDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Returns null when no row has this codigo_menu; otherwise returns a Menu whose only
        /// filled property is NomeMenu, taken from column 1 of the first matching row.
        /// </summary>
        public Menu LocalizaNomeForm(string CodMenu)
        {
            Menu model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE codigo_menu=@codigo_menu";
                    command.Parameters.Add("@codigo_menu", SqlDbType.NVarChar).Value = CodMenu;


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new Menu();

                            dr.Read();

                            model.NomeMenu = dr.GetString(1);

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
        /// Returns the first row whose nome_menu equals NomeMenu, or null when there is none.
        /// </summary>
        public Menu LocalizarRegistro(string NomeMenu)
        {
            Menu model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE nome_menu=@nome_menu";
                    command.Parameters.Add("@nome_menu", SqlDbType.NVarChar).Value = NomeMenu;


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new Menu();

                            dr.Read();


                            // Columns 0 to 5 and 8 are read without NULL checks, so a NULL there
                            // throws from the getter; only form_padrao and modulo map NULL to an
                            // empty string.
                            model.Idmenu = dr.GetInt32(0);
                            model.NomeMenu = dr.GetString(1);
                            model.CodPai = dr.GetString(2);
                            model.CodMenu = dr.GetString(3);
                            model.Projeto = dr.GetString(4);
                            model.NomeForm = dr.GetString(5);
                            model.FormPadrao = (!dr.IsDBNull(6) ?dr.GetString(6):"");
                            model.Modulo = (!dr.IsDBNull(7) ? dr.GetString(7) : "");
                            model.image_index = dr.GetInt32(8);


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
        /// Executes sqlConsulta exactly as given and copies every returned row into a new
        /// DataTable. SqlDataAdapter.Fill opens the connection itself if it is closed and closes it
        /// again afterwards, so this method, unlike the others, also works on a closed connection.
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
        public IEnumerable<Menu> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // An empty or null cWHERE yields the unfiltered base query; other text is appended
                // verbatim and must include its own WHERE keyword.
                if (cWHERE=="")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
              

                // The query runs only once enumeration starts, and the reader keeps the shared
                // connection busy until the loop ends or the enumerator is disposed; exceptions
                // propagate unhandled.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        yield return (new Menu
                        {

                            Idmenu = dr.GetInt32(0),
                            NomeMenu = dr.GetString(1),
                            CodPai = dr.GetString(2),
                            CodMenu = dr.GetString(3),
                            Projeto = dr.GetString(4),
                            NomeForm = dr.GetString(5),
                            FormPadrao = (!dr.IsDBNull(6) ? dr.GetString(6) : ""),
                            Modulo = (!dr.IsDBNull(7) ? dr.GetString(7) : ""),
                            image_index= dr.GetInt32(8),


                        });

                    }
                }
            }


        }

    }
}
