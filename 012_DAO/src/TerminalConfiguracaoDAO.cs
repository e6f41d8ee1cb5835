using DB;
using POJOS;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System;

namespace DAO
{
    public class TerminalConfiguracaoDAO
    {
        /// <summary>
        /// Every command this class creates is made from this connection. The class never disposes
        /// it, so its lifetime stays with the caller.
        /// </summary>
        private SqlConnection _connection;
        string sSqlPadrao = " SELECT terminal_configuracao_id " //inteiro Not Null
                            + ", terminal_id " //inteiro Not Null
                            + ", balanca_modelo " //inteiro Null
                            + ", balanca_porta " //nvarchar(10)
                            + ", balanca_velocidade " //inteiro Null
                            + ", etiqueta_tamanho_codigo " //inteiro Null
                            + ", etiqueta_tipo " //nvarchar(10)
                            + " , tef " //nvarchar(1) Not Null
                            +" , avancar_linhas" //inteiro Not Null
                            + ", nome_log " //nvarchar(100)
                            + " , serie_nfec " //nvarchar(20)
                            + " , numero_nota_nfec " //nvarchar(20)
                            + " , impressora_padrao " //nvarchar(100)
                            + " , tipo_papel " //Int
                            + " , certificado "//Int
                            + ", tipo_emissao" //nvarchar(2)
                            + ", motivo_contingencia" //nvarchar(50)

                            + ", ativar_balanca_F2" //nvarchar(1)
                            + " , gaveta " //nvarchar(100)
                            + " , portaimpressora " //nvarchar(50)
                            + ", modeloimpressora" //nvarchar(50)
                            + ", resolucao" //nvarchar(50)
                            + " , senha_certificado " //nvarchar(50)
                            + ", tipo_certificado" //nvarchar(10)
                            + ", habilitar_localdb" //nvarchar(10)
                            + " ,   permitir_emissao_nota_pre_venda " //nvarchar(1)
                            + " ,  chave_farmacia_popular" //nvarchar(32)
                            + ",  porta_impressora_matricial" //nvarchar(10)
                            + ",  ip_servidor_tef " //nvarchar(15)


                            + " FROM terminal_configuracao  ";

