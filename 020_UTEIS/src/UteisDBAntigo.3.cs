/*
 * Removes duplicate rows from several menu, permission, configuration and grid-format tables by
 * running a fixed batch of delete statements. Each statement keeps only the row with the smallest
 * id in each group of key columns. DeletaValoresDuplicados builds the statements into a list and
 * runs them one at a time through UteisDB.ExecutaComandoSQl, logging any failure to a text file
 * and moving on. ExecutaComandoSQl in this class opens its own connection for each command and
 * lets errors propagate to the caller.
 */
using DB;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

namespace UTEIS
{
    public partial class UteisDBAntigo
    {
        /// <summary>
        /// For example, if menu holds ids 3, 7 and 9 with the same codigo_menu, min(menu_id) is 3,
        /// so rows 7 and 9 are deleted and row 3 stays.
        /// </summary>
        public static void DeletaValoresDuplicados()
        {
            ArrayList Scripts = new ArrayList();
            // Errors go to a log file in the executable's folder, so a failed script is recorded
            // instead of stopping the batch.
            string caminho_erro = Application.StartupPath + @"\LogErrosCriarCampos.txt";

            string sql = @"";

            #region scripts

            // Each string begins with a standalone select of the surviving ids, followed by a
            // delete of every row whose id is not among them.
            sql = "(select min(menu_id) from menu group by codigo_menu) " +
            "delete from menu where menu_id not in (select min(menu_id) from menu group by codigo_menu )";
            Scripts.Add(sql);

            sql = "(select min(menu_permissao_id) from menu_permissao group by login_id, nome_form, modulo) " +
            "delete from menu_permissao where menu_permissao_id not in (select min(menu_permissao_id) from menu_permissao " +
                "group by login_id, nome_form, modulo )";
            Scripts.Add(sql);

            sql = "(select min(permissao_modelo_id) from permissao_modelo group by nome, nome_form , modulo )" +
            "delete from permissao_modelo where permissao_modelo_id not in (select min(permissao_modelo_id) from permissao_modelo " +
                "group by nome,  nome_form , modulo )";
            Scripts.Add(sql);

            sql = "(select min(config_id) from config group by parametro , Empresa_id ) " +
            "delete from config where config_id not in (select min(config_id) from config " +
                "group by parametro , Empresa_id )";
            Scripts.Add(sql);

            sql = "(select min(formata_grade_id) from formata_grade group by nome_form  , nome_campo  )" +
            "delete from formata_grade where formata_grade_id not in (select min(formata_grade_id) from formata_grade " +
                "group by nome_form  , nome_campo ) ";
            Scripts.Add(sql);

            sql = "(select min(grupo_usuario_permissao_id) from grupo_usuario_permissao group by grupo_usuario_id  , nome_form  ) " +
            "delete from grupo_usuario_permissao where grupo_usuario_permissao_id not in (select " +
                "min(grupo_usuario_permissao_id) from grupo_usuario_permissao " +
                "group by grupo_usuario_id  , nome_form ) ";
            Scripts.Add(sql);

            sql = "(select min(permissoes_id) from permissoes group by login_id  , nome_forma, modulo   ) " +
            "delete from permissoes where permissoes_id not in (select min(permissoes_id) from permissoes " +
                "group by login_id  , nome_forma, modulo ) ";
            Scripts.Add(sql);

            sql = "(select min(permissoes_id) from permissoes group by login_id  , nome_forma, modulo   ) " +
            "delete from permissoes where permissoes_id not in (select min(permissoes_id) from permissoes " +
                "group by login_id  , nome_forma, modulo ) ";
            Scripts.Add(sql);

            sql = "(select min(natureza_base_calculo_pis_cofins_id) from natureza_base_calculo_pis_cofins group by natureza_base_calculo_pis_cofins_id  , natureza_base_calculo_pis_cofins   ) " +
            "delete from natureza_base_calculo_pis_cofins where natureza_base_calculo_pis_cofins_id not in (select min(natureza_base_calculo_pis_cofins_id) from natureza_base_calculo_pis_cofins " +
                "group by natureza_base_calculo_pis_cofins_id  , natureza_base_calculo_pis_cofins ) ";
            Scripts.Add(sql);

            sql = "(select min(tipo_credito_pis_cofins_id) from tipo_credito_pis_cofins group by tipo_credito_pis_cofins_id  , tipo_credito_pis_cofins   ) " +
            "delete from tipo_credito_pis_cofins where tipo_credito_pis_cofins_id not in (select min(tipo_credito_pis_cofins_id) from tipo_credito_pis_cofins " +
                "group by tipo_credito_pis_cofins_id  , tipo_credito_pis_cofins ) ";
            Scripts.Add(sql);

            #endregion

            // Scripts run in the order they were added. Each one runs inside its own try block, so
            // an exception in one table leaves the following tables still processed.
            foreach (string scrip in Scripts)
            {
                try
                {
                    UteisDB.ExecutaComandoSQl(scrip);
                }
                catch (Exception ex)
                {
                    // The method name is prefixed to the message so these entries can be told
                    // apart from others in the same shared log file.
                    UteisForms.ArquivoLog(caminho_erro, "DeletaValoresDuplicados : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Executes a single non-query statement on a connection obtained from ConexaoSql.Open. The
        /// number of affected rows is not returned, and any exception is rethrown to the caller.
        /// </summary>
        public static void ExecutaComandoSQl(string Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                // The using block disposes the connection when the command finishes or fails. The
                // later con.Close call runs only on the success path.
                using (SqlConnection connection = con.Open())
                {
                    using (SqlCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = Sql;
                        cmd.ExecuteNonQuery();
                    }
                }
                con.Close();
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
