/*
 * Reads and writes person records spread over a main pessoa table and five side tables
 * (pessoa_endereco, pessoa_documento, pessoa_contato, pessoa_informacao, pessoa_venda), plus
 * pessoa_login for employees, all through the one SqlConnection handed to the constructor. Inserts
 * and updates write the main row first and then each side table keyed by the same pessoa_id, and
 * every command joins the optional SqlTransaction the caller passes. The full-record readers build
 * a Pessoa and its child objects from one wide joined row by fixed column ordinal, so the shared
 * SELECT strings and the mapping code must change together. The public _NomeForm field switches
 * several methods to an employee variant, and the static DB.ConexaoSql settings choose between
 * identity and explicit-key inserts and between photo bytes and photo files. Smaller helpers
 * insert blank side rows, check that a side row exists, run caller-written SQL, or bulk-update
 * rows from a comma-separated id list.
 */
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using DB;
using System.Windows.Forms;

namespace DAO
{
    public partial class PessoaDAO
    {

        /// <summary>
        /// Connection shared by every command this class creates. It is stored as given and never
        /// opened or closed here, so the caller must open it before calling any method that
        /// executes a command directly; getDataTable is the exception, because SqlDataAdapter.Fill
        /// opens a closed connection by itself.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT for a full person: the main row inner-joined with address, documents,
        /// contact, information, sales, country and city, so a person missing any one of those
        /// rows, or whose codibge or codigo_pais has no match, is not returned at all. NOLOCK reads
        /// without shared locks and can return uncommitted data. Readers address its 92 columns by
        /// ordinal: 0 is P.pessoa_id, 18 the city name, 67 pe.codibge, 70 C.estado, 89
        /// PE.codigo_pais, 90 PAI.nome_pais and 91 PV.permitir_venda_limite_ultrapassado, so
        /// inserting a column anywhere shifts every later index.
        /// </summary>
        private string sSqlPadraoPessoa = "SELECT P.pessoa_id, P.nome_pessoa, P.razao_social, P.empresa_id, P.tipo_cliente, P.tipo_funcionario," +
             "                              P.tipo_fornecedor, P.tipo_fabricante , P.data_cadastro, " +
             "                                                   P.data_ultima_alteracao,    P.usuario_cadastro_id, " +
             "                                               P.usuario_alteracao_id , PE.logradouro, PE.numero, PE.complemento, " +
             "                                  PE.referencia, PE.bairro, PE.cep, C.nome_cidade AS cidade, PD.ie, PD.im, PD.rg, PD.orgao_emissor_rg," +
             "        PD.data_emissao_rg, PD.pis, PD.cnh, PD.ctps, PD.titulo_eleitor, PD.titulo_zona, " +
             "                                           PD.titulo_secao, PD.cpfcnpj, PC.nome_contato, PC.telefone_celular, " +
             "                                  PC.telefone_residencial, PC.telefone_comercial, PC.facebook, PC.whatsapp, " +
             "                                                 PC.email, PC.site, PC.linkedin, PC.skype,  PI.observacao,  PI.data_ultimavenda, " +
             "           PI.data_ultimacompra, PI.data_nascimento, PI.nome_pai, PI.nome_mae, PI.local_trabalho, " +
             "                                    PI.renda_mensal, PI.cargo_id, PI.data_admissao, PI.data_demissao, PI.tipo_sanguineo, " +
             "                                      PI.naturalidade, PI.escolaridade, PI.nome_conjuge, PI.quantidade_filhos,  PV.rota_id, " +
             "                  PV.vendedor_id, PV.planoconta_id,PV.tipo_venda_id, PV.departamento_id, PV.descontomaximo, PV.limitecredito, " +
             "               PV.saldo_credor, PV.saldo_devedor,pv.Vendedor , pe.codibge  , PI.foto ,  PI.foto_caminho ,  C.estado , p.tipo_transportador  " +
             "  , p.tipo_emitente ,        PV.bloqueio , PV.motivo_bloqueio , PV.tipo_bloqueio , P.ramo_atividade_id , " +
             "        P.inativo , P.tipo_vendedor , p.tipo_tecnico, p.codigo_migracao , p.tipo_entregador , " +
             "        PV.comissao_venda , PV.forma_pagamento_id  , PV.login_palm  ,  PV.senha_palm , " +
             "        PV.condicao_pagamento_id , P.convenio_id,   PV.senha_farmacia_popular, PE.codigo_pais, PAI.nome_pais, PV.permitir_venda_limite_ultrapassado " +
            "   FROM pessoa P   (NOLOCk) " +
                                                                                                                " INNER JOIN pessoa_endereco PE (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)" +
                                                                                              " INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = P.pessoa_id)" +
                                                                                               " INNER JOIN pessoa_contato PC (NOLOCk) ON (PC.pessoa_id = P.pessoa_id)" +
                                                                                                " INNER JOIN pessoa_informacao PI (NOLOCk) ON (PI.pessoa_id = P.pessoa_id)" +
                                                                                              " INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = P.pessoa_id) " +
                                                                                                  " INNER JOIN pais PAI (NOLOCk) ON (PE.codigo_pais = PAI.pais_id) " +
                                                                                                   " INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)  ";

        /// <summary>
        /// Employee variant of the base SELECT. It adds the id column of each side table and the
        /// pessoa_login row, which is inner-joined, so an employee without a login row is not
        /// returned; it ends after P.ramo_atividade_id and p.tipo_entregador and has no country
        /// join. Its column positions therefore differ from sSqlPadraoPessoa from position 12 on:
        /// for example logradouro sits at 13 here instead of 12, and the city name at 20 instead of
        /// 18.
        /// </summary>
        private string sSqlPadraoFuncionario = "SELECT P.pessoa_id, P.nome_pessoa, P.razao_social, P.empresa_id, P.tipo_cliente, P.tipo_funcionario," +
             "                              P.tipo_fornecedor, P.tipo_fabricante , P.data_cadastro, " +
             "                                                   P.data_ultima_alteracao,   P.usuario_cadastro_id, " +
             "                                               P.usuario_alteracao_id , PE.pessoa_endereco_id,PE.logradouro, PE.numero, PE.complemento, " +
             "                                  PE.referencia, PE.bairro, PE.cep, C.nome_cidade AS cidade,PD.pessoa_documento_id,  PD.ie, PD.im, PD.rg, PD.orgao_emissor_rg," +
             "        PD.data_emissao_rg, PD.pis, PD.cnh, PD.ctps, PD.titulo_eleitor, PD.titulo_zona, " +
             "                                           PD.titulo_secao, PD.cpfcnpj,PC.pessoa_contato_id,  PC.nome_contato, PC.telefone_celular, " +
             "                                  PC.telefone_residencial, PC.telefone_comercial, PC.facebook, PC.whatsapp, " +
             "                                                 PC.email, PC.site, PC.linkedin, PC.skype,PI.pessoa_informacao_id,  PI.observacao,  PI.data_ultimavenda, " +
             "           PI.data_ultimacompra, PI.data_nascimento, PI.nome_pai, PI.nome_mae, PI.local_trabalho, " +
             "                                    PI.renda_mensal, PI.cargo_id, PI.data_admissao, PI.data_demissao, PI.tipo_sanguineo, " +
             "                                      PI.naturalidade, PI.escolaridade, PI.nome_conjuge, PI.quantidade_filhos,PV.pessoa_venda_id,  PV.rota_id, " +
             "                  PV.vendedor_id, PV.planoconta_id,PV.tipo_venda_id, PV.departamento_id, PV.descontomaximo, PV.limitecredito, " +
             "               PV.saldo_credor, PV.saldo_devedor,pv.Vendedor , pe.codibge  , PI.foto ,  PI.foto_caminho ,  C.estado , PL.pessoa_login_id, " +
             " PL.login, PL.senha , P.ramo_atividade_id  , p.tipo_entregador  " +
         "  FROM pessoa P  (NOLOCk) " +
                                                                                                                " INNER JOIN pessoa_endereco PE (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)" +
                                                                                              " INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = P.pessoa_id)" +
                                                                                               " INNER JOIN pessoa_contato PC (NOLOCk) ON (PC.pessoa_id = P.pessoa_id)" +
                                                                                                " INNER JOIN pessoa_informacao PI (NOLOCk) ON (PI.pessoa_id = P.pessoa_id)" +
                                                                                              " INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = P.pessoa_id) " +
                                                                                                "INNER JOIN pessoa_login PL (NOLOCk) ON (PL.pessoa_id = P.pessoa_id)  " +
                                                                                                   " INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)  ";
        /// <summary>
        /// Name of the calling form. The exact value "FrmFuncionario" makes inserts and updates
        /// also write pessoa_login and makes the lookups use sSqlPadraoFuncionario; any other
        /// value, including the default empty string, gives the general behaviour. Because it is
        /// instance state, it has to be set before those calls and stays in effect for every later
        /// call on this object.
        /// </summary>
        public string _NomeForm = "";
        /// <summary>
        /// Keeps the given connection for every later command; nothing is validated or opened here,
        /// and one instance can be reused for many calls.
        /// </summary>
        public PessoaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts a complete person: the pessoa row first, then one row each in pessoa_endereco,
        /// pessoa_documento, pessoa_contato, pessoa_informacao and pessoa_venda, and for
        /// FrmFuncionario one pessoa_login row, all carrying the key obtained from the first
        /// insert. The key and several defaults are written back into model, and the same instance
        /// is returned. Tran is optional; when given, every command joins it, so the caller can
        /// roll back all tables together if a later step fails. Any exception is reported and then
        /// rethrown.
        /// </summary>
        public Pessoa InserirRegistro(Pessoa model, SqlTransaction Tran = null)
        {
            // Batch prefix and suffix that let an explicit pessoa_id be written into the identity
            // column. SQL Server allows IDENTITY_INSERT ON for only one table per session at a
            // time, so the OFF statement is appended to the same command text right after the
            // insert.
            string ActivarAutoIncremento = "SET IDENTITY_INSERT[dbo].[pessoa] ON ";
            string DesactivarAutoIncremento = "SET IDENTITY_INSERT[dbo].[pessoa] OFF ";
            try
            {
                // Step 1, the main pessoa row. Its key must exist before any side table is
                // written, because every later command takes model.pessoa_id.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    // Every command in this class is plain text with named parameters; SqlClient
                    // binds parameters by name, so the order of the Parameters.Add calls below
                    // does not have to follow the column order in the statement.
                    CMD.CommandType = System.Data.CommandType.Text;


                    // Three key strategies: SetarConexao "1" with DesativarAutoIncrementoPM
                    // inserts the caller's pessoa_id inside an IDENTITY_INSERT window;
                    // SetarConexao "1" without it lets the database generate the key and hands it
                    // back through SCOPE_IDENTITY into @id; any other SetarConexao value inserts
                    // model.pessoa_id as given without switching IDENTITY_INSERT.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            // Explicit-key branch: the ON statement, the insert and the OFF
                            // statement travel as one command text, and @id is bound further down
                            // to model.pessoa_id as an input value.
                            CMD.CommandText = ActivarAutoIncremento +
                                " INSERT INTO pessoa(pessoa_id, nome_pessoa, razao_social , tipo_cliente , tipo_funcionario ,  tipo_fornecedor , tipo_fabricante,  usuario_cadastro_id , empresa_id , " +
                                    " tipo_transportador , tipo_emitente , codigo_migracao , ramo_atividade_id , " +
                                    " tipo_vendedor , tipo_tecnico, carga_pdv , tipo_entregador , convenio_id ) " +
                                    " VALUES(" + "@id,  @nome_pessoa, @razao_social , @tipo_cliente , @tipo_funcionario , @tipo_fornecedor , @tipo_fabricante, @usuario_cadastro_id , @empresa_id , " +
                                    " @tipo_transportador , @tipo_emitente , @codigo_migracao , @ramo_atividade_id , @tipo_vendedor , @tipo_tecnico, @carga_pdv , @tipo_entregador , @convenio_id)"
                                    + DesactivarAutoIncremento;

                        }
                        else
                        {
                            // Generated-key branch: pessoa_id is left out of the column list, and
                            // SCOPE_IDENTITY, which returns the last identity value created in
                            // this batch's own scope and not one created by a trigger, is copied
                            // into the output parameter @id.
                            CMD.CommandText = "INSERT INTO pessoa(nome_pessoa, razao_social , tipo_cliente , tipo_funcionario ,  tipo_fornecedor , tipo_fabricante,  usuario_cadastro_id , empresa_id , " +
                                " tipo_transportador , tipo_emitente , codigo_migracao , ramo_atividade_id , " +
                                " tipo_vendedor , tipo_tecnico, carga_pdv , tipo_entregador , convenio_id ) " +
                                " VALUES(" + " @nome_pessoa, @razao_social , @tipo_cliente , @tipo_funcionario , @tipo_fornecedor , @tipo_fabricante, @usuario_cadastro_id , @empresa_id , " +
                                " @tipo_transportador , @tipo_emitente , @codigo_migracao , @ramo_atividade_id , @tipo_vendedor , @tipo_tecnico, @carga_pdv , @tipo_entregador , @convenio_id) " +
                                " SET @id = SCOPE_IDENTITY()";



                        }
                    }
                    else
                    {
                        // Explicit-key insert that does not touch IDENTITY_INSERT; the key is
                        // whatever the caller put in model.pessoa_id.
                        CMD.CommandText = "INSERT INTO pessoa(pessoa_id, nome_pessoa, razao_social , tipo_cliente , tipo_funcionario ,  tipo_fornecedor , tipo_fabricante,  usuario_cadastro_id , empresa_id , tipo_transportador , tipo_emitente , codigo_migracao , ramo_atividade_id , tipo_vendedor , tipo_tecnico , carga_pdv , tipo_entregador , convenio_id)" +
                        " VALUES(@id, @nome_pessoa, @razao_social , @tipo_cliente , @tipo_funcionario , @tipo_fornecedor , @tipo_fabricante, @usuario_cadastro_id , @empresa_id , @tipo_transportador , @tipo_emitente , @codigo_migracao , @ramo_atividade_id , @tipo_vendedor , @tipo_tecnico , @carga_pdv , @tipo_entregador , @convenio_id)";
                    }

                    // An empty razao_social is replaced by nome_pessoa, so a person saved with a
                    // blank legal name stores the person's name in both columns. A null
                    // razao_social is not equal to "" and is passed through unchanged.
                    if (model.razao_social == "")
                    {
                        CMD.Parameters.Add("@razao_social", System.Data.SqlDbType.NVarChar).Value = model.nome_pessoa;
                    }
                    else
                    {
                        CMD.Parameters.Add("@razao_social", System.Data.SqlDbType.NVarChar).Value = model.razao_social;
                    }

                    CMD.Parameters.Add("@convenio_id ", System.Data.SqlDbType.Int).Value = model.convenio_id;
                    // Every new person is flagged carga_pdv = 'S'; AtualizarRegistro sets the same
                    // flag and LimparCargaPDV resets all flagged rows to 'N', so the flag marks
                    // rows inserted or edited since the last clear.
                    CMD.Parameters.Add("@carga_pdv", System.Data.SqlDbType.NVarChar).Value = "S";
                    CMD.Parameters.Add("@tipo_vendedor", System.Data.SqlDbType.NVarChar).Value = model.tipo_vendedor;
                    CMD.Parameters.Add("@tipo_tecnico", System.Data.SqlDbType.NVarChar).Value = model.tipo_tecnico;
                    CMD.Parameters.Add("@tipo_entregador", System.Data.SqlDbType.NVarChar).Value = model.tipo_entregador;