        /// <summary>
        /// Stores the connection without opening or checking it; a null here only fails at the
        /// first CreateCommand call.
        /// </summary>
        public TerminalConfiguracaoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Inserts one configuration row and returns the same model instance with
        /// terminal_configuracao_id set. Where the id comes from depends on
        /// ConexaoSql.SetarConexao: on "1" the table's identity value is read back through an
        /// output parameter, otherwise the caller's id is written explicitly and echoed back. The
        /// command joins Tran when one is given.
        /// </summary>
        public TerminalConfiguracao InserirRegistro(TerminalConfiguracao model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    // With the flag at "1" the id column is left out of the column list, and SET
                    // @id = SCOPE_IDENTITY() after the INSERT captures the identity created in
                    // this batch, not one produced by a trigger in another scope.
                    if (ConexaoSql.SetarConexao == "1")
                    {

                        cmd.CommandText = "INSERT INTO terminal_configuracao" +
                                      "(ativar_balanca_F2 , terminal_id, balanca_modelo , balanca_porta , balanca_velocidade,  etiqueta_tamanho_codigo , etiqueta_tipo , tef , nome_log ,  numero_nota_nfec , serie_nfec " +
                                                  ", impressora_padrao , tipo_papel , certificado , tipo_emissao , motivo_contingencia , gaveta  , portaimpressora , modeloimpressora , resolucao , senha_certificado  " +
                                        ",tipo_certificado, habilitar_localdb , avancar_linhas , permitir_emissao_nota_pre_venda , chave_farmacia_popular, porta_impressora_matricial, ip_servidor_tef )  " +
                                "VALUES" +
                                "(@ativar_balanca_F2,@terminal_id, @balanca_modelo , @balanca_porta , @balanca_velocidade,  @etiqueta_tamanho_codigo , @etiqueta_tipo , @tef , @nome_log ," +
                                 " @numero_nota_nfec , @serie_nfec "+
                                                  ", @impressora_padrao , @tipo_papel , @certificado , @tipo_emissao , @motivo_contingencia , @gaveta , @portaimpressora , @modeloimpressora , @resolucao , @senha_certificado "+
                               ",@tipo_certificado,  @habilitar_localdb , @avancar_linhas , @permitir_emissao_nota_pre_venda , @chave_farmacia_popular, @porta_impressora_matricial, @ip_servidor_tef" +
                               ") SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {

                        // Any other flag value writes terminal_configuracao_id from @id, so the
                        // model must already hold an id not used by another row; a duplicate key
                        // makes ExecuteNonQuery throw.
                        cmd.CommandText = "INSERT INTO terminal_configuracao" +
                                      "(terminal_configuracao_id, ativar_balanca_F2 , terminal_id, balanca_modelo , balanca_porta , balanca_velocidade,  etiqueta_tamanho_codigo " +
                                       ", etiqueta_tipo , tef , nome_log ,  numero_nota_nfec , serie_nfec " +
                                                  ", impressora_padrao , tipo_papel , certificado , tipo_emissao , motivo_contingencia , gaveta  , portaimpressora , modeloimpressora " +
                                                  ", resolucao , senha_certificado  " +
                                        ",tipo_certificado, habilitar_localdb , avancar_linhas ,  permitir_emissao_nota_pre_venda , chave_farmacia_popular, porta_impressora_matricial, ip_servidor_tef)  " +
                                "VALUES" +
                                "(@id, @ativar_balanca_F2,@terminal_id, @balanca_modelo , @balanca_porta , @balanca_velocidade,  @etiqueta_tamanho_codigo , @etiqueta_tipo , @tef , @nome_log ," +
                                 " @numero_nota_nfec , @serie_nfec " +
                                                  ", @impressora_padrao , @tipo_papel , @certificado , @tipo_emissao , @motivo_contingencia , @gaveta , @portaimpressora , @modeloimpressora , @resolucao , @senha_certificado " +
                               ",@tipo_certificado,  @habilitar_localdb , @avancar_linhas , @permitir_emissao_nota_pre_venda , @chave_farmacia_popular, @porta_impressora_matricial, @ip_servidor_tef" +
                               ")";
                    }

                    // Parameters are bound by name, so their order here need not follow the column
                    // order in either INSERT text; both texts use every name added below plus @id.
                    cmd.Parameters.Add("@ip_servidor_tef", System.Data.SqlDbType.NVarChar).Value = model.ip_servidor_tef;
                    cmd.Parameters.Add("@porta_impressora_matricial", System.Data.SqlDbType.NVarChar).Value = model.porta_impressora_matricial;
                    cmd.Parameters.Add("@chave_farmacia_popular", System.Data.SqlDbType.NVarChar).Value = model.chave_farmacia_popular;
                    cmd.Parameters.Add("@permitir_emissao_nota_pre_venda", System.Data.SqlDbType.NVarChar).Value = model.permitir_emissao_nota_pre_venda;
                    cmd.Parameters.Add("@avancar_linhas", System.Data.SqlDbType.Int).Value = model.avancar_linhas;
                    cmd.Parameters.Add("@habilitar_localdb", System.Data.SqlDbType.NVarChar).Value = model.habilitar_localdb;
                    cmd.Parameters.Add("@tipo_certificado", System.Data.SqlDbType.NVarChar).Value = model.tipo_certificado;
                    cmd.Parameters.Add("@senha_certificado", System.Data.SqlDbType.NVarChar).Value = model.senha_certificado;
                    cmd.Parameters.Add("@resolucao", System.Data.SqlDbType.NVarChar).Value = model.resolucao;
                    cmd.Parameters.Add("@portaimpressora", System.Data.SqlDbType.NVarChar).Value = model.portaimpressora;
                    cmd.Parameters.Add("@modeloimpressora", System.Data.SqlDbType.NVarChar).Value = model.modeloimpressora; 
                    cmd.Parameters.Add("@gaveta", System.Data.SqlDbType.NVarChar).Value = model.gaveta;
                    cmd.Parameters.Add("@ativar_balanca_F2", System.Data.SqlDbType.NVarChar).Value = model.ativar_balanca_F2;
                    cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    cmd.Parameters.Add("@balanca_modelo", System.Data.SqlDbType.Int).Value = model.balanca_modelo;
                    cmd.Parameters.Add("@balanca_porta", System.Data.SqlDbType.NVarChar).Value = model.balanca_porta;
                    cmd.Parameters.Add("@balanca_velocidade", System.Data.SqlDbType.Int).Value = model.balanca_velocidade;
                    cmd.Parameters.Add("@etiqueta_tamanho_codigo", System.Data.SqlDbType.Int).Value = model.etiqueta_tamanho_codigo;
                    cmd.Parameters.Add("@etiqueta_tipo", System.Data.SqlDbType.NVarChar).Value = model.etiqueta_tipo;
                    cmd.Parameters.Add("@tef", System.Data.SqlDbType.NVarChar).Value = model.tef;
                    cmd.Parameters.Add("@nome_log", System.Data.SqlDbType.NVarChar).Value = model.nome_log;
                    cmd.Parameters.Add("@numero_nota_nfec", System.Data.SqlDbType.NVarChar).Value = model.numero_nota_nfec;
                    cmd.Parameters.Add("@serie_nfec", System.Data.SqlDbType.NVarChar).Value = model.serie_nfec;
                    cmd.Parameters.Add("@tipo_papel", System.Data.SqlDbType.Int).Value = model.tipo_papel;
                    cmd.Parameters.Add("@impressora_padrao", System.Data.SqlDbType.NVarChar).Value = model.impressora_padrao;
                    // The certificado column is filled from the model property certicado, the same
                    // pairing used by the update and both readers.
                    cmd.Parameters.Add("@certificado", System.Data.SqlDbType.NVarChar).Value = model.certicado;
                    cmd.Parameters.Add("@tipo_emissao", System.Data.SqlDbType.NVarChar).Value = model.tipo_emissao;
                    cmd.Parameters.Add("@motivo_contingencia", System.Data.SqlDbType.NVarChar).Value = model.motivo_contingencia;

                    // Same flag test as above, repeated so that @id is declared to match the
                    // command text chosen earlier.
                    if (ConexaoSql.SetarConexao == "1")
                    {

                        // AddWithValue with 0 infers an Int parameter; marked Output, its value
                        // after execution is the SCOPE_IDENTITY result, e.g. 42 if the new row
                        // received identity 42.
                        cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    }
                    else
                    {

                        // As an input parameter its Value is not changed by execution, so the
                        // read-back below just returns model.terminal_configuracao_id again.
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.terminal_configuracao_id;

                    }

                    // While the connection has a pending local transaction, SqlClient rejects a
                    // command that does not carry it; passing null runs the insert on its own.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // Reads @id whichever branch ran and stores it on the model, which is changed
                    // in place as well as returned.
                    model.terminal_configuracao_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
                
            }
            catch (System.Exception ex)
            {
                // Any failure propagates to the caller; a Tran that was passed in is left for the
                // caller to commit or roll back.
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every setting column of the rows whose terminal_id equals model.terminal_id
        /// with the model's values; neither terminal_id nor terminal_configuracao_id is changed. If
        /// no row matches, nothing is updated and no error is raised, because the affected-row
        /// count is not checked. Every property is written, so a caller changing one setting should
        /// load the rest first, for example through LocalizarRegistro, or they are replaced by
        /// whatever the model holds.
        /// </summary>
        public void AtualizarRegistro(TerminalConfiguracao model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    // The key is terminal_id, not the configuration id, so if several
                    // configuration rows shared one terminal they would all receive the same
                    // values.
                    cmd.CommandText = " UPDATE terminal_configuracao " +
                                      "SET " +
                                      "     balanca_modelo = @balanca_modelo " +
                                      "    , balanca_porta = @balanca_porta " +
                                      "    , balanca_velocidade = @balanca_velocidade " +
                                      "    , etiqueta_tamanho_codigo=@etiqueta_tamanho_codigo" +
                                      "    , etiqueta_tipo=@etiqueta_tipo " +
                                      "     , tef=@tef " +
                                        "     , ip_servidor_tef=@ip_servidor_tef" + //nvarchar(15)
                                      "     , avancar_linhas=@avancar_linhas " +
                                      "    , nome_log=@nome_log " +
                                      " , numero_nota_nfec=@numero_nota_nfec " +
                                      " , serie_nfec=@serie_nfec " +
                                      " , tipo_papel=@tipo_papel " +
                                      " , impressora_padrao=@impressora_padrao " +
                                     " ,  certificado = @certificado " +
                                      "  ,  tipo_emissao = @tipo_emissao " +
                                      "  ,  motivo_contingencia = @motivo_contingencia " +
                                     " , portaimpressora = @portaimpressora " +
                                      "  ,  modeloimpressora = @modeloimpressora " +
                                      " , resolucao = @resolucao " +
                                     " , senha_certificado = @senha_certificado " +
                                     " , tipo_certificado = @tipo_certificado " +
                                     " , gaveta = @gaveta " +
                                    " , porta_impressora_matricial = @porta_impressora_matricial " +
                                     " , ativar_balanca_F2 = @ativar_balanca_F2" +
                                      "   , habilitar_localdb = @habilitar_localdb " +
                                      "    , permitir_emissao_nota_pre_venda = @permitir_emissao_nota_pre_venda " +
                                       "  , chave_farmacia_popular = @chave_farmacia_popular " +
                                      "WHERE terminal_id = @terminal_id"; //Int

                    cmd.Parameters.Add("@ip_servidor_tef", System.Data.SqlDbType.NVarChar).Value = model.ip_servidor_tef;
                    cmd.Parameters.Add("@porta_impressora_matricial", System.Data.SqlDbType.NVarChar).Value = model.porta_impressora_matricial;
                    cmd.Parameters.Add("@chave_farmacia_popular", System.Data.SqlDbType.NVarChar).Value = model.chave_farmacia_popular;
                    cmd.Parameters.Add("@permitir_emissao_nota_pre_venda", System.Data.SqlDbType.NVarChar).Value = model.permitir_emissao_nota_pre_venda;
                    cmd.Parameters.Add("@habilitar_localdb", System.Data.SqlDbType.NVarChar).Value = model.habilitar_localdb;
                    cmd.Parameters.Add("@tipo_certificado", System.Data.SqlDbType.NVarChar).Value = model.tipo_certificado;
                    cmd.Parameters.Add("@senha_certificado", System.Data.SqlDbType.NVarChar).Value = model.senha_certificado;
                    cmd.Parameters.Add("@resolucao", System.Data.SqlDbType.NVarChar).Value = model.resolucao;
                    cmd.Parameters.Add("@portaimpressora", System.Data.SqlDbType.NVarChar).Value = model.portaimpressora;
                    cmd.Parameters.Add("@modeloimpressora", System.Data.SqlDbType.NVarChar).Value = model.modeloimpressora;
                    cmd.Parameters.Add("@gaveta", System.Data.SqlDbType.NVarChar).Value = model.gaveta;
                    cmd.Parameters.Add("@ativar_balanca_F2", System.Data.SqlDbType.NVarChar).Value = model.ativar_balanca_F2;
                    cmd.Parameters.Add("@balanca_modelo", System.Data.SqlDbType.Int).Value = model.balanca_modelo;
                    cmd.Parameters.Add("@balanca_porta", System.Data.SqlDbType.NVarChar).Value = model.balanca_porta;
                    cmd.Parameters.Add("@balanca_velocidade", System.Data.SqlDbType.Int).Value = model.balanca_velocidade;
                    cmd.Parameters.Add("@etiqueta_tamanho_codigo", System.Data.SqlDbType.Int).Value = model.etiqueta_tamanho_codigo;
                    cmd.Parameters.Add("@etiqueta_tipo", System.Data.SqlDbType.NVarChar).Value = model.etiqueta_tipo;
                    cmd.Parameters.Add("@tef", System.Data.SqlDbType.NVarChar).Value = model.tef;
                    cmd.Parameters.Add("@avancar_linhas", System.Data.SqlDbType.Int).Value = model.avancar_linhas;
                    cmd.Parameters.Add("@nome_log", System.Data.SqlDbType.NVarChar).Value = model.nome_log;
                    cmd.Parameters.Add("@numero_nota_nfec", System.Data.SqlDbType.NVarChar).Value = model.numero_nota_nfec;
                    cmd.Parameters.Add("@serie_nfec", System.Data.SqlDbType.NVarChar).Value = model.serie_nfec;
                    cmd.Parameters.Add("@tipo_papel", System.Data.SqlDbType.Int).Value = model.tipo_papel;
                    cmd.Parameters.Add("@impressora_padrao", System.Data.SqlDbType.NVarChar).Value = model.impressora_padrao;
                    cmd.Parameters.Add("@certificado", System.Data.SqlDbType.NVarChar).Value = model.certicado;
                    cmd.Parameters.Add("@tipo_emissao", System.Data.SqlDbType.NVarChar).Value = model.tipo_emissao;
                    cmd.Parameters.Add("@motivo_contingencia", System.Data.SqlDbType.NVarChar).Value = model.motivo_contingencia;

                    // Bound last but used only in the WHERE clause.
                    cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                   
                    cmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes only numero_nota_nfec for the model's terminal_id and leaves every other column
        /// as it is. Tran has no default value, but a null is accepted and runs the update outside
        /// any transaction.
        /// </summary>
        public void AtualizarNumeroNota_terminal(TerminalConfiguracao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = " UPDATE terminal_configuracao " +
                                      "SET " +
                                      " numero_nota_nfec=@numero_nota_nfec " + //nvarchar(20)
                                      "WHERE terminal_id = @terminal_id"; //Int

                    // The column is nvarchar, so the value is written exactly as the model holds
                    // it, with no arithmetic done here.
                    cmd.Parameters.Add("@numero_nota_nfec", System.Data.SqlDbType.NVarChar).Value = model.numero_nota_nfec;

                    cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by terminal_configuracao_id and returns true when at least one row was removed;
        /// an id of 0, or one that no longer exists, returns false instead of throwing. No
        /// transaction is set, so it cannot run while the connection has a pending local
        /// transaction.
        /// </summary>
        public bool ExcluirRegistro(TerminalConfiguracao model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = "DELETE FROM terminal_configuracao " +
                                      " WHERE terminal_configuracao_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.terminal_configuracao_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a terminal of company EmpresaId whose configuration uses series Serie and returns
        /// a new object with only terminal_id filled; every other property keeps its default.
        /// Returns null when no row matches. With several matches only the first row the server
        /// returns is used, and without an ORDER BY that row is not fixed.
        /// </summary>
        public TerminalConfiguracao LocalizaRegistroSerie(string Serie, int EmpresaId)
        {
            // This local query hides the class field of the same name inside this method only.
            // NOLOCK on both tables lets the read see uncommitted rows instead of waiting on locks
            // held by other transactions.
            string sSqlPadrao = "SELECT T.terminal_id " +
                                " FROM terminal T (NOLOCK) " +
                                "  INNER JOIN terminal_configuracao TC (NOLOCK)ON(TC.terminal_id = T.terminal_id)" +
                                " WHERE TC.serie_nfec = @serie_nfec AND T.empresa_id = @empresa_id ";

            TerminalConfiguracao terminalconfig = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = sSqlPadrao;

                    cmd.Parameters.Add("@serie_nfec", System.Data.SqlDbType.NVarChar).Value = Serie;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = EmpresaId;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows followed by one Read takes just the first row; disposing the
                        // reader afterwards discards any others.
                        if (reader.HasRows)
                        {
                            terminalconfig = new TerminalConfiguracao();

                            reader.Read();
                            terminalconfig.terminal_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return terminalconfig;
        }

        /// <summary>
        /// Loads the configuration of one terminal: Keys[0] is bound as terminal_id, so
        /// LocalizarRegistro(5) runs the shared SELECT with WHERE terminal_id=5. Only Keys[0] is
        /// read and further keys are ignored, while an empty call throws IndexOutOfRangeException.
        /// Returns null when nothing matches, otherwise the first row mapped by ordinal.
        /// </summary>
        public TerminalConfiguracao LocalizarRegistro(params object[] Keys)
        {
            TerminalConfiguracao terminalconfig = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = sSqlPadrao
                                      + " WHERE terminal_id=@Id";

                    // The object is passed as-is to an Int parameter; a value that cannot be
                    // converted to int fails when the command executes.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            terminalconfig = new TerminalConfiguracao();

                            reader.Read();

                            // Integer columns 0, 1, 2, 4, 5, 8 and 13 are read without a null
                            // check, so a NULL in any of them throws; every string column falls
                            // back to "" on NULL, so this method never returns null strings.
                            terminalconfig.terminal_configuracao_id = reader.GetInt32(0);
                            terminalconfig.terminal_id = reader.GetInt32(1);
                            terminalconfig.balanca_modelo = reader.GetInt32(2);
                            terminalconfig.balanca_porta = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            terminalconfig.balanca_velocidade = reader.GetInt32(4);
                            terminalconfig.etiqueta_tamanho_codigo = reader.GetInt32(5);
                            terminalconfig.etiqueta_tipo = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            terminalconfig.tef = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            terminalconfig.avancar_linhas = reader.GetInt32(8);
                            terminalconfig.nome_log = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            terminalconfig.serie_nfec = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                            terminalconfig.numero_nota_nfec = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            terminalconfig.impressora_padrao = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            terminalconfig.tipo_papel = reader.GetInt32(13);
                            terminalconfig.certicado = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                            terminalconfig.tipo_emissao = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            terminalconfig.motivo_contingencia = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            terminalconfig.ativar_balanca_F2 = !reader.IsDBNull(17) ? reader.GetString(17) : "";
                            terminalconfig.gaveta = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            terminalconfig.portaimpressora = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                            terminalconfig.modeloimpressora = !reader.IsDBNull(20) ? reader.GetString(20) : "";
                            terminalconfig.resolucao = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                            terminalconfig.senha_certificado = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            terminalconfig.tipo_certificado = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                            terminalconfig.habilitar_localdb = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                            terminalconfig.permitir_emissao_nota_pre_venda = !reader.IsDBNull(25) ? reader.GetString(25) : "";
                            terminalconfig.chave_farmacia_popular = !reader.IsDBNull(26) ? reader.GetString(26) : "";
                            terminalconfig.porta_impressora_matricial = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                            terminalconfig.ip_servidor_tef = !reader.IsDBNull(28) ? reader.GetString(28) : "";
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return terminalconfig;
        }

        /// <summary>
        /// Runs whatever SQL text it receives and buffers all resulting rows into a new DataTable.
        /// Fill opens the connection if it is closed and closes it again afterwards, while an
        /// already open connection is left open. No parameters or transaction are attached, so any
        /// values must already be written into the text.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = sqlConsulta;

                try
                {
                    //Cria o DataAdapter
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    //Cria o DataTable para guardar o resultado
                    DataTable dtbClientes = new DataTable();
                    //Faz o Fill no DataTable, retornando a quantidade de registros encontrados em um Select
                    da.Fill(dtbClientes);

                    return dtbClientes;
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Counts rows of the terminal table, not terminal_configuracao, for one company and
        /// terminal type. COUNT(*) without GROUP BY always yields exactly one row, so the loop runs
        /// once and result takes that count. There is no try/catch here, so errors reach the caller
        /// directly.
        /// </summary>
        public int QuantidadeTerminalPorTipo(int idEmpresa, int TipoTerminal)
        {
            int result = 0;
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;

                string sql = "SELECT COUNT(*) AS TREG FROM TERMINAL (NOLOCK) WHERE empresa_id=@empresa_id and tipo_terminal=@tipo_terminal";

                cmd.CommandText = sql;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = idEmpresa;
                cmd.Parameters.Add("@tipo_terminal", System.Data.SqlDbType.Int).Value = TipoTerminal;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result = reader.GetInt32(0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Yields one TerminalConfiguracao per row of the shared SELECT with cWHERE appended
        /// verbatim; "" returns every row, and null gives the same plain SELECT because
        /// concatenating null adds nothing. As an iterator it runs nothing until enumerated, and
        /// the command and reader stay open until enumeration ends or the enumerator is disposed,
        /// so the connection must stay open and, unless multiple active result sets are enabled,
        /// free of other open readers during that time.
        /// </summary>
        public IEnumerable<TerminalConfiguracao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // cWHERE is joined to the SELECT with no separator of its own; the trailing spaces
                // after the table name keep a value such as "WHERE terminal_id = 3" from running
                // into it.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao +cWHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 3, 6, 7, 9, 10, 11 and 14 to 17 are read with GetString
                        // directly, so rows returned here must hold non-NULL values in them; a
                        // NULL throws SqlNullValueException in the middle of enumeration, after
                        // earlier rows were already yielded. The remaining string columns fall
                        // back to "" as in LocalizarRegistro.
                        yield return new TerminalConfiguracao
                        {
                            terminal_configuracao_id = reader.GetInt32(0),
                            terminal_id = reader.GetInt32(1),
                            balanca_modelo = reader.GetInt32(2),
                            balanca_porta = reader.GetString(3),
                            balanca_velocidade = reader.GetInt32(4),
                            etiqueta_tamanho_codigo = reader.GetInt32(5),
                            etiqueta_tipo = reader.GetString(6),
                            tef = reader.GetString(7),
                            avancar_linhas = reader.GetInt32(8),
                            nome_log = reader.GetString(9),
                            serie_nfec = reader.GetString(10),
                            numero_nota_nfec = reader.GetString(11),
                            impressora_padrao = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                            tipo_papel = reader.GetInt32(13),
                            certicado = reader.GetString(14),
                            tipo_emissao = reader.GetString(15),
                            motivo_contingencia = reader.GetString(16),
                            ativar_balanca_F2 = reader.GetString(17),
                            gaveta = !reader.IsDBNull(18) ? reader.GetString(18) : "",
                            portaimpressora = !reader.IsDBNull(19) ? reader.GetString(19) : "",
                            modeloimpressora = !reader.IsDBNull(20) ? reader.GetString(20) : "",
                            resolucao = !reader.IsDBNull(21) ? reader.GetString(21) : "",
                            senha_certificado = !reader.IsDBNull(22) ? reader.GetString(22) : "",
                            tipo_certificado = !reader.IsDBNull(23) ? reader.GetString(23) : "",
                            habilitar_localdb = !reader.IsDBNull(24) ? reader.GetString(24) : "",
                            permitir_emissao_nota_pre_venda = !reader.IsDBNull(25) ? reader.GetString(25) : "",
                            chave_farmacia_popular = !reader.IsDBNull(26) ? reader.GetString(26) : "",
                            porta_impressora_matricial = !reader.IsDBNull(27) ? reader.GetString(27) : "",
                            ip_servidor_tef  = !reader.IsDBNull(28) ? reader.GetString(28) : ""
                    };
                    }
                }
            }
        }
    }
}
