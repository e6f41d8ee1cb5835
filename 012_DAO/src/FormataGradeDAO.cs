using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DB;
using POJOS;

namespace DAO
{
    public class FormataGradeDAO
    {

        private SqlConnection _connection;
        string sSqlPadrao = " SELECT formata_grade_id , " +
            " nome_form , " +
            " NomeColuna , " +
            " TamanhoColuna , " +
            " FormatoColuna , " +
            " InvisivelColuna , " +
            " TravarColuna , " +
            " AlinharColuna , " +
            "   nome_campo " +
            " FROM formata_grade (NOLOCK)  ";
        public FormataGradeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Leaves _connection null. With this constructor only RetornaSql can run, because it sets
        /// the connection itself before using it.
        /// </summary>
        public FormataGradeDAO()
        {

        }

        public FormataGrade InserirRegistro(FormataGrade model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = " INSERT INTO formata_grade " +
                    " (nome_form , " +
                    " NomeColuna , " +
                    " TamanhoColuna , " +
                    " FormatoColuna , " +
                    " InvisivelColuna , " +
                    " TravarColuna , " +
                    " AlinharColuna " +
                    " ) " +

                    " VALUES (@nome_form , " +
                    " @NomeColuna , " +
                    " @TamanhoColuna , " +
                    " @FormatoColuna , " +
                    " @InvisivelColuna , " +
                    " @TravarColuna , " +
                    " @AlinharColuna " +
                    " ) " +
                    " SET @id = SCOPE_IDENTITY()";

                    sqlCommand.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.NomeFormulario;
                    sqlCommand.Parameters.Add("@NomeColuna", SqlDbType.NVarChar).Value = model.NomeColuna;
                    sqlCommand.Parameters.Add("@TamanhoColuna", SqlDbType.NVarChar).Value = model.TamanhoColuna;
                    sqlCommand.Parameters.Add("@FormatoColuna", SqlDbType.NVarChar).Value = model.FormatoColuna;
                    sqlCommand.Parameters.Add("@InvisivelColuna", SqlDbType.NVarChar).Value = model.InvisivelColuna;
                    sqlCommand.Parameters.Add("@TravarColuna", SqlDbType.NVarChar).Value = model.TravarColuna;
                    sqlCommand.Parameters.Add("@AlinharColuna", SqlDbType.NVarChar).Value = model.AlinharColuna;
                    sqlCommand.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    sqlCommand.ExecuteNonQuery();

                    // The output value is available only after ExecuteNonQuery has run the batch.
                    model.IdFormataColunaDataGrid = Convert.ToInt32(sqlCommand.Parameters["@id"].Value);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// Rewrites size, visibility, format and alignment of the row that matches both form name
        /// and column name. TravarColuna and nome_campo are left as they are, and if no row
        /// matches, nothing happens.
        /// </summary>
        public void AtualizarRegistro(FormataGrade model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = " UPDATE formata_grade" +
                    "  SET TamanhoColuna = @TamanhoColuna," +
                    "   InvisivelColuna = @InvisivelColuna ," +
                    "  FormatoColuna = @FormatoColuna," +
                    "   AlinharColuna = @AlinharColuna" +
                    "    WHERE nome_form = @nome_form  AND NomeColuna = @NomeColuna";
                    sqlCommand.Parameters.Add("@TamanhoColuna", SqlDbType.NVarChar).Value = model.TamanhoColuna;
                    sqlCommand.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.NomeFormulario;
                    sqlCommand.Parameters.Add("@InvisivelColuna", SqlDbType.NVarChar).Value = model.InvisivelColuna;
                    sqlCommand.Parameters.Add("@FormatoColuna", SqlDbType.NVarChar).Value = model.FormatoColuna;
                    sqlCommand.Parameters.Add("@AlinharColuna", SqlDbType.NVarChar).Value = model.AlinharColuna;
                    sqlCommand.Parameters.Add("@NomeColuna", SqlDbType.NVarChar).Value = model.NomeColuna;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }




        /// <summary>
        /// Yields the rows of one form lazily, sorted by the ordem column. The query runs on first
        /// enumeration, and its reader keeps the connection busy until enumeration finishes.
        /// GetInt32 and GetString throw on NULL, so every selected column must hold a value.
        /// </summary>
        public IEnumerable<FormataGrade> TodosRegistros(string NomeForm)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;

                sqlCommand.CommandText = this.sSqlPadrao + " where nome_form = @nome_form order by ordem";
                sqlCommand.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = NomeForm;
                using (SqlDataReader reader = sqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new FormataGrade
                        {
                            IdFormataColunaDataGrid = reader.GetInt32(0),
                            NomeFormulario = reader.GetString(1),
                            NomeColuna = reader.GetString(2),
                            TamanhoColuna = reader.GetString(3),
                            FormatoColuna = reader.GetString(4),
                            InvisivelColuna = reader.GetString(5),
                            TravarColuna = reader.GetString(6),
                            AlinharColuna = reader.GetString(7),
                            NomeCampo = reader.GetString(8)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Runs the given SQL text as is and returns every row in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection for the call if it is closed and leaves an open
        /// connection open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.CommandText = sqlConsulta;

                try
                {
                    var dadosDados = new SqlDataAdapter(sqlCommand);
                    DataTable dt = new DataTable();
                    dadosDados.Fill(dt);
                    return dt;
                }
                catch (Exception erro)
                {
                    throw erro;
                }

            }
        }

        /// <summary>
        /// COUNT(*) always yields exactly one row, so a form with no rows gives 0 rather than an
        /// empty read.
        /// </summary>
        public int retornaQuantidade(string NomeForm)
        {
            string sql = " select count(*) as quantidade from formata_grade where nome_form = @nome_form ";
            int retorno = 0;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = sql;

                    sqlCommand.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = NomeForm;

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            reader.Read();
                            retorno = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }


        public string RetornaSql(string NomeForm)
        {
            string sql = "";
            int i = 0;
            int nQuantidade = 0;
            try
            {
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    _connection = con;
                    using (var sqlCommand = _connection.CreateCommand())
                    {
                        i = 1;
                        nQuantidade = retornaQuantidade(NomeForm) - 1;

                        foreach (var column in TodosRegistros(NomeForm))
                        {
                            if (i <= nQuantidade)
                            {
                                sql = sql + column.NomeCampo + " , ";
                            }
                            else
                            {
                                sql = sql + column.NomeCampo;
                            }
                            i = i + 1;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return sql;
        }

    }
}
