/*
 * Records which id_coleta_remota values have been imported for each client CNPJ in
 * clt_v2_coleta_importada, and lists that history. The pair id_coleta_remota plus cnpj_cliente
 * identifies an import: JaImportada tests for it, and RegistrarImportacao updates the existing row
 * for that pair or inserts a new one. Both methods treat a null CNPJ as an empty string, so
 * lookups and writes for a missing CNPJ hit the same rows. ListarHistorico reads every row back
 * newest first, replacing NULLs with empty strings or zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS.CltV2;

namespace DAO
{
    /// <summary>
    /// Acesso a dados da tabela clt_v2_coleta_importada.
    /// </summary>
    public class CltV2ColetaImportadaDAO
    {
        /// <summary>
        /// Caller-owned, already-open connection shared by every command.
        /// </summary>
        private SqlConnection _connection;

        public CltV2ColetaImportadaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>Retorna true se já foi importada (id_coleta_remota + cnpj_cliente).</summary>
        public bool JaImportada(int idColetaRemota, string cnpjCliente)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Counts rows for the pair; any count above zero, including duplicates, yields
                // true.
                command.CommandText = "SELECT COUNT(*) FROM clt_v2_coleta_importada WHERE id_coleta_remota = @id_coleta_remota AND cnpj_cliente = @cnpj_cliente";
                command.Parameters.Add("@id_coleta_remota", SqlDbType.Int).Value = idColetaRemota;
                // Null becomes "" to match what RegistrarImportacao stores for a missing CNPJ.
                command.Parameters.Add("@cnpj_cliente", SqlDbType.VarChar, 20).Value = cnpjCliente ?? "";
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Registra importação da coleta (insert ou update).</summary>
        public void RegistrarImportacao(CltV2ColetaImportada model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // One batch: IF EXISTS chooses UPDATE for an already registered pair, so
                    // repeating an import refreshes the description, dates, item count and user
                    // instead of adding a second row. Otherwise the ELSE branch inserts the pair.
                    command.CommandText = @"IF EXISTS (SELECT 1 FROM clt_v2_coleta_importada WHERE id_coleta_remota = @id_coleta_remota AND cnpj_cliente = @cnpj_cliente) UPDATE clt_v2_coleta_importada SET descricao = @descricao, data_coleta = @data_coleta, qtd_itens = @qtd_itens, data_importacao = @data_importacao, usuario_importacao_id = @usuario_importacao_id WHERE id_coleta_remota = @id_coleta_remota AND cnpj_cliente = @cnpj_cliente ELSE INSERT INTO clt_v2_coleta_importada (id_coleta_remota, cnpj_cliente, descricao, data_coleta, qtd_itens, data_importacao, usuario_importacao_id) VALUES (@id_coleta_remota, @cnpj_cliente, @descricao, @data_coleta, @qtd_itens, @data_importacao, @usuario_importacao_id)";
                    command.Parameters.Add("@id_coleta_remota", SqlDbType.Int).Value = model.id_coleta_remota;
                    command.Parameters.Add("@cnpj_cliente", SqlDbType.VarChar, 20).Value = model.cnpj_cliente ?? "";
                    command.Parameters.Add("@descricao", SqlDbType.VarChar, 200).Value = model.descricao ?? (object)DBNull.Value;
                    // A null data_coleta is stored as NULL. data_importacao below is a
                    // non-nullable value and is always written.
                    command.Parameters.Add("@data_coleta", SqlDbType.DateTime).Value = model.data_coleta.HasValue ? (object)model.data_coleta.Value : DBNull.Value;
                    command.Parameters.Add("@qtd_itens", SqlDbType.Int).Value = model.qtd_itens;
                    command.Parameters.Add("@data_importacao", SqlDbType.DateTime).Value = model.data_importacao;
                    command.Parameters.Add("@usuario_importacao_id", SqlDbType.Int).Value = model.usuario_importacao_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Passes the method name and error message to MsgErroException.GeraMsgException
                // before rethrowing, so the failure is both reported and still propagated to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : CltV2ColetaImportadaDAO.RegistrarImportacao\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>Lista histórico de importações (ordenado por data descendente).</summary>
        public List<CltV2ColetaImportada> ListarHistorico()
        {
            // Loads the whole table eagerly, newest data_importacao first. An empty table returns
            // an empty list, never null.
            List<CltV2ColetaImportada> lista = new List<CltV2ColetaImportada>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT clt_v2_coleta_importada_id, id_coleta_remota, cnpj_cliente, descricao, data_coleta, qtd_itens, data_importacao, usuario_importacao_id FROM clt_v2_coleta_importada ORDER BY data_importacao DESC";
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL descricao comes back as "", so a row saved with no description
                        // reads the same as one saved with an empty one. data_coleta keeps NULL as
                        // null, while data_importacao is read without a NULL check.
                        lista.Add(new CltV2ColetaImportada
                        {
                            clt_v2_coleta_importada_id = reader.GetInt32(0),
                            id_coleta_remota = reader.GetInt32(1),
                            cnpj_cliente = reader.IsDBNull(2) ? "" : reader.GetString(2),
                            descricao = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            data_coleta = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            qtd_itens = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                            data_importacao = reader.GetDateTime(6),
                            usuario_importacao_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7)
                        });
                    }
                }
            }
            return lista;
        }
    }
}
