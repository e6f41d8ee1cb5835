using DAO;
using DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace UTEIS
{
    public partial class UteisDB
    {
        /// <summary>
        /// Log of the start-up migrations, next to the executable: CriarTabela_Campo deletes it at
        /// the start of each run, and every failed statement adds a line.
        /// </summary>
        public static string LogCriarCampos = Application.StartupPath + @"\LogErrosCriarCampos.txt";

        /// <summary>
        /// Runs the text as a non-query on a connection of its own; exceptions reach the caller.
        /// </summary>
        public static void ExecutaComandoSQl(string Sql)
        {
            UteisDBAntigo.ExecutaComandoSQl(Sql);
        }

        /// <summary>
        /// Runs the text as a non-query on the caller's connection and inside its transaction, so
        /// it commits or rolls back with the rest of the caller's work.
        /// </summary>
        public static void ExecutaComandoSQl_Transacao(string Sql, SqlConnection conn, SqlTransaction tran)
        {
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = tran;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the repeated rows of the configuration and permission tables, keeping the oldest.
        /// </summary>
        public static void DeletaValoresDuplicados()
        {
            UteisDBAntigo.DeletaValoresDuplicados();
        }

        /// <summary>
        /// Inserts and updates the fixed rows the program needs for the module and version.
        /// </summary>
        public static void ExecutarInsert_Update_Registros(string Modulo, int Versao)
        {
            UteisDBAntigo.ExecutarInsert_Update_Registros(Modulo, Versao);
        }

        /// <summary>
        /// Makes every unit of measure that products point at exist, so that the foreign key from
        /// produto to unidade_medida can be created: each missing id gets a unit row of its own
        /// ("UN", factor 1), written with only the columns the oldest schema has, since this runs
        /// before the queued ALTERs. Failures go to the migration log.
        /// </summary>
        public static void ValidaUnidadeMedidaProduto()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (POJOS.UnidadeMedida um in new ProdutoDAO(conn).ValidaUnidadeMedida().ToList())
                    {
                        using (SqlCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "SET IDENTITY_INSERT unidade_medida ON " +
                                "INSERT INTO unidade_medida(unidade_medida_id, nome_unidade_medida, sigla_entrada, sigla_saida, fator_conversao_entrada, fator_conversao_saida) " +
                                "VALUES(@id, @sigla, @sigla, @sigla, @fator, @fator) " +
                                "SET IDENTITY_INSERT unidade_medida OFF";
                            cmd.Parameters.AddWithValue("@id", um.unidade_medida_id);
                            cmd.Parameters.AddWithValue("@sigla", "UN");
                            cmd.Parameters.AddWithValue("@fator", 1m);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogCriarCampos, "ValidaUnidadeMedidaProduto : " + ex.Message);
            }
        }
    }
}
