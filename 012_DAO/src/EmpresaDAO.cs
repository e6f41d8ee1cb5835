/*
 * Reads and writes rows of the empresa table in SQL Server through ADO.NET commands, all created
 * on one SqlConnection that the caller supplies and keeps open. Insert, update and delete work on
 * one record by empresa_id. The lookups share the fixed fifty-column SELECT in sSqlPadrao, which
 * joins cidade for state and city name, and they map columns by position into Empresa objects. The
 * insert and update statements, and which parameters get bound, depend on ConexaoSql.SetarConexao:
 * under "1" the database generates the id and the logo column is written, otherwise the caller's
 * id is inserted and logo is left out. The two list methods are iterators, so their queries run
 * only while the result is being enumerated.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class EmpresaDAO
    {
        /// <summary>
        /// Every command in this class is created on this connection. The class never opens, closes
        /// or disposes it, so the caller owns its lifetime and must open it before calling any
        /// method. Without MARS, SqlClient allows only one open data reader per connection, so a
        /// reader still open here blocks other commands on the same connection.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT E.empresa_id, "
                                 + "  E.nome_empresa , "
                                 + "  E.razao_social , "
                                 + "  E.cnpj , "
                                 + "  E.logradouro , "
                                 + "  E.numero , "
                                 + "  E.complemento , "
                                 + "  E.referencia , "
                                 + "  E.bairro , "
                                 + "  E.cep , "
                                 + "  E.codibge , "
                                 + "  E.email , "
                                 + "  E.telefone , "
                                 + "  E.ie , "
                                 + "  E.im , "
                                 + "  E.cnae , "
                                 + "  E.data_cadastro , "
                                 + "  E.usuario_cadastro_id , "
                                 + "  E.data_ultima_alteracao , "
                                 + "  E.usuario_alteracao_id ,  "
                                 + "	c.estado, "
                                 + "  c.nome_cidade, "
                                 + "  E.NFE_VERSAOMANUAL , "
                                 + "  E.NFE_AMBIENTE , "
                                 + "  E.NFE_NOMECERTIFICADO , "
                                 + "  E.DANFE_IMPRIMIRDUPLICATAS , "
                                 + "  E.NFE_TIMEOUT , "
                                 + "  E.website , "
                                 + "  E.IdToken,  "
                                 + "  E.Token , "
                                 + "  E.logo , "
                                 + "  E.ie_substituto , "
                                 + "  E.suframa , "
                                 + "  E.ind_perfil , "
                                 + "  E.ind_ativ, "
                                 + " E.bloquear_venda_nfce , "
                                 + " E.NumeroInicial , "
                                 + " E.Serie , "
                                 + " E.ind_ativ_pis_cofins , "
                                 + " E.ind_nat_pj_pis_cofins, "
                                 + "  E.cnpj_matriz , "
                                 + "  E.numero_inicial_cte , "
                                 + " E.serie_cte , "
                                 + "  E.numero_inicial_mdfe , "
                                 + " E.serie_mdfe , "
                                 + " E.tpAmb_mdfe, "
                                 + "  E.inativa, "
                                 + " E.cnpj_autorizado1, "
                                 + " E.cnpj_autorizado2, "
                                 + " E.cnpj_autorizado3 "
                                 + "  FROM empresa E (NOLOCK) "
                                 + "   INNER JOIN cidade C ON (C.cod_cidade = E.codibge) ";

        /// <summary>
        /// Stores the connection without checking or opening it. A null connection only shows up as
        /// a NullReferenceException when the first method calls CreateCommand.
        /// </summary>
        public EmpresaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one empresa row from model and returns the same model instance with empresa_id
        /// filled in. When a transaction is given it is attached to the command. SqlClient requires
        /// this whenever the connection has a pending local transaction, and otherwise
        /// ExecuteNonQuery throws. Any database error is rethrown to the caller.
        /// </summary>
        public Empresa InserirRegistro(Empresa model, SqlTransaction tran = null)
        {
            try
            {

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // This test decides who supplies the key. Under "1" the INSERT omits
                    // empresa_id and a trailing SET reads the generated value. Otherwise
                    // empresa_id is written from the model. The same test is repeated below for
                    // the @id and @logo parameters, so any change to it must keep all three places
                    // in step.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // SCOPE_IDENTITY returns the identity generated by this INSERT in the same
                        // scope, ignoring rows inserted by triggers, and the batch stores it in
                        // the output parameter @id. This variant also writes logo. Columns not
                        // listed, such as inativa, data_cadastro and the cnpj_autorizado columns,
                        // are not written by the statement.
                        cmd.CommandText = " INSERT INTO empresa " +
                               " (nome_empresa , " +
                               " razao_social , " +
                               " logradouro , " +
                               " numero , " +
                               " complemento , " +
                               " referencia , " +
                               " bairro , " +
                               " cep , " +
                               " codibge , " +
                               " email , " +
                               " telefone , " +
                               " ie , " +
                               " im , " +
                               " cnpj , " +
                               " cnae , " +
                               " NFE_VERSAOMANUAL  , " +
                               " NFE_AMBIENTE  , " +
                               " NFE_NOMECERTIFICADO  , " +
                               " DANFE_IMPRIMIRDUPLICATAS  , " +
                               " NFE_TIMEOUT  , " +
                               " website , " +
                               " IdToken,  " +
                               " Token , " +
                               " logo , " +
                               " ie_substituto , " +
                               " suframa , " +
                               " ind_perfil , " +
                               " ind_ativ , " +
                               " bloquear_venda_nfce, " +
                               " NumeroInicial , " +
                               " Serie, " +
                               " ind_ativ_pis_cofins , " +
                               " ind_nat_pj_pis_cofins , " +
                               " cnpj_matriz , " +
                               " numero_inicial_cte , " +
                               " serie_cte, " +
                               " numero_inicial_mdfe , " +
                               " serie_mdfe, " +
                               " tpAmb_mdfe , " +
                               " usuario_cadastro_id" +
                               ") " +
                               "  VALUES " +
                               " (@nome_empresa , " +
                               " @razao_social , " +
                               " @logradouro , " +
                               " @numero , " +
                               " @complemento , " +
                               " @referencia , " +
                               " @bairro , " +
                               " @cep , " +
                               " @codibge , " +
                               " @email , " +
                               " @telefone , " +
                               " @ie , " +
                               " @im , " +
                               " @cnpj , " +
                               " @cnae , " +
                               " @NFE_VERSAOMANUAL  , " +
                               " @NFE_AMBIENTE  , " +
                               " @NFE_NOMECERTIFICADO  , " +
                               " @DANFE_IMPRIMIRDUPLICATAS  , " +
                               " @NFE_TIMEOUT  , " +
                               " @website , " +
                               " @IdToken,  " +
                               " @Token , " +
                               " @logo , " +
                               " @ie_substituto , " +
                               "@suframa , " +
                               "@ind_perfil , " +
                               "@ind_ativ , " +
                               "@bloquear_venda_nfce, " +
                               "@NumeroInicial , " +
                               "@Serie, " +
                               "@ind_ativ_pis_cofins , " +
                               "@ind_nat_pj_pis_cofins , " +
                               " @cnpj_matriz , " +
                               " @numero_inicial_cte , " +
                               " @serie_cte, " +
                               " @numero_inicial_mdfe , " +
                               " @serie_mdfe, " +
                               " @tpAmb_mdfe , " +
                               " @usuario_cadastro_id) " +
                               "  SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // Explicit-key variant. empresa_id is taken from model.empresa_id, so the
                        // new row's key is whatever the caller set on the model. logo is not part
                        // of this column list, so no image is stored on this path.
                        cmd.CommandText = " INSERT INTO empresa " +
                               " (empresa_id , " +
                               " nome_empresa , " +
                               " razao_social , " +
                               " logradouro , " +
                               " numero , " +
                               " complemento , " +
                               " referencia , " +
                               " bairro , " +
                               " cep , " +
                               " codibge , " +
                               " email , " +
                               " telefone , " +
                               " ie , " +
                               " im , " +
                               " cnpj , " +
                               " cnae , " +
                               " NFE_VERSAOMANUAL  , " +
                               " NFE_AMBIENTE  , " +
                               " NFE_NOMECERTIFICADO  , " +
                               " DANFE_IMPRIMIRDUPLICATAS  , " +
                               " NFE_TIMEOUT  , " +
                               " website , " +
                               " IdToken,  " +
                               " Token , " +
                               " ie_substituto , " +
                               " suframa , " +
                               " ind_perfil , " +
                               " ind_ativ , " +
                               " bloquear_venda_nfce, " +
                               " NumeroInicial , " +
                               " Serie, " +
                               " ind_ativ_pis_cofins , " +
                               " ind_nat_pj_pis_cofins , " +
                               " cnpj_matriz , " +
                               " numero_inicial_cte , " +
                               " serie_cte, " +
                               " numero_inicial_mdfe , " +
                               " serie_mdfe, " +
                               " tpAmb_mdfe , " +
                               " usuario_cadastro_id) " +
                               "  VALUES  " +
                               "  (@Id , " +
                               " @nome_empresa , " +
                               " @razao_social , " +
                               " @logradouro , " +
                               " @numero , " +
                               " @complemento , " +
                               " @referencia , " +
                               " @bairro , " +
                               " @cep , " +
                               " @codibge , " +
                               " @email , " +
                               " @telefone , " +
                               " @ie , " +
                               " @im , " +
                               " @cnpj , " +
                               " @cnae , " +
                               " @NFE_VERSAOMANUAL  , " +
                               " @NFE_AMBIENTE  , " +
                               " @NFE_NOMECERTIFICADO  , " +
                               " @DANFE_IMPRIMIRDUPLICATAS  , " +
                               " @NFE_TIMEOUT  , " +
                               " @website , " +
                               " @IdToken,  " +
                               " @Token , " +
                               " @ie_substituto , " +
                               "@suframa , " +
                               "@ind_perfil , " +
                               "@ind_ativ , " +
                               "@bloquear_venda_nfce, " +
                               "@NumeroInicial , " +
                               "@Serie, " +
                               "@ind_ativ_pis_cofins , " +
                               "@ind_nat_pj_pis_cofins , " +
                               " @cnpj_matriz , " +
                               " @numero_inicial_cte , " +
                               " @serie_cte, " +
                               " @numero_inicial_mdfe , " +
                               " @serie_mdfe, " +
                               " @tpAmb_mdfe , " +
                               " @usuario_cadastro_id) ";
                    }

                    // Parameters are bound by name, so their order need not match the column list.
                    // NVarChar parameters have no size set, so SqlClient infers each length from
                    // its value. A parameter whose Value is null is sent as not supplied rather
                    // than as SQL NULL, which is why logo below swaps a null array for
                    // DBNull.Value.
                    cmd.Parameters.Add("@tpAmb_mdfe", SqlDbType.Int).Value = model.tpAmb_mdfe;
                    cmd.Parameters.Add("@serie_mdfe", SqlDbType.NVarChar).Value = model.serie_mdfe;
                    cmd.Parameters.Add("@numero_inicial_mdfe", SqlDbType.Int).Value = model.numero_inicial_mdfe;
                    cmd.Parameters.Add("@serie_cte", SqlDbType.NVarChar).Value = model.serie_cte;
                    cmd.Parameters.Add("@numero_inicial_cte", SqlDbType.Int).Value = model.numero_inicial_cte;
                    cmd.Parameters.Add("@cnpj_matriz", SqlDbType.NVarChar).Value = model.cnpj_matriz;
                    cmd.Parameters.Add("@ind_ativ_pis_cofins", SqlDbType.Int).Value = model.ind_ativ_pis_cofins;
                    cmd.Parameters.Add("@ind_nat_pj_pis_cofins", SqlDbType.NVarChar).Value = model.ind_nat_pj_pis_cofins;
                    cmd.Parameters.Add("@NumeroInicial", SqlDbType.Int).Value = model.NumeroInicial;
                    cmd.Parameters.Add("@Serie", SqlDbType.NVarChar).Value = model.Serie;
                    cmd.Parameters.Add("@bloquear_venda_nfce", SqlDbType.NVarChar).Value = model.bloquear_venda_nfce;
                    cmd.Parameters.Add("@suframa", SqlDbType.NVarChar).Value = model.suframa;
                    cmd.Parameters.Add("@ind_perfil", SqlDbType.Int).Value = model.ind_perfil;
                    cmd.Parameters.Add("@ind_ativ", SqlDbType.Int).Value = model.ind_ativ;
                    cmd.Parameters.Add("@ie_substituto", SqlDbType.NVarChar).Value = model.ie_substituto;
                    cmd.Parameters.Add("@IdToken", SqlDbType.NVarChar).Value = model.IdToken;
                    cmd.Parameters.Add("@Token", SqlDbType.NVarChar).Value = model.Token;
                    cmd.Parameters.Add("@website", SqlDbType.NVarChar).Value = model.website;
                    cmd.Parameters.Add("@NFE_VERSAOMANUAL", SqlDbType.NVarChar).Value = model.NFE_VERSAOMANUAL;
                    cmd.Parameters.Add("@NFE_AMBIENTE", SqlDbType.NVarChar).Value = model.NFE_AMBIENTE;
                    cmd.Parameters.Add("@NFE_NOMECERTIFICADO", SqlDbType.NVarChar).Value = model.NFE_NOMECERTIFICADO;
                    cmd.Parameters.Add("@DANFE_IMPRIMIRDUPLICATAS", SqlDbType.NVarChar).Value = model.DANFE_IMPRIMIRDUPLICATAS;
                    cmd.Parameters.Add("@NFE_TIMEOUT", SqlDbType.NVarChar).Value = model.NFE_TIMEOUT;
                    cmd.Parameters.Add("@nome_empresa", SqlDbType.NVarChar).Value = model.nome_empresa;
                    cmd.Parameters.Add("@razao_social", SqlDbType.NVarChar).Value = model.razao_social;
                    cmd.Parameters.Add("@logradouro", SqlDbType.NVarChar).Value = model.logradouro;
                    cmd.Parameters.Add("@numero", SqlDbType.NVarChar).Value = model.numero;
                    cmd.Parameters.Add("@complemento", SqlDbType.NVarChar).Value = model.complemento;
                    cmd.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = model.referencia;
                    cmd.Parameters.Add("@bairro", SqlDbType.NVarChar).Value = model.bairro;
                    cmd.Parameters.Add("@cep", SqlDbType.NVarChar).Value = model.cep;
                    cmd.Parameters.Add("@codibge", SqlDbType.NVarChar).Value = model.codibge;
                    cmd.Parameters.Add("@email", SqlDbType.NVarChar).Value = model.email;
                    cmd.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    cmd.Parameters.Add("@ie", SqlDbType.NVarChar).Value = model.ie;
                    cmd.Parameters.Add("@im", SqlDbType.NVarChar).Value = model.im;
                    cmd.Parameters.Add("@cnpj", SqlDbType.NVarChar).Value = model.cnpj;
                    cmd.Parameters.Add("@cnae", SqlDbType.NVarChar).Value = model.cnae;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Under "1", @id carries the generated key out of the batch. Otherwise it is
                    // an input that carries the model's key in.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with the int 0 makes @id an Int parameter. Once it is
                        // marked Output, the batch's SET fills it, and SCOPE_IDENTITY's numeric
                        // result is converted to int on the way out.
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In the explicit-key branch @id is an ordinary input, so reading it back
                        // after execution returns the same id the model already held.
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.empresa_id;
                    }

                    // @logo is bound only in the branch whose SQL references it. A null byte array
                    // becomes DBNull.Value, so the column is stored as NULL instead of the
                    // parameter being treated as missing.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (model.logo != null)
                            cmd.Parameters.Add("@logo", SqlDbType.Image).Value = model.logo;
                        else
                            cmd.Parameters.Add("@logo", SqlDbType.Image).Value = DBNull.Value;
                    }

                    // Without a transaction the insert commits on its own as soon as it executes.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    cmd.ExecuteNonQuery();
                    // The key is read back from @id in both branches: the generated identity under
                    // "1", or the caller's own id otherwise. The model is updated in place, so the
                    // caller's reference sees the new id.
                    model.empresa_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every listed column of the row whose empresa_id equals model.empresa_id, so
        /// fields left empty or at their defaults on the model replace stored data. There is no
        /// transaction parameter, and the affected-row count is not checked, so an id with no
        /// matching row finishes without error.
        /// </summary>
        public void AtualizarRegistro(Empresa model)
        {
            try
            {

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // The "1" variant also writes logo, data_ultima_alteracao and
                    // NFE_NOMECERTIFICADO. The other variant leaves those three columns as they
                    // are. Neither variant writes usuario_alteracao_id or data_cadastro.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = " UPDATE empresa " +
                    "     SET nome_empresa = @nome_empresa, " +
                    "          razao_social=@razao_social, " +

                    "          logradouro=@logradouro, " +
                    "          numero=@numero, " +
                    "          complemento=@complemento, " +
                    "          referencia=@referencia, " +
                    "          bairro=@bairro, " +
                    "          cep=@cep, " +
                    "          codibge=@codibge ,  " +
                    "          email=@email, " +
                    "          telefone=@telefone, " +
                    "          inativa=@inativa, " +
                    "          ie=@ie, " +
                    "          im=@im, " +
                    "          cnpj=@cnpj, " +
                    "          cnae=@cnae, " +
                    "          cnpj_autorizado1=@cnpj_autorizado1, " +
                    "          cnpj_autorizado2=@cnpj_autorizado2, " +
                    "          cnpj_autorizado3=@cnpj_autorizado3, " +
                    "          NFE_VERSAOMANUAL  = @NFE_VERSAOMANUAL,  " +
                    "          NFE_AMBIENTE  = @NFE_AMBIENTE,  " +
                    "          NFE_NOMECERTIFICADO  = @NFE_NOMECERTIFICADO,  " +
                    "          DANFE_IMPRIMIRDUPLICATAS  = @DANFE_IMPRIMIRDUPLICATAS,  " +
                    "          NFE_TIMEOUT  = @NFE_TIMEOUT , " +
                    "        IdToken  = @IdToken , " +
                    "        Token  = @Token , " +
                    "        website=@website ,  " +
                    "        logo=@logo , " +
                    "         ie_substituto=@ie_substituto , " +
                    "         data_ultima_alteracao=@data_ultima_alteracao, " +
                    "         suframa=@suframa ,  " +
                    "         ind_perfil=@ind_perfil ,  " +
                    "         bloquear_venda_nfce=@bloquear_venda_nfce, " +
                    "         NumeroInicial=@NumeroInicial, " +
                    "         Serie=@Serie, " +
                    "         ind_ativ_pis_cofins=@ind_ativ_pis_cofins, " +
                    "         ind_nat_pj_pis_cofins=@ind_nat_pj_pis_cofins, " +
                    "         cnpj_matriz = @cnpj_matriz,  " +
                    "         serie_cte = @serie_cte,  " +
                    "         numero_inicial_cte = @numero_inicial_cte,  " +
                    "         serie_mdfe = @serie_mdfe,  " +
                    "         numero_inicial_mdfe = @numero_inicial_mdfe,  " +
                    "         tpAmb_mdfe= @tpAmb_mdfe , " +
                    "         ind_ativ=@ind_ativ  " +
                    "  WHERE empresa_id = @empresa_id";
                    }

                    else
                    {
                        cmd.CommandText = " UPDATE empresa " +
                    "     SET nome_empresa = @nome_empresa, " +
                    "          razao_social=@razao_social, " +

                    "          logradouro=@logradouro, " +
                    "          numero=@numero, " +
                    "          complemento=@complemento, " +
                    "          referencia=@referencia, " +
                    "          bairro=@bairro, " +
                    "          cep=@cep, " +
                    "          codibge=@codibge ,  " +
                    "          email=@email, " +
                    "          telefone=@telefone, " +
                    "          inativa=@inativa, " +
                    "          ie=@ie, " +
                    "          im=@im, " +
                    "          cnpj=@cnpj, " +
                    "          cnpj_autorizado1=@cnpj_autorizado1, " +
                    "          cnpj_autorizado2=@cnpj_autorizado2, " +
                    "          cnpj_autorizado3=@cnpj_autorizado3, " +
                    "          cnae=@cnae, " +
                    "          NFE_VERSAOMANUAL  = @NFE_VERSAOMANUAL,  " +
                    "          NFE_AMBIENTE  = @NFE_AMBIENTE,  " +
                    "          DANFE_IMPRIMIRDUPLICATAS  = @DANFE_IMPRIMIRDUPLICATAS,  " +
                    "          NFE_TIMEOUT  = @NFE_TIMEOUT , " +
                    "        IdToken  = @IdToken , " +
                    "        Token  = @Token , " +
                    "        website=@website ,  " +
                    "         ie_substituto=@ie_substituto , " +

                    "         suframa=@suframa ,  " +
                    "         ind_perfil=@ind_perfil ,  " +
                    "         bloquear_venda_nfce=@bloquear_venda_nfce, " +
                    "         NumeroInicial=@NumeroInicial, " +
                    "         Serie=@Serie, " +
                    "         ind_ativ_pis_cofins=@ind_ativ_pis_cofins, " +
                    "         ind_nat_pj_pis_cofins=@ind_nat_pj_pis_cofins, " +
                    "         cnpj_matriz = @cnpj_matriz,  " +
                    "         serie_cte = @serie_cte,  " +
                    "         numero_inicial_cte = @numero_inicial_cte,  " +
                    "         serie_mdfe = @serie_mdfe,  " +
                    "         numero_inicial_mdfe = @numero_inicial_mdfe,  " +
                    "         tpAmb_mdfe = @tpAmb_mdfe, " +
                    "         ind_ativ=@ind_ativ  " +
                    "  WHERE empresa_id = @empresa_id";
                    }

                    // data_ultima_alteracao comes from the model rather than the server clock, so
                    // the caller must set it before calling. A null value would be sent as not
                    // supplied, like any other null parameter value.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    cmd.Parameters.Add("@cnpj_autorizado1", SqlDbType.NVarChar).Value = model.cnpj_autorizado1;
                    cmd.Parameters.Add("@cnpj_autorizado2", SqlDbType.NVarChar).Value = model.cnpj_autorizado2;
                    cmd.Parameters.Add("@cnpj_autorizado3", SqlDbType.NVarChar).Value = model.cnpj_autorizado3;
                    // inativa and the three cnpj_autorizado columns are written here but not in
                    // InserirRegistro, so within this class an update is the only way to set them.
                    cmd.Parameters.Add("@inativa", SqlDbType.NVarChar).Value = model.inativa;
                    cmd.Parameters.Add("@tpAmb_mdfe", SqlDbType.Int).Value = model.tpAmb_mdfe;
                    cmd.Parameters.Add("@serie_mdfe", SqlDbType.NVarChar).Value = model.serie_mdfe;
                    cmd.Parameters.Add("@numero_inicial_mdfe", SqlDbType.Int).Value = model.numero_inicial_mdfe;
                    cmd.Parameters.Add("@serie_cte", SqlDbType.NVarChar).Value = model.serie_cte;
                    cmd.Parameters.Add("@numero_inicial_cte", SqlDbType.Int).Value = model.numero_inicial_cte;
                    cmd.Parameters.Add("@cnpj_matriz", SqlDbType.NVarChar).Value = model.cnpj_matriz;
                    cmd.Parameters.Add("@ind_ativ_pis_cofins", SqlDbType.Int).Value = model.ind_ativ_pis_cofins;
                    cmd.Parameters.Add("@ind_nat_pj_pis_cofins", SqlDbType.NVarChar).Value = model.ind_nat_pj_pis_cofins;
                    cmd.Parameters.Add("@NumeroInicial", SqlDbType.Int).Value = model.NumeroInicial;
                    cmd.Parameters.Add("@Serie", SqlDbType.NVarChar).Value = model.Serie;
                    cmd.Parameters.Add("@bloquear_venda_nfce", SqlDbType.NVarChar).Value = model.bloquear_venda_nfce;
                    cmd.Parameters.Add("@suframa", SqlDbType.NVarChar).Value = model.suframa;
                    cmd.Parameters.Add("@ind_perfil", SqlDbType.Int).Value = model.ind_perfil;
                    cmd.Parameters.Add("@ind_ativ", SqlDbType.Int).Value = model.ind_ativ;
                    cmd.Parameters.Add("@ie_substituto", SqlDbType.NVarChar).Value = model.ie_substituto;
                    cmd.Parameters.Add("@IdToken", SqlDbType.NVarChar).Value = model.IdToken;
                    cmd.Parameters.Add("@Token", SqlDbType.NVarChar).Value = model.Token;
                    cmd.Parameters.Add("@website", SqlDbType.NVarChar).Value = model.website;
                    cmd.Parameters.Add("@NFE_VERSAOMANUAL", SqlDbType.NVarChar).Value = model.NFE_VERSAOMANUAL;
                    cmd.Parameters.Add("@NFE_AMBIENTE", SqlDbType.NVarChar).Value = model.NFE_AMBIENTE;
                    cmd.Parameters.Add("@NFE_NOMECERTIFICADO", SqlDbType.NVarChar).Value = model.NFE_NOMECERTIFICADO;
                    cmd.Parameters.Add("@DANFE_IMPRIMIRDUPLICATAS", SqlDbType.NVarChar).Value = model.DANFE_IMPRIMIRDUPLICATAS;
                    cmd.Parameters.Add("@NFE_TIMEOUT", SqlDbType.NVarChar).Value = model.NFE_TIMEOUT;
                    cmd.Parameters.Add("@nome_empresa", SqlDbType.NVarChar).Value = model.nome_empresa;
                    cmd.Parameters.Add("@razao_social", SqlDbType.NVarChar).Value = model.razao_social;
                    cmd.Parameters.Add("@logradouro", SqlDbType.NVarChar).Value = model.logradouro;
                    cmd.Parameters.Add("@numero", SqlDbType.NVarChar).Value = model.numero;
                    cmd.Parameters.Add("@complemento", SqlDbType.NVarChar).Value = model.complemento;
                    cmd.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = model.referencia;
                    cmd.Parameters.Add("@bairro", SqlDbType.NVarChar).Value = model.bairro;
                    cmd.Parameters.Add("@cep", SqlDbType.NVarChar).Value = model.cep;
                    cmd.Parameters.Add("@codibge", SqlDbType.NVarChar).Value = model.codibge;
                    cmd.Parameters.Add("@email", SqlDbType.NVarChar).Value = model.email;
                    cmd.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    cmd.Parameters.Add("@ie", SqlDbType.NVarChar).Value = model.ie;
                    cmd.Parameters.Add("@im", SqlDbType.NVarChar).Value = model.im;
                    cmd.Parameters.Add("@cnpj", SqlDbType.NVarChar).Value = model.cnpj;
                    cmd.Parameters.Add("@cnae", SqlDbType.NVarChar).Value = model.cnae;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // As in the insert, @logo is bound only in the variant whose SQL uses it, with
                    // null mapped to DBNull.Value so the stored image is cleared.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (model.logo != null)
                            cmd.Parameters.Add("@logo", SqlDbType.Image).Value = model.logo;
                        else
                            cmd.Parameters.Add("@logo", SqlDbType.Image).Value = DBNull.Value;
                    }

                    // The returned row count is discarded. No transaction is attached, so the
                    // statement commits on its own, and SqlClient rejects it if the connection has
                    // a pending local transaction.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the row with the model's empresa_id and reports whether anything was removed.
        /// Only empresa_id is read from the model. For example, an id that matches no row gives a
        /// count of 0 and returns false, while a database error is rethrown rather than turned into
        /// false.
        /// </summary>
        public bool ExcluirRegistro(Empresa model)
        {
            bool deletou = false;
            try
            {

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM empresa " +
                                      " WHERE empresa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.empresa_id;
                    // ExecuteNonQuery returns the number of rows deleted. Since the WHERE clause
                    // filters on empresa_id, any count above zero means the row existed.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        deletou = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deletou;
        }

        /// <summary>
        /// Empties the whole empresa table with no WHERE clause and reports the outcome as a bool
        /// instead of throwing. Any exception, including one from a closed connection, yields
        /// false, and the caller cannot tell which error occurred.
        /// </summary>
        public bool limpa_localDb()
        {
            var cSQL = "DELETE FROM empresa";
            try
            {

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSQL;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // The exception is swallowed, so false is the only sign of failure. The using
                // block has already disposed the command by this point.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads one company by id through the shared SELECT and returns null when no row matches.
        /// Only Keys[0] is used, as the value of the Int parameter. Calling with no arguments
        /// throws IndexOutOfRangeException, which is rethrown. Because of the INNER JOIN, a company
        /// whose codibge has no city is also reported as not found.
        /// </summary>
        public Empresa LocalizarRegistro(params object[] Keys)
        {
            Empresa empresa = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao +
                                      " WHERE e.empresa_id=@Id";

                    // Keys[0] is passed as an object, and SqlClient converts it to Int when the
                    // command executes, so a value that cannot be converted fails at ExecuteReader
                    // rather than here.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var registro = cmd.ExecuteReader())
                    {
                        // HasRows is checked before Read, so a missing id leaves empresa null.
                        // Only the first row is mapped, and any further rows are ignored.
                        if (registro.HasRows)
                        {

                            empresa = new Empresa();
                            registro.Read();

                            // Columns 0 to 15, 20 and 21 are read with no null check, so a NULL in
                            // any of them throws SqlNullValueException. Every other column has an
                            // IsDBNull fallback.
                            empresa.empresa_id = registro.GetInt32(0);
                            empresa.nome_empresa = registro.GetString(1);
                            empresa.razao_social = registro.GetString(2);
                            empresa.cnpj = registro.GetString(3);
                            empresa.logradouro = registro.GetString(4);
                            empresa.numero = registro.GetString(5);
                            empresa.complemento = registro.GetString(6);
                            empresa.referencia = registro.GetString(7);
                            empresa.bairro = registro.GetString(8);
                            empresa.cep = registro.GetString(9);
                            empresa.codibge = registro.GetString(10);
                            empresa.email = registro.GetString(11);
                            empresa.telefone = registro.GetString(12);
                            empresa.ie = registro.GetString(13);
                            empresa.im = registro.GetString(14);
                            empresa.cnae = registro.GetString(15);
                            // Dates are nullable on the model, so a NULL column stays null. A NULL
                            // user id falls back to 0.
                            empresa.data_cadastro = registro.IsDBNull(16) ? (DateTime?)null : registro.GetDateTime(16);
                            empresa.usuario_cadastro_id = registro.IsDBNull(17) ? 0 : registro.GetInt32(17);
                            empresa.data_ultima_alteracao = registro.IsDBNull(18) ? (DateTime?)null : registro.GetDateTime(18);
                            empresa.usuario_alteracao_id = registro.IsDBNull(19) ? 0 : registro.GetInt32(19);
                            empresa.estado = registro.GetString(20);
                            empresa.cidade = registro.GetString(21);
                            empresa.NFE_VERSAOMANUAL = registro.IsDBNull(22) ? "" : registro.GetString(22);
                            empresa.NFE_AMBIENTE = registro.IsDBNull(23) ? "" : registro.GetString(23);
                            empresa.NFE_NOMECERTIFICADO = registro.IsDBNull(24) ? "" : registro.GetString(24);
                            empresa.DANFE_IMPRIMIRDUPLICATAS = registro.IsDBNull(25) ? "" : registro.GetString(25);

                            empresa.NFE_TIMEOUT = registro.IsDBNull(26) ? "" : registro.GetString(26);
                            empresa.website = registro.IsDBNull(27) ? "" : registro.GetString(27);
                            empresa.IdToken = registro.IsDBNull(28) ? "" : registro.GetString(28);
                            empresa.Token = registro.IsDBNull(29) ? "" : registro.GetString(29);
                            // logo is read through the indexer and cast to byte[]. A NULL column
                            // becomes null, which the insert and update paths turn back into
                            // DBNull.Value.
                            empresa.logo = registro.IsDBNull(30) ? null : (byte[])registro[30];
                            empresa.ie_substituto = registro.IsDBNull(31) ? "" : registro.GetString(31);
                            empresa.suframa = registro.IsDBNull(32) ? "" : registro.GetString(32);
                            empresa.ind_perfil = registro.IsDBNull(33) ? 0 : registro.GetInt32(33);
                            empresa.ind_ativ = registro.IsDBNull(34) ? 0 : registro.GetInt32(34);
                            empresa.bloquear_venda_nfce = registro.IsDBNull(35) ? "N" : registro.GetString(35);
                            empresa.NumeroInicial = registro.IsDBNull(36) ? 0 : registro.GetInt32(36);
                            empresa.Serie = registro.IsDBNull(37) ? "" : registro.GetString(37);
                            empresa.ind_ativ_pis_cofins = registro.IsDBNull(38) ? -1 : registro.GetInt32(38);
                            empresa.ind_nat_pj_pis_cofins = registro.IsDBNull(39) ? "" : registro.GetString(39);
                            empresa.cnpj_matriz = registro.IsDBNull(40) ? "" : registro.GetString(40);
                            empresa.numero_inicial_cte = registro.IsDBNull(41) ? 0 : registro.GetInt32(41);
                            empresa.serie_cte = registro.IsDBNull(42) ? "" : registro.GetString(42);
                            empresa.numero_inicial_mdfe = registro.IsDBNull(43) ? 0 : registro.GetInt32(43);
                            empresa.serie_mdfe = registro.IsDBNull(44) ? "" : registro.GetString(44);
                            empresa.tpAmb_mdfe = registro.IsDBNull(45) ? 2 : registro.GetInt32(45);
                            empresa.inativa = registro.IsDBNull(46) ? "" : registro.GetString(46);
                            empresa.cnpj_autorizado1 = registro.IsDBNull(47) ? "" : registro.GetString(47);
                            empresa.cnpj_autorizado2 = registro.IsDBNull(48) ? "" : registro.GetString(48);
                            empresa.cnpj_autorizado3 = registro.IsDBNull(49) ? "" : registro.GetString(49);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return empresa;
        }

        /// <summary>
        /// Reports whether an empresa row with the given id exists. The result is either null or an
        /// Empresa with only empresa_id set. Unlike LocalizarRegistro it does not join cidade, so a
        /// row whose codibge has no city is still found.
        /// </summary>
        public Empresa LocalizarRegistro_localDB(int IdEmpresa)
        {
            Empresa empresa = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The id is an int converted to text and placed in the statement, so the text
                    // contains only digits and an optional minus sign, and no parameter is bound.
                    cmd.CommandText = "SELECT empresa_id from Empresa WHERE empresa_id=" + IdEmpresa.ToString();

                    using (var registro = cmd.ExecuteReader())
                    {
                        if (registro.HasRows)
                        {

                            empresa = new Empresa();
                            registro.Read();
                            empresa.empresa_id = registro.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return empresa;
        }

        /// <summary>
        /// Returns the number of empresa rows. There is no try/catch, so database errors reach the
        /// caller as they are.
        /// </summary>
        public int TotalEmpresas()
        {
            int total = 0;
            var sqlCmd = "SELECT COUNT(*) FROM empresa " +
                         " (NOLOCK) "
                         + " ";

            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlCmd;
                using (var registro = cmd.ExecuteReader())
                {
                    // COUNT(*) always returns exactly one row, so the loop runs once, and an empty
                    // table gives 0.
                    while (registro.Read())
                    {
                        total = registro.GetInt32(0);
                    }

                }
            }
            return total;
        }


        /// <summary>
        /// Returns the smallest empresa_id in the table. There is no try/catch, so errors propagate
        /// directly.
        /// </summary>
        public int PrimeiraEmprsa()
        {
            int total = 0;
            var sqlCmd = "SELECT Min(empresa_id) FROM empresa " +
                         " (NOLOCK) "
                         + " ";

            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlCmd;
                using (var registro = cmd.ExecuteReader())
                {
                    while (registro.Read())
                    {
                        // MIN over an empty table returns a single NULL row. GetInt32 then throws
                        // SqlNullValueException instead of leaving the initial 0 in place.
                        total = registro.GetInt32(0);
                    }

                }
            }
            return total;
        }

        /// <summary>
        /// Yields every company matched by the shared SELECT plus an optional clause built by the
        /// caller, mapping each row the way LocalizarRegistro does. As an iterator it runs nothing
        /// until enumeration starts. The command and reader stay open until enumeration finishes or
        /// the enumerator is disposed, and enumerating the result twice runs the query twice.
        /// </summary>
        public IEnumerable<Empresa> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty string gives the unfiltered query. A null cWHERE also reaches the else
                // branch, but concatenating null adds nothing, so it produces the same unfiltered
                // text.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    // cWHERE is appended verbatim after the join, so it must be complete SQL text,
                    // such as a WHERE or ORDER BY clause using the E and C aliases.
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new Empresa yielded at once, so callers receive rows
                        // as the reader advances. A NULL in columns 0 to 15, 20 or 21 throws in
                        // the middle of enumeration, after earlier rows have already been yielded.
                        yield return new Empresa
                        {
                            empresa_id = reader.GetInt32(0),
                            nome_empresa = reader.GetString(1),
                            razao_social = reader.GetString(2),
                            cnpj = reader.GetString(3),
                            logradouro = reader.GetString(4),
                            numero = reader.GetString(5),
                            complemento = reader.GetString(6),
                            referencia = reader.GetString(7),
                            bairro = reader.GetString(8),
                            cep = reader.GetString(9),
                            codibge = reader.GetString(10),
                            email = reader.GetString(11),
                            telefone = reader.GetString(12),
                            ie = reader.GetString(13),
                            im = reader.GetString(14),
                            cnae = reader.GetString(15),
                            data_cadastro = reader.IsDBNull(16) ? (DateTime?)null : reader.GetDateTime(16),
                            usuario_cadastro_id = reader.IsDBNull(17) ? 0 : reader.GetInt32(17),
                            data_ultima_alteracao = reader.IsDBNull(18) ? (DateTime?)null : reader.GetDateTime(18),
                            usuario_alteracao_id = reader.IsDBNull(19) ? 0 : reader.GetInt32(19),
                            estado = reader.GetString(20),
                            cidade = reader.GetString(21),
                            NFE_VERSAOMANUAL = reader.IsDBNull(22) ? "" : reader.GetString(22),
                            NFE_AMBIENTE = reader.IsDBNull(23) ? "" : reader.GetString(23),
                            NFE_NOMECERTIFICADO = reader.IsDBNull(24) ? "" : reader.GetString(24),
                            DANFE_IMPRIMIRDUPLICATAS = reader.IsDBNull(25) ? "" : reader.GetString(25),
                            NFE_TIMEOUT = reader.IsDBNull(26) ? "" : reader.GetString(26),
                            website = reader.IsDBNull(27) ? "" : reader.GetString(27),
                            IdToken = reader.IsDBNull(28) ? "" : reader.GetString(28),
                            Token = reader.IsDBNull(29) ? "" : reader.GetString(29),
                            logo = reader.IsDBNull(30) ? null : (byte[])reader[30],
                            ie_substituto = reader.IsDBNull(31) ? "" : reader.GetString(31),
                            suframa = reader.IsDBNull(32) ? "" : reader.GetString(32),
                            ind_perfil = reader.IsDBNull(33) ? -1 : reader.GetInt32(33),
                            ind_ativ = reader.IsDBNull(34) ? 0 : reader.GetInt32(34),
                            bloquear_venda_nfce = reader.IsDBNull(35) ? "N" : reader.GetString(35),
                            NumeroInicial = reader.IsDBNull(36) ? 0 : reader.GetInt32(36),
                            Serie = reader.IsDBNull(37) ? "" : reader.GetString(37),
                            ind_ativ_pis_cofins = reader.IsDBNull(38) ? -1 : reader.GetInt32(38),
                            ind_nat_pj_pis_cofins = reader.IsDBNull(39) ? "" : reader.GetString(39),
                            cnpj_matriz = reader.IsDBNull(40) ? "" : reader.GetString(40),
                            numero_inicial_cte = reader.IsDBNull(41) ? 0 : reader.GetInt32(41),
                            serie_cte = reader.IsDBNull(42) ? "" : reader.GetString(42),
                            numero_inicial_mdfe = reader.IsDBNull(43) ? 0 : reader.GetInt32(43),
                            serie_mdfe = reader.IsDBNull(44) ? "" : reader.GetString(44),
                            tpAmb_mdfe = reader.IsDBNull(45) ? 2 : reader.GetInt32(45),
                            inativa = reader.IsDBNull(46) ? "" : reader.GetString(46),
                            cnpj_autorizado1 = reader.IsDBNull(47) ? "" : reader.GetString(47),
                            cnpj_autorizado2 = reader.IsDBNull(48) ? "" : reader.GetString(48),
                            cnpj_autorizado3 = reader.IsDBNull(49) ? "" : reader.GetString(49),
                        };
                    }
                }
            }
        }



        public IEnumerable<Empresa> ListaEstoqueLojas(string cSQL)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 must be an int and column 1 a decimal, because GetInt32 and
                        // GetDecimal do not convert between SQL types. A NULL in either column
                        // becomes 0.
                        yield return new Empresa
                        {
                            empresa_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            EstoqueLoja = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),

                        };
                    }
                }
            }
        }




        /// <summary>
        /// Returns the cnpj of one empresa row, or an empty string when the table is empty. It
        /// reads the cnpj column, not cnpj_matriz.
        /// </summary>
        public string RetornaCnpjMatriz()
        {
            string cnpj = "";

            // TOP 1 has no ORDER BY, so when several rows exist SQL Server does not define which
            // one is returned.
            string cSQL = "SELECT  top 1 cnpj FROM empresa (NOLOCK) ";

            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL;

                using (var registro = cmd.ExecuteReader())
                {
                    while (registro.Read())
                    {
                        // GetString on a NULL cnpj throws SqlNullValueException. The loop runs at
                        // most once because of TOP 1.
                        cnpj = registro.GetString(0);
                    }
                }
            }
            return cnpj;
        }

    }
}