                    CMD.Parameters.Add("@codigo_migracao", System.Data.SqlDbType.NVarChar).Value = model.codigo_migracao;
                    CMD.Parameters.Add("@nome_pessoa", System.Data.SqlDbType.NVarChar).Value = model.nome_pessoa;
                    CMD.Parameters.Add("@tipo_cliente", System.Data.SqlDbType.NVarChar).Value = model.tipo_cliente;
                    CMD.Parameters.Add("@tipo_funcionario", System.Data.SqlDbType.NVarChar).Value = model.tipo_funcionario;
                    CMD.Parameters.Add("@tipo_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.tipo_fornecedor;
                    CMD.Parameters.Add("@tipo_fabricante", System.Data.SqlDbType.NVarChar).Value = model.tipo_fabricante;
                    CMD.Parameters.Add("@tipo_transportador", System.Data.SqlDbType.NVarChar).Value = model.tipo_transportador;
                    CMD.Parameters.Add("@tipo_emitente", System.Data.SqlDbType.NVarChar).Value = model.tipo_emitente;
                    CMD.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    CMD.Parameters.Add("@empresa_id ", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    CMD.Parameters.Add("@ramo_atividade_id ", System.Data.SqlDbType.Int).Value = model.ramo_atividade_id;

                    // @id is bound to match the statement chosen above: an input holding the
                    // caller's key in both explicit-key branches, and an output parameter in the
                    // SCOPE_IDENTITY branch. AddWithValue with the int 0 makes the output
                    // parameter an Int.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        if (ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            CMD.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.pessoa_id;
                        }
                        else
                        {
                            CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                        }
                    }
                    else
                    {
                        CMD.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.pessoa_id;
                    }
                    // When the connection has a pending local transaction, a command that is not
                    // given that transaction throws on execution, so a caller that began one must
                    // pass it as Tran; the same check is repeated for each command below.
                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    // Runs the whole batch; in the explicit-key branch that includes the
                    // IDENTITY_INSERT statements around the insert.
                    CMD.ExecuteNonQuery();

                    // Reads @id back after execution. In the SCOPE_IDENTITY branch this is the new
                    // key, for example 1501; in the explicit branches the input value comes back
                    // unchanged. Either way model.pessoa_id now holds the stored key, and it is
                    // the value copied into each side row below.
                    model.pessoa_id = Convert.ToInt32(CMD.Parameters["@id"].Value);
                }

                #region pessoa_endereco

