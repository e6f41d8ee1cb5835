/*
 * Stores user-defined report definitions in relatorio_personalizado and creates the table on
 * demand. CriarTabelaSeNaoExistir builds the table if it is absent, adds filtros_json to an
 * existing table that lacks it, and swallows any error. Inserir runs that check before every
 * insert, so the first insert on a fresh database also creates the schema, then returns the new
 * relatorio_id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class RelatorioPersonalizadoDAO
    {
        /// <summary>
        /// Must already be open; neither method opens or closes it.
        /// </summary>
        private SqlConnection _connection;

        public RelatorioPersonalizadoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Cria tabela se não existir
        /// </summary>
        public void CriarTabelaSeNaoExistir()
        {
            // Any failure in the DDL is discarded, not only the table-exists case. The caller sees
            // a real problem only when a later command on the table fails.
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // OBJECT_ID with type U checks for a user table. The separate COL_LENGTH check
                    // runs even when the table already existed, so a table without filtros_json
                    // gains the column and one that has it is left alone. Repeated runs change
                    // nothing after the first.
                    command.CommandText = @"
IF OBJECT_ID('dbo.relatorio_personalizado', 'U') IS NULL
BEGIN
  CREATE TABLE dbo.relatorio_personalizado(
    relatorio_id int IDENTITY(1,1) NOT NULL,
    nome varchar(200) NOT NULL,
    descricao varchar(500) NULL,
    tabela varchar(200) NULL,
    consulta_sql varchar(max) NULL,
    colunas_json varchar(max) NULL,
    filtro_where varchar(max) NULL,
    filtros_json varchar(max) NULL,
    campo_agrupamento varchar(200) NULL,
    titulo varchar(500) NULL,
    orientacao varchar(20) NULL CONSTRAINT DF_relatorio_personalizado_orient DEFAULT 'Retrato',
    max_linhas int NULL CONSTRAINT DF_relatorio_personalizado_maxlin DEFAULT 0,
    data_criacao datetime NULL CONSTRAINT DF_relatorio_personalizado_dtcri DEFAULT GETDATE(),
    data_modificacao datetime NULL CONSTRAINT DF_relatorio_personalizado_dtmod DEFAULT GETDATE(),
    CONSTRAINT PK_relatorio_personalizado PRIMARY KEY CLUSTERED (relatorio_id ASC)
  );
END;

IF COL_LENGTH('dbo.relatorio_personalizado', 'filtros_json') IS NULL
  ALTER TABLE dbo.relatorio_personalizado ADD filtros_json varchar(max) NULL;";
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                // Ignora erro se tabela já existir
            }
        }

        /// <summary>
        /// Insere novo relatório personalizado
        /// </summary>
        public int Inserir(
            string nome,
            string descricao,
            string tabela,
            string consultaSql,
            string colunasJson,
            string filtrosJson,
            string titulo,
            string orientacao,
            int maxLinhas
        )
        {
            // Runs the schema check on every call, so the insert works against a database where
            // the table does not exist yet.
            CriarTabelaSeNaoExistir();

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // filtro_where and campo_agrupamento are always inserted as NULL. data_criacao and
                // data_modificacao are left to their GETDATE() defaults.
                command.CommandText = @"
INSERT INTO relatorio_personalizado (nome, descricao, tabela, consulta_sql, colunas_json, filtro_where, filtros_json,
 campo_agrupamento, titulo, orientacao, max_linhas)
VALUES (@nome, @descricao, @tabela, @consulta_sql, @colunas_json, NULL, @filtros_json,
 NULL, @titulo, @orientacao, @max_linhas);
SELECT CAST(SCOPE_IDENTITY() AS int);";

                // Size -1 marks the varchar(max) parameters. A null nome becomes an empty string,
                // a null colunasJson becomes an empty JSON array, and a null orientacao becomes
                // Retrato, matching the column default. Other null texts are stored as NULL.
                command.Parameters.Add("@nome", SqlDbType.VarChar, 200).Value = nome ?? "";
                command.Parameters.Add("@descricao", SqlDbType.VarChar, 500).Value = (object)descricao ?? DBNull.Value;
                command.Parameters.Add("@tabela", SqlDbType.VarChar, 200).Value = (object)tabela ?? DBNull.Value;
                command.Parameters.Add("@consulta_sql", SqlDbType.VarChar, -1).Value = (object)consultaSql ?? DBNull.Value;
                command.Parameters.Add("@colunas_json", SqlDbType.VarChar, -1).Value = colunasJson ?? "[]";
                command.Parameters.Add("@filtros_json", SqlDbType.VarChar, -1).Value = (object)filtrosJson ?? DBNull.Value;
                command.Parameters.Add("@titulo", SqlDbType.VarChar, 500).Value = (object)titulo ?? DBNull.Value;
                command.Parameters.Add("@orientacao", SqlDbType.VarChar, 20).Value = orientacao ?? "Retrato";
                command.Parameters.Add("@max_linhas", SqlDbType.Int).Value = maxLinhas;

                // SCOPE_IDENTITY() is cast to int in SQL. A null or DBNull result yields 0, so 0
                // means no id came back.
                object result = command.ExecuteScalar();
                return (result != null && result != DBNull.Value) ? Convert.ToInt32(result) : 0;
            }
        }
    }
}
