/*
 * Creates and renames label models and keeps their per-language config rows, all inside the
 * caller's transaction. A model is inserted first so that its new id can go into each config row's
 * etiquetas_modelo_id. AtualizarOuInserirConfig updates the row matching model and language, and
 * falls back to InserirConfig only when no row matched.
 */
using POJOS;
using System;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Label models (etiquetas_modelo) and their one line of code per printer language (etiqueta_config).
    /// </summary>
    public partial class EtiquetaConfigDAO
    {
        public int InserirModelo(string Nome, int TipoImpressao, SqlTransaction Tran)
        {
            // The INSERT and the SELECT run as one batch, so SCOPE_IDENTITY returns the id made by
            // this insert, and Escalar hands it back as the new etiquetas_modelo_id.
            return Convert.ToInt32(ComandoSql.Escalar(_connection, "INSERT INTO etiquetas_modelo (nome_etiquetas_modelo, tipo_impressao) VALUES (@nome, @tipo) " +
                " SELECT CAST(SCOPE_IDENTITY() AS int)", Tran, "@nome", Nome, "@tipo", TipoImpressao));
        }

        public void AtualizarModeloNome(int IdModelo, string Nome, SqlTransaction Tran)
        {
            ComandoSql.Executar(_connection, "UPDATE etiquetas_modelo SET nome_etiquetas_modelo = @nome WHERE etiquetas_modelo_id = @id", Tran, "@nome", Nome, "@id", IdModelo);
        }

        public void InserirConfig(EtiquetaConfig model, SqlTransaction Tran)
        {
            // linguagem is sent in its string form through Convert.ToString, and the new identity
            // is written back into model.etiqueta_config_id.
            model.etiqueta_config_id = Convert.ToInt32(ComandoSql.Escalar(_connection, "INSERT INTO etiqueta_config (etiquetas_modelo_id, linguagem, linha, tamanho_descricao, descricao_quebra_linha) " +
                " VALUES (@modelo, @linguagem, @linha, @tamanho, @quebra) SELECT CAST(SCOPE_IDENTITY() AS int)", Tran,
                "@modelo", model.etiquetas_modelo_id, "@linguagem", Convert.ToString(model.linguagem), "@linha", model.linha,
                "@tamanho", model.tamanho_descricao, "@quebra", model.descricao_quebra_linha));
        }

        /// <summary>
        /// Updates the model's line for the language, or inserts it when the model has none yet.
        /// </summary>
        public void AtualizarOuInserirConfig(EtiquetaConfig model, SqlTransaction Tran)
        {
            int alterados = ComandoSql.Executar(_connection, "UPDATE etiqueta_config SET linha = @linha, tamanho_descricao = @tamanho, descricao_quebra_linha = @quebra " +
                " WHERE etiquetas_modelo_id = @modelo AND linguagem = @linguagem", Tran,
                "@linha", model.linha, "@tamanho", model.tamanho_descricao, "@quebra", model.descricao_quebra_linha,
                "@modelo", model.etiquetas_modelo_id, "@linguagem", Convert.ToString(model.linguagem));
            // Zero rows changed means this model has no row for this language, so the same model
            // is inserted instead; a first save for a new language ends here.
            if (alterados == 0) InserirConfig(model, Tran);
        }
    }
}