                // Step 2, the address row keyed by the new pessoa_id. An exception here or in any
                // later step skips the remaining inserts and goes to the catch at the end.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_endereco(pessoa_id , logradouro, numero , complemento  , referencia, bairro, cep,  codibge , codigo_pais ) " +
                        " VALUES(@pessoa_id , @logradouro, @numero , @complemento  , @referencia, @bairro, @cep , @codibge, @codigo_pais)";
                    // The child object receives the key as well, so the caller's model is
                    // consistent after the insert; the same assignment is repeated for each side
                    // object below.
                    model.EnderecoPessoa.pessoa_id = model.pessoa_id;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.EnderecoPessoa.pessoa_id;
                    // A codigo_pais of 0 is treated as unset and replaced with 1058, both in the
                    // parameter and on the model itself; any other value is stored as given. The
                    // full-person SELECT inner-joins pais on this column, so a code with no pais
                    // row hides the person from it.
                    if (model.EnderecoPessoa.codigo_pais == 0)
                    {
                        model.EnderecoPessoa.codigo_pais = 1058;
                    }
                    CMD.Parameters.Add("@codigo_pais", System.Data.SqlDbType.Int).Value = model.EnderecoPessoa.codigo_pais;
                    CMD.Parameters.Add("@logradouro", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.logradouro;
                    CMD.Parameters.Add("@numero", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.numero;
                    CMD.Parameters.Add("@complemento", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.complemento;
                    CMD.Parameters.Add("@referencia", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.referencia;
                    CMD.Parameters.Add("@bairro", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.bairro;
                    CMD.Parameters.Add("@cep", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.cep;
                    CMD.Parameters.Add("@codibge", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.codibge;
                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_documento
                // Step 3, the document row. Its cpfCnpj column is what LocalizarRegistroCPF,
                // LocalizarPessoa and carregaTipoPessoa later match exactly.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_documento(pessoa_id ,  ie, im, cpfCnpj, rg, orgao_emissor_rg," +
                             "                              data_emissao_rg, pis, cnh, ctps, titulo_eleitor, titulo_zona, " +
                             " titulo_secao ) " +
                               " VALUES(@pessoa_id ,  @ie, @im, @cpfCnpj, @rg, @orgao_emissor_rg," +
                             "  @data_emissao_rg, @pis, @cnh, @ctps, @titulo_eleitor, @titulo_zona, @titulo_secao )";
                    model.DocumentoPessoa.pessoa_id = model.pessoa_id;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.DocumentoPessoa.pessoa_id;
                    CMD.Parameters.Add("@ie", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.ie;
                    CMD.Parameters.Add("@im", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.im;
                    CMD.Parameters.Add("@cpfCnpj", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.cpfCnpj;
                    CMD.Parameters.Add("@rg", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.rg;
                    CMD.Parameters.Add("@orgao_emissor_rg", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.orgao_emissor_rg;

                    // data_emissao_rg is a nullable date. A null is sent as DBNull.Value, because
                    // a SqlParameter whose Value is plain null is treated as not supplied rather
                    // than as SQL NULL.
                    if (model.DocumentoPessoa.data_emissao_rg != null)
                    {
                        CMD.Parameters.Add("@data_emissao_rg", System.Data.SqlDbType.DateTime).Value = model.DocumentoPessoa.data_emissao_rg;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_emissao_rg", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    CMD.Parameters.Add("@pis", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.pis;
                    CMD.Parameters.Add("@cnh", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.cnh;
                    CMD.Parameters.Add("@ctps", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.ctps;
                    CMD.Parameters.Add("@titulo_eleitor", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_eleitor;
                    CMD.Parameters.Add("@titulo_zona", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_zona;
                    CMD.Parameters.Add("@titulo_secao", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_secao;

                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_contato
                // Step 4, the contact row; all eleven values, key included, are copied straight
                // from model.ContatoPessoa with no defaults.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_contato(pessoa_id, nome_contato, telefone_celular,                                             telefone_residencial, telefone_comercial, facebook, whatsapp,  email, site, linkedin, skype )                                                  VALUES(@pessoa_id, @nome_contato, @telefone_celular,                                              @telefone_residencial, @telefone_comercial, @facebook, @whatsapp,  @email, @site, @linkedin, @skype )";
                    model.ContatoPessoa.pessoa_id = model.pessoa_id;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.ContatoPessoa.pessoa_id;
                    CMD.Parameters.Add("@nome_contato", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.nome_contato;
                    CMD.Parameters.Add("@telefone_celular", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_celular;
                    CMD.Parameters.Add("@telefone_residencial", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_residencial;
                    CMD.Parameters.Add("@telefone_comercial", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_comercial;
                    CMD.Parameters.Add("@facebook", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.facebook;
                    CMD.Parameters.Add("@whatsapp", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.whatsapp;
                    CMD.Parameters.Add("@email", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.email;
                    CMD.Parameters.Add("@site", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.site;
                    CMD.Parameters.Add("@linkedin", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.linkedin;
                    CMD.Parameters.Add("@skype", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.skype;

                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }

                #endregion
                #region pessoa_informacao
                // Step 5, the information row, which also carries the photo, stored either as
                // bytes in foto or as a file path in foto_caminho depending on the connection mode
                // and the model.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    // Nineteen columns are written; the photo pair (foto, foto_caminho) is decided
                    // by the branches below and every other value comes from
                    // model.InformacaoPessoa.
                    CMD.CommandText = "INSERT INTO pessoa_informacao(pessoa_id, observacao, foto,  data_ultimavenda," +
                        "  data_ultimacompra, data_nascimento, nome_pai, nome_mae, local_trabalho," +
                        "                                 renda_mensal, cargo_id, data_admissao, data_demissao, tipo_sanguineo," +
                        "                               naturalidade, escolaridade, nome_conjuge, quantidade_filhos , foto_caminho) " +
                        "                  VALUES(@pessoa_id, @observacao, @foto,   @data_ultimavenda," +
                        "  @data_ultimacompra, @data_nascimento, @nome_pai, @nome_mae, @local_trabalho," +
                        "                                  @renda_mensal, @cargo_id, @data_admissao, @data_demissao, @tipo_sanguineo," +
                        "                                 @naturalidade, @escolaridade, @nome_conjuge, @quantidade_filhos,@foto_caminho)";

                    model.InformacaoPessoa.pessoa_id = model.pessoa_id;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.InformacaoPessoa.pessoa_id;

                    CMD.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.observacao;

                    // With SetarConexao "1" there are three outcomes: a non-empty foto_caminho
                    // copies the image file and stores only its path, a null foto_caminho stores
                    // neither, and foto_caminho exactly "" stores the bytes in foto. With any
                    // other SetarConexao value both photo columns are written as NULL.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        if (model.InformacaoPessoa.foto_caminho != "")
                        {
                            // In the file branch the image column is NULL in every case; the
                            // picture is kept only on disk.
                            CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;

                            if (model.InformacaoPessoa.foto_caminho != null)
                            {

                                string foto;
                                // InformacaoPessoa.Origem is used as the source path. The target
                                // is foto_caminho followed by "I", the new key and ".jpg": a
                                // folder C:\Fotos\ and key 1501 give C:\Fotos\I1501.jpg. The file
                                // name needs pessoa_id, which is why this has to run after the
                                // pessoa insert.
                                string arquivo_origem = model.InformacaoPessoa.Origem;
                                string arquivo_destino = model.InformacaoPessoa.foto_caminho + "I" + model.pessoa_id.ToString() + ".jpg";
                                // CopiarArquivoBinario does not overwrite an existing destination
                                // and reports problems only through its bool result, never by
                                // throwing.
                                CopiarArquivoBinario(arquivo_origem, arquivo_destino);

                                // A temp.jpg under the application's Imagens folder is deleted
                                // after the copy if it is present.
                                foto = AppDomain.CurrentDomain.BaseDirectory + "Imagens\\temp.jpg";
                                if (System.IO.File.Exists(foto))
                                {
                                    System.IO.FileInfo finfo = new System.IO.FileInfo(foto);
                                    if (System.IO.File.Exists(foto))
                                    {
                                        finfo.Delete();
                                    }
                                }
                                // The destination path, not the source, is what gets stored for
                                // the person.
                                CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = arquivo_destino;
                            }
                            else
                            {
                                // foto_caminho is null here, so no file is copied and both photo
                                // columns end up NULL.
                                CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;
                            }
                        }
                        else
                        {
                            // foto_caminho is exactly "": the picture is kept as bytes in the
                            // database and the path column is NULL.
                            CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;
                            // A null byte array is sent as DBNull.Value, a non-null one as an
                            // Image value.
                            if (model.InformacaoPessoa.foto != null)
                            {
                                CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = model.InformacaoPessoa.foto;
                            }
                            else
                            {
                                CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                            }
                        }

                    }
                    else
                    {
                        CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;
                        CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                    }



                    // Each optional date below follows the same rule as data_emissao_rg: a null
                    // DateTime? becomes DBNull.Value, any other value is sent as the date.
                    if (model.InformacaoPessoa.data_ultimavenda != null)
                    {
                        CMD.Parameters.Add("@data_ultimavenda", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimavenda;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_ultimavenda", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    if (model.InformacaoPessoa.data_ultimacompra != null)

                    {
                        CMD.Parameters.Add("@data_ultimacompra", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimacompra;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_ultimacompra", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }



                    if (model.InformacaoPessoa.data_nascimento != null)
                    {
                        CMD.Parameters.Add("@data_nascimento", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_nascimento;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_nascimento", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }




                    if (model.InformacaoPessoa.data_demissao != null)
                    {
                        CMD.Parameters.Add("@data_demissao", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_demissao;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_demissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_admissao != null)
                    {
                        CMD.Parameters.Add("@data_admissao", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_admissao;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_admissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    CMD.Parameters.Add("@nome_pai", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_pai;
                    CMD.Parameters.Add("@nome_mae", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_mae;
                    CMD.Parameters.Add("@local_trabalho", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.local_trabalho;
                    CMD.Parameters.Add("@renda_mensal", System.Data.SqlDbType.Decimal).Value = model.InformacaoPessoa.renda_mensal;
                    CMD.Parameters.Add("@cargo_id", System.Data.SqlDbType.Int).Value = model.InformacaoPessoa.cargo_id;
                    CMD.Parameters.Add("@tipo_sanguineo", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.tipo_sanguineo;
                    CMD.Parameters.Add("@naturalidade", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.naturalidade;
                    CMD.Parameters.Add("@escolaridade", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.escolaridade;
                    CMD.Parameters.Add("@nome_conjuge", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_conjuge;
                    CMD.Parameters.Add("@quantidade_filhos", System.Data.SqlDbType.Int).Value = model.InformacaoPessoa.quantidade_filhos;

                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_venda
                // Step 6, the sales row. permitir_venda_limite_ultrapassado gets "N" when the
                // model leaves it null; every other field is copied from model.VendaPessoa
                // unchanged.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_venda(pessoa_id,rota_id, vendedor_id, planoconta_id," +
                        "                                                         tipo_venda_id, departamento_id, descontomaximo, limitecredito,                                saldo_credor, saldo_devedor , vendedor , bloqueio , motivo_bloqueio ," +
                        "                              tipo_bloqueio , comissao_venda,forma_pagamento_id , login_palm ,    senha_palm,condicao_pagamento_id , senha_farmacia_popular, permitir_venda_limite_ultrapassado) " +
                        "                  VALUES(@pessoa_id, @rota_id, @vendedor_id, @planoconta_id," +
                        "                                                         @tipo_venda_id, @departamento_id, @descontomaximo, @limitecredito,                                @saldo_credor, @saldo_devedor , @vendedor , @bloqueio ,                          @motivo_bloqueio , @tipo_bloqueio , @comissao_venda,@forma_pagamento_id ,    @login_palm , @senha_palm,@condicao_pagamento_id,  @senha_farmacia_popular, @permitir_venda_limite_ultrapassado)";

                    model.VendaPessoa.pessoa_id = model.pessoa_id;

                    // Only null is defaulted; an empty string is stored as empty. The readers turn
                    // a NULL column into "" rather than "N", so a record read back and saved again
                    // keeps "".
                    if (model.VendaPessoa.permitir_venda_limite_ultrapassado == null)
                    {
                        CMD.Parameters.Add("@permitir_venda_limite_ultrapassado", System.Data.SqlDbType.NVarChar).Value = "N";
                    }
                    else
                    {
                        CMD.Parameters.Add("@permitir_venda_limite_ultrapassado", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.permitir_venda_limite_ultrapassado;
                    }
                   
                    CMD.Parameters.Add("@senha_farmacia_popular", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.senha_farmacia_popular;
                    CMD.Parameters.Add("@login_palm", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.login_palm;
                    CMD.Parameters.Add("@senha_palm", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.senha_palm;
                    CMD.Parameters.Add("@comissao_venda", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.comissao_venda;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.pessoa_id;

                    CMD.Parameters.Add("@rota_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.rota_id;
                    CMD.Parameters.Add("@vendedor_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.vendedor_id;
                    CMD.Parameters.Add("@planoconta_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.planoconta_id;

                    CMD.Parameters.Add("@tipo_venda_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.tipo_venda_id;
                    CMD.Parameters.Add("@departamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.departamento_id;
                    CMD.Parameters.Add("@descontomaximo", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.descontomaximo;

                    CMD.Parameters.Add("@limitecredito", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.limitecredito;
                    CMD.Parameters.Add("@saldo_credor", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.saldo_credor;
                    CMD.Parameters.Add("@saldo_devedor", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.saldo_devedor;

                    CMD.Parameters.Add("@vendedor", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.vendedor;

                    CMD.Parameters.Add("@bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.bloqueio;
                    CMD.Parameters.Add("@motivo_bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.motivo_bloqueio;
                    CMD.Parameters.Add("@tipo_bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.tipo_bloqueio;

                    CMD.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.forma_pagamento_id;
                    CMD.Parameters.Add("@condicao_pagamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.condicao_pagamento_id;

                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    // For any form other than FrmFuncionario this is the last write, and the
                    // method returns the model after it.
                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_login

                // Step 7, employees only: when _NomeForm is "FrmFuncionario" a pessoa_login row is
                // added; for other forms nothing is written there and model.LoginPessoa is not
                // touched.
                if (_NomeForm == "FrmFuncionario")
                {
                    using (SqlCommand CMD = _connection.CreateCommand())
                    {
                        CMD.CommandType = System.Data.CommandType.Text;
                        // The new pessoa_login key is produced by the identity column and handed
                        // back through SCOPE_IDENTITY into @id.
                        CMD.CommandText = "INSERT INTO pessoa_login(pessoa_id, login, senha)" +
                              "  VALUES(@pessoa_id, @login, @senha); SET @id = SCOPE_IDENTITY()";

                        // IdPessoa ties the login to the person created in step 1.
                        model.LoginPessoa.IdPessoa = model.pessoa_id;

                        CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.LoginPessoa.IdPessoa;
                        CMD.Parameters.Add("@login", System.Data.SqlDbType.NVarChar).Value = model.LoginPessoa.Login;
                        CMD.Parameters.Add("@senha", System.Data.SqlDbType.NVarChar).Value = model.LoginPessoa.Senha;

                        CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                        if (Tran != null)
                        {
                            CMD.Transaction = Tran;
                        }

                        CMD.ExecuteNonQuery();

                        // IdPessoaLogin is set only on this path; for other forms the login object
                        // keeps whatever the caller gave it.
                        model.LoginPessoa.IdPessoaLogin = Convert.ToInt32(CMD.Parameters["@id"].Value);
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The message starts with model.pessoa_id, which is the new key if the pessoa
                // insert already ran and the caller's value otherwise. The exception is then
                // rethrown, so the caller still sees the failure and can roll back Tran.
                MsgErroException.GeraMsgException(model.pessoa_id.ToString() + " -  Metodo : PessoaDAO.InsereRegistro\n" +
               "Erro :" + ex.Message);
                throw ex;
            }
            // Returns the same model instance that was passed in, now carrying the stored keys and
            // the defaults applied above.
            return model;
        }

        /// <summary>
        /// Clears the carga_pdv flag on every person whose flag is 'S' and stamps data_ultima_carga
        /// with the server's current time through getdate(). It takes no transaction, so it cannot
        /// run on a connection with a pending local transaction, and it rethrows any error.
        /// </summary>
        public void LimparCargaPDV()
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    // Filtering on carga_pdv = 'S' leaves rows that are already 'N' with their
                    // previous data_ultima_carga.
                    CMD.CommandText = " UPDATE pessoa SET data_ultima_carga = getdate(), carga_pdv = 'N' WHERE carga_pdv = 'S' ";
                    CMD.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies a file in 10240-byte blocks and returns true when the copy finishes. It returns
        /// false without copying when the source does not exist or the destination already exists,
        /// so an existing photo file is not overwritten, and any I/O exception also yields false
        /// instead of propagating.
        /// </summary>
        private bool CopiarArquivoBinario(string nomeArquivoOrigem, string nomeArquivoDestino)
        {
            // Both existence checks run before any file is opened, so a false result for these two
            // cases leaves both paths untouched.
            if (!System.IO.File.Exists(nomeArquivoOrigem))
                return false;
            if (System.IO.File.Exists(nomeArquivoDestino))
                return false;

            try
            {
                // File.Open with only a mode opens the source for reading and writing with no
                // sharing, so a read-only or already-open source fails here and the method returns
                // false.
                System.IO.Stream arquivoOrigem = System.IO.File.Open(nomeArquivoOrigem, System.IO.FileMode.Open);
                // FileMode.Create would truncate an existing file, but the earlier Exists check
                // means it normally creates a new one.
                System.IO.FileStream arquivoDestino = System.IO.File.Open(nomeArquivoDestino, System.IO.FileMode.Create);
                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(arquivoOrigem);
                System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(arquivoDestino);

                // Leitura por bloco
                byte[] buffer;
                int lidos;
                // The loop stops on a zero-byte read or on the first read shorter than the buffer.
                // For a 25000-byte file the reads return 10240, 10240 and 4520; the last fails the
                // while test and 25000 bytes are written. A file of exactly 20480 bytes takes a
                // third read that returns 0 and breaks.
                do
                {
                    // A new buffer is allocated on every pass; only its first lidos bytes are
                    // written.
                    buffer = new byte[10240];
                    // Read returns how many bytes were actually placed in buffer, anywhere from 0
                    // up to 10240.
                    lidos = binaryReader.Read(buffer, 0, 10240);
                    if (lidos <= 0)
                        break;
                    // Only the filled part of the buffer is written, so the final partial block
                    // adds no padding to the copy.
                    binaryWriter.Write(buffer, 0, lidos);
                } while (lidos >= 10240);

                // Closing the reader and the writer also closes the underlying file streams, which
                // releases both files and flushes the written data.
                binaryReader.Close();
                binaryWriter.Close();

                return true;
            }
            catch (Exception)
            {
                // Any exception from opening, reading or writing, including access denied, ends in
                // false; the caller gets no detail about the cause.
                return false;
            }
        }

        /// <summary>
        /// Updates a person in place: the pessoa row, then each side table by pessoa_id, and for
        /// FrmFuncionario the pessoa_login row. These are UPDATEs only, so a side row that does not
        /// exist stays missing and its statement changes zero rows without error; the
        /// LocalizarPessoa* and InserirPessoa* helpers below can detect and create such rows. Every
        /// command joins Tran when it is non-null; errors are reported and rethrown.
        /// </summary>
        public void AtualizarRegistro(Pessoa model, SqlTransaction Tran)
        {
            try
            {
                // Step 1, the main pessoa row.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    // Besides the copied fields, every update sets carga_pdv back to 'S', so an
                    // edited person is flagged again after LimparCargaPDV. usuario_cadastro_id,
                    // data_cadastro and codigo_migracao are not in the SET list and keep their
                    // stored values.
                    CMD.CommandText = " UPDATE pessoa " +
                        "     SET nome_pessoa = @nome_pessoa, razao_social = @razao_social," +
                        "         tipo_cliente=@tipo_cliente, tipo_funcionario=@tipo_funcionario," +
                        "         tipo_fornecedor=@tipo_fornecedor, tipo_fabricante=@tipo_fabricante ,empresa_id=@empresa_id," +
                        "         data_ultima_alteracao=@data_ultima_alteracao," +
                        "         usuario_alteracao_id=@usuario_alteracao_id ,  " +
                        "           tipo_transportador = @tipo_transportador ," +
                        "         ramo_atividade_id = @ramo_atividade_id ," +
                        "         inativo = @inativo ," +
                        "         tipo_vendedor = @tipo_vendedor ," +
                        "         tipo_tecnico = @tipo_tecnico ," +
                        "         carga_pdv = 'S' ," +
                        "        tipo_entregador = @tipo_entregador ," +
                        "        convenio_id = @convenio_id ," +
                        "         tipo_emitente = @tipo_emitente   WHERE pessoa_id = @pessoa_id";


                    CMD.Parameters.Add("@convenio_id ", System.Data.SqlDbType.Int).Value = model.convenio_id;

                    CMD.Parameters.Add("@tipo_vendedor", System.Data.SqlDbType.NVarChar).Value = model.tipo_vendedor;
                    CMD.Parameters.Add("@tipo_tecnico", System.Data.SqlDbType.NVarChar).Value = model.tipo_tecnico;
                    CMD.Parameters.Add("@tipo_entregador", System.Data.SqlDbType.NVarChar).Value = model.tipo_entregador;

                    CMD.Parameters.Add("@nome_pessoa", System.Data.SqlDbType.NVarChar).Value = model.nome_pessoa;
                    // Same fallback as in InserirRegistro: an empty razao_social is replaced with
                    // nome_pessoa, a null one is passed through.
                    if (model.razao_social == "")
                    {
                        CMD.Parameters.Add("@razao_social", System.Data.SqlDbType.NVarChar).Value = model.nome_pessoa;
                    }
                    else
                    {
                        CMD.Parameters.Add("@razao_social", System.Data.SqlDbType.NVarChar).Value = model.razao_social;
                    }

                    CMD.Parameters.Add("@tipo_cliente", System.Data.SqlDbType.NVarChar).Value = model.tipo_cliente;
                    CMD.Parameters.Add("@tipo_funcionario", System.Data.SqlDbType.NVarChar).Value = model.tipo_funcionario;
                    CMD.Parameters.Add("@tipo_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.tipo_fornecedor;
                    CMD.Parameters.Add("@tipo_fabricante", System.Data.SqlDbType.NVarChar).Value = model.tipo_fabricante;
                    CMD.Parameters.Add("@tipo_transportador", System.Data.SqlDbType.NVarChar).Value = model.tipo_transportador;
                    CMD.Parameters.Add("@tipo_emitente", System.Data.SqlDbType.NVarChar).Value = model.tipo_emitente;
                    CMD.Parameters.Add("@empresa_id ", System.Data.SqlDbType.Int).Value = model.empresa_id;

                    // data_ultima_alteracao is taken from the model only when SetarConexao is "1";
                    // in every other mode the column is overwritten with NULL, and a null model
                    // date also becomes NULL.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        if (model.data_ultima_alteracao != null)
                        {
                            CMD.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                        }
                        else
                        {
                            CMD.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    CMD.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // The WHERE key comes from model.pessoa_id; if it matches no row, this and
                    // every later UPDATE change nothing and no error is raised.
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;
                    CMD.Parameters.Add("@ramo_atividade_id ", System.Data.SqlDbType.Int).Value = model.ramo_atividade_id;

                    CMD.Parameters.Add("@inativo ", System.Data.SqlDbType.NVarChar).Value = model.inativo;
                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();
                }

                #region pessoa_endereco

                // Address update. Unlike the insert, a codigo_pais of 0 is not replaced here and
                // is written as 0.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    // The seven text columns and codigo_pais are overwritten; pessoa_id is only
                    // used to find the row.
                    CMD.CommandText = " UPDATE pessoa_endereco " +
                             "     SET logradouro = @logradouro, numero = @numero," +
                             "         complemento=@complemento, referencia=@referencia," +
                             "         bairro=@bairro," +
                             "         cep=@cep," +
                             "         codigo_pais=@codigo_pais," +
                             "         codibge=@codibge" +
                             "   WHERE pessoa_id = @pessoa_id";


                    CMD.Parameters.Add("@codigo_pais", System.Data.SqlDbType.Int).Value = model.EnderecoPessoa.codigo_pais;
                    CMD.Parameters.Add("@logradouro", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.logradouro;
                    CMD.Parameters.Add("@numero", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.numero;
                    CMD.Parameters.Add("@complemento", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.complemento;
                    CMD.Parameters.Add("@referencia", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.referencia;
                    CMD.Parameters.Add("@bairro", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.bairro;
                    CMD.Parameters.Add("@cep", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.cep;
                    CMD.Parameters.Add("@codibge", System.Data.SqlDbType.NVarChar).Value = model.EnderecoPessoa.codibge;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();
                }
                #endregion

                #region pessoa_documento
                // Document update, mirroring the insert field by field, including the
                // null-to-DBNull rule for data_emissao_rg.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = " UPDATE pessoa_documento " +
                  "     SET ie = @ie, im = @im," +
                  "         cpfCnpj=@cpfCnpj, rg=@rg," +
                  "         orgao_emissor_rg=@orgao_emissor_rg, data_emissao_rg=@data_emissao_rg," +
                  "         pis=@pis," +
                  "         cnh=@cnh," +
                  "         ctps=@ctps ," +
                  "         titulo_eleitor=@titulo_eleitor," +
                  "         titulo_zona=@titulo_zona," +
                  "         titulo_secao=@titulo_secao" +
                  "   WHERE pessoa_id = @pessoa_id";


                    CMD.Parameters.Add("@ie", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.ie;
                    CMD.Parameters.Add("@im", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.im;
                    CMD.Parameters.Add("@cpfCnpj", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.cpfCnpj;

                    CMD.Parameters.Add("@rg", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.rg;
                    CMD.Parameters.Add("@orgao_emissor_rg", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.orgao_emissor_rg;

                    if (model.DocumentoPessoa.data_emissao_rg != null)
                    {
                        CMD.Parameters.Add("@data_emissao_rg", System.Data.SqlDbType.DateTime).Value = model.DocumentoPessoa.data_emissao_rg;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_emissao_rg", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    CMD.Parameters.Add("@pis", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.pis;
                    CMD.Parameters.Add("@cnh", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.cnh;
                    CMD.Parameters.Add("@ctps", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.ctps;
                    CMD.Parameters.Add("@titulo_eleitor", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_eleitor;
                    CMD.Parameters.Add("@titulo_zona", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_zona;
                    CMD.Parameters.Add("@titulo_secao", System.Data.SqlDbType.NVarChar).Value = model.DocumentoPessoa.titulo_secao;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_contato
                // Contact update writing all ten contact fields, so an empty value in the model
                // clears the stored one.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = " UPDATE pessoa_contato " +
                                     "     SET nome_contato = @nome_contato, telefone_celular = @telefone_celular," +
                                     "         telefone_residencial=@telefone_residencial, telefone_comercial=@telefone_comercial," +
                                     "         facebook=@facebook, whatsapp=@whatsapp," +
                                     "         email=@email," +
                                     "         site=@site," +
                                     "         linkedin=@linkedin ,         skype=@skype" +
                                     "   WHERE pessoa_id = @pessoa_id";

                    CMD.Parameters.Add("@nome_contato", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.nome_contato;
                    CMD.Parameters.Add("@telefone_celular", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_celular;
                    CMD.Parameters.Add("@telefone_residencial", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_residencial;
                    CMD.Parameters.Add("@telefone_comercial", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.telefone_comercial;
                    CMD.Parameters.Add("@facebook", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.facebook;
                    CMD.Parameters.Add("@whatsapp", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.whatsapp;
                    CMD.Parameters.Add("@email", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.email;
                    CMD.Parameters.Add("@site", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.site;
                    CMD.Parameters.Add("@linkedin", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.linkedin;
                    CMD.Parameters.Add("@skype", System.Data.SqlDbType.NVarChar).Value = model.ContatoPessoa.skype;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }

                #endregion
                #region pessoa_informacao
                // Information update. Both photo columns are in the SET list, so the stored photo
                // is replaced on every update.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = " UPDATE pessoa_informacao " +
                    "     SET observacao = @observacao, foto = @foto," +
                    "         data_ultimavenda=@data_ultimavenda, data_ultimacompra=@data_ultimacompra," +
                    "         data_nascimento=@data_nascimento, nome_pai=@nome_pai," +
                    "         nome_mae=@nome_mae," +
                    "         local_trabalho=@local_trabalho," +
                    "         renda_mensal=@renda_mensal ," +
                    "         cargo_id=@cargo_id ,  " +
                    "        data_admissao=@data_admissao," +
                    "         data_demissao=@data_demissao," +
                    "         tipo_sanguineo=@tipo_sanguineo ," +
                    "         naturalidade=@naturalidade ,  " +
                    "      escolaridade=@escolaridade," +
                    "         nome_conjuge=@nome_conjuge ," +
                    "         quantidade_filhos=@quantidade_filhos,  " +
                     "        foto_caminho=@foto_caminho " +
                    "   WHERE pessoa_id = @pessoa_id";

                    CMD.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.observacao;

                    // With SetarConexao "1" the byte array from the model is written and
                    // foto_caminho is set to NULL, so a path stored by InserirRegistro is replaced
                    // by NULL here; with any other value both columns become NULL.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;

                        if (model.InformacaoPessoa.foto != null)
                        {
                            CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = model.InformacaoPessoa.foto;
                        }
                        else
                        {
                            CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;
                        CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                    }

                    // The nullable dates follow the same DBNull rule as in InserirRegistro.
                    if (model.InformacaoPessoa.data_ultimavenda != null)
                    {
                        CMD.Parameters.Add("@data_ultimavenda", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimavenda;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_ultimavenda", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    if (model.InformacaoPessoa.data_ultimacompra != null)

                    {
                        CMD.Parameters.Add("@data_ultimacompra", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_ultimacompra;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_ultimacompra", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }



                    if (model.InformacaoPessoa.data_nascimento != null)
                    {
                        CMD.Parameters.Add("@data_nascimento", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_nascimento;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_nascimento", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }




                    if (model.InformacaoPessoa.data_demissao != null)
                    {
                        CMD.Parameters.Add("@data_demissao", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_demissao;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_demissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.InformacaoPessoa.data_admissao != null)
                    {
                        CMD.Parameters.Add("@data_admissao", System.Data.SqlDbType.DateTime).Value = model.InformacaoPessoa.data_admissao;
                    }
                    else
                    {
                        CMD.Parameters.Add("@data_admissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    CMD.Parameters.Add("@nome_pai", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_pai;
                    CMD.Parameters.Add("@nome_mae", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_mae;
                    CMD.Parameters.Add("@local_trabalho", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.local_trabalho;
                    CMD.Parameters.Add("@renda_mensal", System.Data.SqlDbType.Decimal).Value = model.InformacaoPessoa.renda_mensal;
                    CMD.Parameters.Add("@cargo_id", System.Data.SqlDbType.Int).Value = model.InformacaoPessoa.cargo_id;
                    CMD.Parameters.Add("@tipo_sanguineo", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.tipo_sanguineo;
                    CMD.Parameters.Add("@naturalidade", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.naturalidade;
                    CMD.Parameters.Add("@escolaridade", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.escolaridade;
                    CMD.Parameters.Add("@nome_conjuge", System.Data.SqlDbType.NVarChar).Value = model.InformacaoPessoa.nome_conjuge;
                    CMD.Parameters.Add("@quantidade_filhos", System.Data.SqlDbType.Int).Value = model.InformacaoPessoa.quantidade_filhos;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion
                #region pessoa_venda
                // Sales update, with the same "N" default for a null
                // permitir_venda_limite_ultrapassado as the insert and every other field copied
                // from model.VendaPessoa.
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = " UPDATE pessoa_venda " +
                    "     SET rota_id = @rota_id, vendedor_id = @vendedor_id," +
                    "         planoconta_id=@planoconta_id, tipo_venda_id=@tipo_venda_id," +
                    "         departamento_id=@departamento_id, descontomaximo=@descontomaximo," +
                    "         limitecredito=@limitecredito," +
                    "         saldo_credor=@saldo_credor," +
                    "         saldo_devedor=@saldo_devedor ," +
                    "         vendedor=@vendedor ,  " +
                    "           bloqueio=@bloqueio ,  " +
                    "           motivo_bloqueio=@motivo_bloqueio ,  " +
                    "           comissao_venda=@comissao_venda," +
                    "         tipo_bloqueio=@tipo_bloqueio ,  " +
                    "           login_palm=@login_palm," +
                    "         senha_palm=@senha_palm ,  " +
                    "           forma_pagamento_id=@forma_pagamento_id  , " +
                    "          permitir_venda_limite_ultrapassado=@permitir_venda_limite_ultrapassado , " +
                    "          senha_farmacia_popular=@senha_farmacia_popular , " +
                    "           condicao_pagamento_id=@condicao_pagamento_id  " +
                    "    WHERE pessoa_id = @pessoa_id";

                    // Null becomes "N"; an empty string is written as empty.
                    if (model.VendaPessoa.permitir_venda_limite_ultrapassado == null)
                    {
                        CMD.Parameters.Add("@permitir_venda_limite_ultrapassado", System.Data.SqlDbType.NVarChar).Value = "N";
                    }
                    else
                    {
                        CMD.Parameters.Add("@permitir_venda_limite_ultrapassado", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.permitir_venda_limite_ultrapassado;
                    }
                    CMD.Parameters.Add("@senha_farmacia_popular", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.senha_farmacia_popular;
                    CMD.Parameters.Add("@condicao_pagamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.condicao_pagamento_id;
                    CMD.Parameters.Add("@login_palm", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.login_palm;
                    CMD.Parameters.Add("@senha_palm", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.senha_palm;
                    CMD.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.forma_pagamento_id;
                    CMD.Parameters.Add("@comissao_venda", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.comissao_venda;
                    CMD.Parameters.Add("@rota_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.rota_id;
                    CMD.Parameters.Add("@vendedor_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.vendedor_id;
                    CMD.Parameters.Add("@planoconta_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.planoconta_id;

                    CMD.Parameters.Add("@tipo_venda_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.tipo_venda_id;
                    CMD.Parameters.Add("@departamento_id", System.Data.SqlDbType.Int).Value = model.VendaPessoa.departamento_id;
                    CMD.Parameters.Add("@descontomaximo", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.descontomaximo;

                    CMD.Parameters.Add("@limitecredito", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.limitecredito;
                    CMD.Parameters.Add("@saldo_credor", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.saldo_credor;
                    CMD.Parameters.Add("@saldo_devedor", System.Data.SqlDbType.Decimal).Value = model.VendaPessoa.saldo_devedor;

                    CMD.Parameters.Add("@vendedor", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.vendedor;

                    CMD.Parameters.Add("@bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.bloqueio;
                    CMD.Parameters.Add("@motivo_bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.motivo_bloqueio;
                    CMD.Parameters.Add("@tipo_bloqueio", System.Data.SqlDbType.NVarChar).Value = model.VendaPessoa.tipo_bloqueio;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
                #endregion

                #region pessoa_login

                // The login row is updated only for FrmFuncionario; if the person has no
                // pessoa_login row, nothing is created.
                if (_NomeForm == "FrmFuncionario")
                {
                    using (SqlCommand CMD = _connection.CreateCommand())
                    {
                        CMD.CommandType = System.Data.CommandType.Text;
                        // Only login and senha change; the row is located by pessoa_id.
                        CMD.CommandText = " UPDATE pessoa_login " +
                         "     SET login=@login," +
                         "         senha=@senha " +
                         "   WHERE pessoa_id = @pessoa_id";

                        CMD.Parameters.Add("@login", System.Data.SqlDbType.NVarChar).Value = model.LoginPessoa.Login;
                        CMD.Parameters.Add("@senha", System.Data.SqlDbType.NVarChar).Value = model.LoginPessoa.Senha;
                        CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                        if (Tran != null)
                        {
                            CMD.Transaction = Tran;
                        }

                        CMD.ExecuteNonQuery();

                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Reported and rethrown; unlike InserirRegistro the message carries no person key.
                MsgErroException.GeraMsgException("Metodo : PessoaDAO.AtualizarRegistro\n" +
                 " Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Turns on one role flag for a person: "C" sets tipo_cliente and "F" sets tipo_fornecedor
        /// to 'S'. Any other code leaves CommandText empty, ExecuteNonQuery throws, and the method
        /// reports it and returns false. Errors are never rethrown here, and true means the
        /// statement ran, even if no row has PessoaId.
        /// </summary>
        public bool AtualizarTipoPessoa(string TipoPessoa, int PessoaId)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    string a = "";

                    CMD.CommandType = System.Data.CommandType.Text;
                    // TipoPessoa is compared with ordinal, case-sensitive equality, so "c" or "f"
                    // match neither branch.
                    if (TipoPessoa == "C")
                    {
                        a = " UPDATE pessoa " +
                       "     SET tipo_cliente = 'S'" +
                       "   WHERE pessoa_id = @pessoa_id";
                    }
                    else if (TipoPessoa == "F")
                    {
                        a = " UPDATE pessoa " +
                      "     SET tipo_fornecedor = 'S'" +
                      "   WHERE pessoa_id = @pessoa_id";
                    }

                    CMD.CommandText = a;
                    CMD.Parameters.Add("@pessoa_id ", System.Data.SqlDbType.Int).Value = PessoaId;
                    CMD.Parameters.Add("@tipo_pessoa", System.Data.SqlDbType.NVarChar).Value = TipoPessoa;
                    CMD.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PessoaDAO.AtualizarRegistro\n" +
                 " Erro :" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the pessoa row with model.pessoa_id and returns true when at least one row was
        /// removed. Only the pessoa table is targeted; whether side rows block or follow the delete
        /// depends on the database's constraints. Exceptions are rethrown.
        /// </summary>
        public bool ExcluirRegistro(POJOS.Pessoa model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    CMD.CommandText = "DELETE FROM pessoa " +
                     " WHERE pessoa_id=@Id";

                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.pessoa_id;

                    // ExecuteNonQuery returns the affected row count; 0 means no person had this
                    // id, and the method then returns false.
                    if (CMD.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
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
        /// Turns a comma-separated id list into SQL text made only of integers, for splicing into
        /// an IN (...) clause. Each piece is trimmed of spaces and then of single quotes, kept only
        /// if int.TryParse accepts it, and re-printed from the parsed int. Example: " 12,'7',
        /// abc,,3 " becomes "12,7,3". When nothing parses, including null or empty input, it
        /// returns "NULL", and pessoa_id IN (NULL) matches no row.
        /// </summary>
        private static string ListaIdsSegura(string listaPessoas)
        {
            List<string> ids = new List<string>();
            // A null list is treated as empty; Split on ',' keeps empty pieces, which then fail
            // TryParse and are dropped.
            foreach (string item in (listaPessoas ?? "").Split(','))
            {
                int id;
                // The space trim runs before the quote trim, so " '7' " loses its spaces and then
                // its quotes; TryParse also accepts a leading sign, so "-3" is kept as -3.
                if (int.TryParse(item.Trim().Trim('\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return ids.Count > 0 ? string.Join(",", ids) : "NULL";
        }

        /// <summary>
        /// Moves every listed person to route idRota in pessoa_venda and returns true when at least
        /// one row changed. The list goes through ListaIdsSegura; the method has no transaction
        /// parameter and rethrows errors.
        /// </summary>
        public bool AtualizaRota(int idRota, string listaPessoas)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    // Only the integer text built by ListaIdsSegura reaches the statement; the
                    // route id itself is a parameter.
                    CMD.CommandText = "UPDATE pessoa_venda " +
                     " SET rota_id = @rota_id" +
                     " WHERE pessoa_id  in (" + ListaIdsSegura(listaPessoas) + ")";

                    CMD.Parameters.Add("@rota_id", System.Data.SqlDbType.Int).Value = idRota;

                    // Ids that have no pessoa_venda row are skipped without error; the result is
                    // true as long as any one row changed.
                    if (CMD.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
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
        /// Same pattern as AtualizaRota, assigning vendedor_id to every listed person's sales row.
        /// </summary>
        public bool AtualizaVendedor(int idVendedor, string listaPessoas)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    CMD.CommandText = "UPDATE pessoa_venda " +
                     " SET vendedor_id = @vendedor_id" +
                     " WHERE pessoa_id  in (" + ListaIdsSegura(listaPessoas) + ")";

                    CMD.Parameters.Add("@vendedor_id", System.Data.SqlDbType.Int).Value = idVendedor;

                    if (CMD.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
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
        /// Sets inativo = 'S' on the listed pessoa rows. Ids are filtered by ListaIdsSegura, so a
        /// list with no valid id updates nothing and returns false.
        /// </summary>
        public bool InativarPessoas(string listaPessoas)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    CMD.CommandText = "UPDATE pessoa SET inativo = 'S' " +
                                       " WHERE pessoa_id  in (" + ListaIdsSegura(listaPessoas) + ")";

                    if (CMD.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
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
        /// Finds a person by migration code: the stored codigo_migracao must equal 'C' followed by
        /// Keys[0], so Keys[0] "123" matches "C123". Keys needs at least one element. Only
        /// pessoa_id and nome_pessoa are filled; the rest of the Pessoa keeps its defaults, and
        /// null is returned when nothing matches.
        /// </summary>
        public Pessoa LocalizarRegistroCodigoMigracao(params object[] Keys)
        {
            Pessoa model = null;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    // The base query inner-joins every side table, so a person missing any of them
                    // is not found even when the code matches.
                    CMD.CommandText = sSqlPadraoPessoa + "  WHERE P.codigo_migracao=+'C'+@Id";

                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.NVarChar).Value = Keys[0];

                    // The reader keeps the connection busy until the using block disposes it, so
                    // no other command can run on _connection meanwhile unless MARS is enabled.
                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        // Only the first matching row is read; further matches are ignored without
                        // error.
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Looks up by exact PD.cpfcnpj text, so the key must be formatted the way it was stored; a
        /// number saved with punctuation does not match a digits-only key. Fills only pessoa_id and
        /// nome_pessoa and returns null when absent.
        /// </summary>
        public Pessoa LocalizarRegistroCPF(params object[] Keys)
        {
            Pessoa model = null;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa + "  WHERE PD.cpfcnpj=@Id";

                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Same lookup by exact PC.telefone_celular, returning the first match with id and name
        /// only.
        /// </summary>
        public Pessoa LocalizarRegistroTelefone(params object[] Keys)
        {
            Pessoa model = null;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa + "  WHERE PC.telefone_celular=@Id";

                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Loads a full person only if the named role column equals 'S': Campo "tipo_cliente"
        /// returns the person just when P.tipo_cliente is 'S', otherwise null. Campo is spliced
        /// into the SQL text as a column of P, so it is first checked against an identifier
        /// pattern, and anything else returns null without running a query.
        /// </summary>
        public Pessoa LocalizarRegistroTipoPessoa(int IdPessoa, string Campo)
        {
            Pessoa model = null;

            // The pattern accepts a letter or underscore followed by letters, digits or
            // underscores: "tipo_cliente" passes, while "tipo_cliente='S' OR 1=1" or a dotted name
            // such as "P.tipo_cliente" fails. A null Campo is tested as the empty string and
            // fails.
            if (!Regex.IsMatch(Campo ?? "", "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return model;
            }

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    // The employee form uses sSqlPadraoFuncionario; every other caller uses
                    // sSqlPadraoPessoa.
                    if (_NomeForm == "FrmFuncionario")
                    {
                        CMD.CommandText = sSqlPadraoFuncionario + " WHERE P.pessoa_id=@Id" +
                        "   AND P." + Campo + " =  'S' ";
                    }
                    else
                    {
                        CMD.CommandText = sSqlPadraoPessoa + "  WHERE P.pessoa_id=@Id" +
                        "  AND P." + Campo + " =  'S' ";
                    }

                    // The id is a typed Int parameter; Campo is the only caller text in the SQL.
                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            // Columns are read at the ordinal positions of sSqlPadraoPessoa's
                            // select list; nullable ones fall back to "", 0, null, or "N" for the
                            // tipo_ flags.
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";
                            model.razao_social = !rEADER.IsDBNull(2) ? rEADER.GetString(2) : "";
                            model.empresa_id = !rEADER.IsDBNull(3) ? rEADER.GetInt32(3) : 0;
                            model.tipo_cliente = !rEADER.IsDBNull(4) ? rEADER.GetString(4) : "N";
                            model.tipo_funcionario = !rEADER.IsDBNull(5) ? rEADER.GetString(5) : "N";
                            model.tipo_fornecedor = !rEADER.IsDBNull(6) ? rEADER.GetString(6) : "N";
                            model.tipo_fabricante = !rEADER.IsDBNull(7) ? rEADER.GetString(7) : "N";
                            // Nullable dates come back as null, not DateTime.MinValue, when the
                            // column is NULL.
                            model.data_cadastro = !rEADER.IsDBNull(8) ? rEADER.GetDateTime(8) : (DateTime?)null;
                            model.data_ultima_alteracao = !rEADER.IsDBNull(9) ? rEADER.GetDateTime(9) : (DateTime?)null;
                            model.usuario_cadastro_id = !rEADER.IsDBNull(10) ? rEADER.GetInt32(10) : 0;
                            model.usuario_alteracao_id = !rEADER.IsDBNull(11) ? rEADER.GetInt32(11) : 0;

                            PessoaEndereco PESSOAENDERECO = new PessoaEndereco();
                            // logradouro, numero, bairro, cep and the city name are read without
                            // an IsDBNull check, so a NULL in any of them throws
                            // SqlNullValueException instead of defaulting.
                            PESSOAENDERECO.logradouro = rEADER.GetString(12);
                            PESSOAENDERECO.numero = rEADER.GetString(13);
                            PESSOAENDERECO.complemento = !rEADER.IsDBNull(14) ? rEADER.GetString(14) : "";
                            PESSOAENDERECO.referencia = !rEADER.IsDBNull(15) ? rEADER.GetString(15) : "";
                            PESSOAENDERECO.bairro = rEADER.GetString(16);
                            PESSOAENDERECO.cep = rEADER.GetString(17);
                            PESSOAENDERECO.Cidade = rEADER.GetString(18);
                            // codibge (67), estado (70), codigo_pais (89) and nome_pais (90) come
                            // from the end of the select list, after the photo columns; these are
                            // also read without null checks.
                            PESSOAENDERECO.codibge = rEADER.GetString(67);
                            PESSOAENDERECO.Estado = rEADER.GetString(70);
                            PESSOAENDERECO.codigo_pais = rEADER.GetInt32(89);
                            PESSOAENDERECO.nome_pais = rEADER.GetString(90);

                            model.EnderecoPessoa = PESSOAENDERECO;



                            PessoaDocumento PESSOADOCUMENTO = new PessoaDocumento();
                            PESSOADOCUMENTO.ie = !rEADER.IsDBNull(19) ? rEADER.GetString(19) : "";
                            PESSOADOCUMENTO.im = !rEADER.IsDBNull(20) ? rEADER.GetString(20) : "";
                            PESSOADOCUMENTO.rg = !rEADER.IsDBNull(21) ? rEADER.GetString(21) : "";
                            PESSOADOCUMENTO.orgao_emissor_rg = !rEADER.IsDBNull(22) ? rEADER.GetString(22) : "";
                            PESSOADOCUMENTO.data_emissao_rg = !rEADER.IsDBNull(23) ? rEADER.GetDateTime(23) : (DateTime?)null;
                            PESSOADOCUMENTO.pis = !rEADER.IsDBNull(24) ? rEADER.GetString(24) : "";
                            PESSOADOCUMENTO.cnh = !rEADER.IsDBNull(25) ? rEADER.GetString(25) : "";
                            PESSOADOCUMENTO.ctps = !rEADER.IsDBNull(26) ? rEADER.GetString(26) : "";
                            PESSOADOCUMENTO.titulo_eleitor = !rEADER.IsDBNull(27) ? rEADER.GetString(27) : "";
                            PESSOADOCUMENTO.titulo_zona = !rEADER.IsDBNull(28) ? rEADER.GetString(28) : "";
                            PESSOADOCUMENTO.titulo_secao = !rEADER.IsDBNull(29) ? rEADER.GetString(29) : "";
                            PESSOADOCUMENTO.cpfCnpj = !rEADER.IsDBNull(30) ? rEADER.GetString(30) : "";

                            model.DocumentoPessoa = PESSOADOCUMENTO;

                            PessoaContato PESSOACONTATO = new PessoaContato();
                            PESSOACONTATO.nome_contato = !rEADER.IsDBNull(31) ? rEADER.GetString(31) : "";
                            PESSOACONTATO.telefone_celular = !rEADER.IsDBNull(32) ? rEADER.GetString(32) : "";
                            PESSOACONTATO.telefone_residencial = !rEADER.IsDBNull(33) ? rEADER.GetString(33) : "";
                            PESSOACONTATO.telefone_comercial = !rEADER.IsDBNull(34) ? rEADER.GetString(34) : "";
                            PESSOACONTATO.facebook = !rEADER.IsDBNull(35) ? rEADER.GetString(35) : "";
                            PESSOACONTATO.whatsapp = !rEADER.IsDBNull(36) ? rEADER.GetString(36) : "";
                            PESSOACONTATO.email = !rEADER.IsDBNull(37) ? rEADER.GetString(37) : "";
                            PESSOACONTATO.site = !rEADER.IsDBNull(38) ? rEADER.GetString(38) : "";
                            PESSOACONTATO.linkedin = !rEADER.IsDBNull(39) ? rEADER.GetString(39) : "";
                            PESSOACONTATO.skype = !rEADER.IsDBNull(40) ? rEADER.GetString(40) : "";

                            model.ContatoPessoa = PESSOACONTATO;

                            PessoaInformacao PESSOAINFORMACAO = new PessoaInformacao();
                            PESSOAINFORMACAO.observacao = !rEADER.IsDBNull(41) ? rEADER.GetString(41) : "";
                            PESSOAINFORMACAO.data_ultimavenda = !rEADER.IsDBNull(42) ? rEADER.GetDateTime(42) : (DateTime?)null;
                            PESSOAINFORMACAO.data_ultimacompra = !rEADER.IsDBNull(43) ? rEADER.GetDateTime(43) : (DateTime?)null;
                            PESSOAINFORMACAO.data_nascimento = !rEADER.IsDBNull(44) ? rEADER.GetDateTime(44) : (DateTime?)null;
                            PESSOAINFORMACAO.nome_pai = !rEADER.IsDBNull(45) ? rEADER.GetString(45) : "";
                            PESSOAINFORMACAO.nome_mae = !rEADER.IsDBNull(46) ? rEADER.GetString(46) : "";
                            PESSOAINFORMACAO.local_trabalho = !rEADER.IsDBNull(47) ? rEADER.GetString(47) : "";
                            PESSOAINFORMACAO.renda_mensal = !rEADER.IsDBNull(48) ? rEADER.GetDecimal(48) : 0;
                            PESSOAINFORMACAO.cargo_id = !rEADER.IsDBNull(49) ? rEADER.GetInt32(49) : 0;
                            PESSOAINFORMACAO.data_admissao = !rEADER.IsDBNull(50) ? rEADER.GetDateTime(50) : (DateTime?)null;
                            PESSOAINFORMACAO.data_demissao = !rEADER.IsDBNull(51) ? rEADER.GetDateTime(51) : (DateTime?)null;
                            PESSOAINFORMACAO.tipo_sanguineo = !rEADER.IsDBNull(52) ? rEADER.GetString(52) : "";
                            PESSOAINFORMACAO.naturalidade = !rEADER.IsDBNull(53) ? rEADER.GetString(53) : "";
                            PESSOAINFORMACAO.escolaridade = !rEADER.IsDBNull(54) ? rEADER.GetString(54) : "";
                            PESSOAINFORMACAO.nome_conjuge = !rEADER.IsDBNull(55) ? rEADER.GetString(55) : "";
                            PESSOAINFORMACAO.quantidade_filhos = !rEADER.IsDBNull(56) ? rEADER.GetInt32(56) : 0;
                            // foto is cast straight from the reader value to byte[]. foto_caminho
                            // stays null, not "", when the column is NULL, and InserirRegistro
                            // treats null and "" differently when deciding how to store the photo.
                            PESSOAINFORMACAO.foto = !rEADER.IsDBNull(68) ? (byte[])rEADER[68] : null;
                            PESSOAINFORMACAO.foto_caminho = !rEADER.IsDBNull(69) ? rEADER.GetString(69) : null;


                            model.InformacaoPessoa = PESSOAINFORMACAO;

                            PessoaVenda PESSOAVENDA = new PessoaVenda();
                            PESSOAVENDA.rota_id = !rEADER.IsDBNull(57) ? rEADER.GetInt32(57) : 0;
                            PESSOAVENDA.vendedor_id = !rEADER.IsDBNull(58) ? rEADER.GetInt32(58) : 0;
                            PESSOAVENDA.planoconta_id = !rEADER.IsDBNull(59) ? rEADER.GetInt32(59) : 0;
                            PESSOAVENDA.tipo_venda_id = !rEADER.IsDBNull(60) ? rEADER.GetInt32(60) : 0;
                            PESSOAVENDA.departamento_id = !rEADER.IsDBNull(61) ? rEADER.GetInt32(61) : 0;
                            PESSOAVENDA.descontomaximo = !rEADER.IsDBNull(62) ? rEADER.GetDecimal(62) : 0;
                            PESSOAVENDA.limitecredito = !rEADER.IsDBNull(63) ? rEADER.GetDecimal(63) : 0;
                            PESSOAVENDA.saldo_credor = !rEADER.IsDBNull(64) ? rEADER.GetDecimal(64) : 0;
                            PESSOAVENDA.saldo_devedor = !rEADER.IsDBNull(65) ? rEADER.GetDecimal(65) : 0;
                            PESSOAVENDA.vendedor = !rEADER.IsDBNull(66) ? rEADER.GetString(66) : "";

                            // tipo_transportador and tipo_emitente belong to the main pessoa row
                            // even though they sit among the sales columns in the select list;
                            // NULL flags read as "N".
                            model.tipo_transportador = !rEADER.IsDBNull(71) ? rEADER.GetString(71) : "N";
                            model.tipo_emitente = !rEADER.IsDBNull(72) ? rEADER.GetString(72) : "N";
                            PESSOAVENDA.bloqueio = !rEADER.IsDBNull(73) ? rEADER.GetString(73) : "N";
                            PESSOAVENDA.motivo_bloqueio = !rEADER.IsDBNull(74) ? rEADER.GetString(74) : "";
                            // tipo_bloqueio defaults to the text "0" rather than an empty string.
                            PESSOAVENDA.tipo_bloqueio = !rEADER.IsDBNull(75) ? rEADER.GetString(75) : "0";
                            model.ramo_atividade_id = !rEADER.IsDBNull(76) ? rEADER.GetInt32(76) : 0;
                            // inativo, tipo_vendedor and tipo_tecnico default to "" when NULL,
                            // unlike the other role flags, which default to "N".
                            model.inativo = !rEADER.IsDBNull(77) ? rEADER.GetString(77) : "";
                            model.tipo_vendedor = !rEADER.IsDBNull(78) ? rEADER.GetString(78) : "";
                            model.tipo_tecnico = !rEADER.IsDBNull(79) ? rEADER.GetString(79) : "";
                            model.codigo_migracao = !rEADER.IsDBNull(80) ? rEADER.GetString(80) : "";
                            model.tipo_entregador = !rEADER.IsDBNull(81) ? rEADER.GetString(81) : "N";
                            PESSOAVENDA.comissao_venda = !rEADER.IsDBNull(82) ? rEADER.GetDecimal(82) : 0;
                            PESSOAVENDA.forma_pagamento_id = !rEADER.IsDBNull(83) ? rEADER.GetInt32(83) : 0;
                            PESSOAVENDA.login_palm = !rEADER.IsDBNull(84) ? rEADER.GetString(84) : "";
                            PESSOAVENDA.senha_palm = !rEADER.IsDBNull(85) ? rEADER.GetString(85) : "";
                            PESSOAVENDA.condicao_pagamento_id = !rEADER.IsDBNull(86) ? rEADER.GetInt32(86) : 0;
                            model.convenio_id = !rEADER.IsDBNull(87) ? rEADER.GetInt32(87) : 0;

                            PESSOAVENDA.senha_farmacia_popular = !rEADER.IsDBNull(88) ? rEADER.GetString(88) : "";
                            // A NULL permitir_venda_limite_ultrapassado reads back as "", which
                            // the insert and update methods then store as "" rather than replacing
                            // it with "N".
                            PESSOAVENDA.permitir_venda_limite_ultrapassado = !rEADER.IsDBNull(91) ? rEADER.GetString(91) : "";

                            model.VendaPessoa = PESSOAVENDA;

                            // For FrmFuncionario a PessoaLogin is also built, from ordinals 76, 77
                            // and 80 of the same row.
                            if (_NomeForm == "FrmFuncionario")
                            {
                                PessoaLogin LOGIN = new PessoaLogin();
                                LOGIN.IdPessoaLogin = rEADER.GetInt32(76);
                                LOGIN.Login = rEADER.GetString(77);
                                LOGIN.Senha = rEADER.GetString(80);

                                model.LoginPessoa = LOGIN;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Loads one full person by the pessoa_id in Keys[0], using the employee SELECT for
        /// FrmFuncionario and the general one otherwise. Returns null when no row matches, which
        /// includes a person lacking any side row or a matching city, or a country in the general
        /// query, because every join is an inner join.
        /// </summary>
        public Pessoa LocalizarRegistro(params object[] Keys)
        {
            Pessoa model = null;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;

                    if (_NomeForm == "FrmFuncionario")
                    {
                        CMD.CommandText = sSqlPadraoFuncionario + " WHERE P.pessoa_id=@Id";
                    }
                    else
                    {
                        CMD.CommandText = sSqlPadraoPessoa + "  WHERE P.pessoa_id=@Id";
                    }

                    // Keys[0] is bound as an Int parameter; a value that cannot be converted fails
                    // when the command executes, and the exception is rethrown.
                    CMD.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            // HasRows guarantees that this first Read succeeds; any further rows
                            // are not read.
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";
                            model.razao_social = !rEADER.IsDBNull(2) ? rEADER.GetString(2) : "";
                            model.empresa_id = !rEADER.IsDBNull(3) ? rEADER.GetInt32(3) : 0;
                            model.tipo_cliente = !rEADER.IsDBNull(4) ? rEADER.GetString(4) : "N";
                            model.tipo_funcionario = !rEADER.IsDBNull(5) ? rEADER.GetString(5) : "N";
                            model.tipo_fornecedor = !rEADER.IsDBNull(6) ? rEADER.GetString(6) : "N";
                            model.tipo_fabricante = !rEADER.IsDBNull(7) ? rEADER.GetString(7) : "N";
                            model.data_cadastro = !rEADER.IsDBNull(8) ? rEADER.GetDateTime(8) : (DateTime?)null;
                            model.data_ultima_alteracao = !rEADER.IsDBNull(9) ? rEADER.GetDateTime(9) : (DateTime?)null;
                            model.usuario_cadastro_id = !rEADER.IsDBNull(10) ? rEADER.GetInt32(10) : 0;
                            model.usuario_alteracao_id = !rEADER.IsDBNull(11) ? rEADER.GetInt32(11) : 0;

                            PessoaEndereco PESSOAENDERECO = new PessoaEndereco();
                            PESSOAENDERECO.logradouro = rEADER.GetString(12);
                            PESSOAENDERECO.numero = rEADER.GetString(13);
                            PESSOAENDERECO.complemento = !rEADER.IsDBNull(14) ? rEADER.GetString(14) : "";
                            PESSOAENDERECO.referencia = !rEADER.IsDBNull(15) ? rEADER.GetString(15) : "";
                            PESSOAENDERECO.bairro = rEADER.GetString(16);
                            PESSOAENDERECO.cep = rEADER.GetString(17);
                            PESSOAENDERECO.Cidade = rEADER.GetString(18);
                            PESSOAENDERECO.codibge = rEADER.GetString(67);
                            PESSOAENDERECO.Estado = rEADER.GetString(70);

                            model.EnderecoPessoa = PESSOAENDERECO;

                            PessoaDocumento PESSOADOCUMENTO = new PessoaDocumento();
                            PESSOADOCUMENTO.ie = !rEADER.IsDBNull(19) ? rEADER.GetString(19) : "";
                            PESSOADOCUMENTO.im = !rEADER.IsDBNull(20) ? rEADER.GetString(20) : "";
                            PESSOADOCUMENTO.rg = !rEADER.IsDBNull(21) ? rEADER.GetString(21) : "";
                            PESSOADOCUMENTO.orgao_emissor_rg = !rEADER.IsDBNull(22) ? rEADER.GetString(22) : "";
                            PESSOADOCUMENTO.data_emissao_rg = !rEADER.IsDBNull(23) ? rEADER.GetDateTime(23) : (DateTime?)null;
                            PESSOADOCUMENTO.pis = !rEADER.IsDBNull(24) ? rEADER.GetString(24) : "";
                            PESSOADOCUMENTO.cnh = !rEADER.IsDBNull(25) ? rEADER.GetString(25) : "";
                            PESSOADOCUMENTO.ctps = !rEADER.IsDBNull(26) ? rEADER.GetString(26) : "";
                            PESSOADOCUMENTO.titulo_eleitor = !rEADER.IsDBNull(27) ? rEADER.GetString(27) : "";
                            PESSOADOCUMENTO.titulo_zona = !rEADER.IsDBNull(28) ? rEADER.GetString(28) : "";
                            PESSOADOCUMENTO.titulo_secao = !rEADER.IsDBNull(29) ? rEADER.GetString(29) : "";
                            PESSOADOCUMENTO.cpfCnpj = !rEADER.IsDBNull(30) ? rEADER.GetString(30) : "";

                            model.DocumentoPessoa = PESSOADOCUMENTO;

                            PessoaContato PESSOACONTATO = new PessoaContato();
                            PESSOACONTATO.nome_contato = !rEADER.IsDBNull(31) ? rEADER.GetString(31) : "";
                            PESSOACONTATO.telefone_celular = !rEADER.IsDBNull(32) ? rEADER.GetString(32) : "";
                            PESSOACONTATO.telefone_residencial = !rEADER.IsDBNull(33) ? rEADER.GetString(33) : "";
                            PESSOACONTATO.telefone_comercial = !rEADER.IsDBNull(34) ? rEADER.GetString(34) : "";
                            PESSOACONTATO.facebook = !rEADER.IsDBNull(35) ? rEADER.GetString(35) : "";
                            PESSOACONTATO.whatsapp = !rEADER.IsDBNull(36) ? rEADER.GetString(36) : "";
                            PESSOACONTATO.email = !rEADER.IsDBNull(37) ? rEADER.GetString(37) : "";
                            PESSOACONTATO.site = !rEADER.IsDBNull(38) ? rEADER.GetString(38) : "";
                            PESSOACONTATO.linkedin = !rEADER.IsDBNull(39) ? rEADER.GetString(39) : "";
                            PESSOACONTATO.skype = !rEADER.IsDBNull(40) ? rEADER.GetString(40) : "";

                            model.ContatoPessoa = PESSOACONTATO;

                            PessoaInformacao PESSOAINFORMACAO = new PessoaInformacao();
                            PESSOAINFORMACAO.observacao = !rEADER.IsDBNull(41) ? rEADER.GetString(41) : "";
                            PESSOAINFORMACAO.data_ultimavenda = !rEADER.IsDBNull(42) ? rEADER.GetDateTime(42) : (DateTime?)null;
                            PESSOAINFORMACAO.data_ultimacompra = !rEADER.IsDBNull(43) ? rEADER.GetDateTime(43) : (DateTime?)null;
                            PESSOAINFORMACAO.data_nascimento = !rEADER.IsDBNull(44) ? rEADER.GetDateTime(44) : (DateTime?)null;
                            PESSOAINFORMACAO.nome_pai = !rEADER.IsDBNull(45) ? rEADER.GetString(45) : "";
                            PESSOAINFORMACAO.nome_mae = !rEADER.IsDBNull(46) ? rEADER.GetString(46) : "";
                            PESSOAINFORMACAO.local_trabalho = !rEADER.IsDBNull(47) ? rEADER.GetString(47) : "";
                            PESSOAINFORMACAO.renda_mensal = !rEADER.IsDBNull(48) ? rEADER.GetDecimal(48) : 0;
                            PESSOAINFORMACAO.cargo_id = !rEADER.IsDBNull(49) ? rEADER.GetInt32(49) : 0;
                            PESSOAINFORMACAO.data_admissao = !rEADER.IsDBNull(50) ? rEADER.GetDateTime(50) : (DateTime?)null;
                            PESSOAINFORMACAO.data_demissao = !rEADER.IsDBNull(51) ? rEADER.GetDateTime(51) : (DateTime?)null;
                            PESSOAINFORMACAO.tipo_sanguineo = !rEADER.IsDBNull(52) ? rEADER.GetString(52) : "";
                            PESSOAINFORMACAO.naturalidade = !rEADER.IsDBNull(53) ? rEADER.GetString(53) : "";
                            PESSOAINFORMACAO.escolaridade = !rEADER.IsDBNull(54) ? rEADER.GetString(54) : "";
                            PESSOAINFORMACAO.nome_conjuge = !rEADER.IsDBNull(55) ? rEADER.GetString(55) : "";
                            PESSOAINFORMACAO.quantidade_filhos = !rEADER.IsDBNull(56) ? rEADER.GetInt32(56) : 0;
                            PESSOAINFORMACAO.foto = !rEADER.IsDBNull(68) ? (byte[])rEADER[68] : null;
                            PESSOAINFORMACAO.foto_caminho = !rEADER.IsDBNull(69) ? rEADER.GetString(69) : null;


                            model.InformacaoPessoa = PESSOAINFORMACAO;

                            PessoaVenda PESSOAVENDA = new PessoaVenda();
                            PESSOAVENDA.rota_id = !rEADER.IsDBNull(57) ? rEADER.GetInt32(57) : 0;
                            PESSOAVENDA.vendedor_id = !rEADER.IsDBNull(58) ? rEADER.GetInt32(58) : 0;
                            PESSOAVENDA.planoconta_id = !rEADER.IsDBNull(59) ? rEADER.GetInt32(59) : 0;
                            PESSOAVENDA.tipo_venda_id = !rEADER.IsDBNull(60) ? rEADER.GetInt32(60) : 0;
                            PESSOAVENDA.departamento_id = !rEADER.IsDBNull(61) ? rEADER.GetInt32(61) : 0;
                            PESSOAVENDA.descontomaximo = !rEADER.IsDBNull(62) ? rEADER.GetDecimal(62) : 0;
                            PESSOAVENDA.limitecredito = !rEADER.IsDBNull(63) ? rEADER.GetDecimal(63) : 0;
                            PESSOAVENDA.saldo_credor = !rEADER.IsDBNull(64) ? rEADER.GetDecimal(64) : 0;
                            PESSOAVENDA.saldo_devedor = !rEADER.IsDBNull(65) ? rEADER.GetDecimal(65) : 0;
                            PESSOAVENDA.vendedor = !rEADER.IsDBNull(66) ? rEADER.GetString(66) : "";

                            model.tipo_transportador = !rEADER.IsDBNull(71) ? rEADER.GetString(71) : "N";
                            model.tipo_emitente = !rEADER.IsDBNull(72) ? rEADER.GetString(72) : "N";
                            PESSOAVENDA.bloqueio = !rEADER.IsDBNull(73) ? rEADER.GetString(73) : "N";
                            PESSOAVENDA.motivo_bloqueio = !rEADER.IsDBNull(74) ? rEADER.GetString(74) : "";
                            PESSOAVENDA.tipo_bloqueio = !rEADER.IsDBNull(75) ? rEADER.GetString(75) : "0";
                            model.ramo_atividade_id = !rEADER.IsDBNull(76) ? rEADER.GetInt32(76) : 0;
                            model.inativo = !rEADER.IsDBNull(77) ? rEADER.GetString(77) : "";
                            model.tipo_vendedor = !rEADER.IsDBNull(78) ? rEADER.GetString(78) : "";
                            model.tipo_tecnico = !rEADER.IsDBNull(79) ? rEADER.GetString(79) : "";
                            model.codigo_migracao = !rEADER.IsDBNull(80) ? rEADER.GetString(80) : "";
                            model.tipo_entregador = !rEADER.IsDBNull(81) ? rEADER.GetString(81) : "N";
                            PESSOAVENDA.comissao_venda = !rEADER.IsDBNull(82) ? rEADER.GetDecimal(82) : 0;
                            PESSOAVENDA.forma_pagamento_id = !rEADER.IsDBNull(83) ? rEADER.GetInt32(83) : 0;
                            PESSOAVENDA.login_palm = !rEADER.IsDBNull(84) ? rEADER.GetString(84) : "";
                            PESSOAVENDA.senha_palm = !rEADER.IsDBNull(85) ? rEADER.GetString(85) : "";
                            PESSOAVENDA.condicao_pagamento_id = !rEADER.IsDBNull(86) ? rEADER.GetInt32(86) : 0;
                            // VendaPessoa is attached before its last fields are filled; model
                            // holds a reference to the same object, so the later assignments still
                            // reach it.
                            model.VendaPessoa = PESSOAVENDA;

                            model.convenio_id = !rEADER.IsDBNull(87) ? rEADER.GetInt32(87) : 0;

                            PESSOAVENDA.senha_farmacia_popular = !rEADER.IsDBNull(88) ? rEADER.GetString(88) : "";
                            // Country code and name are read here rather than with the rest of the
                            // address, onto the same PESSOAENDERECO already attached to model.
                            PESSOAENDERECO.codigo_pais = rEADER.GetInt32(89);
                            PESSOAENDERECO.nome_pais = rEADER.GetString(90);
                            PESSOAVENDA.permitir_venda_limite_ultrapassado = !rEADER.IsDBNull(91) ? rEADER.GetString(91) : "";

                            // Login data for FrmFuncionario is taken from ordinals 76, 77 and 80,
                            // as in LocalizarRegistroTipoPessoa.
                            if (_NomeForm == "FrmFuncionario")
                            {
                                PessoaLogin LOGIN = new PessoaLogin();
                                LOGIN.IdPessoaLogin = rEADER.GetInt32(76);
                                LOGIN.Login = rEADER.GetString(77);
                                LOGIN.Senha = rEADER.GetString(80);

                                model.LoginPessoa = LOGIN;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Runs any SQL text supplied by the caller and returns all rows as a DataTable. Nothing is
        /// parameterised, so the caller owns the whole statement. SqlDataAdapter.Fill opens the
        /// connection if it is closed and closes it again afterwards, leaving an already open
        /// connection open; errors are rethrown.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            System.Data.DataTable dt;
            using (SqlCommand CMD = _connection.CreateCommand())
            {
                CMD.CommandType = System.Data.CommandType.Text;
                CMD.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(CMD);
                    dt = new System.Data.DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Finds a person id by exact document number. The query also joins cidade and estado, so a
        /// person whose codibge has no cidade row, or whose city's state has no estado row, is not
        /// found; only pessoa_id is filled.
        /// </summary>
        public Pessoa LocalizarPessoa(string Valor)
        {
            Pessoa model = null;

            // This local query hides the class field of the same name; it selects six columns, of
            // which only the first is read.
            string sSqlPadraoPessoa = "   SELECT P.pessoa_id , P.nome_pessoa , C.estado ,  E.estado_id , PD.cpfcnpj , PD.ie  FROM pessoa P (NOLOCK)    INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)    INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)     INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado)    INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id)    WHERE PD.cpfcnpj = @cpfcnpj ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;

                    // The document number must match exactly as stored; no trimming or formatting
                    // is applied here.
                    CMD.Parameters.Add("@cpfcnpj", System.Data.SqlDbType.NVarChar).Value = Valor;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Returns a seller's name and commission only if the person is flagged tipo_vendedor =
        /// 'S', and null otherwise; only those two values are filled.
        /// </summary>
        public Pessoa LocalizarVendedor(int vendedorId)
        {
            Pessoa model = null;

            string sSqlPadraoPessoa = "   SELECT P.nome_pessoa , PV.comissao_venda FROM pessoa P  (nolock) " +
                                     " INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = P.pessoa_id)" +
                              "     WHERE p.tipo_vendedor = 'S' AND p.pessoa_id = @vendedorId ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;

                    CMD.Parameters.Add("@vendedorId", System.Data.SqlDbType.NVarChar).Value = vendedorId;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            // nome_pessoa is read without a null check, so a NULL name throws; a
                            // NULL commission falls back to 0.
                            model.nome_pessoa = rEADER.GetString(0);
                            PessoaVenda PESSOAVENDA = new PessoaVenda();
                            PESSOAVENDA.comissao_venda = !rEADER.IsDBNull(1) ? rEADER.GetDecimal(1) : 0;
                            model.VendaPessoa = PESSOAVENDA;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Confirms seller credentials: returns a Pessoa holding only pessoa_id when the id,
        /// senha_palm and tipo_vendedor = 'S' all match, and null otherwise. The password is
        /// compared by SQL equality against the stored text.
        /// </summary>
        public Pessoa LocalizarVendedorSenha(int PessoaId, string senha)
        {
            POJOS.Pessoa model = null;

            string sSqlPadraoPessoa = " select p.pessoa_id from pessoa p(nolock) " +
                 "  inner join pessoa_venda pv(nolock) on p.pessoa_id = pv.pessoa_id " +
                "   where p.pessoa_id = @Pessoaid and pv.senha_palm = @senha  and  P.tipo_vendedor = 'S' ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;

                    CMD.Parameters.Add("@senha", System.Data.SqlDbType.NVarChar).Value = senha;
                    CMD.Parameters.Add("@Pessoaid", System.Data.SqlDbType.Int).Value = PessoaId;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public Pessoa LocalizarPessoa(string Campo, string TipoPessoa, string Valor)
        {
            Pessoa model = null;

            // Both fragments become part of the statement text, so they must be well-formed SQL
            // from the calling code; an empty TipoPessoa leaves the statement ending in a bare AND
            // and the command fails.
            string sSqlPadraoPessoa = "   SELECT P.pessoa_id , P.nome_pessoa , C.estado ,  E.estado_id , PD.cpfcnpj , PD.ie  FROM pessoa P (NOLOCK)    INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)    INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)     INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado)    INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id)    WHERE " + Campo + "=@Campo AND " + TipoPessoa;
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;


                    CMD.Parameters.Add("@Campo", System.Data.SqlDbType.NVarChar).Value = Valor;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            // nome_pessoa and estado are read without IsDBNull, so NULLs there
                            // throw.
                            model.pessoa_id = rEADER.GetInt32(0);
                            model.nome_pessoa = rEADER.GetString(1);
                            model.Estado = rEADER.GetString(2);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Checks whether a pessoa row with this id exists and returns a Pessoa with only pessoa_id
        /// set, or null. The id is an int, so its text form holds only digits and an optional minus
        /// sign; there is no join, so side rows are not required.
        /// </summary>
        public Pessoa LocalizarRegistroLocalDB(int idPessoa)
        {
            Pessoa model = null;

            try
            {
                string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa where pessoa_id = " + idPessoa.ToString();

                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new Pessoa();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Runs caller-supplied SQL and yields one Pessoa per row with only pessoa_id from column
        /// 0, which must be a non-null int. As an iterator nothing executes until enumeration
        /// starts, and the reader stays open on _connection until enumeration ends or the
        /// enumerator is disposed, so the connection is busy for that whole time.
        /// </summary>
        public IEnumerable<Pessoa> TodosRegistros_LocalDB(string _sql)
        {
            string sSqlPadraoPessoa = _sql;

            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadraoPessoa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new Pessoa
                                {
                                    pessoa_id = reader.GetInt32(0)
                                };
                            }
                        }
                    }
                }


            }


        }

        /// <summary>
        /// Returns every full person matching cWHERE, which is appended verbatim to the base
        /// SELECT, so it must start with a space and carry its own WHERE, e.g. " WHERE P.inativo =
        /// 'N'". An empty string returns everyone; a null one is appended as nothing and gives the
        /// same result. All rows are materialised into a list, and exceptions are not caught here.
        /// </summary>
        public List<Pessoa> TodosRegistros(string cWHERE)
        {

            List<Pessoa> lstRetorno = new List<Pessoa>();
            Pessoa model = null;

            using (SqlCommand CMD = _connection.CreateCommand())
            {
                CMD.CommandType = System.Data.CommandType.Text;
                // cWHERE is compared only with ""; whitespace-only text goes to the else branch
                // and is appended, which leaves the query's meaning unchanged.
                if (cWHERE == "")
                {
                    if (_NomeForm == "FrmFuncionario")
                    {
                        CMD.CommandText = sSqlPadraoFuncionario;
                    }
                    else
                    {
                        CMD.CommandText = sSqlPadraoPessoa;
                    }
                }
                else
                {
                    if (_NomeForm == "FrmFuncionario")
                    {
                        CMD.CommandText = sSqlPadraoFuncionario + cWHERE;
                    }
                    else
                    {
                        CMD.CommandText = sSqlPadraoPessoa + cWHERE;
                    }
                }
                using (SqlDataReader rEADER = CMD.ExecuteReader())
                {
                    // Each row is mapped as in LocalizarRegistro, with the same ordinals, defaults
                    // and unchecked address columns.
                    while (rEADER.Read())
                    {
                        model = new Pessoa();
                        model.pessoa_id = rEADER.GetInt32(0);
                        model.nome_pessoa = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";
                        model.razao_social = !rEADER.IsDBNull(2) ? rEADER.GetString(2) : "";
                        model.empresa_id = !rEADER.IsDBNull(3) ? rEADER.GetInt32(3) : 0;
                        model.tipo_cliente = !rEADER.IsDBNull(4) ? rEADER.GetString(4) : "N";
                        model.tipo_funcionario = !rEADER.IsDBNull(5) ? rEADER.GetString(5) : "N";
                        model.tipo_fornecedor = !rEADER.IsDBNull(6) ? rEADER.GetString(6) : "N";
                        model.tipo_fabricante = !rEADER.IsDBNull(7) ? rEADER.GetString(7) : "N";
                        model.data_cadastro = !rEADER.IsDBNull(8) ? rEADER.GetDateTime(8) : (DateTime?)null;
                        model.data_ultima_alteracao = !rEADER.IsDBNull(9) ? rEADER.GetDateTime(9) : (DateTime?)null;
                        model.usuario_cadastro_id = !rEADER.IsDBNull(10) ? rEADER.GetInt32(10) : 0;
                        model.usuario_alteracao_id = !rEADER.IsDBNull(11) ? rEADER.GetInt32(11) : 0;

                        PessoaEndereco PESSOAENDERECO = new PessoaEndereco();
                        PESSOAENDERECO.logradouro = rEADER.GetString(12);
                        PESSOAENDERECO.numero = rEADER.GetString(13);
                        PESSOAENDERECO.complemento = !rEADER.IsDBNull(14) ? rEADER.GetString(14) : "";
                        PESSOAENDERECO.referencia = !rEADER.IsDBNull(15) ? rEADER.GetString(15) : "";
                        PESSOAENDERECO.bairro = rEADER.GetString(16);
                        PESSOAENDERECO.cep = rEADER.GetString(17);
                        PESSOAENDERECO.Cidade = rEADER.GetString(18);
                        PESSOAENDERECO.codibge = rEADER.GetString(67);
                        PESSOAENDERECO.Estado = rEADER.GetString(70);
                        PESSOAENDERECO.codigo_pais = rEADER.GetInt32(89);
                        PESSOAENDERECO.nome_pais = rEADER.GetString(90);

                        model.EnderecoPessoa = PESSOAENDERECO;

                        PessoaDocumento PESSOADOCUMENTO = new PessoaDocumento();
                        PESSOADOCUMENTO.ie = !rEADER.IsDBNull(19) ? rEADER.GetString(19) : "";
                        PESSOADOCUMENTO.im = !rEADER.IsDBNull(20) ? rEADER.GetString(20) : "";
                        PESSOADOCUMENTO.rg = !rEADER.IsDBNull(21) ? rEADER.GetString(21) : "";
                        PESSOADOCUMENTO.orgao_emissor_rg = !rEADER.IsDBNull(22) ? rEADER.GetString(22) : "";
                        PESSOADOCUMENTO.data_emissao_rg = !rEADER.IsDBNull(23) ? rEADER.GetDateTime(23) : (DateTime?)null;
                        PESSOADOCUMENTO.pis = !rEADER.IsDBNull(24) ? rEADER.GetString(24) : "";
                        PESSOADOCUMENTO.cnh = !rEADER.IsDBNull(25) ? rEADER.GetString(25) : "";
                        PESSOADOCUMENTO.ctps = !rEADER.IsDBNull(26) ? rEADER.GetString(26) : "";
                        PESSOADOCUMENTO.titulo_eleitor = !rEADER.IsDBNull(27) ? rEADER.GetString(27) : "";
                        PESSOADOCUMENTO.titulo_zona = !rEADER.IsDBNull(28) ? rEADER.GetString(28) : "";
                        PESSOADOCUMENTO.titulo_secao = !rEADER.IsDBNull(29) ? rEADER.GetString(29) : "";
                        PESSOADOCUMENTO.cpfCnpj = !rEADER.IsDBNull(30) ? rEADER.GetString(30) : "";

                        model.DocumentoPessoa = PESSOADOCUMENTO;

                        PessoaContato PESSOACONTATO = new PessoaContato();
                        PESSOACONTATO.nome_contato = !rEADER.IsDBNull(31) ? rEADER.GetString(31) : "";
                        PESSOACONTATO.telefone_celular = !rEADER.IsDBNull(32) ? rEADER.GetString(32) : "";
                        PESSOACONTATO.telefone_residencial = !rEADER.IsDBNull(33) ? rEADER.GetString(33) : "";
                        PESSOACONTATO.telefone_comercial = !rEADER.IsDBNull(34) ? rEADER.GetString(34) : "";
                        PESSOACONTATO.facebook = !rEADER.IsDBNull(35) ? rEADER.GetString(35) : "";
                        PESSOACONTATO.whatsapp = !rEADER.IsDBNull(36) ? rEADER.GetString(36) : "";
                        PESSOACONTATO.email = !rEADER.IsDBNull(37) ? rEADER.GetString(37) : "";
                        PESSOACONTATO.site = !rEADER.IsDBNull(38) ? rEADER.GetString(38) : "";
                        PESSOACONTATO.linkedin = !rEADER.IsDBNull(39) ? rEADER.GetString(39) : "";
                        PESSOACONTATO.skype = !rEADER.IsDBNull(40) ? rEADER.GetString(40) : "";

                        model.ContatoPessoa = PESSOACONTATO;

                        PessoaInformacao PESSOAINFORMACAO = new PessoaInformacao();
                        PESSOAINFORMACAO.observacao = !rEADER.IsDBNull(41) ? rEADER.GetString(41) : "";
                        PESSOAINFORMACAO.data_ultimavenda = !rEADER.IsDBNull(42) ? rEADER.GetDateTime(42) : (DateTime?)null;
                        PESSOAINFORMACAO.data_ultimacompra = !rEADER.IsDBNull(43) ? rEADER.GetDateTime(43) : (DateTime?)null;
                        PESSOAINFORMACAO.data_nascimento = !rEADER.IsDBNull(44) ? rEADER.GetDateTime(44) : (DateTime?)null;
                        PESSOAINFORMACAO.nome_pai = !rEADER.IsDBNull(45) ? rEADER.GetString(45) : "";
                        PESSOAINFORMACAO.nome_mae = !rEADER.IsDBNull(46) ? rEADER.GetString(46) : "";
                        PESSOAINFORMACAO.local_trabalho = !rEADER.IsDBNull(47) ? rEADER.GetString(47) : "";
                        PESSOAINFORMACAO.renda_mensal = !rEADER.IsDBNull(48) ? rEADER.GetDecimal(48) : 0;
                        PESSOAINFORMACAO.cargo_id = !rEADER.IsDBNull(49) ? rEADER.GetInt32(49) : 0;
                        PESSOAINFORMACAO.data_admissao = !rEADER.IsDBNull(50) ? rEADER.GetDateTime(50) : (DateTime?)null;
                        PESSOAINFORMACAO.data_demissao = !rEADER.IsDBNull(51) ? rEADER.GetDateTime(51) : (DateTime?)null;
                        PESSOAINFORMACAO.tipo_sanguineo = !rEADER.IsDBNull(52) ? rEADER.GetString(52) : "";
                        PESSOAINFORMACAO.naturalidade = !rEADER.IsDBNull(53) ? rEADER.GetString(53) : "";
                        PESSOAINFORMACAO.escolaridade = !rEADER.IsDBNull(54) ? rEADER.GetString(54) : "";
                        PESSOAINFORMACAO.nome_conjuge = !rEADER.IsDBNull(55) ? rEADER.GetString(55) : "";
                        PESSOAINFORMACAO.quantidade_filhos = !rEADER.IsDBNull(56) ? rEADER.GetInt32(56) : 0;
                        PESSOAINFORMACAO.foto = !rEADER.IsDBNull(68) ? (byte[])rEADER[68] : null;
                        PESSOAINFORMACAO.foto_caminho = !rEADER.IsDBNull(69) ? rEADER.GetString(69) : null;


                        model.InformacaoPessoa = PESSOAINFORMACAO;

                        PessoaVenda PESSOAVENDA = new PessoaVenda();
                        PESSOAVENDA.rota_id = !rEADER.IsDBNull(57) ? rEADER.GetInt32(57) : 0;
                        PESSOAVENDA.vendedor_id = !rEADER.IsDBNull(58) ? rEADER.GetInt32(58) : 0;
                        PESSOAVENDA.planoconta_id = !rEADER.IsDBNull(59) ? rEADER.GetInt32(59) : 0;
                        PESSOAVENDA.tipo_venda_id = !rEADER.IsDBNull(60) ? rEADER.GetInt32(60) : 0;
                        PESSOAVENDA.departamento_id = !rEADER.IsDBNull(61) ? rEADER.GetInt32(61) : 0;
                        PESSOAVENDA.descontomaximo = !rEADER.IsDBNull(62) ? rEADER.GetDecimal(62) : 0;
                        PESSOAVENDA.limitecredito = !rEADER.IsDBNull(63) ? rEADER.GetDecimal(63) : 0;
                        PESSOAVENDA.saldo_credor = !rEADER.IsDBNull(64) ? rEADER.GetDecimal(64) : 0;
                        PESSOAVENDA.saldo_devedor = !rEADER.IsDBNull(65) ? rEADER.GetDecimal(65) : 0;
                        PESSOAVENDA.vendedor = !rEADER.IsDBNull(66) ? rEADER.GetString(66) : "";

                        model.tipo_transportador = !rEADER.IsDBNull(71) ? rEADER.GetString(71) : "N";
                        model.tipo_emitente = !rEADER.IsDBNull(72) ? rEADER.GetString(72) : "N";
                        PESSOAVENDA.bloqueio = !rEADER.IsDBNull(73) ? rEADER.GetString(73) : "N";
                        PESSOAVENDA.motivo_bloqueio = !rEADER.IsDBNull(74) ? rEADER.GetString(74) : "";
                        PESSOAVENDA.tipo_bloqueio = !rEADER.IsDBNull(75) ? rEADER.GetString(75) : "0";
                        model.ramo_atividade_id = !rEADER.IsDBNull(76) ? rEADER.GetInt32(76) : 0;
                        model.inativo = !rEADER.IsDBNull(77) ? rEADER.GetString(77) : "";
                        model.tipo_vendedor = !rEADER.IsDBNull(78) ? rEADER.GetString(78) : "";
                        model.tipo_tecnico = !rEADER.IsDBNull(79) ? rEADER.GetString(79) : "";
                        model.codigo_migracao = !rEADER.IsDBNull(80) ? rEADER.GetString(80) : "";
                        model.tipo_entregador = !rEADER.IsDBNull(81) ? rEADER.GetString(81) : "N";
                        PESSOAVENDA.comissao_venda = !rEADER.IsDBNull(82) ? rEADER.GetDecimal(82) : 0;
                        PESSOAVENDA.forma_pagamento_id = !rEADER.IsDBNull(83) ? rEADER.GetInt32(83) : 0;
                        PESSOAVENDA.login_palm = !rEADER.IsDBNull(84) ? rEADER.GetString(84) : "";
                        PESSOAVENDA.senha_palm = !rEADER.IsDBNull(85) ? rEADER.GetString(85) : "";
                        PESSOAVENDA.condicao_pagamento_id = !rEADER.IsDBNull(86) ? rEADER.GetInt32(86) : 0;
                        model.VendaPessoa = PESSOAVENDA;

                        model.convenio_id = !rEADER.IsDBNull(87) ? rEADER.GetInt32(87) : 0;

                        PESSOAVENDA.senha_farmacia_popular = !rEADER.IsDBNull(88) ? rEADER.GetString(88) : "";
                        PESSOAVENDA.permitir_venda_limite_ultrapassado = !rEADER.IsDBNull(91) ? rEADER.GetString(91) : "";
                        // Login data is added for FrmFuncionario as in LocalizarRegistro.
                        if (_NomeForm == "FrmFuncionario")
                        {
                            POJOS.PessoaLogin LOGIN = new POJOS.PessoaLogin();
                            LOGIN.IdPessoaLogin = rEADER.GetInt32(76);
                            LOGIN.Login = rEADER.GetString(77);
                            LOGIN.Senha = rEADER.GetString(80);

                            model.LoginPessoa = LOGIN;
                        }


                        // model is reassigned on every row, so each list entry is a separate
                        // object.
                        lstRetorno.Add(model);
                    }
                }
            }
            return lstRetorno;
        }


        /// <summary>
        /// Sums valor of open receivables for a person: conta_pagar_receber rows with SITUACAO 'A',
        /// tipo 'CR' and no data_pagamento. todas_empresas "S" sums across every empresa_id;
        /// otherwise the sum is limited to IdEmpresa. ISNULL makes the sum 0 when nothing matches;
        /// two open entries of 150.00 and 49.90 return 199.90.
        /// </summary>
        public decimal LimiteUsado(int IdPessoa, int IdEmpresa, string todas_empresas)
        {
            string Sql = "";
            // Only the exact value "S" selects the all-companies query.
            if (todas_empresas == "S")
            {
                Sql = "SELECT Isnull(SUM(valor),0) AS valor  FROM conta_pagar_receber   WHERE SITUACAO = 'A' AND  tipo = 'CR' AND data_pagamento  IS NULL    AND pessoa_id = @pessoa_id ";
            }
            else
            {
                Sql = "SELECT Isnull(SUM(valor),0) AS valor  FROM conta_pagar_receber   WHERE SITUACAO = 'A' AND  tipo = 'CR' AND data_pagamento  IS NULL    AND pessoa_id = @pessoa_id and empresa_id = @empresa_id ";
            }

            decimal valor;
            valor = 0;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = Sql;

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;
                    // The empresa parameter is added only for "N", matching the second query text.
                    if (todas_empresas == "N")
                    {
                        CMD.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                    }

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        // An aggregate without GROUP BY returns one row even when no entry
                        // matches, so HasRows is true and ISNULL supplies the 0.
                        if (rEADER.HasRows)
                        {
                            rEADER.Read();
                            // The value is converted through its string form with
                            // Convert.ToDecimal, which parses with the current culture's number
                            // format.
                            valor = Convert.ToDecimal(rEADER["valor"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return valor;
        }
        /// <summary>
        /// Streams report rows from caller SQL whose first six columns are, in order, pessoa_id
        /// (int), nome_pessoa, endereco, bairro, cidade and telefone (text); NULLs become 0 or "".
        /// Like the other iterators, the query runs only when enumeration starts and holds the
        /// reader open until it ends.
        /// </summary>
        public IEnumerable<PessoaRelatorio> RelatorioPessoa(string Sql)
        {
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = Sql;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new PessoaRelatorio
                                {
                                    pessoa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                    nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                    endereco = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                                    bairro = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                    cidade = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                    telefone = !reader.IsDBNull(5) ? reader.GetString(5) : ""

                                };
                            }
                        }
                    }
                }


            }


        }

        /// <summary>
        /// Same lazy pattern for the employee report, expecting id, name, admission date, dismissal
        /// date, telefone, cpf, rg and cargo in that order; NULL dates become null, NULL text
        /// becomes "" and a NULL id becomes 0.
        /// </summary>
        public IEnumerable<PessoaRelatorio> RelatorioFuncionario(string Sql)
        {

            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = Sql;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new PessoaRelatorio
                                {
                                    pessoa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                    nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                    data_admissao = !reader.IsDBNull(2) ? reader.GetDateTime(2) : (DateTime?)null,
                                    data_demissao = !reader.IsDBNull(3) ? reader.GetDateTime(3) : (DateTime?)null,
                                    telefone = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                    cpf = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                                    rg = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                                    cargo = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                                };
                            }
                        }
                    }
                }


            }


        }

        /// <summary>
        /// Yields seller rows from caller SQL: column 0 the seller code (int), 1 the name and 2 the
        /// senha text, with NULLs mapped to 0 or "". The query runs lazily and holds the reader
        /// open during enumeration.
        /// </summary>
        public IEnumerable<CargaMobileVendedor> CargaMobileVendedor(string Sql)
        {
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = Sql;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new CargaMobileVendedor
                                {
                                    codvendedor = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                    nome = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                    senha = !reader.IsDBNull(2) ? reader.GetString(2) : "",


                                };
                            }


                        }
                    }
                }


            }

        }

        /// <summary>
        /// Yields client rows from caller SQL, which must return 19 columns in the order of the
        /// initializer below, with ints at 0, 10 and 13, a decimal at 11 and text everywhere else.
        /// A NULL codcondpagto becomes 1, not 0, while other NULL numbers become 0 and NULL text
        /// becomes "".
        /// </summary>
        public IEnumerable<CargaMobileCliente> CargaMobileClientes(string Sql)
        {
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = Sql;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new CargaMobileCliente
                                {
                                    codcliente = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                                    nome = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                                    endereco = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                                    bairro = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                                    cidade = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                    uf = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                                    telefone = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                                    cpf_cgc = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                                    rg_inscricao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                                    tipo_preco = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                                    codcondpagto = !reader.IsDBNull(10) ? reader.GetInt32(10) : 1,
                                    limitecredito = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                                    bloqueado = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                                    codvendedor = !reader.IsDBNull(13) ? reader.GetInt32(13) : 0,
                                    contato = !reader.IsDBNull(14) ? reader.GetString(14) : "",
                                    email = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                                    codcidade = !reader.IsDBNull(16) ? reader.GetString(16) : "",
                                    cep = !reader.IsDBNull(17) ? reader.GetString(17) : "",
                                    numero = !reader.IsDBNull(18) ? reader.GetString(18) : "",

                                };
                            }


                        }
                    }
                }


            }

        }
        /// <summary>
        /// Lazily yields every pessoa id, read with NOLOCK, as bare Pessoa objects; no side tables
        /// are involved, so people without side rows are included.
        /// </summary>
        public IEnumerable<Pessoa> PessoasCadastradas()
        {
            string sSqlPadraoPessoa = " SELECT P.pessoa_id " +
        "   FROM pessoa P (NOLOCK) ";
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadraoPessoa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            {
                                yield return new Pessoa
                                {
                                    pessoa_id = reader.GetInt32(0)
                                };
                            }
                        }
                    }
                }


            }


        }
        /// <summary>
        /// Existence check for the contact row: returns a PessoaContato holding only pessoa_id, or
        /// null when there is none. InserirPessoaContato below can create a blank row for a person
        /// that lacks one, which AtualizarRegistro's contact UPDATE can then match.
        /// </summary>
        public POJOS.PessoaContato LocalizarPessoaContato(int IdPessoa)
        {
            POJOS.PessoaContato model = null;

            string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa_contato WHERE pessoa_id = @pessoa_id ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.PessoaContato();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Same existence check for pessoa_informacao, returning an object with only pessoa_id or
        /// null; InserirPessoaInformacao creates the blank counterpart.
        /// </summary>
        public POJOS.PessoaInformacao LocalizarPessoaInformacao(int IdPessoa)
        {
            POJOS.PessoaInformacao model = null;

            string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa_informacao WHERE pessoa_id = @pessoa_id ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.PessoaInformacao();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Same existence check for pessoa_documento; a null result means the person is also
        /// invisible to the joined full-person queries.
        /// </summary>
        public POJOS.PessoaDocumento LocalizarPessoaDocumento(int IdPessoa)
        {
            POJOS.PessoaDocumento model = null;

            string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa_documento WHERE pessoa_id = @pessoa_id ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.PessoaDocumento();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Deletes every pessoa row with a positive id, but only when SetarConexao is "2"; in any
        /// other mode it does nothing and returns false. Errors are swallowed and also give false,
        /// so false does not tell the two cases apart. Rows with id 0 or below are kept.
        /// </summary>
        public bool limpa_localDb()
        {
            if (DB.ConexaoSql.SetarConexao != "2")
            {
                return false;
            }

            // The statement touches only the pessoa table; side-table rows are not deleted by this
            // code.
            string Sql = "DELETE FROM PESSOA WHERE PESSOA_ID > 0";

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = Sql;
                    CMD.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same existence check for pessoa_endereco, returning an object with only pessoa_id or
        /// null.
        /// </summary>
        public POJOS.PessoaEndereco LocalizarPessoaEndereco(int IdPessoa)
        {
            POJOS.PessoaEndereco model = null;

            string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa_endereco WHERE pessoa_id = @pessoa_id ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.PessoaEndereco();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }
        /// <summary>
        /// Same existence check for pessoa_venda, returning an object with only pessoa_id or null.
        /// </summary>
        public POJOS.PessoaVenda LocalizarPessoaVenda(int IdPessoa)
        {
            POJOS.PessoaVenda model = null;

            string sSqlPadraoPessoa = "SELECT pessoa_id FROM pessoa_venda WHERE pessoa_id = @pessoa_id ";
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = sSqlPadraoPessoa;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        if (rEADER.HasRows)
                        {
                            model = new POJOS.PessoaVenda();
                            rEADER.Read();
                            model.pessoa_id = rEADER.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Inserts a blank pessoa_informacao row for an existing person: empty strings, zeros, and
        /// NULL dates and photo columns. It writes only this one table, joins Tran when given, and
        /// reports and rethrows errors.
        /// </summary>
        public void InserirPessoaInformacao(int IdPessoa, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_informacao(pessoa_id, observacao, foto,  data_ultimavenda," +
                          "  data_ultimacompra, data_nascimento, nome_pai, nome_mae, local_trabalho," +
                          "                                 renda_mensal, cargo_id, data_admissao, data_demissao, tipo_sanguineo," +
                          "                               naturalidade, escolaridade, nome_conjuge, quantidade_filhos , foto_caminho) " +
                          "                  VALUES(@pessoa_id, @observacao, @foto,   @data_ultimavenda," +
                          "  @data_ultimacompra, @data_nascimento, @nome_pai, @nome_mae, @local_trabalho," +
                          "                                  @renda_mensal, @cargo_id, @data_admissao, @data_demissao, @tipo_sanguineo," +
                          "                                 @naturalidade, @escolaridade, @nome_conjuge, @quantidade_filhos,@foto_caminho)";


                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    CMD.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = "";

                    CMD.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                    CMD.Parameters.Add("@foto_caminho", System.Data.SqlDbType.NVarChar).Value = DBNull.Value;


                    CMD.Parameters.Add("@data_ultimavenda", System.Data.SqlDbType.DateTime).Value = DBNull.Value;


                    CMD.Parameters.Add("@data_ultimacompra", System.Data.SqlDbType.DateTime).Value = DBNull.Value;




                    CMD.Parameters.Add("@data_nascimento", System.Data.SqlDbType.DateTime).Value = DBNull.Value;






                    CMD.Parameters.Add("@data_demissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    CMD.Parameters.Add("@data_admissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;


                    CMD.Parameters.Add("@nome_pai", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@nome_mae", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@local_trabalho", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@renda_mensal", System.Data.SqlDbType.Decimal).Value = 0;
                    CMD.Parameters.Add("@cargo_id", System.Data.SqlDbType.Int).Value = 0;
                    CMD.Parameters.Add("@tipo_sanguineo", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@naturalidade", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@escolaridade", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@nome_conjuge", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@quantidade_filhos", System.Data.SqlDbType.Int).Value = 0;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException(IdPessoa.ToString() + " -  Metodo : InserirPessoaContato.InsereRegistro\n" +
               "Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Inserts a default pessoa_venda row: zero ids and amounts, empty text, and tipo_venda_id
        /// and departamento_id of 1. permitir_venda_limite_ultrapassado is not in the column list,
        /// so it receives the table's default or NULL, which the readers turn into "". Joins Tran
        /// when given; errors are reported and rethrown.
        /// </summary>
        public void InserirPessoaVenda(int IdPessoa, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_venda(pessoa_id,rota_id, vendedor_id, planoconta_id," +
                        "                                                         tipo_venda_id, departamento_id, descontomaximo, limitecredito,                                saldo_credor, saldo_devedor , vendedor , bloqueio , motivo_bloqueio ," +
                        "                              tipo_bloqueio , comissao_venda,forma_pagamento_id , login_palm ,    senha_palm,condicao_pagamento_id , senha_farmacia_popular) " +
                        "                  VALUES(@pessoa_id, @rota_id, @vendedor_id, @planoconta_id," +
                        "                                                         @tipo_venda_id, @departamento_id, @descontomaximo, @limitecredito,                                @saldo_credor, @saldo_devedor , @vendedor , @bloqueio ,                          @motivo_bloqueio , @tipo_bloqueio , @comissao_venda,@forma_pagamento_id ,    @login_palm , @senha_palm,@condicao_pagamento_id,  @senha_farmacia_popular)";
                    CMD.Parameters.Add("@senha_farmacia_popular", System.Data.SqlDbType.NVarChar).Value = "";

                    CMD.Parameters.Add("@login_palm", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@senha_palm", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@comissao_venda", System.Data.SqlDbType.Decimal).Value = 0;
                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    CMD.Parameters.Add("@rota_id", System.Data.SqlDbType.Int).Value = 0;
                    CMD.Parameters.Add("@vendedor_id", System.Data.SqlDbType.Int).Value = 0;
                    CMD.Parameters.Add("@planoconta_id", System.Data.SqlDbType.Int).Value = 0;

                    CMD.Parameters.Add("@tipo_venda_id", System.Data.SqlDbType.Int).Value = 1;
                    CMD.Parameters.Add("@departamento_id", System.Data.SqlDbType.Int).Value = 1;
                    CMD.Parameters.Add("@descontomaximo", System.Data.SqlDbType.Decimal).Value = 0;

                    CMD.Parameters.Add("@limitecredito", System.Data.SqlDbType.Decimal).Value = 0;
                    CMD.Parameters.Add("@saldo_credor", System.Data.SqlDbType.Decimal).Value = 0;
                    CMD.Parameters.Add("@saldo_devedor", System.Data.SqlDbType.Decimal).Value = 0;

                    CMD.Parameters.Add("@vendedor", System.Data.SqlDbType.NVarChar).Value = "";

                    // bloqueio starts as an empty string, whereas the readers turn a NULL bloqueio
                    // into "N".
                    CMD.Parameters.Add("@bloqueio", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@motivo_bloqueio", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@tipo_bloqueio", System.Data.SqlDbType.NVarChar).Value = "";

                    CMD.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = 0;
                    CMD.Parameters.Add("@condicao_pagamento_id", System.Data.SqlDbType.Int).Value = 0;

                    CMD.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException(IdPessoa.ToString() + " -  Metodo : InserirPessoaContato.InsereRegistro\n" +
               "Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Inserts an empty pessoa_documento row; with cpfCnpj "" the person cannot be found by the
        /// document-number lookups until the row is updated.
        /// </summary>
        public void InserirPessoaDocumento(int IdPessoa, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_documento(pessoa_id ,  ie, im, cpfCnpj, rg, orgao_emissor_rg," +
                             "                              data_emissao_rg, pis, cnh, ctps, titulo_eleitor, titulo_zona, " +
                             " titulo_secao ) " +
                               " VALUES(@pessoa_id ,  @ie, @im, @cpfCnpj, @rg, @orgao_emissor_rg," +
                             "  @data_emissao_rg, @pis, @cnh, @ctps, @titulo_eleitor, @titulo_zona, @titulo_secao )";

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;

                    CMD.Parameters.Add("@ie", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@im", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@cpfCnpj", System.Data.SqlDbType.NVarChar).Value = "";

                    CMD.Parameters.Add("@rg", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@orgao_emissor_rg", System.Data.SqlDbType.NVarChar).Value = "";


                    // The RG issue date is the only NULL value; every text field is an empty
                    // string.
                    CMD.Parameters.Add("@data_emissao_rg", System.Data.SqlDbType.DateTime).Value = DBNull.Value;


                    CMD.Parameters.Add("@pis", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@cnh", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@ctps", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@titulo_eleitor", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@titulo_zona", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@titulo_secao", System.Data.SqlDbType.NVarChar).Value = "";

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException(IdPessoa.ToString() + " -  Metodo : InserirPessoaContato.InsereRegistro\n" +
               "Erro :" + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Inserts an empty pessoa_contato row, so contact updates and the joined SELECTs have a
        /// row to match for this person.
        /// </summary>
        public void InserirPessoaContato(int IdPessoa, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_contato(pessoa_id, nome_contato, telefone_celular," +
                                            "                            telefone_residencial, telefone_comercial, facebook, whatsapp," +
                                          "  email, site, linkedin, skype )" +
                                                 " VALUES(@pessoa_id, @nome_contato, @telefone_celular," +
                                             "             @telefone_residencial, @telefone_comercial, @facebook, @whatsapp," +
                                            "  @email, @site, @linkedin, @skype )";

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;
                    CMD.Parameters.Add("@nome_contato", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@telefone_celular", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@telefone_residencial", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@telefone_comercial", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@facebook", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@whatsapp", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@email", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@site", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@linkedin", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@skype", System.Data.SqlDbType.NVarChar).Value = "";
                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException(IdPessoa.ToString() + " -  Metodo : InserirPessoaContato.InsereRegistro\n" +
                "Erro :" + ex.Message);
                throw ex;
            }

        }
        /// <summary>
        /// Loads the role flags, name, document number and id of one person, searching by exact
        /// name when only nome is given or by exact cpfcnpj when only Cpf is given. Exactly one of
        /// the two must be a non-empty string: if both or neither are, CommandText stays empty,
        /// ExecuteReader throws and the exception is rethrown. A null counts as non-empty, since it
        /// is not equal to "".
        /// </summary>
        public POJOS.TipoPessoa carregaTipoPessoa(string Cpf, string nome)
        {
            string sSql = "";
            // The base query joins only pessoa_documento, so a person without a document row is
            // not found; NULL flags read back as "".
            sSql = " SELECT PE.tipo_cliente , PE.tipo_fornecedor , PE.tipo_funcionario , PE.tipo_fabricante , " +
                     "PE.nome_pessoa , PD.cpfcnpj , PE.pessoa_id , PE.tipo_transportador , " +
                    " PE.tipo_emitente , PE.tipo_vendedor , PE.tipo_tecnico  FROM pessoa  PE (NOLOCK) " +
                                  "  INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = PE.pessoa_id)";
            POJOS.TipoPessoa model = null;

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    if (nome != "" && Cpf == "")
                    {
                        CMD.CommandText = sSql + " WHERE  PE.nome_pessoa =  @nome_pessoa";
                        CMD.Parameters.Add("@nome_pessoa", System.Data.SqlDbType.NVarChar).Value = nome;
                    }
                    if (nome == "" && Cpf != "")
                    {
                        CMD.CommandText = CMD.CommandText = sSql + " WHERE  PD.cpfcnpj =  @cpfcnpj";
                        CMD.Parameters.Add("@cpfcnpj", System.Data.SqlDbType.NVarChar).Value = Cpf;
                    }



                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        // Only the first matching row is used, so when several people share a name
                        // the one returned is whichever row the server yields first.
                        if (rEADER.HasRows)
                        {

                            model = new POJOS.TipoPessoa();
                            rEADER.Read();
                            model.TipoCliente = !rEADER.IsDBNull(0) ? rEADER.GetString(0) : "";
                            model.TipoFornecedor = !rEADER.IsDBNull(1) ? rEADER.GetString(1) : "";
                            model.TipoFuncionario = !rEADER.IsDBNull(2) ? rEADER.GetString(2) : "";
                            model.TipoFabricante = !rEADER.IsDBNull(3) ? rEADER.GetString(3) : "";
                            model.Nome = !rEADER.IsDBNull(4) ? rEADER.GetString(4) : "";
                            model.CpfCnpj = !rEADER.IsDBNull(5) ? rEADER.GetString(5) : "";
                            // PessoaId defaults to 0 when the column is NULL.
                            model.PessoaId = !rEADER.IsDBNull(6) ? rEADER.GetInt32(6) : 0;
                            model.TipoTransportador = !rEADER.IsDBNull(7) ? rEADER.GetString(7) : "";
                            model.TipoEmitente = !rEADER.IsDBNull(8) ? rEADER.GetString(8) : "";
                            model.TipoVendedor = !rEADER.IsDBNull(9) ? rEADER.GetString(9) : "";
                            model.TipoTecnico = !rEADER.IsDBNull(10) ? rEADER.GetString(10) : "";


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }
        /// <summary>
        /// Returns true when a pessoa row with this id exists. There are no joins, so a person
        /// without side rows still counts; errors are rethrown.
        /// </summary>
        public bool PessoaExiste(int PessoaId)
        {
            bool model = false;

            string sSql = "";
            sSql = "SELECT p.pessoa_id FROM pessoa  P (NOLOCK)";

            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;


                    CMD.CommandText = sSql + " WHERE  P.pessoa_id =  @PessoaId";

                    CMD.Parameters.Add("@PessoaId", System.Data.SqlDbType.NVarChar).Value = PessoaId;


                    using (SqlDataReader rEADER = CMD.ExecuteReader())
                    {
                        // HasRows alone decides the result; the row's content is not used.
                        if (rEADER.HasRows)
                        {
                            POJOS.TipoPessoa tp = new POJOS.TipoPessoa();
                            rEADER.Read();
                            model = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Inserts a blank address for an existing person with only codibge filled in. codigo_pais
        /// is not in the column list, unlike InserirRegistro, which defaults it to 1058, so the
        /// stored value comes from the table's default or is NULL. Joins Tran when given; errors
        /// are reported and rethrown.
        /// </summary>
        public void InserirPessoaEnderco(int IdPessoa, string codibge, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand CMD = _connection.CreateCommand())
                {
                    CMD.CommandType = System.Data.CommandType.Text;
                    CMD.CommandText = "INSERT INTO pessoa_endereco(pessoa_id , logradouro, numero , complemento  , referencia, bairro, cep,  codibge )" +
                              "  VALUES(@pessoa_id , @logradouro, @numero , @complemento  , @referencia, @bairro, @cep , @codibge)";

                    CMD.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = IdPessoa;
                    CMD.Parameters.Add("@logradouro", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@numero", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@complemento", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@referencia", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@bairro", System.Data.SqlDbType.NVarChar).Value = "";
                    CMD.Parameters.Add("@cep", System.Data.SqlDbType.NVarChar).Value = "";
                    // codibge is the only caller-supplied value; the full-person SELECTs
                    // inner-join cidade on it, so it must name an existing cod_cidade for the
                    // person to appear there.
                    CMD.Parameters.Add("@codibge", System.Data.SqlDbType.NVarChar).Value = codibge;

                    if (Tran != null)
                    {
                        CMD.Transaction = Tran;
                    }

                    CMD.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException(IdPessoa.ToString() + " -  Metodo : InserirPessoaContato.InsereRegistro\n" +
               "Erro :" + ex.Message);
                throw ex;
            }
        }
    }
}
