/*
 * Reads and writes rows of the forma_pagamento table over one SqlConnection given to the
 * constructor, mapping each row to and from a FormaPagamento model. Insert and update bind every
 * model property as a typed SqlParameter. The insert picks one of two SQL shapes from
 * DB.ConexaoSql.SetarConexao and writes the resulting key back into the model. The lookups by id
 * and by name, and the streaming list, build on the shared column list in sSqlPadrao and read
 * columns by ordinal, so that list's order is the contract between the SELECT and every reader.
 * The class never opens or closes the connection: callers own its lifetime and any transaction,
 * which the insert, update and lookups accept as an optional argument.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public partial class FormaPagamentoDAO
    {
        /// <summary>
        /// Shared by every method, and each command is created from it with CreateCommand. It must
        /// already be open for ExecuteNonQuery and ExecuteReader to run. Only getDataTable works
        /// with a closed connection, because SqlDataAdapter.Fill opens and closes it when it finds
        /// it closed.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT " +
            "forma_pagamento_id " +
        "     , " +
            "nome_forma_pagamento " +
         "    , " +
            "plano_conta_venda_id " +
         "   , " +
            "centro_receita_venda_id " +
         "   , " +
            "conta_bancaria_venda_Id " +
         "   , " +
            "plano_conta_compra_id " +
         "   , " +
            "centro_custo_compra_id " +
         "   , " +
            "conta_bancaria_compra_Id " +
         "   , " +
            "plano_conta_pagamento_id " +
         "   , " +
            "centro_custo_pagamento_id " +
         "   , " +
            "conta_bancaria_pagamento_Id " +
         "   , " +
            "hitorico_pagamento_Id " +
         "   , " +
            "plano_conta_recebimento_id " +
         "   , " +
            "centro_receita_recebimento_id " +
         "   , " +
            "conta_bancaria_recebimento_Id " +
         "   , " +
            "hitorico_recebimento_Id " +
         "   , " +
            "destino " +
         "    , " +
           "exibir_conta_pagamento " +
            "   , " +
            "exibir_conta_recebimento " +
         "   , " +
            "tecla_fechamento " +
        "  , " +
           "cartao " +
        "  , " +
           "tef " +
         "   , " +
            "inativo " +
         "   , " +
            "departamento_venda_id " +
         "   , " +
            "departamento_compra_id " +
         "   , " +
            "departamento_recebimento_Id " +
         "   , " +
            "departamento_pagamento_id " +
         "   , " +
            "tipo_documento_id_compra_id " +
         "   , " +
            "tipo_documento_id_recebimento_Id " +
         "   , " +
            "tipo_documento_id_pagamento_Id " +
         "   , " +
            "tipo_documento_id_venda_id " +
         "   , " +
            "troco " +
         "   , " +
            "tipo " +
         "    , " +
           "valor_minimo_venda " +
         "   , " +
            "percentual_desconto" +
         "   , " +
            "administradora_cartao_id " +
        "  , " +
           "forma_pagamento_nfe_id " +
        " , " +  
         "codigo_adm_mfe_sat " +
       "   FROM forma_pagamento (NOLOCK) ";

       
        
        /// <summary>
        /// Stores the connection without opening, checking or disposing it. A null here only shows
        /// up as a NullReferenceException at the first CreateCommand call in any method.
        /// </summary>
        public FormaPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public FormaPagamento InserirRegistro(FormaPagamento model, SqlTransaction Tran = null)
        {
            try
            {
                // The command is disposed when this block ends; the connection stays open and
                // belongs to the caller.
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // When SetarConexao equals "1", the key column is left out of the INSERT, and
                    // SCOPE_IDENTITY() is copied into the output parameter @id in the same batch.
                    // This relies on forma_pagamento_id being an identity column, because
                    // otherwise SCOPE_IDENTITY yields NULL and the conversion after execution
                    // throws. SCOPE_IDENTITY returns the identity made in this batch's scope, so a
                    // trigger inserting into another table does not change the value read back.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // Lists 37 columns, every column of sSqlPadrao except the key. The name
                        // list and the VALUES list must pair up position by position. The order in
                        // which parameters are added below does not matter, because SqlClient
                        // binds parameters by name.
                        cmd.CommandText = "INSERT INTO forma_pagamento(" +

                        "      nome_forma_pagamento " +
                        "    , " +
                            "plano_conta_venda_id " +
                        "  , " +
                            "centro_receita_venda_id " +
                        "  , " +
                            "conta_bancaria_venda_Id " +
                        "  , " +
                            "plano_conta_compra_id " +
                        "  , " +
                            "centro_custo_compra_id " +
                        "  , " +
                            "conta_bancaria_compra_Id " +
                        "  , " +
                            "plano_conta_pagamento_id " +
                        "  , " +
                            "centro_custo_pagamento_id " +
                        "  , " +
                            "conta_bancaria_pagamento_Id " +
                        "  , " +
                            "hitorico_pagamento_Id " +
                        "  , " +
                            "plano_conta_recebimento_id " +
                        "  , " +
                            "centro_receita_recebimento_id " +
                        "  , " +
                            "conta_bancaria_recebimento_Id " +
                        "  , " +
                            "hitorico_recebimento_Id " +
                        "  , " +
                         "   exibir_conta_pagamento " +
                        "   , " +
                            "exibir_conta_recebimento " +
                        "   , " +
                            "tecla_fechamento " +
                        "  , " +
                           "tef " +
                       "  , " +
                          "cartao " +
                       "  , " +
                          "destino " +
                        " , " +
                     " departamento_venda_id " +
                     " , " +
                        "departamento_compra_id " +
                     " , " +
                        "departamento_recebimento_Id " +
                     " , " +
                        "departamento_pagamento_id " +
                     " , " +
                       "tipo_documento_id_compra_id " +
                     " , " +
                        "tipo_documento_id_recebimento_Id " +
                     " , " +
                       "tipo_documento_id_pagamento_Id " +
                     " , " +
                        "tipo_documento_id_venda_id " +
                    "     , " +
                         "troco " +
                    "     , " +
                         "tipo " +
                    "    , " +
                        "valor_minimo_venda " +
                    "   , " +
                        "percentual_desconto " +
                    "   , " +
                        "administradora_cartao_id" +
                    " , " +
                        " inativo" +
                    " , " +
                       " forma_pagamento_nfe_id" +
                    "    , " +
                      " codigo_adm_mfe_sat" +
                   " )" +
                    " VALUES(" +
                    "  @nome_forma_pagamento" +
                   "   , " +
                       "@plano_conta_venda_id   " +
                   " , " +
                       "@centro_receita_venda_id   " +
                   " , " +
                       "@conta_bancaria_venda_Id   " +
                   " , " +
                       "@plano_conta_compra_id   " +
                   " , " +
                       "@centro_custo_compra_id   " +
                   " , " +
                       "@conta_bancaria_compra_Id   " +
                   " , " +
                       "@plano_conta_pagamento_id   " +
                   " , " +
                       "@centro_custo_pagamento_id   " +
                   " , " +
                       "@conta_bancaria_pagamento_Id   " +
                   " , " +
                       "@hitorico_pagamento_Id   " +
                   " , " +
                       "@plano_conta_recebimento_id   " +
                   " , " +
                       "@centro_receita_recebimento_id   " +
                   " , " +
                       "@conta_bancaria_recebimento_Id   " +
                   " , " +
                       "@hitorico_recebimento_Id   " +
                   " , " +
                       "@exibir_conta_pagamento " +
                   "   , " +
                       "@exibir_conta_recebimento " +
                   "   , " +
                       "@tecla_fechamento " +
                   "  , " +
                      "@tef " +
                     "  , " +
                    "@cartao " +
                  "  , " +
                 "@destino " +
                   " , " +
                       "@departamento_venda_id " +
                    " , " +
                       "@departamento_compra_id " +
                    " , " +
                       "@departamento_recebimento_Id " +
                    " , " +
                       "@departamento_pagamento_id " +
                    " , " +
                      "@tipo_documento_id_compra_id " +
                    " , " +
                       "@tipo_documento_id_recebimento_Id " +
                    " , " +
                      "@tipo_documento_id_pagamento_Id " +
                    " , " +
                       "@tipo_documento_id_venda_id " +
                   "  , " +
                        "@troco " +
                   "  , " +
                        "@tipo " +
                  "   , " +
                       "@valor_minimo_venda " +
                  "   , " +
                       "@percentual_desconto " +
                  "   , " +
                       "@administradora_cartao_id" +
            "      , " +
                 " @inativo" +
                "      , " +
                 " @forma_pagamento_nfe_id" +
        "      , " +
                 " @codigo_adm_mfe_sat" +
                    "  ); SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // For any other SetarConexao value the caller chooses the key.
                        // model.forma_pagamento_id is written through @id as given and read back
                        // unchanged: for example, 7 in inserts row 7 and returns 7. Here the
                        // column list and the VALUES list are 38 entries each and again pair up by
                        // position.
                        cmd.CommandText = "INSERT INTO forma_pagamento(" +
                       "      forma_pagamento_id" +
                       "    , " +
                           " nome_forma_pagamento " +
                           "    , " +
                               "plano_conta_venda_id " +
                           "  , " +
                               "centro_receita_venda_id " +
                           "  , " +
                               "conta_bancaria_venda_Id " +
                           "  , " +
                               "plano_conta_compra_id " +
                           "  , " +
                               "centro_custo_compra_id " +
                           "  , " +
                               "conta_bancaria_compra_Id " +
                           "  , " +
                               "plano_conta_pagamento_id " +
                           "  , " +
                               "centro_custo_pagamento_id " +
                           "  , " +
                               "conta_bancaria_pagamento_Id " +
                           "  , " +
                               "hitorico_pagamento_Id " +
                           "  , " +
                               "plano_conta_recebimento_id " +
                           "  , " +
                               "centro_receita_recebimento_id " +
                           "  , " +
                               "conta_bancaria_recebimento_Id " +
                           "  , " +
                               "hitorico_recebimento_Id " +
                           "  , " +
                            "   exibir_conta_pagamento " +
                           "   , " +
                               "exibir_conta_recebimento " +
                           "   , " +
                               "tecla_fechamento " +
                           "  , " +
                              "tef " +
                          "  , " +
                             "cartao " +
                          "  , " +
                             "destino " +
                           " , " +
                        " departamento_venda_id " +
                        " , " +
                           "departamento_compra_id " +
                        " , " +
                           "departamento_recebimento_Id " +
                        " , " +
                           "departamento_pagamento_id " +
                        " , " +
                          "tipo_documento_id_compra_id " +
                        " , " +
                           "tipo_documento_id_recebimento_Id " +
                        " , " +
                          "tipo_documento_id_pagamento_Id " +
                        " , " +
                           "tipo_documento_id_venda_id " +
                       "     , " +
                            "troco " +
                       "     , " +
                            "tipo " +
                       "    , " +
                           "valor_minimo_venda " +
                       "   , " +
                           "percentual_desconto " +
                       "   , " +
                           "administradora_cartao_id" +
                       " , " +
                           " inativo" +
                       "    , " +
                           " forma_pagamento_nfe_id " +
                       "    , " +
                           " codigo_adm_mfe_sat " +
                       " )" +
                       " VALUES(" +
                       " @id " +
                        " , " +
                       "  @nome_forma_pagamento" +
                      "   , " +
                          "@plano_conta_venda_id   " +
                      " , " +
                          "@centro_receita_venda_id   " +
                      " , " +
                          "@conta_bancaria_venda_Id   " +
                      " , " +
                          "@plano_conta_compra_id   " +
                      " , " +
                          "@centro_custo_compra_id   " +
                      " , " +
                          "@conta_bancaria_compra_Id   " +
                      " , " +
                          "@plano_conta_pagamento_id   " +
                      " , " +
                          "@centro_custo_pagamento_id   " +
                      " , " +
                          "@conta_bancaria_pagamento_Id   " +
                      " , " +
                          "@hitorico_pagamento_Id   " +
                      " , " +
                          "@plano_conta_recebimento_id   " +
                      " , " +
                          "@centro_receita_recebimento_id   " +
                      " , " +
                          "@conta_bancaria_recebimento_Id   " +
                      " , " +
                          "@hitorico_recebimento_Id   " +
                      " , " +
                          "@exibir_conta_pagamento " +
                      "   , " +
                          "@exibir_conta_recebimento " +
                      "   , " +
                          "@tecla_fechamento " +
                      "  , " +
                         "@tef " +
                        "  , " +
                       "@cartao " +
                     "  , " +
                    "@destino " +
                      " , " +
                          "@departamento_venda_id " +
                       " , " +
                          "@departamento_compra_id " +
                       " , " +
                          "@departamento_recebimento_Id " +
                       " , " +
                          "@departamento_pagamento_id " +
                       " , " +
                         "@tipo_documento_id_compra_id " +
                       " , " +
                          "@tipo_documento_id_recebimento_Id " +
                       " , " +
                         "@tipo_documento_id_pagamento_Id " +
                       " , " +
                          "@tipo_documento_id_venda_id " +
                      "  , " +
                           "@troco " +
                      "  , " +
                           "@tipo " +
                     "   , " +
                          "@valor_minimo_venda " +
                     "   , " +
                          "@percentual_desconto " +
                     "   , " +
                          "@administradora_cartao_id" +
               "      , " +
                    "@inativo" +
                     " , " +
                           "@forma_pagamento_nfe_id " +
                       "    , " +
                           " @codigo_adm_mfe_sat " +
                       " );";
                    }
                    
                    // Every placeholder in either INSERT text needs exactly one parameter, and @id
                    // is added last by the same SetarConexao test. The declared types fix how
                    // values travel: ids as Int, valor_minimo_venda and percentual_desconto as
                    // Decimal, destino as VarChar and the other text columns as NVarChar.
                    cmd.Parameters.Add("@codigo_adm_mfe_sat", SqlDbType.NVarChar).Value = model.codigo_adm_mfe_sat;
                    cmd.Parameters.Add("@forma_pagamento_nfe_id", SqlDbType.NVarChar).Value = model.forma_pagamento_nfe_id;
                    cmd.Parameters.Add("@administradora_cartao_id", SqlDbType.Int).Value = model.administradora_cartao_id;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@valor_minimo_venda", SqlDbType.Decimal).Value = model.valor_minimo_venda;
                    cmd.Parameters.Add("@departamento_venda_id", SqlDbType.Int).Value = model.departamento_venda_id;
                    cmd.Parameters.Add("@departamento_compra_id", SqlDbType.Int).Value = model.departamento_compra_id;
                    cmd.Parameters.Add("@departamento_recebimento_Id", SqlDbType.Int).Value = model.departamento_recebimento_Id;
                    cmd.Parameters.Add("@departamento_pagamento_id", SqlDbType.Int).Value = model.departamento_pagamento_id;
                    cmd.Parameters.Add("@tipo_documento_id_compra_id", SqlDbType.Int).Value = model.tipo_documento_id_compra_id;
                    cmd.Parameters.Add("@tipo_documento_id_recebimento_Id", SqlDbType.Int).Value = model.tipo_documento_id_recebimento_Id;
                    cmd.Parameters.Add("@tipo_documento_id_pagamento_Id", SqlDbType.Int).Value = model.tipo_documento_id_pagamento_Id;
                    cmd.Parameters.Add("@tipo_documento_id_venda_id", SqlDbType.Int).Value = model.tipo_documento_id_venda_id;
                    cmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    cmd.Parameters.Add("@troco", SqlDbType.NVarChar).Value = model.troco;
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@tef", SqlDbType.NVarChar).Value = model.tef;
                    cmd.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.cartao;
                    cmd.Parameters.Add("@tecla_fechamento", SqlDbType.NVarChar).Value = model.tecla_fechamento;
                    cmd.Parameters.Add("@exibir_conta_pagamento", SqlDbType.NVarChar).Value = model.exibir_conta_pagamento;
                    
                    cmd.Parameters.Add("@exibir_conta_recebimento", SqlDbType.NVarChar).Value = model.exibir_conta_recebimento;
                    cmd.Parameters.Add("@nome_forma_pagamento", SqlDbType.NVarChar).Value = model.nome_forma_pagamento;
      
                        cmd.Parameters.Add("@plano_conta_venda_id", SqlDbType.Int).Value = model.plano_conta_venda_id;

                        cmd.Parameters.Add("@centro_receita_venda_id", SqlDbType.Int).Value = model.centro_receita_venda_id;

                        cmd.Parameters.Add("@conta_bancaria_venda_Id", SqlDbType.Int).Value = model.conta_bancaria_venda_Id;

                        cmd.Parameters.Add("@plano_conta_compra_id", SqlDbType.Int).Value = model.plano_conta_compra_id;

                        cmd.Parameters.Add("@centro_custo_compra_id", SqlDbType.Int).Value = model.centro_custo_compra_id;

                        cmd.Parameters.Add("@conta_bancaria_compra_Id", SqlDbType.Int).Value = model.conta_bancaria_compra_Id;

                        cmd.Parameters.Add("@plano_conta_pagamento_id", SqlDbType.Int).Value = model.plano_conta_pagamento_id;

                        cmd.Parameters.Add("@centro_custo_pagamento_id", SqlDbType.Int).Value = model.centro_custo_pagamento_id;

                        cmd.Parameters.Add("@conta_bancaria_pagamento_Id", SqlDbType.Int).Value = model.conta_bancaria_pagamento_Id;

                        cmd.Parameters.Add("@hitorico_pagamento_Id", SqlDbType.Int).Value = model.hitorico_pagamento_Id;

                        cmd.Parameters.Add("@plano_conta_recebimento_id", SqlDbType.Int).Value = model.plano_conta_recebimento_id;

                        cmd.Parameters.Add("@centro_receita_recebimento_id", SqlDbType.Int).Value = model.centro_receita_recebimento_id;

                        cmd.Parameters.Add("@conta_bancaria_recebimento_Id", SqlDbType.Int).Value = model.conta_bancaria_recebimento_Id;

                        cmd.Parameters.Add("@hitorico_recebimento_Id", SqlDbType.Int).Value = model.hitorico_recebimento_Id;

                        cmd.Parameters.Add("@destino", SqlDbType.VarChar).Value = model.destino;

                        // Repeats the SQL-shape test so that @id matches the text chosen above. It
                        // is an Output parameter when the batch assigns it from SCOPE_IDENTITY,
                        // and an Input parameter carrying the model's key otherwise.
                        if (DB.ConexaoSql.SetarConexao == "1")
                        {
                            // AddWithValue with the int 0 declares @id as Int, so the server
                            // converts SCOPE_IDENTITY's numeric result to int when the SET assigns
                            // it. The starting 0 is overwritten by the batch.
                            cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        }
                        else
                        {
                            cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.forma_pagamento_id;
                        }

                    

                    // Enlists the command only when a transaction is given. On a connection with
                    // no open transaction, the insert commits on its own as soon as it runs.
                    if (Tran != null) cmd.Transaction = Tran;

                    // Runs the batch; on the identity path the output parameter holds its value
                    // only after this returns.
                    cmd.ExecuteNonQuery();
                    // Reads the key back from @id in both modes. On the identity path it is the
                    // new value, for example 15 if the table hands out 15 next. On the explicit
                    // path it is the value that was bound, so the model keeps its key. A NULL
                    // output makes Convert.ToInt32 throw rather than return 0.
                    model.forma_pagamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller. Because the assignment from @id is then skipped,
                // model.forma_pagamento_id keeps the value it had before the call.
                throw ex;
            }

            // Returns the instance it received, not a new object, so the caller's reference
            // already carries the key.
            return model;
        }
        /// <summary>
        /// Overwrites every non-key column of the row whose forma_pagamento_id equals
        /// model.forma_pagamento_id, so properties the caller left unset are written with whatever
        /// default the model holds. The affected row count is discarded: an id matching no row runs
        /// without error, changes nothing, and the caller cannot tell. Tran follows the same
        /// enlistment rule as the insert.
        /// </summary>
        public void AtualizarRegistro(FormaPagamento model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Sets 37 columns, every column of sSqlPadrao except the key, which appears
                    // only in the WHERE clause. Each SET pair is followed by a piece starting with
                    // a space or comma, and the last pair ends with a space before WHERE, so the
                    // joined text stays valid.
                    cmd.CommandText = " UPDATE forma_pagamento " +
                     "  SET nome_forma_pagamento = @nome_forma_pagamento" +
                     " , " +
                         "plano_conta_venda_id = @plano_conta_venda_id   " +
                     " , " +
                         "centro_receita_venda_id = @centro_receita_venda_id   " +
                     " , " +
                         "conta_bancaria_venda_Id = @conta_bancaria_venda_Id   " +
                     " , " +
                         "plano_conta_compra_id = @plano_conta_compra_id   " +
                     " , " +
                         "centro_custo_compra_id = @centro_custo_compra_id   " +
                     " , " +
                         "conta_bancaria_compra_Id = @conta_bancaria_compra_Id   " +
                     " , " +
                         "plano_conta_pagamento_id = @plano_conta_pagamento_id   " +
                     " , " +
                         "centro_custo_pagamento_id = @centro_custo_pagamento_id   " +
                     " , " +
                         "conta_bancaria_pagamento_Id = @conta_bancaria_pagamento_Id   " +
                     " , " +
                         "hitorico_pagamento_Id = @hitorico_pagamento_Id   " +
                     " , " +
                         "plano_conta_recebimento_id = @plano_conta_recebimento_id   " +
                     " , " +
                         "centro_receita_recebimento_id = @centro_receita_recebimento_id   " +
                     " , " +
                         "conta_bancaria_recebimento_Id = @conta_bancaria_recebimento_Id   " +
                     " , " +
                         "hitorico_recebimento_Id = @hitorico_recebimento_Id   " +
                     " , " +
                         "exibir_conta_pagamento = @exibir_conta_pagamento" +
                     "   , " +
                         "exibir_conta_recebimento = @exibir_conta_recebimento" +
                     "   , " +
                         "tecla_fechamento = @tecla_fechamento" +
                     "  , " +
                      "cartao = @cartao" +
                     "  , " +
                      "tef = @tef" +
                     "  , " +
                         "destino = @destino" +
                     " , " +
                         "departamento_venda_id = @departamento_venda_id " +
                     " , " +
                         "departamento_compra_id = @departamento_compra_id " +
                     " , " +
                         "departamento_recebimento_Id = @departamento_recebimento_Id " +
                     " , " +
                         "departamento_pagamento_id = @departamento_pagamento_id " +
                     " , " +
                        "tipo_documento_id_compra_id = @tipo_documento_id_compra_id " +
                     " , " +
                       "tipo_documento_id_recebimento_Id = @tipo_documento_id_recebimento_Id " +
                     " , " +
                         "tipo_documento_id_pagamento_Id = @tipo_documento_id_pagamento_Id " +
                     " , " +
                         "tipo_documento_id_venda_id = @tipo_documento_id_venda_id" +
                    "     , " +
                        "troco=@troco" +
                   "     , " +
                        "tipo=@tipo" +
                  "    , " +
                       "valor_minimo_venda=@valor_minimo_venda" +
                    "      , " +
                       "forma_pagamento_nfe_id=@forma_pagamento_nfe_id" +
                  "   , " +
                       "administradora_cartao_id=@administradora_cartao_id" +
                   " , " +
                        "codigo_adm_mfe_sat=@codigo_adm_mfe_sat" +
                  "    , " +
                       "percentual_desconto=@percentual_desconto" +
                  " , " +
                       "inativo = @inativo " +
                     "WHERE forma_pagamento_id = @forma_pagamento_id";

                    // Same bindings as the insert, again matched by name. @forma_pagamento_id
                    // replaces @id and is the only parameter used by the WHERE clause.
                    cmd.Parameters.Add("@codigo_adm_mfe_sat", SqlDbType.NVarChar).Value = model.codigo_adm_mfe_sat;
                    cmd.Parameters.Add("@forma_pagamento_nfe_id", SqlDbType.NVarChar).Value = model.forma_pagamento_nfe_id;
                    cmd.Parameters.Add("@administradora_cartao_id", SqlDbType.Int).Value = model.administradora_cartao_id;
                    
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@valor_minimo_venda", SqlDbType.Decimal).Value = model.valor_minimo_venda;
                    cmd.Parameters.Add("@troco", SqlDbType.NVarChar).Value = model.troco;
                    cmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    cmd.Parameters.Add("@departamento_venda_id", SqlDbType.Int).Value = model.departamento_venda_id;
                    cmd.Parameters.Add("@departamento_compra_id", SqlDbType.Int).Value = model.departamento_compra_id;
                    cmd.Parameters.Add("@departamento_recebimento_Id", SqlDbType.Int).Value = model.departamento_recebimento_Id;
                    cmd.Parameters.Add("@departamento_pagamento_id", SqlDbType.Int).Value = model.departamento_pagamento_id;
                    cmd.Parameters.Add("@tipo_documento_id_compra_id", SqlDbType.Int).Value = model.tipo_documento_id_compra_id;
                    cmd.Parameters.Add("@tipo_documento_id_recebimento_Id", SqlDbType.Int).Value = model.tipo_documento_id_recebimento_Id;
                    cmd.Parameters.Add("@tipo_documento_id_pagamento_Id", SqlDbType.Int).Value = model.tipo_documento_id_pagamento_Id;
                    cmd.Parameters.Add("@tipo_documento_id_venda_id", SqlDbType.Int).Value = model.tipo_documento_id_venda_id;
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@tef", SqlDbType.NVarChar).Value = model.tef;
                    cmd.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.cartao;
                    cmd.Parameters.Add("@tecla_fechamento", SqlDbType.NVarChar).Value = model.tecla_fechamento;
                    cmd.Parameters.Add("@exibir_conta_pagamento", SqlDbType.NVarChar).Value = model.exibir_conta_pagamento;
                    
                    cmd.Parameters.Add("@exibir_conta_recebimento", SqlDbType.NVarChar).Value = model.exibir_conta_recebimento;
                    cmd.Parameters.Add("@nome_forma_pagamento", SqlDbType.NVarChar).Value = model.nome_forma_pagamento;

                        cmd.Parameters.Add("@plano_conta_venda_id", SqlDbType.Int).Value = model.plano_conta_venda_id;

                        cmd.Parameters.Add("@centro_receita_venda_id", SqlDbType.Int).Value = model.centro_receita_venda_id;

                        cmd.Parameters.Add("@conta_bancaria_venda_Id", SqlDbType.Int).Value = model.conta_bancaria_venda_Id;

                        cmd.Parameters.Add("@plano_conta_compra_id", SqlDbType.Int).Value = model.plano_conta_compra_id;

                        cmd.Parameters.Add("@centro_custo_compra_id", SqlDbType.Int).Value = model.centro_custo_compra_id;

                        cmd.Parameters.Add("@conta_bancaria_compra_Id", SqlDbType.Int).Value = model.conta_bancaria_compra_Id;

                        cmd.Parameters.Add("@plano_conta_pagamento_id", SqlDbType.Int).Value = model.plano_conta_pagamento_id;

                        cmd.Parameters.Add("@centro_custo_pagamento_id", SqlDbType.Int).Value = model.centro_custo_pagamento_id;

                        cmd.Parameters.Add("@conta_bancaria_pagamento_Id", SqlDbType.Int).Value = model.conta_bancaria_pagamento_Id;

                        cmd.Parameters.Add("@hitorico_pagamento_Id", SqlDbType.Int).Value = model.hitorico_pagamento_Id;

                        cmd.Parameters.Add("@plano_conta_recebimento_id", SqlDbType.Int).Value = model.plano_conta_recebimento_id;

                        cmd.Parameters.Add("@centro_receita_recebimento_id", SqlDbType.Int).Value = model.centro_receita_recebimento_id;

                        cmd.Parameters.Add("@conta_bancaria_recebimento_Id", SqlDbType.Int).Value = model.conta_bancaria_recebimento_Id;

                        cmd.Parameters.Add("@hitorico_recebimento_Id", SqlDbType.Int).Value = model.hitorico_recebimento_Id;

                        cmd.Parameters.Add("@destino", SqlDbType.VarChar).Value = model.destino;

                        // Selects the row to change; this statement never changes
                        // forma_pagamento_id itself.
                        cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
         
                    if (Tran != null) cmd.Transaction = Tran;

                    // The affected row count returned here is ignored, so 0 and 1 look the same to
                    // the caller.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every row whose key is greater than 0 and reports the outcome as a bool instead
        /// of throwing. Any exception, such as a closed connection or a constraint violation,
        /// yields false. Rows with a key of 0 or below survive: a row with id 0 stays while ids 1
        /// to 50 are removed. The command is never enlisted in a transaction, so on a connection
        /// with a pending local transaction SqlClient refuses it and the method returns false.
        /// </summary>
        public bool limpa_localDb()
        {
            string sql = "DELETE " +
               "FROM forma_pagamento " +
                                   "WHERE forma_pagamento_ID > 0 ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    // The row count is not inspected, so an already empty table also returns true.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the row matching model.forma_pagamento_id and reads no other property of the
        /// model. It returns true when at least one row went away and false when the id matches
        /// nothing. Database errors propagate as exceptions rather than becoming false, unlike in
        /// limpa_localDb. There is no transaction argument, so this command always runs unenlisted.
        /// </summary>
        public bool ExcluirRegistro(FormaPagamento model)
        {
            bool rowAfetada = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE " +
                                      "FROM forma_pagamento " +
                                      "WHERE forma_pagamento_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.forma_pagamento_id;

                    // ExecuteNonQuery returns the number of rows removed, for example 1 for an
                    // existing id and 0 for a missing one. That count becomes the bool here.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        rowAfetada = true;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rowAfetada;
        }

        /// <summary>
        /// Returns the row with the given key as a new FormaPagamento, or null when none exists. It
        /// appends a key filter to sSqlPadrao, binds the id as Int and maps columns by ordinal.
        /// NULL in the checked columns becomes 0 or an empty string. tran must be passed when the
        /// connection holds a pending local transaction, or ExecuteReader throws.
        /// </summary>
        public FormaPagamento LocalizarRegistro(int IdFormaPagamento, SqlTransaction tran = null)
        {
            FormaPagamento retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // sSqlPadrao already ends with a space and this text adds its own, so the
                    // result ends "(NOLOCK)  WHERE forma_pagamento_id=@Id". The doubled space is
                    // harmless.
                    cmd.CommandText = this.sSqlPadrao +   " WHERE forma_pagamento_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdFormaPagamento;

                    if(tran !=null)
                    cmd.Transaction = tran;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, and with no match retorno stays null.
                        // Only the first row returned is mapped.
                        if (reader.HasRows)
                        {
                            retorno = new FormaPagamento();

                            reader.Read();
                            // Ordinals 0 and 1 are read without a NULL check, so the key and
                            // nome_forma_pagamento must be non-NULL or GetInt32 and GetString
                            // throw.
                            retorno.forma_pagamento_id = reader.GetInt32(0);

                            retorno.nome_forma_pagamento = reader.GetString(1);
                            // Nullable integer columns map NULL to 0, so a caller cannot tell a
                            // NULL reference from a stored 0. The text columns below map NULL to
                            // an empty string the same way.
                            retorno.plano_conta_venda_id = !(reader.IsDBNull(2)) ? reader.GetInt32(2) : 0;
                            retorno.centro_receita_venda_id = !(reader.IsDBNull(3)) ? reader.GetInt32(3) : 0;
                            retorno.conta_bancaria_venda_Id = !(reader.IsDBNull(4)) ? reader.GetInt32(4) : 0;
                            retorno.plano_conta_compra_id = !(reader.IsDBNull(5)) ? reader.GetInt32(5) : 0;
                            retorno.centro_custo_compra_id = !(reader.IsDBNull(6)) ? reader.GetInt32(6) : 0;
                            retorno.conta_bancaria_compra_Id = !(reader.IsDBNull(7)) ? reader.GetInt32(7) : 0;
                            retorno.plano_conta_pagamento_id = !(reader.IsDBNull(8)) ? reader.GetInt32(8) : 0;
                            retorno.centro_custo_pagamento_id = !(reader.IsDBNull(9)) ? reader.GetInt32(9) : 0;
                            retorno.conta_bancaria_pagamento_Id = !(reader.IsDBNull(10)) ? reader.GetInt32(10) : 0;
                            retorno.hitorico_pagamento_Id = !(reader.IsDBNull(11)) ? reader.GetInt32(11) : 0;
                            retorno.plano_conta_recebimento_id = !(reader.IsDBNull(12)) ? reader.GetInt32(12) : 0;
                            retorno.centro_receita_recebimento_id = !(reader.IsDBNull(13)) ? reader.GetInt32(13) : 0;
                            retorno.conta_bancaria_recebimento_Id = !(reader.IsDBNull(14)) ? reader.GetInt32(14) : 0;
                            retorno.hitorico_recebimento_Id = !(reader.IsDBNull(15)) ? reader.GetInt32(15) : 0;
                            retorno.destino = !(reader.IsDBNull(16)) ? reader.GetString(16) : "";
                            retorno.exibir_conta_pagamento = !(reader.IsDBNull(17)) ? reader.GetString(17) : "";
                            retorno.exibir_conta_recebimento = !(reader.IsDBNull(18)) ? reader.GetString(18) : "";
                            retorno.tecla_fechamento = !(reader.IsDBNull(19)) ? reader.GetString(19) : "";
                            retorno.cartao = !(reader.IsDBNull(20)) ? reader.GetString(20) : "";
                            retorno.tef = !(reader.IsDBNull(21)) ? reader.GetString(21) : "";
                            retorno.inativo = !(reader.IsDBNull(22)) ? reader.GetString(22) : "";
                            retorno.departamento_venda_id = reader.GetInt32(23);
                            retorno.departamento_compra_id = reader.GetInt32(24);
                            retorno.departamento_recebimento_Id = reader.GetInt32(25);
                            retorno.departamento_pagamento_id = reader.GetInt32(26);
                            retorno.tipo_documento_id_compra_id = reader.GetInt32(27);
                            retorno.tipo_documento_id_recebimento_Id = reader.GetInt32(28);
                            retorno.tipo_documento_id_pagamento_Id = reader.GetInt32(29);
                            retorno.tipo_documento_id_venda_id = reader.GetInt32(30);
                            retorno.troco = !(reader.IsDBNull(31)) ? reader.GetString(31) : "";
                            retorno.tipo = !(reader.IsDBNull(32)) ? reader.GetString(32) : "";
                            // The decimal columns at ordinals 33 and 34 fall back to 0 when NULL.
                            // GetDecimal needs a SQL decimal or numeric column, because the
                            // reader's typed getters do no conversion and throw
                            // InvalidCastException on other types.
                            retorno.valor_minimo_venda = !(reader.IsDBNull(33)) ? reader.GetDecimal(33) : 0;
                            retorno.percentual_desconto = !(reader.IsDBNull(34)) ? reader.GetDecimal(34) : 0;
                            retorno.administradora_cartao_id = !(reader.IsDBNull(35)) ? reader.GetInt32(35) : 0;
                            retorno.forma_pagamento_nfe_id = !(reader.IsDBNull(36)) ? reader.GetString(36) : "";
                            retorno.codigo_adm_mfe_sat = !(reader.IsDBNull(37)) ? reader.GetString(37) : "";

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        public FormaPagamento LocalizarRegistroPorNomeForma(string nomeFormaPagamento, SqlTransaction tran = null)
        {
            FormaPagamento retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = this.sSqlPadrao + " WHERE nome_forma_pagamento=@Id";

                    // A null name leaves the parameter without a value and the command fails,
                    // while an empty string is a valid search value. NVarChar without a size lets
                    // SqlClient size the parameter from the string.
                    cmd.Parameters.Add("@Id", SqlDbType.NVarChar).Value = nomeFormaPagamento;

                    if (tran != null)
                        cmd.Transaction = tran;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            retorno = new FormaPagamento();
                            reader.Read();

                            retorno.forma_pagamento_id = reader.GetInt32(0);
                            retorno.nome_forma_pagamento = reader.GetString(1);

                            retorno.plano_conta_venda_id = !(reader.IsDBNull(2)) ? reader.GetInt32(2) : 0;
                            retorno.centro_receita_venda_id = !(reader.IsDBNull(3)) ? reader.GetInt32(3) : 0;
                            retorno.conta_bancaria_venda_Id = !(reader.IsDBNull(4)) ? reader.GetInt32(4) : 0;
                            retorno.plano_conta_compra_id = !(reader.IsDBNull(5)) ? reader.GetInt32(5) : 0;
                            retorno.centro_custo_compra_id = !(reader.IsDBNull(6)) ? reader.GetInt32(6) : 0;
                            retorno.conta_bancaria_compra_Id = !(reader.IsDBNull(7)) ? reader.GetInt32(7) : 0;
                            retorno.plano_conta_pagamento_id = !(reader.IsDBNull(8)) ? reader.GetInt32(8) : 0;
                            retorno.centro_custo_pagamento_id = !(reader.IsDBNull(9)) ? reader.GetInt32(9) : 0;
                            retorno.conta_bancaria_pagamento_Id = !(reader.IsDBNull(10)) ? reader.GetInt32(10) : 0;
                            retorno.hitorico_pagamento_Id = !(reader.IsDBNull(11)) ? reader.GetInt32(11) : 0;
                            retorno.plano_conta_recebimento_id = !(reader.IsDBNull(12)) ? reader.GetInt32(12) : 0;
                            retorno.centro_receita_recebimento_id = !(reader.IsDBNull(13)) ? reader.GetInt32(13) : 0;
                            retorno.conta_bancaria_recebimento_Id = !(reader.IsDBNull(14)) ? reader.GetInt32(14) : 0;
                            retorno.hitorico_recebimento_Id = !(reader.IsDBNull(15)) ? reader.GetInt32(15) : 0;
                            retorno.destino = !(reader.IsDBNull(16)) ? reader.GetString(16) : "";
                            retorno.exibir_conta_pagamento = !(reader.IsDBNull(17)) ? reader.GetString(17) : "";
                            retorno.exibir_conta_recebimento = !(reader.IsDBNull(18)) ? reader.GetString(18) : "";
                            retorno.tecla_fechamento = !(reader.IsDBNull(19)) ? reader.GetString(19) : "";
                            retorno.cartao = !(reader.IsDBNull(20)) ? reader.GetString(20) : "";
                            retorno.tef = !(reader.IsDBNull(21)) ? reader.GetString(21) : "";
                            retorno.inativo = !(reader.IsDBNull(22)) ? reader.GetString(22) : "";
                            retorno.departamento_venda_id = reader.GetInt32(23);
                            retorno.departamento_compra_id = reader.GetInt32(24);
                            retorno.departamento_recebimento_Id = reader.GetInt32(25);
                            retorno.departamento_pagamento_id = reader.GetInt32(26);
                            retorno.tipo_documento_id_compra_id = reader.GetInt32(27);
                            retorno.tipo_documento_id_recebimento_Id = reader.GetInt32(28);
                            retorno.tipo_documento_id_pagamento_Id = reader.GetInt32(29);
                            retorno.tipo_documento_id_venda_id = reader.GetInt32(30);
                            retorno.troco = !(reader.IsDBNull(31)) ? reader.GetString(31) : "";
                            retorno.tipo = !(reader.IsDBNull(32)) ? reader.GetString(32) : "";
                            retorno.valor_minimo_venda = !(reader.IsDBNull(33)) ? reader.GetDecimal(33) : 0;
                            retorno.percentual_desconto = !(reader.IsDBNull(34)) ? reader.GetDecimal(34) : 0;
                            retorno.administradora_cartao_id = !(reader.IsDBNull(35)) ? reader.GetInt32(35) : 0;
                            retorno.forma_pagamento_nfe_id = !(reader.IsDBNull(36)) ? reader.GetString(36) : "";
                            retorno.codigo_adm_mfe_sat = !(reader.IsDBNull(37)) ? reader.GetString(37) : "";
                        }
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
        /// Runs whatever SQL text the caller passes, as given and never enlisted in a transaction,
        /// and returns the result buffered entirely in memory as a DataTable. Unlike the
        /// reader-based methods, it works on a closed connection: SqlDataAdapter.Fill opens a
        /// closed connection for the call and closes it again, and leaves an open one open. Errors
        /// from Fill propagate to the caller.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dataTable = new DataTable();
                    da.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Streams every row of forma_pagamento, or the rows left after a caller-supplied clause,
        /// as FormaPagamento objects. As an iterator, it runs no SQL until enumerated. The command
        /// and reader stay open until enumeration ends or the enumerator is disposed, and the
        /// connection is busy meanwhile, so without MARS another command on it fails. Stopping
        /// early, for example with First(), disposes the enumerator and closes the reader. ToList()
        /// materializes every row and frees the connection.
        /// </summary>
        public IEnumerable<FormaPagamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended right after the trailing space of sSqlPadrao, so it must be a
                // complete clause such as "WHERE forma_pagamento_id > 0" or "ORDER BY
                // nome_forma_pagamento". A null cWHERE also yields the bare list, since
                // concatenating null adds nothing.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                // The command is never enlisted, so on a connection with a pending local
                // transaction this throws at ExecuteReader. That happens on the first MoveNext,
                // not when the method is called.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Unlike the two lookups, every column from ordinal 2 on is NULL-checked
                        // here, including the departamento and tipo_documento ids at 23 to 30,
                        // which map NULL to 0. Ordinals 0 and 1 still must be non-NULL. Each
                        // yielded object holds copied values, not the reader, so it stays usable
                        // after enumeration moves on.
                        yield return new FormaPagamento()
                        {
                            forma_pagamento_id = reader.GetInt32(0),
                            nome_forma_pagamento = reader.GetString(1),
                            plano_conta_venda_id = !(reader.IsDBNull(2)) ? reader.GetInt32(2) : 0,
                            centro_receita_venda_id = !(reader.IsDBNull(3)) ? reader.GetInt32(3) : 0,
                            conta_bancaria_venda_Id = !(reader.IsDBNull(4)) ? reader.GetInt32(4) : 0,
                            plano_conta_compra_id = !(reader.IsDBNull(5)) ? reader.GetInt32(5) : 0,
                            centro_custo_compra_id = !(reader.IsDBNull(6)) ? reader.GetInt32(6) : 0,
                            conta_bancaria_compra_Id = !(reader.IsDBNull(7)) ? reader.GetInt32(7) : 0,
                            plano_conta_pagamento_id = !(reader.IsDBNull(8)) ? reader.GetInt32(8) : 0,
                            centro_custo_pagamento_id = !(reader.IsDBNull(9)) ? reader.GetInt32(9) : 0,
                            conta_bancaria_pagamento_Id = !(reader.IsDBNull(10)) ? reader.GetInt32(10) : 0,
                            hitorico_pagamento_Id = !(reader.IsDBNull(11)) ? reader.GetInt32(11) : 0,
                            plano_conta_recebimento_id = !(reader.IsDBNull(12)) ? reader.GetInt32(12) : 0,
                            centro_receita_recebimento_id = !(reader.IsDBNull(13)) ? reader.GetInt32(13) : 0,
                            conta_bancaria_recebimento_Id = !(reader.IsDBNull(14)) ? reader.GetInt32(14) : 0,
                            hitorico_recebimento_Id = !(reader.IsDBNull(15)) ? reader.GetInt32(15) : 0,
                            destino = !(reader.IsDBNull(16)) ? reader.GetString(16) : "",
                            exibir_conta_pagamento = !(reader.IsDBNull(17)) ? reader.GetString(17) : "",
                            exibir_conta_recebimento = !(reader.IsDBNull(18)) ? reader.GetString(18) : "",
                            tecla_fechamento = !(reader.IsDBNull(19)) ? reader.GetString(19) : "",
                            cartao = !(reader.IsDBNull(20)) ? reader.GetString(20) : "",
                            tef = !(reader.IsDBNull(21)) ? reader.GetString(21) : "",
                            inativo = !(reader.IsDBNull(22)) ? reader.GetString(22) : "",
                            departamento_venda_id = !(reader.IsDBNull(23)) ? reader.GetInt32(23) : 0,
                            departamento_compra_id = !(reader.IsDBNull(24)) ? reader.GetInt32(24) : 0,
                            departamento_recebimento_Id = !(reader.IsDBNull(25)) ? reader.GetInt32(25) : 0,
                            departamento_pagamento_id = !(reader.IsDBNull(26)) ? reader.GetInt32(26) : 0,
                            tipo_documento_id_compra_id = !(reader.IsDBNull(27)) ? reader.GetInt32(27) : 0,
                            tipo_documento_id_recebimento_Id = !(reader.IsDBNull(28)) ? reader.GetInt32(28) : 0,
                            tipo_documento_id_pagamento_Id = !(reader.IsDBNull(29)) ? reader.GetInt32(29) : 0,
                            tipo_documento_id_venda_id = !(reader.IsDBNull(30)) ? reader.GetInt32(30) : 0,
                            troco = !(reader.IsDBNull(31)) ? reader.GetString(31) : "",
                            tipo = !(reader.IsDBNull(32)) ? reader.GetString(32) : "",
                            valor_minimo_venda = !(reader.IsDBNull(33)) ? reader.GetDecimal(33) : 0,
                            percentual_desconto = !(reader.IsDBNull(34)) ? reader.GetDecimal(34) : 0,
                            administradora_cartao_id = !(reader.IsDBNull(35)) ? reader.GetInt32(35) : 0,
                            forma_pagamento_nfe_id = !(reader.IsDBNull(36)) ? reader.GetString(36) : "",
                            codigo_adm_mfe_sat = !(reader.IsDBNull(37)) ? reader.GetString(37) : ""

                        };
                    }
                }
            }
        }


        public IEnumerable<CargaMobileFormaPagamento> CargaMobileFormaPagamento(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CargaMobileFormaPagamento()
                        {
                            codcondpagto = !(reader.IsDBNull(0)) ? reader.GetInt32(0) : 0,
                            descricao = !(reader.IsDBNull(1)) ? reader.GetString(1) : ""
                        };
                    }
                }
            }

        }

    }
}
