/*
 * Reads and writes product tax rows in the produto_tributacao table, plus related rows in
 * produto_tributacao_entrada, estado, produto, produto_custo, aliquota_ecf and tipo_piscofins,
 * over one SqlConnection supplied by the caller. Single-row methods run their commands right away,
 * log failures through MsgErroException and rethrow. Methods that return IEnumerable are
 * iterators, so their queries only run when the result is enumerated. A status column links the
 * methods: AtualizarRegistro marks a row 'S', AtualizarStatus marks every row 'N',
 * AtualizarStatusSincronizacao sets any given value, and BaixarTabela and CarregaDivergencias
 * filter on 'N' and 'S'. Column ordinals in each reader must match the order of the SELECT list
 * they read.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public class ProdutoTributacaoDAO
    {
        /// <summary>
        /// The connection is only stored and never opened, closed or disposed here, so the caller
        /// owns its lifetime and must have it open before any method runs. Every command in the
        /// class is created from it, and any SqlTransaction passed in must belong to this same
        /// connection.
        /// </summary>
        private SqlConnection _connection;
           private string sSqlPadrao = "SELECT  T.produto_tributacao_id " +
                                    ",    T.produto_id  " +
                                    ",    T.ean  " +
                                    ",    T.ncm  " +
                                    ",    T.cest  " +
                                    ",    T.tipo_piscofins_id  " +
                                    ",    T.cod_natureza_receita  " +
                                    ",    T.cst_pis_cofins_entrada  " +
                                    ",    T.cst_pis_cofins_saida  " +
                                    ",    T.aliq_pis_entrada  " +
                                    ",    T.aliq_pis_saida  " +
                                    ",    T.aliq_cofins_entrada  " +
                                    ",    T.aliq_cofins_saida  " +
                                    ",    T.aliq_icms_saida  " +
                                    ",    T.cfop_saida  " +
                                    ",    T.cst_icms_saida  " +
                                    ",    T.data_hora_sicronizacao  " +
                                    ",    T.status_sincronizacao "+
                                    ",    P.nome_produto "+
                                    ",    P.ean_principal "+
                                    ",    T.reducao_base_calculo "+                               
                                    ",    T.fcp "+
                                    ",    T.cbenef "+
                                    ",    T.cod_ajuste_cbenef "+
                                    ",    T.motivo_desoneracao "+
                                    ",    T.aliquota_icms_desoneracao "+                                   
                                    "  FROM produto_tributacao T (NOLOCK)"+
                                    " INNER JOIN produto P (NOLOCK) ON (P.produto_id = T.produto_id )"; 
				

        /// <summary>
        /// Keeps the caller's connection and does no database work.
        /// </summary>
        public ProdutoTributacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one tax row and returns the same model instance with produto_tributacao_id
        /// filled from the new identity value. The insert does not write cst_icms_saida,
        /// reducao_base_calculo, data_hora_sicronizacao or status_sincronizacao. Among the shown
        /// methods, only AtualizarRegistro sets those columns.
        /// </summary>
        public ProdutoTributacao InserirRegistro(ProdutoTributacao model, SqlTransaction Tran = null)
        {
            try
            {

                // The using block disposes the command, and its parameters, once the identity has
                // been read back.
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch. SCOPE_IDENTITY() returns the
                    // identity created in this scope, so inserts made by triggers or other
                    // sessions do not change the value returned.
                    cmd.CommandText = " INSERT INTO produto_tributacao    " +
                                "  (produto_id ,  " +
                                "  ean ,  " +
                                "  ncm ,  " +
                                "  cest ,  " +
                                "  tipo_piscofins_id ,  " +
                                "  cod_natureza_receita ,  " +
                                "  cst_pis_cofins_entrada ,  " +
                                "  cst_pis_cofins_saida ,  " +
                                "  aliq_pis_entrada ,  " +
                                "  aliq_pis_saida ,  " +
                                "  aliq_cofins_entrada ,  " +
                                "  aliq_cofins_saida ,  " +
                                "  aliq_icms_saida ,  " +
                                "  fcp ,  " +
                                "  cfop_saida , "+
                                " cbenef , "+
                                " motivo_desoneracao , "+
                                " cod_ajuste_cbenef , "+
                                " aliquota_icms_desoneracao ) " +


                                " VALUES  " +
                                "  (@produto_id , " +
                                "  @ean, " +
                                "  @ncm ,  " +
                                "  @cest ,  " +
                                "  @tipo_piscofins_id ,  " +
                                "  @cod_natureza_receita ,  " +
                                "  @cst_pis_cofins_entrada ,  " +
                                "  @cst_pis_cofins_saida ,  " +
                                "  @aliq_pis_entrada ,  " +
                                "  @aliq_pis_saida ,  " +
                                "  @aliq_cofins_entrada ,  " +
                                "  @aliq_cofins_saida ,   " +
                                "  @aliq_icms_saida ,  " +
                                "  @fcp , " +
                                "  @cfop_saida, "+
                                "  @cbenef , "+
                                "  @motivo_desoneracao , "+
                                "  @cod_ajuste_cbenef , "+
                                "  @aliquota_icms_desoneracao ) " +
                                

                                " SET @id = SCOPE_IDENTITY()";
                    // Parameters are matched by name, so their order here does not need to follow
                    // the column list in the SQL. Each placeholder in the text still needs exactly
                    // one Add call, or SQL Server rejects the batch.
                    cmd.Parameters.Add("@motivo_desoneracao", System.Data.SqlDbType.NVarChar).Value = model.motivo_desoneracao;
                    cmd.Parameters.Add("@cbenef", System.Data.SqlDbType.NVarChar).Value = model.cbenef;
                    cmd.Parameters.Add("@cod_ajuste_cbenef", System.Data.SqlDbType.NVarChar).Value = model.cod_ajuste_cbenef;
                    cmd.Parameters.Add("@aliquota_icms_desoneracao", System.Data.SqlDbType.Decimal).Value = model.aliquota_icms_desoneracao;

                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@ean", System.Data.SqlDbType.NVarChar).Value = model.ean;
                    cmd.Parameters.Add("@ncm", System.Data.SqlDbType.NVarChar).Value = model.ncm;
                    cmd.Parameters.Add("@cest", System.Data.SqlDbType.NVarChar).Value = model.cest;
                    cmd.Parameters.Add("@tipo_piscofins_id", System.Data.SqlDbType.Int).Value = model.tipo_piscofins_id;
                    cmd.Parameters.Add("@cod_natureza_receita", System.Data.SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    cmd.Parameters.Add("@cst_pis_cofins_entrada", System.Data.SqlDbType.NVarChar).Value = model.cst_pis_cofins_entrada;
                    cmd.Parameters.Add("@cst_pis_cofins_saida", System.Data.SqlDbType.NVarChar).Value = model.cst_pis_cofins_saida;
                    cmd.Parameters.Add("@aliq_pis_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_pis_entrada;
                    cmd.Parameters.Add("@aliq_pis_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_pis_saida;
                    cmd.Parameters.Add("@aliq_cofins_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_cofins_saida;
                    cmd.Parameters.Add("@aliq_cofins_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_cofins_entrada;
                    cmd.Parameters.Add("@aliq_icms_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_icms_saida;
                    cmd.Parameters.Add("@fcp", System.Data.SqlDbType.Decimal).Value = model.fcp;
                    cmd.Parameters.Add("@cfop_saida", System.Data.SqlDbType.NVarChar).Value = model.cfop_saida;
                    
                    // When Tran is null the command runs outside any transaction. ADO.NET then
                    // refuses to execute if the connection has a pending local transaction, so
                    // callers inside a transaction must pass it.
                    cmd.Transaction = Tran;
                    // Output parameter filled by the SET at the end of the batch. The initial 0
                    // only gives AddWithValue a type, and the server replaces it after
                    // ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;



                    cmd.ExecuteNonQuery();
                    // Convert.ToInt32 turns the decimal that SCOPE_IDENTITY produces into the int
                    // id. For example, an output of 57 gives produto_tributacao_id = 57.
                    model.produto_tributacao_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception erro)
            {

                // Sends a message naming this method and the exception text to
                // MsgErroException.GeraMsgException, then rethrows the same exception to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.InserirRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            // Only reached when the insert succeeded, because the catch always rethrows.
            return model;
        }

        /// <summary>
        /// Rewrites the tax columns of every row whose produto_id matches the model and marks those
        /// rows with status 'S'. The key is produto_id, not produto_tributacao_id, so a product
        /// with several tax rows gets them all overwritten with the same values. The ean and
        /// produto_id columns are left untouched.
        /// </summary>
        public void AtualizarRegistro(ProdutoTributacao model, SqlTransaction Tran)
        {
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Unlike InserirRegistro, this SET includes cst_icms_saida and
                    // reducao_base_calculo. It takes data_hora_sicronizacao from the model rather
                    // than from the server clock. The status is a literal 'S', which
                    // CarregaDivergencias filters on.
                    cmd.CommandText = " UPDATE produto_tributacao  " +
                                    "    SET  " +                                                                    
                                    "  ncm = @ncm , " +
                                    "  cest = @cest , " +
                                    "  cst_icms_saida = @cst_icms_saida , " +
                                    "  tipo_piscofins_id = @tipo_piscofins_id , " +
                                    "  cod_natureza_receita=@cod_natureza_receita  , " +
                                    "  cst_pis_cofins_entrada=@cst_pis_cofins_entrada , " +
                                    "  cst_pis_cofins_saida=@cst_pis_cofins_saida , " +
                                    "  aliq_pis_entrada = @aliq_pis_entrada , " +
                                    "  aliq_pis_saida = @aliq_pis_saida , " +
                                    "  aliq_cofins_saida = @aliq_cofins_saida , " +
                                    "  aliq_cofins_entrada=@aliq_cofins_entrada  , " +
                                    "  aliq_icms_saida=@aliq_icms_saida ," +
                                    "  reducao_base_calculo=@reducao_base_calculo " +                                                                      
                                    ", cfop_saida=@cfop_saida "+
                                    ", fcp=@fcp "+
                                    ", motivo_desoneracao=@motivo_desoneracao "+
                                    ", cbenef=@cbenef "+
                                    ", cod_ajuste_cbenef=@cod_ajuste_cbenef "+
                                    ", aliquota_icms_desoneracao=@aliquota_icms_desoneracao "+                                 
                                    ", data_hora_sicronizacao=@data_hora_sicronizacao" +
                                    ",status_sincronizacao= 'S' " +
                                    "  WHERE produto_id = @produto_id";

                    cmd.Parameters.Add("@motivo_desoneracao", System.Data.SqlDbType.NVarChar).Value = model.motivo_desoneracao;
                    cmd.Parameters.Add("@cbenef", System.Data.SqlDbType.NVarChar).Value = model.cbenef;
                    cmd.Parameters.Add("@cod_ajuste_cbenef", System.Data.SqlDbType.NVarChar).Value = model.cod_ajuste_cbenef;
                    cmd.Parameters.Add("@aliquota_icms_desoneracao", System.Data.SqlDbType.Decimal).Value = model.aliquota_icms_desoneracao;
                    cmd.Parameters.Add("@reducao_base_calculo", System.Data.SqlDbType.Decimal).Value = model.reducao_base_calculo;


                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@ncm", System.Data.SqlDbType.NVarChar).Value = model.ncm;
                    cmd.Parameters.Add("@cest", System.Data.SqlDbType.NVarChar).Value = model.cest;
                    cmd.Parameters.Add("@tipo_piscofins_id", System.Data.SqlDbType.Int).Value = model.tipo_piscofins_id;
                    cmd.Parameters.Add("@cod_natureza_receita", System.Data.SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    cmd.Parameters.Add("@cst_pis_cofins_entrada", System.Data.SqlDbType.NVarChar).Value = model.cst_pis_cofins_entrada;
                    cmd.Parameters.Add("@cst_pis_cofins_saida", System.Data.SqlDbType.NVarChar).Value = model.cst_pis_cofins_saida;
                    cmd.Parameters.Add("@aliq_pis_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_pis_entrada;
                    cmd.Parameters.Add("@aliq_pis_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_pis_saida;
                    cmd.Parameters.Add("@aliq_cofins_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_cofins_saida;
                    cmd.Parameters.Add("@aliq_cofins_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_cofins_entrada;
                    cmd.Parameters.Add("@aliq_icms_saida", System.Data.SqlDbType.Decimal).Value = model.aliq_icms_saida;
                    cmd.Parameters.Add("@cfop_saida", System.Data.SqlDbType.NVarChar).Value = model.cfop_saida;
                    cmd.Parameters.Add("@cst_icms_saida", System.Data.SqlDbType.NVarChar).Value = model.cst_icms_saida;
                    // The timestamp comes from the caller's model, unlike
                    // AtualizarStatusSincronizacao, which uses the server's GETDATE().
                    cmd.Parameters.Add("@data_hora_sicronizacao", System.Data.SqlDbType.DateTime).Value = model.data_hora_sicronizacao;                    
                    cmd.Parameters.Add("@fcp", System.Data.SqlDbType.Decimal).Value = model.fcp;

                    // Assigning a null Tran would have the same effect as skipping the assignment,
                    // so this check changes nothing about how the command runs.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    
                    // The affected-row count is ignored. A produto_id with no tax row updates
                    // nothing and raises no error.
                    cmd.ExecuteNonQuery();
                }


            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }


        /// <summary>
        /// Sets status_sincronizacao to 'N' on every row of produto_tributacao, since the UPDATE
        /// has no WHERE clause. After this call, BaixarTabela(false) returns the whole table and
        /// CarregaDivergencias returns nothing until rows are marked 'S' again.
        /// </summary>
        public void AtualizarStatus()
        {
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // It takes no transaction parameter, so it can only run on a connection with
                    // no pending local transaction.
                    cmd.CommandText = " UPDATE produto_tributacao  " +
                                    "    SET  " +
                                    "  status_sincronizacao= 'N' " +
                                    "  ";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                // The logged text carries the AtualizarRegistro label, so log entries from this
                // method cannot be told apart from those of AtualizarRegistro by that text alone.
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }
        /// <summary>
        /// Updates the CFOP and MVA values in produto_tributacao_entrada for the model's
        /// produto_tributacao_id. There is no uf filter here, so every state row under that id
        /// receives the same four values.
        /// </summary>
        public void AtualizaProdutoEntradaTributacao(ProdutoTributacaoEntrada model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The four values are bound by name from the model. The WHERE uses the tax id,
                    // which InserirRegistro returns and LocalizarRegistroIdTributacao looks up.
                    cmd.CommandText =
                        " UPDATE produto_tributacao_entrada  " +
                         "    SET  "+
					    "  cfop_interno = @cfop_interno , "+
						"  cfop_interestadual = @cfop_interestadual , "+
						"  mva_interno = @mva_interno , "+
						"  mva_externo=@mva_externo " +
                                    "  WHERE produto_tributacao_id = @produto_tributacao_id ";

                    cmd.Parameters.Add("@cfop_interno", System.Data.SqlDbType.NVarChar).Value = model.cfop_interno;
                    cmd.Parameters.Add("@cfop_interestadual", System.Data.SqlDbType.NVarChar).Value = model.cfop_interestadual;
                    cmd.Parameters.Add("@mva_interno", System.Data.SqlDbType.Decimal).Value = model.mva_interno;
                    cmd.Parameters.Add("@mva_externo", System.Data.SqlDbType.Decimal).Value = model.mva_externo;
                    cmd.Parameters.Add("@produto_tributacao_id", System.Data.SqlDbType.Int).Value = model.produto_tributacao_id;

                    // Tran is assigned as given, with the same null rule as InserirRegistro. An id
                    // with no matching rows updates nothing and raises no error.
                    cmd.Transaction = Tran;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }
        public void AtualizaProdutoEntradaTributacaoEstado(int Id, string Estado, decimal AliquotaIndustria, decimal AliquotaAtacado, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Both the id and uf must match. For example, Id 57 with Estado "SP" changes
                    // only that one row, and a state with no row for the id changes nothing.
                    cmd.CommandText =
                        " UPDATE produto_tributacao_entrada  " +
                         "    SET  " +
                        "  aliq_industria = @aliq_industria , " +
                        "  aliq_atacado = @aliq_atacado " +
                                    "  WHERE produto_tributacao_id = @produto_tributacao_id " +
                                    "  AND uf = @uf ";

                    cmd.Parameters.Add("@aliq_industria", System.Data.SqlDbType.Decimal).Value = AliquotaIndustria;
                    cmd.Parameters.Add("@aliq_atacado", System.Data.SqlDbType.Decimal).Value = AliquotaAtacado;
                    // The uf value is compared as given, with no trimming or case change in C#, so
                    // matching depends on how the column compares text.
                    cmd.Parameters.Add("@uf", System.Data.SqlDbType.NVarChar).Value = Estado;                    
                    cmd.Parameters.Add("@produto_tributacao_id", System.Data.SqlDbType.Int).Value = Id;

                    cmd.Transaction = Tran;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }
        /// <summary>
        /// Sets the status of every tax row of one product to the given value and stamps the server
        /// time. This is the only shown method that can write a status other than 'S' or a
        /// table-wide 'N'.
        /// </summary>
        public void AtualizarStatusSincronizacao(int ProdutoId , string StatusSincronizacao , SqlTransaction Tran = null)
        {
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // GETDATE() is evaluated on the database server, so the stored time follows
                    // the server clock, not the client's.
                    cmd.CommandText = " UPDATE produto_tributacao  " +
                                    "    SET  " +
                                    "  data_hora_sicronizacao = GETDATE() , " +
                                    "  status_sincronizacao = @status_sincronizacao " +
                                    "  WHERE produto_id = @produto_id";
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = ProdutoId;
                    cmd.Parameters.Add("@status_sincronizacao", System.Data.SqlDbType.NVarChar).Value = StatusSincronizacao;
                    // Tran defaults to null, so the update runs on its own unless the caller
                    // passes its transaction.
                    cmd.Transaction = Tran;

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }

        /// <summary>
        /// Deletes by produto_tributacao_id only. It returns true when at least one row was removed
        /// and false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(ProdutoTributacao model)
        {
            bool bExcluido = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_tributacao  WHERE produto_tributacao_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.produto_tributacao_id;
                    // ExecuteNonQuery returns the number of rows deleted. With a primary-key id
                    // this is 0 or 1, and 0 leaves bExcluido false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        bExcluido = true;
                    }
                }

            }
            catch (Exception erro)
            {
                // Unlike the insert and update methods, this catch rethrows without logging
                // through MsgErroException.
                throw erro;
            }
            return bExcluido;
        }
        /// <summary>
        /// Deletes every row of produto_tributacao. It runs without a transaction parameter, so it
        /// cannot be enlisted in a caller's transaction.
        /// </summary>
        public bool ExcluirRegistroTudo()
        {
            bool bExcluido = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_tributacao  ";
                    // An already empty table deletes 0 rows, so the method returns false rather
                    // than throwing.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        bExcluido = true;
                    }
                }

            }
            catch (Exception erro)
            {
                throw erro;
            }
            return bExcluido;
        }

        /// <summary>
        /// Loads one full row by produto_tributacao_id and returns null when no row matches. Only
        /// Keys[0] is used and any further keys are ignored. An empty Keys array throws
        /// IndexOutOfRangeException, which is rethrown.
        /// </summary>
        public ProdutoTributacao LocalizarRegistro(params object[] Keys)
        {
            ProdutoTributacao model = null;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE produto_tributacao_id=@Id";
                    // The object is bound as an Int parameter, so a value that cannot be converted
                    // to int fails when the command executes.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows followed by a single Read loads only the first row, which is
                        // enough when the id is unique.
                        if (reader.HasRows)
                        {
                            model = new ProdutoTributacao();
                            reader.Read();
                            // Ordinals follow the sSqlPadrao column list. Columns 0 to 15 and 17
                            // are read without IsDBNull checks, so a NULL in any of them throws
                            // SqlNullValueException.
                            model.produto_tributacao_id = reader.GetInt32(0);
                            model.produto_id = reader.GetInt32(1);
                            model.ean = reader.GetString(2);
                            model.ncm = reader.GetString(3);
                            model.cest = reader.GetString(4);
                            model.tipo_piscofins_id = reader.GetInt32(5);
                            model.cod_natureza_receita = reader.GetString(6);
                            model.cst_pis_cofins_entrada = reader.GetInt32(7);
                            model.cst_pis_cofins_saida = reader.GetInt32(8);
                            model.aliq_pis_entrada = reader.GetDecimal(9);
                            model.aliq_pis_saida = reader.GetDecimal(10);
                            model.aliq_cofins_entrada = reader.GetDecimal(11);
                            model.aliq_cofins_saida = reader.GetDecimal(12);
                            model.aliq_icms_saida = reader.GetDecimal(13);
                            model.cfop_saida = reader.GetString(14);
                            model.cst_icms_saida = reader.GetString(15);
                            // Column 16 is the only one mapped to null when NULL, so the model's
                            // timestamp is a nullable DateTime.
                            model.data_hora_sicronizacao = reader.IsDBNull(16) ? null : (DateTime?)reader.GetDateTime(16);
                            model.status_sincronizacao = reader.GetString(17);
                            // From column 18 onward, NULL becomes "" for text and 0 for numbers.
                            // Callers cannot tell a stored empty value from a missing one.
                            model.nome_produto = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            model.ean_principal = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                            model.reducao_base_calculo = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                            model.fcp = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                            model.cbenef = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            model.cod_ajuste_cbenef = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                            model.motivo_desoneracao = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                            model.aliquota_icms_desoneracao = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0;
                            
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return model;
        }


        /// <summary>
        /// Returns the number of rows in produto_tributacao, with 0 for an empty table. It is not a
        /// yes or no flag.
        /// </summary>
        public int ExisteRegistro()
        {
            int iRetorno = 0;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT COUNT(*)  FROM produto_tributacao (NOLOCK) ";
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // COUNT(*) produces an int in SQL Server, so GetInt32 reads it
                            // directly. HasRows is always true here because an aggregate without
                            // GROUP BY returns one row.
                            iRetorno = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return iRetorno;
        }


        /// <summary>
        /// Finds the tax id of a product: Keys[0] is used as produto_id. It returns a model with
        /// only produto_tributacao_id set, or null when the product has no tax row.
        /// </summary>
        public ProdutoTributacao LocalizarRegistroIdTributacao(params object[] Keys)
        {
            ProdutoTributacao model = null;
            try
            {
                string sSqlPadrao2 =
                 " SELECT   produto_tributacao_id " +
 " FROM produto_tributacao T(NOLOCK) " +
 " ";

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // There is no ORDER BY, so if a product has several tax rows, which one comes
                    // first is up to the server. Only that first one is read.
                    cmd.CommandText = sSqlPadrao2 + " WHERE produto_id=@produto_id";


                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ProdutoTributacao();
                            reader.Read();
                            // All other model fields keep their default values, so the returned
                            // object is only an id holder.
                            model.produto_tributacao_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return model;
        }

        

        /// <summary>
        /// Iterator over the shared query with an optional suffix. An empty cWHERE returns every
        /// joined row, and a null one does too, because C# concatenation treats null as "". Nothing
        /// runs until the result is enumerated. The command and reader stay open until enumeration
        /// ends or the enumerator is disposed, so another reader cannot be opened on the same
        /// connection meanwhile unless MARS is enabled.
        /// </summary>
        public IEnumerable<ProdutoTributacao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                // The timeout comes from ConfiguracaoSistema.timeout_consulta instead of the
                // ADO.NET default of 30 seconds.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                // The suffix is used verbatim right after the JOIN text, which ends with ")" and
                // no trailing space. It must therefore start with its own space and keyword, for
                // example " WHERE T.produto_id = 5", and must use the T and P aliases.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    // Any ORDER BY in the suffix also takes effect, since it is simply appended to
                    // the SELECT.
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    // Each Read builds and yields a fresh model, so callers may keep the yielded
                    // objects after the loop advances.
                    while (reader.Read())
                    {

                        ProdutoTributacao model = new ProdutoTributacao
                        {
                            produto_tributacao_id = reader.GetInt32(0)                            
                        };
                        // This reader guards more columns with IsDBNull than LocalizarRegistro
                        // does. Here only columns 0, 5 to 13 and 17 throw on NULL.
                        model.produto_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0;
                        model.ean = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                        model.ncm = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                        model.cest = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                        model.tipo_piscofins_id = reader.GetInt32(5);
                        model.cod_natureza_receita =!reader.IsDBNull(6)? reader.GetString(6):"";
                        model.cst_pis_cofins_entrada = reader.GetInt32(7);
                        model.cst_pis_cofins_saida = reader.GetInt32(8);
                        model.aliq_pis_entrada = reader.GetDecimal(9);
                        model.aliq_pis_saida = reader.GetDecimal(10);
                        model.aliq_cofins_entrada = reader.GetDecimal(11);
                        model.aliq_cofins_saida = reader.GetDecimal(12);
                        model.aliq_icms_saida = reader.GetDecimal(13);
                        model.cfop_saida =!reader.IsDBNull(14)? reader.GetString(14):"";
                        model.cst_icms_saida = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                        model.data_hora_sicronizacao = reader.IsDBNull(16) ? null : (DateTime?)reader.GetDateTime(16);
                        model.status_sincronizacao = reader.GetString(17);
                        model.nome_produto = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                        model.ean_principal = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                        model.reducao_base_calculo = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                        model.fcp = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                        model.cbenef = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                        model.cod_ajuste_cbenef = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                        model.motivo_desoneracao = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                        model.aliquota_icms_desoneracao = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0;
                        // Yielding inside the using blocks keeps the reader open between items.
                        // Stopping early, for example with First(), disposes the enumerator, which
                        // closes the reader and command.
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Parameterless overload that lists state codes from the estado table, one Estado per row
        /// with only uf set. Like the other iterators, it runs the query only when enumerated.
        /// </summary>
        public IEnumerable<Estado> TodosRegistros()
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT sigla_estado FROM estado (NOLOCK) ";

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        Estado model = new Estado();
                        // sigla_estado is read without an IsDBNull check, so a NULL code throws
                        // during enumeration.
                        model.uf = reader.GetString(0);
                        
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Iterator returning only id, produto_id and ean for each tax row. With Completa true it
        /// returns the whole table. With false it returns only rows with status 'N', the value
        /// AtualizarStatus sets on every row. The rest of each model keeps its defaults.
        /// </summary>
        public IEnumerable<ProdutoTributacao> BaixarTabela(bool Completa)
        {
            string sSql = " SELECT produto_tributacao_id ,   produto_id ,   ean   FROM produto_tributacao(NOLOCK) ";
            // The filter is appended only for a partial download. The base text ends in a space,
            // so the concatenation produces valid SQL.
            if (!Completa)
            {
                sSql += " where status_sincronizacao = 'N' ";
            }
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = sSql;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // ean is read with GetString and no null check, so a row with a NULL ean
                        // throws during enumeration.
                        ProdutoTributacao model = new ProdutoTributacao
                        {
                            produto_tributacao_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            ean = reader.GetString(2)
                        };

                        yield return model;
                    }
                }
            }

        }

        /// <summary>
        /// Loads the product-side tax data of one product for one company, from produto joined with
        /// produto_custo, aliquota_ecf and tipo_piscofins. It returns null when there is no
        /// matching row, including when the product has no produto_custo row for that company,
        /// because all joins are INNER.
        /// </summary>
        public ProdutoSincronizacaoDivergencias CarregaDivergenciasPorItem(int IdEmpresa , int produto_id)
        {
            ProdutoSincronizacaoDivergencias model = null;
            
            // Column 5 is A.cod_cst from aliquota_ecf, whereas CarregaDivergenciasNova reads
            // P.cst_saida from produto into the same field. The two methods can therefore report
            // different CST values for the same product.
            string Sql = "SELECT p.produto_id, p.ean_principal , p.nome_produto , P.ncm , P.cest , A.cod_cst, A.icms , A.reducao_base_calculo , TP.nome_tipo , "+
                " P.cbenef, P.cod_ajuste_cbenef, P.aliquota_FCP "+
            " FROM produto P(NOLOCK) "+
                    " INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = pc.produto_id) "+
                    " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) "+
                    " INNER JOIN tipo_piscofins TP (NOLOCK)ON(TP.tipo_piscofins_id = PC.tipo_piscofins_id) "+
                    " WHERE PC.empresa_id = @empresa_id AND p.produto_id = @produto_id";

            try
            {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Sql;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = produto_id;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {

                    // Only the first row is read, so when several produto_custo rows match, the
                    // others are ignored.
                    if (reader.HasRows)
                    {
                        model = new ProdutoSincronizacaoDivergencias();
                        reader.Read();
                            model.produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                            model.ean_principal = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            model.NcmProduto = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            model.CestProduto = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                            model.CstIcmsProduto = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            model.AliquotaIcmsProduto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            model.reducaobaseProduto = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            model.TributacaoPisCofinsProduto = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            model.cbenefProduto = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            model.cod_ajuste_cbenefProduto = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                            model.fcpProduto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                        
                    }
                }
            }
            }catch(Exception)
            {
                throw;
            }
            return model;
        }

        /// <summary>
        /// Iterator form of CarregaDivergenciasPorItem for a comma-separated list of product ids.
        /// Each id gets its own parameter, so the ids travel as bound Int values rather than as SQL
        /// text. The query runs only when enumerated. The returned fields match the per-item
        /// method, except that column 5 comes from P.cst_saida.
        /// </summary>
        public IEnumerable<ProdutoSincronizacaoDivergencias> CarregaDivergenciasNova(int IdEmpresa , string listaCodigo)
        {
            // A null list is treated as "", which Split turns into one empty element. Converting
            // that element then throws FormatException on first enumeration, so the list must
            // contain at least one number.
            string[] codigos = (listaCodigo ?? "").Split(',');
            List<string> parametros = new List<string>();
            for (int i = 0; i < codigos.Length; i++)
            {
                // Builds one placeholder per element. For "12, 7" this gives @codigo0 and
                // @codigo1, and the IN clause becomes "IN (@codigo0,@codigo1)".
                parametros.Add("@codigo" + i.ToString());
            }

            // The IN list is built from the generated names, so its size matches the number of
            // ids, and SQL Server caps a command at 2100 parameters in total.
            string Sql = "SELECT p.produto_id, p.ean_principal , p.nome_produto , P.ncm , P.cest , P.cst_saida, A.icms , A.reducao_base_calculo , TP.nome_tipo , " +
                " P.cbenef, P.cod_ajuste_cbenef, P.aliquota_FCP " +
            " FROM produto P(NOLOCK) " +
                    " INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = pc.produto_id) " +
                    " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                    " INNER JOIN tipo_piscofins TP (NOLOCK)ON(TP.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                    " WHERE PC.empresa_id = @empresa_id AND p.produto_id IN (" + string.Join(",", parametros) +")";

            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                for (int i = 0; i < codigos.Length; i++)
                {
                    // Each element is trimmed before conversion, so " 7" binds as 7. A non-numeric
                    // entry throws FormatException, and a value outside the int range throws
                    // OverflowException.
                    command.Parameters.Add(parametros[i], System.Data.SqlDbType.Int).Value = Convert.ToInt32(codigos[i].Trim());
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    // Products with no produto_custo row for the company are absent from the
                    // results. A duplicated id in the list does not produce duplicate rows,
                    // because IN matches each product once.
                    while (reader.Read())
                    {

                        ProdutoSincronizacaoDivergencias model = new ProdutoSincronizacaoDivergencias
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            ean_principal = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            NcmProduto = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            CestProduto = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            CstIcmsProduto = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            AliquotaIcmsProduto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            reducaobaseProduto = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            TributacaoPisCofinsProduto = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            cbenefProduto = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            cod_ajuste_cbenefProduto = !reader.IsDBNull(10) ? reader.GetString(10) : "",
                            fcpProduto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0
                        };

                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Iterator that pairs, for every row with status 'S' and the given company, the values
        /// stored in produto_tributacao with the current values of the product. The product values
        /// come from produto, aliquota_ecf and the tipo_piscofins type of produto_custo. Each
        /// yielded object carries both sides, with "Tributacao" and "Produto" suffixes, so callers
        /// can compare them field by field. Only rows written by AtualizarRegistro, or set to 'S'
        /// through AtualizarStatusSincronizacao, appear.
        /// </summary>
        public IEnumerable<ProdutoSincronizacaoDivergencias> CarregaDivergencias(int IdEmpresa)
            {
            // tipo_piscofins is joined twice: TT through the tax row's type and TP through the
            // cost row's type. This gives the type name on each side, in columns 2 and 6.
            string SqlSincronizacao = "SELECT PT.ncm , PT.cest , TT.nome_tipo , PT.aliq_icms_saida ,   "+
   "     P.ncm , P.cest , TP.nome_tipo , A.icms , p.ean_principal , p.nome_produto , p.produto_id, PT.cst_icms_saida, " +
   " P.cst_saida, "+
   " P.cbenef, P.cod_ajuste_cbenef, P.motivo_desoneracao, P.aliquota_icms_desoneracao, P.aliquota_FCP, " +
   " PT.cbenef, PT.cod_ajuste_cbenef, PT.motivo_desoneracao, PT.aliquota_icms_desoneracao, PT.fcp, A.reducao_base_calculo , "+
                " PT.reducao_base_calculo " +
   " FROM produto_tributacao PT (NOLOCK) "+
      " INNER JOIN produto P(NOLOCK) ON(P.produto_id = PT.produto_id) "+
      " INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = pc.produto_id) "+
      " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) "+
      " INNER JOIN tipo_piscofins TT(NOLOCK) ON(TT.tipo_piscofins_id = PT.tipo_piscofins_id) "+
      " INNER JOIN tipo_piscofins TP (NOLOCK)ON(TP.tipo_piscofins_id = PC.tipo_piscofins_id) "+
    " WHERE PT.status_sincronizacao = 'S' and PC.empresa_id = @empresa_id";

            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = SqlSincronizacao;
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Ordinals follow the SELECT list: 0 to 3 and 11 are the stored tax
                        // values, 4 to 7 and 12 the product values, 8 to 10 identify the product,
                        // 13 to 17 are product benefit and FCP fields, 18 to 22 their stored
                        // counterparts, and 23 and 24 the two base reductions. NULL becomes "" or
                        // 0 on every column.
                        ProdutoSincronizacaoDivergencias model = new ProdutoSincronizacaoDivergencias
                        {
                            NcmTributacao = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            CestTributacao = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            TributacaoPisCofins = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            AliquotaIcmsTributacao = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            NcmProduto = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            CestProduto = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            TributacaoPisCofinsProduto = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            AliquotaIcmsProduto = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            ean_principal = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            nome_produto = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            produto_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0,
                            CstIcmsTributacao = !reader.IsDBNull(11) ? reader.GetString(11) : "",
                            CstIcmsProduto = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                            
                            cbenefProduto = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                            cod_ajuste_cbenefProduto = !reader.IsDBNull(14) ? reader.GetString(14) : "",
                            motivo_desoneracaoProduto = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                            aliquota_icms_desoneracaoProduto = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            fcpProduto = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,

                            cbenefTributacao = !reader.IsDBNull(18) ? reader.GetString(18) : "",
                            cod_ajuste_cbenefTributacao = !reader.IsDBNull(19) ? reader.GetString(19) : "",
                            motivo_desoneracaoTributacao = !reader.IsDBNull(20) ? reader.GetString(20) : "",
                            aliquota_icms_desoneracaoTributacao = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            fcpTributacao = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                        
                            reducaobaseProduto = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0,
                            reducaobaseTributacao = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0
                        };

                        // Each row yields a new object while the reader stays open. The caller
                        // must finish or dispose the enumeration before running other commands
                        // that need a reader on this connection.
                        yield return model;
                    }
                }
            }
        }

    }
}
