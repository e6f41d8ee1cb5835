/*
 * Reads and writes rows of the orcamento table on SQL Server and maps them to and from Orcamento
 * objects, with every method working on the one SqlConnection given to the constructor. Each
 * method builds a single command on that connection, binds typed parameters, runs it and maps the
 * result, and none of them opens or closes the connection, so the caller must open it first.
 * Methods that take a SqlTransaction attach it only when it is not null, so several calls can
 * share one transaction. The two lookups by id read sSqlPadrao by column position, while the
 * insert writes the new identity back into the model. The totals method recalculates header values
 * from orcamento_item, and the two methods that take raw SQL stream their rows lazily.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public partial class OrcamentoDAO 
    {

        #region
        
        /// <summary>
        /// Set only by the constructor and shared by every method. Commands created from it run
        /// against whatever state the caller left it in, open or closed.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Static, so one value is shared by every instance in the process, unlike the
        /// instance-level orcamento_id on the Orcamento model.
        /// </summary>
        public static int orcamento_id { get; set; }
        string sSqlPadrao = " SELECT O.orcamento_id, " +
        "        O.empresa_id, " +
        "        E.nome_empresa, " +
        "        O.pessoa_id , " +
        "        O.NOME_PESSOA, " +
        "        O.vendedor_id , " +
        "        V.NOME_PESSOA, " +
        "        O.entrega_cep , "+
         "        O.entrega_logradouro , "+
         "        O.entrega_numero , "+
        "        O.entrega_complemento , "+
        "        O.entrega_referencia , "+
        "        O.entrega_bairro , "+
        "        O.entrega_codibge , "+
        "        O.data_emissao , "+
        "        O.observacao , "+
        "        O.subtotal , "+
        "        O.acrescimos , "+
        "        O.descontos , "+
        "        O.total_orcamento , "+
        "        O.peso , "+
        "        O.data_cadastro , "+
        "        O.usuario_cadastro_id , "+
        "        O.data_ultima_alteracao , "+
        "        O.usuario_alteracao_id,  "+
        "\t     c.estado,"+
        "        c.nome_cidade , "+
        "        O.tipo_venda_id , "+
        "        O.romaneio_id , "+
        "        O.rota_id , "+
        "        O.status_orcamento , "+
        "        O.venda , "+
        "       O.entrega,"+
	    "       entrega_telefone " +
        "  FROM orcamento O (NOLOCK) " +
        " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id) " +
        " INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id) " +
        " INNER JOIN empresa E  (NOLOCK) ON (E.empresa_id = O.empresa_id)   " +
        "   LEFT JOIN cidade C (NOLOCK) ON (C.cod_cidade = O.entrega_codibge) ";

    #endregion


    /// <summary>
    /// Stores the connection as given, without opening it, checking it or taking ownership of its
    /// lifetime.
    /// </summary>
    public OrcamentoDAO(System.Data.SqlClient.SqlConnection connection)
    {
        this._connection= connection;
    }
    /// <summary>
    /// Overwrites only the observacao column of the row whose id matches. No transaction is
    /// attached, so the statement runs outside any transaction the caller has open.
    /// </summary>
    public void AtualizarObservacao(string orcamentoId , string observacao)
    {
        try
        {
            using (var command= _connection.CreateCommand())
            {
                  command.CommandType = CommandType.Text;
                   command.CommandText = " UPDATE orcamento SET observacao = @observacao WHERE orcamento_id = @orcamento_id " ;
                   // A null argument becomes an empty string, so both parameters always carry a
                   // value. The id is also bound as text, and SQL Server converts it when
                   // comparing it with orcamento_id.
                   command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = observacao ?? "";
                   command.Parameters.Add("@orcamento_id", SqlDbType.NVarChar).Value = orcamentoId ?? "";
                   command.ExecuteNonQuery();
            }
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Inserts one orcamento from the model and sets the generated key on that same model instance,
    /// which is then returned. data_cadastro, data_ultima_alteracao, usuario_alteracao_id and
    /// nf_saida_id are not in the column list, so their values on the new row are left to the
    /// database.
    /// </summary>
    public Orcamento InserirRegistro(Orcamento model, System.Data.SqlClient.SqlTransaction tran)
    {
     
        
        try
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The INSERT and the SET run in one batch, so SCOPE_IDENTITY() returns the
                // identity produced by this insert and not one made by another session or by a
                // trigger in another scope.
                command.CommandText = " INSERT INTO orcamento "
                                        + "(empresa_id , "
                                        + " pessoa_id , "
                                        + " nome_pessoa, "
                                        + " vendedor_id , "
                                        + " entrega_cep , "
                                        + " entrega_logradouro , "
                                        + " entrega_numero , "
                                        + " entrega_complemento , "
                                        + " entrega_bairro , "
                                        + " entrega_codibge , "
                                        + " entrega_referencia , "
                                        + " data_emissao , "
                                        + " observacao , "
                                        + " subtotal , "
                                        + " acrescimos , "
                                        + " descontos , "
                                        + " total_orcamento , "
                                        + " peso , "
                                        + " tipo_venda_id , "
                                        + " romaneio_id , "
                                        + " rota_id , "
                                        + " status_orcamento , "
                                        + " venda , "
                                        + " entrega_telefone, "
                                        + " usuario_cadastro_id) "
                                           + " VALUES (@empresa_id , "
                                        + " @pessoa_id , "
                                        + " @nome_pessoa , "
                                        + " @vendedor_id , "
                                        + " @entrega_cep , "
                                        + " @entrega_logradouro , "
                                        + " @entrega_numero , "
                                        + " @entrega_complemento , "
                                        + " @entrega_bairro , "
                                        + " @entrega_codibge , "
                                        + " @entrega_referencia , "
                                        + " @data_emissao , "
                                        + " @observacao , "
                                        + " @subtotal , "
                                        + " @acrescimos , "
                                        + " @descontos , "
                                        + " @total_orcamento , "
                                        + " @peso , "
                                        + " @tipo_venda_id , "
                                        + " @romaneio_id , "
                                        + " @rota_id , "
                                        + " @status_orcamento , "
                                        + " @venda , "
                                          + " @entrega_telefone, "
                                        + " @usuario_cadastro_id) "
                                        + " SET @id = SCOPE_IDENTITY()";

                     // Parameters are bound by name, so the order of these Add calls does not have
                     // to follow the column order in the INSERT.
                     command.Parameters.Add("@entrega_telefone", SqlDbType.NVarChar).Value = model.entrega_telefone;
                     command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                     command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                     command.Parameters.Add("@nome_pessoa", SqlDbType.NVarChar).Value = model.Pessoa;
                     command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                     command.Parameters.Add("@entrega_cep", SqlDbType.NVarChar).Value = model.entrega_cep;
                     command.Parameters.Add("@entrega_logradouro", SqlDbType.NVarChar).Value = model.entrega_logradouro;
                     command.Parameters.Add("@entrega_numero", SqlDbType.NVarChar).Value = model.entrega_numero;
                     command.Parameters.Add("@entrega_complemento", SqlDbType.NVarChar).Value = model.entrega_complemento;
                     command.Parameters.Add("@entrega_bairro", SqlDbType.NVarChar).Value = model.entrega_bairro;
                     command.Parameters.Add("@entrega_codibge", SqlDbType.NVarChar).Value = model.entrega_codibge;
                     command.Parameters.Add("@entrega_referencia", SqlDbType.NVarChar).Value = model.entrega_referencia;
                    // A missing emission date is sent as DBNull.Value, so the row stores NULL for
                    // data_emissao.
                    if (model.data_emissao.HasValue)
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                     command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                     command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                     command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                     command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                     command.Parameters.Add("@total_orcamento", SqlDbType.Decimal).Value = model.total_orcamento;
                     command.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                     command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                     command.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = model.romaneio_id;
                     command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                     command.Parameters.Add("@status_orcamento", SqlDbType.NVarChar).Value = model.status_orcamento;
                     command.Parameters.Add("@venda", SqlDbType.NVarChar).Value = model.venda;
                     command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                     // AddWithValue with 0 gives the parameter an integer type. Marking it Output
                     // lets it receive @id after the batch runs.
                     command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // When the caller has a transaction open on this connection, it must be passed
                    // here, because SqlClient will not run a command on a connection with a
                    // pending local transaction unless the command is enlisted in it.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                    // The output value is read only after ExecuteNonQuery, because that is when
                    // SqlClient fills output parameters. For example, if the table's identity
                    // produces 1050, the returned model has orcamento_id 1050.
                    model.orcamento_id = System.Convert.ToInt32(command.Parameters["@id"].Value);

            }
        }
        catch(Exception ex)
        {
            throw ex;
        }      
        // Any database error has already been rethrown by the catch, so reaching this line means
        // the insert and the key read-back both succeeded.
        return model; 

    }

    /// <summary>
    /// Sets only nf_saida_id and leaves status_orcamento as it is. AtualizarOrcamento writes the
    /// same column and also sets the status.
    /// </summary>
    public void AtualizarNfSaida(int orcamento_id , int IdNfSaida , System.Data.SqlClient.SqlTransaction tran)
    {
        try
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = " UPDATE orcamento "
                                        + " SET nf_saida_id = @nf_saida_id "
                                        + "   WHERE orcamento_id = @orcamento_id";

                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                     command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = orcamento_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
            }
        }
        catch(Exception ex)
        {
            throw ex;
        }        

    }

    /// <summary>
    /// Overwrites every editable column of the row named by model.orcamento_id with the model's
    /// values, so fields the caller did not fill are written over as well. data_cadastro,
    /// usuario_cadastro_id and nf_saida_id are not in the SET list and keep their stored values.
    /// </summary>
    public void AtualizarRegistro(Orcamento model, System.Data.SqlClient.SqlTransaction tran )
    {
        try
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The WHERE clause matches the primary key, so at most one row changes. An id that
                // matches no row leaves the table unchanged and raises no error.
                command.CommandText = " UPDATE orcamento "
                                        + " SET empresa_id = @empresa_id , "
                                        + "   pessoa_id =@pessoa_id , "
                                        + "  nome_pessoa =@nome_pessoa, "
                                        + "  vendedor_id = @vendedor_id,"
                                        + "  entrega_cep = @entrega_cep,"
                                        + "  entrega_logradouro = @entrega_logradouro,"
                                        + "  entrega_numero = @entrega_numero,"
                                        + "  entrega_complemento = @entrega_complemento,"
                                        + "  entrega_bairro = @entrega_bairro , "
                                        + "  entrega_codibge = @entrega_codibge , "
                                        + "  entrega_referencia = @entrega_referencia , "
                                        + "  entrega_telefone = @entrega_telefone , "
                                        + "  data_emissao = @data_emissao , "
                                        + "  observacao = @observacao , "
                                        + "  subtotal = @subtotal, "
                                        + "  acrescimos  = @acrescimos , "
                                        + "  descontos = @descontos , "
                                        + "  total_orcamento = @total_orcamento, "
                                        + "  peso = @peso , "
                                        + "  data_ultima_alteracao  = @data_ultima_alteracao , "
                                        + "  usuario_alteracao_id  = @usuario_alteracao_id , "
                                        + "  tipo_venda_id = @tipo_venda_id , "
                                        + "   romaneio_id = @romaneio_id , "
                                        + "   rota_id = @rota_id , "
                                        + "  status_orcamento = @status_orcamento , "
                                        + "  venda = @venda "
                                      + "   WHERE orcamento_id = @orcamento_id";

                     command.Parameters.Add("@nome_pessoa", SqlDbType.NVarChar).Value = model.Pessoa;
                     command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                     command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                     command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                     command.Parameters.Add("@entrega_cep", SqlDbType.NVarChar).Value = model.entrega_cep;
                     command.Parameters.Add("@entrega_logradouro", SqlDbType.NVarChar).Value = model.entrega_logradouro;
                     command.Parameters.Add("@entrega_numero", SqlDbType.NVarChar).Value = model.entrega_numero;
                     command.Parameters.Add("@entrega_complemento", SqlDbType.NVarChar).Value = model.entrega_complemento;
                     command.Parameters.Add("@entrega_bairro", SqlDbType.NVarChar).Value = model.entrega_bairro;
                     command.Parameters.Add("@entrega_codibge", SqlDbType.NVarChar).Value = model.entrega_codibge;
                     command.Parameters.Add("@entrega_referencia", SqlDbType.NVarChar).Value = model.entrega_referencia;
                     command.Parameters.Add("@entrega_telefone", SqlDbType.NVarChar).Value = model.entrega_telefone;
                    if (model.data_emissao.HasValue)
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                     command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                     command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                     command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                     command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                     command.Parameters.Add("@total_orcamento", SqlDbType.Decimal).Value = model.total_orcamento;
                     command.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                     // Unlike data_emissao, this date has no null branch, so the model's value is
                     // passed straight through.
                     command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                     command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                     command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                     command.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = model.romaneio_id;
                     command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                     command.Parameters.Add("@status_orcamento", SqlDbType.NVarChar).Value = model.status_orcamento;
                     command.Parameters.Add("@venda", SqlDbType.NVarChar).Value = model.venda;
                     // This is the key that chooses the row, so it must come from an existing
                     // record, for example one loaded by LocalizarRegistro.
                     command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = model.orcamento_id;


                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();

            }
        }
        catch(Exception ex)
        {
            throw ex;
        }

    }

        /// <summary>
        /// Links the orcamento to an nf_saida id and sets status_orcamento to the literal 'F' in
        /// one statement, so the link and the status change are written together.
        /// </summary>
        public void AtualizarOrcamento(int IdOrcamento , int IdNfSaida , System.Data.SqlClient.SqlTransaction tran)
        {
             try
             {

                 using (var command = _connection.CreateCommand())
                 {
                     command.CommandType = CommandType.Text;
                     command.CommandText = " UPDATE orcamento "
                                             + " SET nf_saida_id = @nf_saida_id , "
                                             + "   status_orcamento = 'F' "
                                             + "   WHERE orcamento_id = @orcamento_id";

                     command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                     command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = IdOrcamento;

                     if (tran != null)
                     {
                         command.Transaction = tran;
                     }
                     command.ExecuteNonQuery();
                 }
             }
             catch(Exception ex)
             {
                 throw ex;
             }
        }

        /// <summary>
        /// Writes the status exactly as given, with no check against a set of allowed values. A
        /// null Status leaves the parameter without a value.
        /// </summary>
        public void AtualizarStatusOrcamento(int IdOrcamento , string Status , System.Data.SqlClient.SqlTransaction tran)
        {
               try
             {

                 using (var command = _connection.CreateCommand())
                 {
                     command.CommandType = CommandType.Text;
                     command.CommandText = " UPDATE orcamento "
                                             + " SET "
                                             + "    status_orcamento = @status_orcamento "
                                             + "   WHERE orcamento_id = @orcamento_id";

                    
                     command.Parameters.Add("@status_orcamento", SqlDbType.NVarChar).Value = Status;
                     command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = IdOrcamento;

                     if (tran != null)
                     {
                         command.Transaction = tran;
                     }
                     command.ExecuteNonQuery();
                 }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a prefilled Orcamento from a pessoa's stored address, contact and sale data, for
        /// use as delivery defaults. It returns null when the query finds no row.
        /// </summary>
        public Orcamento LocalizarPessoa(int CodPessoa , string And)
        {
            Orcamento a = null;
          // Every join is INNER, so a pessoa with no endereco, contato, documento or venda row, or
          // with a codibge that matches no cidade or estado, yields no row and the method returns
          // null. A pessoa with several addresses or contacts produces several rows, and only the
          // first is read.
          string sqlConsulta = "   SELECT P.nome_pessoa "+
                 ", pe.cep "+
                 ", C.estado "+
                 ", c.nome_cidade "+
                 ",  pe.logradouro "+
                 ", pe.bairro "+
                 ", pe.numero "+
                 ", pe.referencia "+
                 ", pe.complemento "+
                 ", c.cod_cidade "+
                 ", PV.tipo_venda_id"+                 
                 ", pc.telefone_comercial "+
                "   FROM pessoa P (NOLOCK) "+
                   " INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id) "+
                    "INNER JOIN pessoa_contato PC  (NOLOCk) ON (PC.pessoa_id = P.pessoa_id) "+
                   " INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " + 
                    "INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado) "+
                   "INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id) "+
                   "INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = p.pessoa_id) "+
                   " WHERE P.pessoa_id=@Id ";

          try
          {
              using (var command = _connection.CreateCommand())
              {
                  command.CommandType = CommandType.Text;
                  // The And text is appended verbatim after "WHERE P.pessoa_id=@Id", so it must be
                  // either empty or a complete SQL fragment that starts with its own space and
                  // connective.
                  command.CommandText = sqlConsulta + And;
                  command.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa ;

                  using (var reader = command.ExecuteReader())
                  {
                      // HasRows is checked before Read so that the object is created only when
                      // there is data to fill it.
                      if (reader.HasRows)
                      {
                          a = new Orcamento();
                          reader.Read();

                          // Columns 0 through 6 and column 9 are read without an IsDBNull check,
                          // so a NULL in any of them makes GetString throw and the exception
                          // reaches the caller.
                          a.Pessoa = reader.GetString(0);
                          a.entrega_cep = reader.GetString(1);
                          a.Estado = reader.GetString(2);
                          a.Cidade = reader.GetString(3);
                          a.entrega_logradouro = reader.GetString(4);
                          a.entrega_bairro = reader.GetString(5);
                          a.entrega_numero = reader.GetString(6);
                          // Nullable columns map to an empty string here, so callers get ""
                          // instead of null for referencia, complemento and telefone.
                          a.entrega_referencia = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                          a.entrega_complemento = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                          a.entrega_codibge = reader.GetString(9);
                          // A NULL tipo_venda_id maps to 0, which callers cannot tell apart from a
                          // real id of 0.
                          a.tipo_venda_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                          a.entrega_telefone = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                      }
                  }
              }

          }
          catch(Exception ex)
          {
              throw ex;
          }
          return a;
        }

        /// <summary>
        /// Deletes by model.orcamento_id alone. Only the id is read from the model, and no
        /// transaction parameter is taken.
        /// </summary>
        public bool ExcluirRegistro(Orcamento model)
        {
            bool iRetorno = false;

            try
            {

                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM orcamento  WHERE orcamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.orcamento_id;

                    // The result is true when at least one row was deleted. An id that matches
                    // nothing returns false without raising an error.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        iRetorno = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return iRetorno;

        }

        /// <summary>
        /// Only Keys[0] is used, as the orcamento id. Extra keys are ignored, and an empty array
        /// throws IndexOutOfRangeException before the query runs.
        /// </summary>
        public Orcamento LocalizarRegistro(params object[] Keys)
        {
            Orcamento retorno = null;

            try
            {

                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The base query plus a primary-key filter returns at most one row, so reading
                    // a single row is enough.
                    command.CommandText = sSqlPadrao + " WHERE O.orcamento_id=@Id";
                    // Keys[0] is an object and goes into an Int parameter, so it must be
                    // convertible to an int, for example a boxed int or the string "42".
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var reader = command.ExecuteReader())
                    {
                        // When no row matches, retorno stays null and the caller receives null,
                        // not an empty object.
                        if (reader.HasRows)
                        {
                            retorno = new Orcamento();

                            reader.Read();


                             // Ids that cannot be NULL in the base query (orcamento, empresa,
                             // pessoa, vendedor and usuario_cadastro_id) are read without a null
                             // check. Every other column falls back to "", 0, 0.00m or null.
                             retorno.orcamento_id = reader.GetInt32(0);

                             retorno.empresa_id = reader.GetInt32(1);

                             retorno.Empresa = !reader.IsDBNull(2) ? reader.GetString(2) : "";

                             retorno.pessoa_id = reader.GetInt32(3);

                             retorno.Pessoa = !reader.IsDBNull(4) ? reader.GetString(4) : "";

                             retorno.vendedor_id = reader.GetInt32(5);

                             // Ordinal 6 is V.NOME_PESSOA, the seller's name. The customer name at
                             // ordinal 4 comes from the orcamento row itself, not from pessoa.
                             retorno.NomeVendedor = !reader.IsDBNull(6) ? reader.GetString(6) : "";

                             retorno.entrega_cep = !reader.IsDBNull(7) ? reader.GetString(7) : "";

                             retorno.entrega_logradouro = !reader.IsDBNull(8) ? reader.GetString(8) : "";

                             retorno.entrega_numero = !reader.IsDBNull(9) ? reader.GetString(9) : "";           

                             retorno.entrega_complemento = !reader.IsDBNull(10) ? reader.GetString(10) : "";

                             retorno.entrega_referencia = !reader.IsDBNull(11) ? reader.GetString(11) : "";

                             retorno.entrega_bairro = !reader.IsDBNull(12) ? reader.GetString(12) : "";

                             retorno.entrega_codibge = !reader.IsDBNull(13) ? reader.GetString(13) : "";

                             // Nullable date columns stay null on the model instead of turning
                             // into DateTime.MinValue.
                             retorno.data_emissao = !reader.IsDBNull(14) ? reader.GetDateTime(14) : (DateTime?)null;

                             retorno.observacao = !reader.IsDBNull(15) ? reader.GetString(15) : "";

                             retorno.subtotal = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0.00m;

                             retorno.acrescimos = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0.00m;

                             retorno.descontos = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0.00m;

                             retorno.total_orcamento = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0.00m;

                             retorno.peso = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0.00m;

                             retorno.data_cadastro = !reader.IsDBNull(21) ? reader.GetDateTime(21) : (DateTime?)null;

                             retorno.usuario_cadastro_id = reader.GetInt32(22);

                             retorno.data_ultima_alteracao = !reader.IsDBNull(23) ? reader.GetDateTime(23) : (DateTime?)null; 

                             retorno.usuario_alteracao_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0;

                             // Estado and Cidade come from the LEFT JOIN on cidade, so an
                             // unmatched entrega_codibge leaves both as "".
                             retorno.Estado = !reader.IsDBNull(25) ? reader.GetString(25) : "";

                             retorno.Cidade = !reader.IsDBNull(26) ? reader.GetString(26) : "";

                             retorno.tipo_venda_id = !reader.IsDBNull(27) ? reader.GetInt32(27) : 0;

                             retorno.romaneio_id = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0;

                             retorno.rota_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;

                             retorno.status_orcamento = !reader.IsDBNull(30) ? reader.GetString(30) : "";

                             retorno.venda = !reader.IsDBNull(31) ? reader.GetString(31) : "";

                             // entrega_telefone is the last column of the base query, at ordinal
                             // 33. Ordinal 32, O.entrega, is not mapped onto the model here.
                             retorno.entrega_telefone = !reader.IsDBNull(33) ? reader.GetString(33) : "";            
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
        /// Runs the given SQL text as is and copies every result row into a new DataTable. The
        /// column names and types come from the query. DataAdapter.Fill opens the connection if it
        /// is closed and closes it again afterwards, so this method also works when the caller has
        /// not opened the connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta )
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    // The adapter uses this command as its SelectCommand, so Fill runs exactly the
                    // given text.
                    SqlDataAdapter ad = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    // Fill loads the first result set of the batch. A query that returns no rows
                    // gives a DataTable with its columns and zero rows.
                    ad.Fill(dt);
                    return dt;

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// An iterator: nothing runs until the caller starts enumerating. The connection and
        /// transaction must still be usable at that point, not only when the method is called. The
        /// command and reader stay open until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Orcamento> TodosRegistros(int orcamento_id, System.Data.SqlClient.SqlTransaction Tran)
        {
            // Because of yield, this using block and the reader's using block are disposed when
            // the foreach loop finishes or exits early, which releases the reader so the
            // connection can run another command.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + " WHERE O.orcamento_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = orcamento_id;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

                // Filtering on the primary key makes this yield zero or one item, so a caller can
                // treat an empty sequence as "not found".
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Same ordinal mapping as LocalizarRegistro, except that subtotal,
                        // acrescimos, descontos, total_orcamento and peso are read without
                        // IsDBNull. A NULL in any of them, for example totals recalculated on an
                        // orcamento with no items, makes GetDecimal throw during enumeration.
                        Orcamento a = new Orcamento()
                        {
                            orcamento_id = reader.GetInt32(0),

                            empresa_id = reader.GetInt32(1),

                            Empresa = !reader.IsDBNull(2) ? reader.GetString(2) : "",

                            pessoa_id = reader.GetInt32(3),

                            Pessoa = !reader.IsDBNull(4) ? reader.GetString(4) : "",

                            vendedor_id = reader.GetInt32(5),

                            NomeVendedor = !reader.IsDBNull(6) ? reader.GetString(6) : "",

                            entrega_cep = !reader.IsDBNull(7) ? reader.GetString(7) : "",

                            entrega_logradouro = !reader.IsDBNull(8) ? reader.GetString(8) : "",

                            entrega_numero = !reader.IsDBNull(9) ? reader.GetString(9) : "",

                            entrega_complemento = !reader.IsDBNull(10) ? reader.GetString(10) : "",

                            entrega_referencia = !reader.IsDBNull(11) ? reader.GetString(11) : "",

                            entrega_bairro = !reader.IsDBNull(12) ? reader.GetString(12) : "",

                            entrega_codibge = !reader.IsDBNull(13) ? reader.GetString(13) : "",

                            data_emissao = !reader.IsDBNull(14) ? reader.GetDateTime(14) : (DateTime?)null,

                            observacao = !reader.IsDBNull(15) ? reader.GetString(15) : "",

                            subtotal = reader.GetDecimal(16),

                            acrescimos = reader.GetDecimal(17),

                            descontos = reader.GetDecimal(18),

                            total_orcamento = reader.GetDecimal(19),

                            peso = reader.GetDecimal(20),

                            data_cadastro = !reader.IsDBNull(21) ? reader.GetDateTime(21) : (DateTime?)null,

                            usuario_cadastro_id = reader.GetInt32(22),

                            data_ultima_alteracao = !reader.IsDBNull(23) ? reader.GetDateTime(23) : (DateTime?)null,

                            usuario_alteracao_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0,

                            Estado = !reader.IsDBNull(25) ? reader.GetString(25) : "",

                            Cidade = !reader.IsDBNull(26) ? reader.GetString(26) : "",

                            tipo_venda_id = !reader.IsDBNull(27) ? reader.GetInt32(27) : 0,

                            romaneio_id = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0,

                            rota_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0,

                            status_orcamento = !reader.IsDBNull(30) ? reader.GetString(30) : "",

                            venda = !reader.IsDBNull(31) ? reader.GetString(31) : "",

                              entrega_telefone = !reader.IsDBNull(33) ? reader.GetString(33) : ""                         

                        };

                        // Each row is handed to the caller as soon as it is read, so the reader
                        // stays open while the caller's loop body runs.
                        yield return a;
                    }

                }

            }

        }

        /// <summary>
        /// Reads only total_orcamento for the given id. It returns 0.00 both when no row matches
        /// and when the stored total is NULL, so callers cannot tell these cases apart.
        /// </summary>
        public decimal retornaTotalOrcamento(int IdPreVenda)
        {
            string sqlConsulta = "   SELECT total_orcamento FROM orcamento (NOLOCK) WHERE orcamento_id = @pre_venda_id ";
               decimal retorno=0.0m;

           try
            {
                using(var command= _connection.CreateCommand())
                {
                    command.CommandType =CommandType.Text;
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    command.CommandText = sqlConsulta;
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // Reads a single row, which is enough because the filter is on the
                            // primary key.
                            retorno = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0.00m;                          
                              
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
        /// Recomputes the header totals of one orcamento from its orcamento_item rows in a single
        /// UPDATE, using correlated subqueries against the outer orcamento row. Which formula is
        /// used depends on the ConfiguracaoSistema.ativar_conta_corrente_mobile flag at call time.
        /// With no item rows, each SUM gives NULL, so the subtotal and totals become NULL.
        /// </summary>
        public void AtualizarTotaisOrcamento(int orcamento_id, System.Data.SqlClient.SqlTransaction tran)
        {
            try
            {

                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The flag is compared with "S" exactly, so any other value, including
                    // lowercase "s" or null, takes the else branch.
                    if (ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
                    {
                        // In this mode, acrescimos and descontos are forced to 0, and subtotal and
                        // total_orcamento both equal SUM(quantidade * preco_vendido). For example,
                        // items 2 × 10.00 and 1 × 5.00 give 25.00 for both.
                        command.CommandText = " Update orcamento set subtotal = " +
                                                "(SELECT SUM(quantidade * preco_vendido) " +
                                                " FROM orcamento_item " +
                                                "                                WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                                " , " +
                            " acrescimos = " +
                                                "0" +
                                                " , " +
                            "     descontos = " +
                                                "0 " +
                                                ", " +
                            "	    total_orcamento = " +
                                                "(SELECT" +
                                                " SUM(quantidade * preco_vendido)" +
                                                " FROM orcamento_item " +
                                               "   WHERE" +
                                               "   orcamento_item.orcamento_id =" +
                                               "   orcamento.orcamento_id)" +
                                               "   WHERE" +
                                               "   orcamento.orcamento_id = @orcamento_id";

                    }
                    else
                    {
                        // Here, subtotal sums quantidade * preco_vendido, while total_orcamento
                        // sums quantidade * preco_venda, subtracts the summed descontos and adds
                        // the summed acrescimos. For example, items 2 × 10.00 and 1 × 5.00 at
                        // preco_venda, with descontos 1.00 and 0.00 and acrescimos 0.00 and 0.50,
                        // give 25.00 - 1.00 + 0.50 = 24.50.
                        command.CommandText = " Update orcamento set subtotal = " +
                                                "(SELECT SUM(quantidade * preco_vendido) " +
                                                " FROM orcamento_item " +
                                                "                                WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                                " , " +
                            " acrescimos = " +
                                                "(SELECT SUM(acrescimos) " +
                                                " FROM orcamento_item " +
                                                "                                WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                                " , " +
                            "     descontos = " +
                                                "(SELECT SUM(descontos) " +
                                                " FROM orcamento_item " +
                                                "WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                                ", " +
                            "	    total_orcamento = " +
                                                "(SELECT" +
                                                "(SUM(quantidade * preco_venda) - SUM(descontos))" +
                                               "   + SUM(acrescimos) " +
                                               "FROM" +
                                               "   orcamento_item " +
                                               "   WHERE" +
                                               "   orcamento_item.orcamento_id =" +
                                               "orcamento.orcamento_id)" +
                                               "   WHERE" +
                                               "   orcamento.orcamento_id = @orcamento_id";
                    }

                    // The parameter is needed only in the outer WHERE, because each subquery is
                    // tied to the row being updated through orcamento.orcamento_id.
                    command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = orcamento_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL and maps each row by position into a header-style Orcamento.
        /// The query must return these 16 columns in this order: customer, seller, razão social,
        /// emission date, street, bairro, CEP, city, state, CPF/CNPJ, IE, RG, observação,
        /// residential phone, mobile phone and email. Every column is null-checked, so NULLs become
        /// "" or a null date.
        /// </summary>
        public IEnumerable<Orcamento> OrcamentoCabecalho(string Sql)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText =  Sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                         // Only the header fields are filled. Ids, amounts and the other model
                         // properties keep their default values on these objects.
                         Orcamento a = new Orcamento()
                        {
                           
                            Pessoa = !reader.IsDBNull(0) ? reader.GetString(0) : "",

                            NomeVendedor = !reader.IsDBNull(1) ? reader.GetString(1) : "",

                            RazaoSocial = !reader.IsDBNull(2) ? reader.GetString(2) : "",

                            data_emissao = !reader.IsDBNull(3) ? reader.GetDateTime(3) :(DateTime?)null,

                            entrega_logradouro = !reader.IsDBNull(4) ? reader.GetString(4) : "",

                            entrega_bairro = !reader.IsDBNull(5) ? reader.GetString(5) : "",

                            entrega_cep = !reader.IsDBNull(6) ? reader.GetString(6) : "",

                            Cidade = !reader.IsDBNull(7) ? reader.GetString(7) : "",

                            Estado = !reader.IsDBNull(8) ? reader.GetString(8) : "",

                              CpfCnpj = !reader.IsDBNull(9) ? reader.GetString(9) : "",

                              IE = !reader.IsDBNull(10) ? reader.GetString(10) : "",

                              RG = !reader.IsDBNull(11) ? reader.GetString(11) : "",

                              observacao = !reader.IsDBNull(12) ? reader.GetString(12) : "",

                              Residencial = !reader.IsDBNull(13) ? reader.GetString(13) : "",

                              Celular = !reader.IsDBNull(14) ? reader.GetString(14) : "",

                              Email = !reader.IsDBNull(15) ? reader.GetString(15) : ""           





                        };
                         // Rows are yielded one at a time, and the reader holds the connection
                         // until the caller finishes or disposes the enumeration.
                         yield return a;
                    }

                }

            }

        }
    }
}
