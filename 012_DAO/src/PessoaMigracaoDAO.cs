/*
 * Creates a complete person record in one call. It inserts the pessoa row and reads back its
 * identity, then inserts one row each into pessoa_endereco, pessoa_documento, pessoa_contato,
 * pessoa_informacao and pessoa_venda, all keyed by that new pessoa_id. Each step is a separate
 * command on the caller's shared connection, and the order is fixed because every child insert
 * needs the id produced by the first. When a SqlTransaction is supplied it is attached to all six
 * commands, so the caller can commit or roll back the whole set together; without one, each insert
 * commits on its own and a failure midway leaves the earlier rows in place. Nullable dates are
 * turned into DBNull before binding.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    /// <summary>
    /// Insert-only data access: it has no read, update or delete, and its single method writes a
    /// person together with all of its sub-records.
    /// </summary>
    public class PessoaMigracaoDAO
    {
        /// <summary>
        /// Supplied by the caller and never opened, closed or disposed here. It must be open, and
        /// when Tran is passed it must be the connection that transaction was started on.
        /// </summary>
        private SqlConnection _connection;

        public PessoaMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Fills model.pessoa_id and the pessoa_id of each nested object, then returns the same
        /// model. EnderecoPessoa, DocumentoPessoa, ContatoPessoa, InformacaoPessoa and VendaPessoa
        /// must all be non-null, because each block writes pessoa_id into them before binding. Tran
        /// may be null, but it has no default value, so callers must always pass it.
        /// </summary>
        public POJOS.Pessoa InserirRegistro(POJOS.Pessoa model, SqlTransaction Tran)
        {
            try
            {
                // First step: the parent row. Every later command depends on the identity this one
                // produces.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() in the same batch returns the identity of this
                    // INSERT only, not that of rows a trigger might add.
                    command.CommandText = "INSERT INTO pessoa(nome_pessoa, razao_social , tipo_cliente , tipo_funcionario , tipo_fornecedor , tipo_fabricante, " +
                                           " usuario_cadastro_id , empresa_id , tipo_transportador , tipo_emitente ) " +
                                          " VALUES( " +
                                           " @nome_pessoa, @razao_social , @tipo_cliente , @tipo_funcionario , @tipo_fornecedor , @tipo_fabricante, " +
                                           " @usuario_cadastro_id , @empresa_id  , @tipo_transportador , @tipo_emitente" +
                                          ") SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_pessoa", SqlDbType.NVarChar).Value = model.nome_pessoa;
                    command.Parameters.Add("@razao_social", SqlDbType.NVarChar).Value = model.razao_social;
                    command.Parameters.Add("@tipo_cliente", SqlDbType.NVarChar).Value = model.tipo_cliente;
                    command.Parameters.Add("@tipo_funcionario", SqlDbType.NVarChar).Value = model.tipo_funcionario;
                    command.Parameters.Add("@tipo_fornecedor", SqlDbType.NVarChar).Value = model.tipo_fornecedor;
                    command.Parameters.Add("@tipo_fabricante", SqlDbType.NVarChar).Value = model.tipo_fabricante;
                    command.Parameters.Add("@tipo_transportador", SqlDbType.NVarChar).Value = model.tipo_transportador;
                    command.Parameters.Add("@tipo_emitente", SqlDbType.NVarChar).Value = model.tipo_emitente;


                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id ", SqlDbType.Int).Value = model.empresa_id;


                    // Passing 0 to AddWithValue makes this an int output parameter. The server
                    // writes the new key into it, and the code reads it right after execution.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // When a local transaction is pending on the connection, SqlCommand refuses to
                    // execute unless its Transaction property is set. That is why every command in
                    // this method repeats this assignment.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    // This id drives every later insert. For example, if the identity comes back
                    // as 120, each child row below is written with pessoa_id 120.
                    model.pessoa_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }

                // Second step: the address. It must run after the parent insert, because before
                // that model.pessoa_id still holds whatever value it had on entry.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO pessoa_endereco(pessoa_id , logradouro, numero , complemento  , referencia, "+ 
                                           "                          bairro, cep,  codibge ) " +
                                          " VALUES(" +
                                           "@pessoa_id , @logradouro, @numero , @complemento  , @referencia, " +
                                           "@bairro, @cep , @codibge" +
                                          ") SET @id = SCOPE_IDENTITY()";

                    // The new id is copied into the nested address object before binding, so the
                    // returned model carries consistent keys in parent and child.
                    model.EnderecoPessoa.pessoa_id = model.pessoa_id;

                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.EnderecoPessoa.pessoa_id;
                    command.Parameters.Add("@logradouro", SqlDbType.NVarChar).Value = model.EnderecoPessoa.logradouro;
                    command.Parameters.Add("@numero", SqlDbType.NVarChar).Value = model.EnderecoPessoa.numero;
                    command.Parameters.Add("@complemento", SqlDbType.NVarChar).Value = model.EnderecoPessoa.complemento;
                    command.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = model.EnderecoPessoa.referencia;
                    command.Parameters.Add("@bairro", SqlDbType.NVarChar).Value = model.EnderecoPessoa.bairro;
                    command.Parameters.Add("@cep", SqlDbType.NVarChar).Value = model.EnderecoPessoa.cep;
                    command.Parameters.Add("@codibge", SqlDbType.NVarChar).Value = model.EnderecoPessoa.codibge;

                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                }

                // Third step: the document row, again keyed by the freshly generated pessoa_id.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO pessoa_documento(pessoa_id ,  ie, im, cpfCnpj, rg, orgao_emissor_rg, "+
                                         "                             data_emissao_rg, pis, cnh, ctps, titulo_eleitor, titulo_zona, "+
                                         "                             titulo_secao ) " +
                                         "                  VALUES(@pessoa_id ,  @ie, @im, @cpfCnpj, @rg, @orgao_emissor_rg, " +
                                         "                             @data_emissao_rg, @pis, @cnh, @ctps, @titulo_eleitor, @titulo_zona, "+
                                         "                             @titulo_secao ); SET @id = SCOPE_IDENTITY()";


                    // Stamps the parent id into DocumentoPessoa before it is bound, as every child
                    // block does.
                    model.DocumentoPessoa.pessoa_id = model.pessoa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.DocumentoPessoa.pessoa_id;
                    command.Parameters.Add("@ie", SqlDbType.NVarChar).Value = model.DocumentoPessoa.ie;
                    command.Parameters.Add("@im", SqlDbType.NVarChar).Value = model.DocumentoPessoa.im;
                    command.Parameters.Add("@cpfCnpj", SqlDbType.NVarChar).Value = model.DocumentoPessoa.cpfCnpj;
                    command.Parameters.Add("@rg", SqlDbType.NVarChar).Value = model.DocumentoPessoa.rg;
                    command.Parameters.Add("@orgao_emissor_rg", SqlDbType.NVarChar).Value = model.DocumentoPessoa.orgao_emissor_rg;
                    // A null date is bound as DBNull.Value because SqlClient treats a parameter
                    // whose Value is null as not supplied, and the command then fails; DBNull
                    // stores SQL NULL instead.
                    if (model.DocumentoPessoa.data_emissao_rg != null)
                    {
                        command.Parameters.Add("@data_emissao_rg", SqlDbType.DateTime).Value = model.DocumentoPessoa.data_emissao_rg;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao_rg", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@pis", SqlDbType.NVarChar).Value = model.DocumentoPessoa.pis;
                    command.Parameters.Add("@cnh", SqlDbType.NVarChar).Value = model.DocumentoPessoa.cnh;
                    command.Parameters.Add("@ctps", SqlDbType.NVarChar).Value = model.DocumentoPessoa.ctps;
                    command.Parameters.Add("@titulo_eleitor", SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_eleitor;
                    command.Parameters.Add("@titulo_zona", SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_zona;
                    command.Parameters.Add("@titulo_secao", SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_secao;


                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                }

                // Fourth step: the contact row. Every contact field except pessoa_id is bound as
                // NVarChar.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO pessoa_contato(pessoa_id, nome_contato, telefone_celular, "+
                                          "                                            telefone_residencial, telefone_comercial, facebook, whatsapp, "+
                                          "                          email, site, linkedin, skype ) "+
                                          "                                 VALUES(@pessoa_id, @nome_contato, @telefone_celular, " +
                                          "                                             @telefone_residencial, @telefone_comercial, @facebook, @whatsapp, "+
                                          "                          @email, @site, @linkedin, @skype ); " +
                                          "                               SET @id = SCOPE_IDENTITY()";


                    // Same id stamping as the other child objects, done before the parameters read
                    // from ContatoPessoa.
                    model.ContatoPessoa.pessoa_id = model.pessoa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.ContatoPessoa.pessoa_id;
                    command.Parameters.Add("@nome_contato", SqlDbType.NVarChar).Value = model.ContatoPessoa.nome_contato;
                    command.Parameters.Add("@telefone_celular", SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_celular;
                    command.Parameters.Add("@telefone_residencial", SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_residencial;
                    command.Parameters.Add("@telefone_comercial", SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_comercial;
                    command.Parameters.Add("@facebook", SqlDbType.NVarChar).Value = model.ContatoPessoa.facebook;
                    command.Parameters.Add("@whatsapp", SqlDbType.NVarChar).Value = model.ContatoPessoa.whatsapp;
                    command.Parameters.Add("@email", SqlDbType.NVarChar).Value = model.ContatoPessoa.email;
                    command.Parameters.Add("@site", SqlDbType.NVarChar).Value = model.ContatoPessoa.site;
                    command.Parameters.Add("@linkedin", SqlDbType.NVarChar).Value = model.ContatoPessoa.linkedin;
                    command.Parameters.Add("@skype", SqlDbType.NVarChar).Value = model.ContatoPessoa.skype;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }

                // Fifth step: the information row, which holds notes, personal dates, family and
                // job data for the person.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO pessoa_informacao(pessoa_id, observacao,   data_ultimavenda " +
                                          "                                 , data_ultimacompra, data_nascimento, nome_pai, nome_mae, local_trabalho " +
                                          "                                 , renda_mensal, cargo_id, data_admissao, data_demissao, tipo_sanguineo " +
                                          "                               , naturalidade, escolaridade, nome_conjuge, quantidade_filhos , foto_caminho )" +
                                          "                  VALUES(@pessoa_id, @observacao, @foto,   @data_ultimavenda " +
                                          "                                 , @data_ultimacompra, @data_nascimento, @nome_pai, @nome_mae, @local_trabalho " +
                                          "                                 , @renda_mensal, @cargo_id, @data_admissao, @data_demissao, @tipo_sanguineo " +
                                          "                               , @naturalidade, @escolaridade, @nome_conjuge, @quantidade_filhos) SET @id = SCOPE_IDENTITY()";

                    // Stamps the parent id into InformacaoPessoa before binding.
                    model.InformacaoPessoa.pessoa_id = model.pessoa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.InformacaoPessoa.pessoa_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.InformacaoPessoa.observacao;
                    // data_ultimavenda, data_ultimacompra, data_nascimento, data_demissao and
                    // data_admissao each follow the same rule as the RG issue date: no value
                    // becomes SQL NULL, and anything else is passed through as a DateTime.
                    if (model.InformacaoPessoa.data_ultimavenda != null)
                    {
                        command.Parameters.Add("@data_ultimavenda", SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimavenda;
                    }
                    else
                    {
                        command.Parameters.Add("@data_ultimavenda", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_ultimacompra != null)
                    {
                        command.Parameters.Add("@data_ultimacompra", SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimacompra;
                    }
                    else
                    {
                        command.Parameters.Add("@data_ultimacompra", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_nascimento != null)
                    {
                        command.Parameters.Add("@data_nascimento", SqlDbType.DateTime).Value = model.InformacaoPessoa.data_nascimento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_nascimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_demissao != null)
                    {
                        command.Parameters.Add("@data_demissao", SqlDbType.DateTime).Value = model.InformacaoPessoa.data_demissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_demissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_admissao != null)
                    {
                        command.Parameters.Add("@data_admissao", SqlDbType.DateTime).Value = model.InformacaoPessoa.data_admissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_admissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@nome_pai", SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_pai;
                    command.Parameters.Add("@nome_mae", SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_mae;
                    command.Parameters.Add("@local_trabalho", SqlDbType.NVarChar).Value = model.InformacaoPessoa.local_trabalho;
                    // renda_mensal, cargo_id and quantidade_filhos are bound directly, with no
                    // DBNull substitution, unlike the dates above.
                    command.Parameters.Add("@renda_mensal", SqlDbType.Decimal).Value = model.InformacaoPessoa.renda_mensal;
                    command.Parameters.Add("@cargo_id", SqlDbType.Int).Value = model.InformacaoPessoa.cargo_id;
                    command.Parameters.Add("@tipo_sanguineo", SqlDbType.NVarChar).Value = model.InformacaoPessoa.tipo_sanguineo;
                    command.Parameters.Add("@naturalidade", SqlDbType.NVarChar).Value = model.InformacaoPessoa.naturalidade;
                    command.Parameters.Add("@escolaridade", SqlDbType.NVarChar).Value = model.InformacaoPessoa.escolaridade;
                    command.Parameters.Add("@nome_conjuge", SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_conjuge;
                    command.Parameters.Add("@quantidade_filhos", SqlDbType.Int).Value = model.InformacaoPessoa.quantidade_filhos;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }

                // Sixth and last step: the sales settings row for the person.
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO pessoa_venda(pessoa_id,rota_id, vendedor_id, planoconta_id, " +
                                          "                                                        tipo_venda_id, departamento_id, descontomaximo, limitecredito," +
                                          "                               saldo_credor, saldo_devedor , vendedor , bloqueio , motivo_bloqueio , tipo_bloqueio)" +
                                          "                  VALUES(@pessoa_id, @rota_id, @vendedor_id, @planoconta_id, " +
                                          "                                                        @tipo_venda_id, @departamento_id, @descontomaximo, @limitecredito," +
                                          "                               @saldo_credor, @saldo_devedor , @vendedor , @bloqueio , @motivo_bloqueio , @tipo_bloqueio) SET @id = SCOPE_IDENTITY()";

                    // Stamps the parent id into VendaPessoa before binding.
                    model.VendaPessoa.pessoa_id = model.pessoa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.VendaPessoa.pessoa_id;
                    command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.VendaPessoa.rota_id;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.VendaPessoa.vendedor_id;
                    command.Parameters.Add("@planoconta_id", SqlDbType.Int).Value = model.VendaPessoa.planoconta_id;
                    command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.VendaPessoa.tipo_venda_id;
                    command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.VendaPessoa.departamento_id;
                    // The four monetary values, descontomaximo, limitecredito, saldo_credor and
                    // saldo_devedor, are bound as Decimal. The id fields use Int and the block
                    // fields use NVarChar.
                    command.Parameters.Add("@descontomaximo", SqlDbType.Decimal).Value = model.VendaPessoa.descontomaximo;
                    command.Parameters.Add("@limitecredito", SqlDbType.Decimal).Value = model.VendaPessoa.limitecredito;
                    command.Parameters.Add("@saldo_credor", SqlDbType.Decimal).Value = model.VendaPessoa.saldo_credor;
                    command.Parameters.Add("@saldo_devedor", SqlDbType.Decimal).Value = model.VendaPessoa.saldo_devedor;
                    command.Parameters.Add("@vendedor", SqlDbType.NVarChar).Value = model.VendaPessoa.vendedor;
                    command.Parameters.Add("@bloqueio", SqlDbType.NVarChar).Value = model.VendaPessoa.bloqueio;
                    command.Parameters.Add("@motivo_bloqueio", SqlDbType.NVarChar).Value = model.VendaPessoa.motivo_bloqueio;
                    command.Parameters.Add("@tipo_bloqueio", SqlDbType.NVarChar).Value = model.VendaPessoa.tipo_bloqueio;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    // Once this returns, all six rows exist. When a Tran was passed, they become
                    // permanent only when the caller commits it.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                // Rethrows a failure from any of the six inserts without logging it and without
                // undoing earlier inserts; rolling back is left to whoever owns Tran.
                throw Ex;
            }

            // Returns the input instance, which now carries the generated pessoa_id in itself and
            // in all five nested objects.
            return model;

        }
    }
}
